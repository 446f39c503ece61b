// Stand-in for Telerik RadControls for Windows Phone: plain list controls. Called members only.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Data
{
    public enum ListSortMode { None, Ascending, Descending }

    public abstract class DataDescriptor
    {
        internal abstract object KeyOf(object item);
    }

    public abstract class GroupDescriptorBase : DataDescriptor
    {
        public ListSortMode SortMode { get; set; } = ListSortMode.Ascending;
    }

    public class GenericGroupDescriptor<TElement, TKey> : GroupDescriptorBase
    {
        public GenericGroupDescriptor(Func<TElement, TKey> keySelector) { KeySelector = keySelector; }
        public Func<TElement, TKey> KeySelector { get; set; }
        internal override object KeyOf(object item) { return KeySelector((TElement)item); }
    }
}

namespace Telerik.Windows.Controls
{
    using Telerik.Windows.Data;

    public static class ElementTreeHelper
    {
        public static T FindVisualDescendant<T>(System.Windows.DependencyObject element, Func<System.Windows.DependencyObject, bool> condition) where T : class
        {
            if (element == null) return null;
            foreach (System.Windows.FrameworkElement child in System.Windows.Xaml.Children(element))
            {
                if (child is T && (condition == null || condition(child))) return child as T;
                T found = FindVisualDescendant<T>(child, condition);
                if (found != null) return found;
            }
            return null;
        }
    }

    // shows its picture fitted to its size in an image that can be zoomed (CompositeTransform)
    public class PanAndZoomImage : System.Windows.Controls.ContentControl
    {
        /// <summary>
        /// No pinch or drag is handled, so the CompositeTransform keeps its default values and the
        /// picture is never panned or zoomed, unlike in Telerik's control.
        /// </summary>
        private readonly System.Windows.Controls.Image image = new System.Windows.Controls.Image { RenderTransform = new System.Windows.Media.CompositeTransform() };

        public PanAndZoomImage() { Content = image; }

        public System.Windows.Media.ImageSource Source
        {
            get { return image.Source; }
            set
            {
                image.Source = value;
                System.Windows.Media.Imaging.BitmapSource b = value as System.Windows.Media.Imaging.BitmapSource;
                if (b == null || b.PixelWidth == 0) return;
                double k = Math.Min(ActualWidth / b.PixelWidth, ActualHeight / b.PixelHeight);
                image.Width = b.PixelWidth * k;
                image.Height = b.PixelHeight * k;
            }
        }
    }

    public class ItemCheckedStateChangedEventArgs : EventArgs
    {
        public ItemCheckedStateChangedEventArgs(object item, bool isChecked) { Item = item; IsChecked = isChecked; }
        public object Item { get; private set; }
        public bool IsChecked { get; private set; }
    }

    public class CheckedItemsCollection<T> : Collection<T>
    {
        internal RadDataBoundListBox owner;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            owner.Changed(item, true);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            owner.Changed(item, false);
        }

        public void CheckAll()
        {
            foreach (object item in owner.Items) if (!Contains((T)item)) Add((T)item);
        }

        public void UncheckRange(int index, int count)
        {
            foreach (object item in owner.Items.Skip(index).Take(count).ToList()) Remove((T)item);
        }
    }

    public class RadDataBoundListBoxItem : System.Windows.Controls.ContentControl { }

    // a list whose items can be checked
    public class RadDataBoundListBox : Selector
    {
        public RadDataBoundListBox() { CheckedItems = new CheckedItemsCollection<object> { owner = this }; }

        public CheckedItemsCollection<object> CheckedItems { get; private set; }
        internal override void OnItemsSourceChanged() { base.OnItemsSourceChanged(); CheckedItems.Clear(); } // new items: none checked
        /// <summary>
        /// Only stored here: setting it shows or hides no check boxes, as it does in Telerik's
        /// control.
        /// </summary>
        public bool IsCheckModeActive { get; set; }
        public int ItemCount { get { return Items.Count; } }
        public event EventHandler<ItemCheckedStateChangedEventArgs> ItemCheckedStateChanged;

        internal void Changed(object item, bool isChecked)
        {
            if (ItemCheckedStateChanged != null) ItemCheckedStateChanged(this, new ItemCheckedStateChangedEventArgs(item, isChecked));
        }

        public object GetContainerFromIndex(int index)
        {
            return ContainerOf(Items[index]);
        }

        internal override System.Windows.FrameworkElement Realize(object item)
        {
            return new RadDataBoundListBoxItem { Content = base.Realize(item) };
        }
    }

    // a list grouped by its first group descriptor
    public class RadJumpList : Selector
    {
        public ObservableCollection<DataDescriptor> GroupDescriptors { get; } = new ObservableCollection<DataDescriptor>();

        internal IEnumerable<IGrouping<object, object>> Groups()
        {
            GroupDescriptorBase g = GroupDescriptors.OfType<GroupDescriptorBase>().FirstOrDefault();
            if (g == null) return Items.GroupBy(i => (object)"");
            var groups = Items.GroupBy(i => g.KeyOf(i));
            return g.SortMode == ListSortMode.Descending ? groups.OrderByDescending(x => x.Key)
                : g.SortMode == ListSortMode.Ascending ? groups.OrderBy(x => x.Key) : groups;
        }
    }
}
