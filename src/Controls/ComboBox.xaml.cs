/*
 * A touch-oriented drop-down selector. Items go into an observable collection that the popup list
 * displays. Pressing the header panel records its vertical offset, opens the popup and focuses the
 * hidden button, and that button losing focus closes the popup and raises comboClosed. Choosing an
 * entry copies its text and image into the header. Tapping an entry briefly enlarges it, and the
 * thread pool plus the dispatcher undo this on the UI thread.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Resources;

namespace handScan
{
    public sealed partial class ComboBox : UserControl
    {

        public ObservableCollection<_ITEMS> ITEMS;
        private double mouseDiff;
        /// <summary>
        /// Height in pixels given to each row when sizing the popup.
        /// </summary>
        private int px_perk = 58;
        private bool isOpen = false;

        public ComboBox()
        {
            this.InitializeComponent();
            this.ITEMS = new ObservableCollection<_ITEMS>();
            // The list stays bound to this collection instance, so items must be added to it
            // rather than assigned as a new collection.
            this.list.ItemsSource = ITEMS;
        }
        #region "events"
        public event EventHandler comboClosed;
        #endregion

        public bool forceUP { get; set; }
        public bool textAllowed = true;
        public string tag
        {
            get {
                return (string)this.inputText.Tag;
            }
            set {
                this.inputText.Tag = value;
            }
        }
        public string selectedItem
        {
            get 
            {
                // Reads ITEMS at the list's selected index, so a selection must exist when this is
                // called.
                return ITEMS[list.SelectedIndex].text;
            }
            set {
                for (int i = 0; i < this.list.Items.Count; i++)
                {
                    // Selects the first item whose text matches; if none matches, the selection is
                    // left unchanged.
                    if (ITEMS[i].text == value)
                    {
                        this.list.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        public int selectedIndex
        {
            get
            {
                return list.SelectedIndex;
            }
            set
            {
                list.SelectedIndex = value;
            }
        }

        public double selectedValue
        {
            get
            {
                return ITEMS[list.SelectedIndex].value; 
            }
            set
            {
                for (int i = 0; i < this.ITEMS.Count; i++)
                {
                    // Compares values exactly, so the first item equal to the given double wins.
                    if (ITEMS[i].value == value)
                    {
                        this.list.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        public void addItem(string text, double value, string _foot = "")
        {
            ITEMS.Add(new _ITEMS() { img = null, text = text, value = value, foot = _foot });
        }

        public void addItem(ImageSource img, string text, double value, string _foot = "")
        {
            ITEMS.Add(new _ITEMS() { img = img, text = text, value = value, foot = _foot });
        }

        public void Clear()
        {
            // Closing before clearing lets comboClosed fire while the items still exist.
            CloseList();
            ITEMS.Clear();
        }

        private void CloseList()
        {
            bool wasOpen = this.popup1.IsOpen;
            this.popup1.IsOpen = false;
            // Checking wasOpen means repeated closes, such as a lost focus followed by Clear,
            // raise comboClosed only once.
            if (wasOpen && this.comboClosed != null)
                this.comboClosed(this, null);
        }

        private void OpenList()
        {
            grid1.Width = this.Width;
            this.popup1.IsOpen = true;
            // mouseDiff is the header's distance from the top of the window. With 5 items and
            // mouseDiff 500, the height is min(688, 58*6) = 348 and canContain is 228. That gives
            // move_height 120, so the popup is lifted 120 pixels to stay within 728.
            double canContain = 728 - mouseDiff;
            double move_height = Math.Min(688, px_perk * (ITEMS.Count + 1)) - canContain;
            move_height = (move_height < 0) ? 0 : move_height;
            this.popup1.Margin = new Thickness(this.popup1.Margin.Left, -move_height, 0, 0);
            // Reserves one row more than the item count and caps the height at 688. For example,
            // 20 items would need 1218 and get 688.
            this.grid1.Height = Math.Min(688, px_perk * (ITEMS.Count + 1));
        }

        private void list_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // After Clear the index is -1, so the header keeps its previous text and image.
            if(selectedIndex > -1) {
              inputText.Text = selectedItem;
              img.Source = ITEMS[this.list.SelectedIndex].img;
              // The image is only made visible here, so it stays visible even when a later item
              // has no image.
              if(img.Source != null) {
                img.Visibility = Visibility.Visible;
              }
              isOpen = false;
            }
        }

        private void inputBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Margin = new Thickness(this.Margin.Left, 100, this.Margin.Right, this.Margin.Bottom);
        }

        private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
          // Window-relative Y minus panel-relative Y gives the panel's offset, which OpenList
          // needs before it runs.
          this.mouseDiff = e.GetPosition(null).Y - e.GetPosition((StackPanel)sender).Y;
          if (isOpen == false)
          {
            this.OpenList();
          }
          // Focusing the button is what later lets btn_LostFocus close the list when the user taps
          // elsewhere.
          this.btn.Focus();
        }

        private void btn_LostFocus(object sender, RoutedEventArgs e)
        {
            this.CloseList();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
          ItemHighlight highlight = new ItemHighlight();
          highlight.Owner = this;
          highlight.Item = (sender as Grid);
          highlight.Item.RenderTransform = new ScaleTransform() { ScaleX = 1.3, ScaleY = 1.3 };
          highlight.Item.Margin = new Thickness(0, -6, 0, 6);
          // The reset is delayed on a pool thread so the UI thread keeps running while the item
          // stays enlarged.
          ThreadPool.QueueUserWorkItem(highlight.Restore);

        }

        /// <summary>
        /// Row data shown by the list: optional image, label, numeric value and footer text.
        /// </summary>
        public sealed class _ITEMS
        {
            private ImageSource _img;
            private string _text;
            private double _value;
            private bool _selected;
            private string _foot;

            public _ITEMS()
            {
            }

            public ImageSource img
            {
                get
                {
                    return this._img;
                }
                set
                {
                    this._img = value;
                }
            }

            public string text
            {
                get
                {
                    return _text;
                }
                set
                {
                    _text = value;
                }
            }

            public double value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }

            public bool selected
            {
                get
                {
                    return _selected;
                }
                set
                {
                    _selected = value;
                }
            }

            public string foot
            {
                get
                {
                    return _foot;
                }
                set
                {
                    _foot = value;
                }
            }
        }

        private sealed class ItemHighlight
        {
            public Grid Item;
            public ComboBox Owner;

            public void Restore(object state)
            {
                Thread.Sleep(500);
                // Sleeps 500 ms, then queues the parameterless Restore on the owner's dispatcher,
                // since the Grid may only be changed on the UI thread.
                Owner.Dispatcher.BeginInvoke(new Action(Restore));
            }

            public void Restore()
            {
                this.Item.RenderTransform = null;
                this.Item.Margin = new Thickness(0);
            }
        }
    }
}
