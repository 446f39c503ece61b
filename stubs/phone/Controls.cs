// Stand-in for the Windows Phone 7.1 SDK (System.Windows.Controls, Shapes, Input, Documents, Ink):
// plain controls that keep their values and raise their events. Called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
        internal Point position;
        /// <summary>
        /// GetPosition ignores relativeTo and returns the point the host stored, whereas
        /// Silverlight gives the position relative to the element passed.
        /// </summary>
        public Point GetPosition(UIElement relativeTo) { return position; }
    }
    public class MouseButtonEventArgs : MouseEventArgs
    {
        public bool Handled { get; set; }
    }
    public class GestureEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
        /// <summary>
        /// This always returns the point (0,0) and ignores its argument, whereas the phone reports
        /// where the finger touched, relative to the given element.
        /// </summary>
        public Point GetPosition(UIElement relativeTo) { return new Point(); }
    }
    public class ManipulationStartedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
    }
    public class ManipulationDelta
    {
        public Point Translation { get; set; }
    }
    public class ManipulationDeltaEventArgs : RoutedEventArgs
    {
        public ManipulationDeltaEventArgs() { }
        internal ManipulationDeltaEventArgs(double x, double y)
        {
            DeltaManipulation = new ManipulationDelta { Translation = new Point(x, y) };
        }
        public ManipulationDelta DeltaManipulation { get; private set; }
        public bool Handled { get; set; }
    }
    public class ManipulationCompletedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
    }
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
    public enum InputScopeNameValue { Default, EmailNameOrAddress, EmailSmtpAddress, Number, Text, Url }
}

namespace System.Windows.Documents
{
    public class Inline : DependencyObject { }
}

namespace System.Windows.Ink
{
    public class Stroke { }
}

namespace System.Windows.Controls
{
    public enum Orientation { Vertical, Horizontal }

    // sets the parent of what it holds
    public class UIElementCollection : Collection<UIElement>
    {
        private readonly DependencyObject owner;
        internal UIElementCollection(DependencyObject owner) { this.owner = owner; }
        /// <summary>
        /// An element that already has another parent is moved here without complaint, whereas
        /// Silverlight throws InvalidOperationException when an element that is already a child
        /// elsewhere is added.
        /// </summary>
        protected override void InsertItem(int index, UIElement item)
        {
            if (item is FrameworkElement) ((FrameworkElement)item).Parent = owner;
            base.InsertItem(index, item);
        }
        protected override void RemoveItem(int index)
        {
            if (this[index] is FrameworkElement) ((FrameworkElement)this[index]).Parent = null;
            base.RemoveItem(index);
        }
        protected override void SetItem(int index, UIElement item)
        {
            if (item is FrameworkElement) ((FrameworkElement)item).Parent = owner;
            base.SetItem(index, item);
        }
        protected override void ClearItems()
        {
            foreach (UIElement e in this) if (e is FrameworkElement) ((FrameworkElement)e).Parent = null;
            base.ClearItems();
        }
    }

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        private UIElementCollection children;
        public UIElementCollection Children { get { return children ?? (children = new UIElementCollection(this)); } }
        public Brush Background { get { return Get<Brush>("Background"); } set { Set("Background", value); } }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get { return Get("Orientation", Orientation.Vertical); } set { Set("Orientation", value); } }
    }

    public class Canvas : Panel
    {
        public static void SetLeft(UIElement e, double v) { e.Set("Canvas.Left", v); }
        public static double GetLeft(UIElement e) { return e.Get("Canvas.Left", 0.0); }
        public static void SetTop(UIElement e, double v) { e.Set("Canvas.Top", v); }
        public static double GetTop(UIElement e) { return e.Get("Canvas.Top", 0.0); }
    }

    public class Control : FrameworkElement
    {
        internal static Control focused;

        public Brush Background { get { return Get<Brush>("Background"); } set { Set("Background", value); } }
        public Brush Foreground { get { return Get<Brush>("Foreground"); } set { Set("Foreground", value); } }
        public Brush BorderBrush { get { return Get<Brush>("BorderBrush"); } set { Set("BorderBrush", value); } }
        public Thickness BorderThickness { get { return Get<Thickness>("BorderThickness"); } set { Set("BorderThickness", value); } }
        public double FontSize { get { return Get("FontSize", 20.0); } set { Set("FontSize", value); } }
        public FontFamily FontFamily { get { return Get<FontFamily>("FontFamily"); } set { Set("FontFamily", value); } }
        public bool IsEnabled { get { return Get("IsEnabled", true); } set { Set("IsEnabled", value); } }

        /// <summary>
        /// This always returns true and takes the focus, even for a disabled or hidden control,
        /// whereas Silverlight returns false and leaves the focus where it was when the control
        /// cannot be focused.
        /// </summary>
        public bool Focus()
        {
            if (focused == this) return true;
            Control old = focused;
            focused = this;
            // LostFocus is routed: it reaches the control that had the focus and each of its parents
            for (FrameworkElement e = old, up; e != null; e = up)
            {
                up = e.Parent as FrameworkElement;
                e.RaiseLostFocus(old);
            }
            RaiseGotFocus();
            return true;
        }
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        public object Content
        {
            get { return Get<object>("Content"); }
            set
            {
                if (Content is FrameworkElement) ((FrameworkElement)Content).Parent = null;
                if (value is FrameworkElement) ((FrameworkElement)value).Parent = this;
                Set("Content", value);
            }
        }
    }

    public class UserControl : Control
    {
        public UIElement Content
        {
            get { return Get<UIElement>("Content"); }
            set { if (value is FrameworkElement) ((FrameworkElement)value).Parent = this; Set("Content", value); }
        }
    }

    public class Page : UserControl { }

    public class Button : ButtonBase { }
    public class CheckBox : ToggleButton { }
    public class RadioButton : ToggleButton
    {
        public string GroupName { get; set; }
        // checked by a tap or by code, it unchecks the others of its group
        public RadioButton()
        {
            Checked += (s, e) =>
            {
                // The group here is only the sibling radio buttons in the same Panel with an equal
                // GroupName, whereas Silverlight unchecks every button with the same GroupName
                // across the tree and groups siblings by parent only when no GroupName is set.
                if (Parent is Panel)
                    foreach (RadioButton r in ((Panel)Parent).Children.OfType<RadioButton>())
                        if (r != this && r.GroupName == GroupName) r.IsChecked = false;
            };
        }
        internal override void Toggle()
        {
            IsChecked = true;
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get { return Get("Text", ""); } set { Set("Text", value ?? ""); } }
        public Brush Foreground { get { return Get<Brush>("Foreground"); } set { Set("Foreground", value); } }
        public double FontSize { get { return Get("FontSize", 20.0); } set { Set("FontSize", value); } }
        public FontFamily FontFamily { get { return Get<FontFamily>("FontFamily"); } set { Set("FontFamily", value); } }
        public TextWrapping TextWrapping { get { return Get<TextWrapping>("TextWrapping"); } set { Set("TextWrapping", value); } }
        public TextAlignment TextAlignment { get { return Get<TextAlignment>("TextAlignment"); } set { Set("TextAlignment", value); } }
    }

    public class TextChangedEventArgs : RoutedEventArgs { }
    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public class TextBox : Control
    {
        public string Text
        {
            get { return Get("Text", ""); }
            set
            {
                string old = Text;
                Set("Text", value ?? "");
                if (old != Text && TextChanged != null) TextChanged(this, new TextChangedEventArgs());
            }
        }
        public TextWrapping TextWrapping { get { return Get<TextWrapping>("TextWrapping"); } set { Set("TextWrapping", value); } }
        public TextAlignment TextAlignment { get { return Get<TextAlignment>("TextAlignment"); } set { Set("TextAlignment", value); } }
        public bool AcceptsReturn { get; set; }
        public int SelectionStart { get; set; }
        public int SelectionLength { get; set; }
        public InputScope InputScope { get; set; }
        public event TextChangedEventHandler TextChanged;
        public void SelectAll() { SelectionStart = 0; SelectionLength = Text.Length; }
    }

    public class PasswordBox : Control
    {
        public string Password { get { return Get("Password", ""); } set { Set("Password", value ?? ""); } }
    }

    public class InputScope
    {
        public IList Names { get; } = new List<object>();
    }
    public class InputScopeName
    {
        public System.Windows.Input.InputScopeNameValue NameValue { get; set; }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get { return Get<ImageSource>("Source"); } set { Set("Source", value); } }
        public Stretch Stretch { get { return Get("Stretch", Stretch.Uniform); } set { Set("Stretch", value); } }
    }

    [ContentProperty("Child")]
    public class Border : FrameworkElement
    {
        public UIElement Child
        {
            get { return Get<UIElement>("Child"); }
            set { if (value is FrameworkElement) ((FrameworkElement)value).Parent = this; Set("Child", value); }
        }
        public Brush Background { get { return Get<Brush>("Background"); } set { Set("Background", value); } }
        public Brush BorderBrush { get { return Get<Brush>("BorderBrush"); } set { Set("BorderBrush", value); } }
        public Thickness BorderThickness { get { return Get<Thickness>("BorderThickness"); } set { Set("BorderThickness", value); } }
        public CornerRadius CornerRadius { get { return Get<CornerRadius>("CornerRadius"); } set { Set("CornerRadius", value); } }
    }

    public class ProgressBar : Control
    {
        public bool IsIndeterminate { get { return Get("IsIndeterminate", false); } set { Set("IsIndeterminate", value); } }
        /// <summary>
        /// The value is stored as given, whereas the real ProgressBar coerces it into its Minimum
        /// to Maximum range, which is 0 to 100 by default.
        /// </summary>
        public double Value { get { return Get("Value", 0.0); } set { Set("Value", value); } }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems) { RemovedItems = removedItems; AddedItems = addedItems; }
        public IList AddedItems { get; private set; }
        public IList RemovedItems { get; private set; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class DataTemplate : DependencyObject
    {
        internal System.Xml.Linq.XElement xml;
        internal object component;

        public DependencyObject LoadContent()
        {
            return Xaml.Build(xml, component, new Dictionary<string, object>());
        }
    }

    public class ItemCollection : ObservableCollection<object> { }

    // Items or ItemsSource; each item gets its template's elements with the item as DataContext
    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        private readonly ItemCollection items = new ItemCollection();
        private readonly Dictionary<object, FrameworkElement> containers = new Dictionary<object, FrameworkElement>();
        private IEnumerable itemsSource;

        /// <summary>
        /// While ItemsSource is set, each read of Items clears it and refills it from the source,
        /// so an item added to Items is lost at the next read; Silverlight instead throws
        /// InvalidOperationException when Items is changed while ItemsSource is in use.
        /// </summary>
        public ItemCollection Items
        {
            get
            {
                if (itemsSource != null)
                {
                    items.Clear();
                    foreach (object o in itemsSource) items.Add(o);
                }
                return items;
            }
        }
        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set { itemsSource = value; containers.Clear(); OnItemsSourceChanged(); }
        }
        public DataTemplate ItemTemplate { get { return Get<DataTemplate>("ItemTemplate"); } set { Set("ItemTemplate", value); containers.Clear(); } }

        internal virtual void OnItemsSourceChanged() { }

        // the element that shows an item
        internal FrameworkElement ContainerOf(object item)
        {
            if (item is FrameworkElement) return (FrameworkElement)item;
            FrameworkElement c;
            if (item == null || !containers.TryGetValue(item, out c))
            {
                c = Realize(item);
                c.Parent = this;
                c.DataContext = item;
                Xaml.ApplyBindings(c, item);
                if (item != null) containers[item] = c;
            }
            return c;
        }

        internal virtual FrameworkElement Realize(object item)
        {
            return ItemTemplate == null ? new TextBlock { Text = item == null ? "" : item.ToString() } : (FrameworkElement)ItemTemplate.LoadContent();
        }
    }

    public class ListBox : Selector
    {
    }

}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;
        internal bool HasClick { get { return Click != null; } }
        internal virtual void OnClick()
        {
            if (Click != null) Click(this, new RoutedEventArgs { OriginalSource = this });
        }
    }

    public class ToggleButton : ButtonBase
    {
        public bool? IsChecked
        {
            get { return Get<bool?>("IsChecked", false); }
            set
            {
                bool? old = IsChecked;
                Set("IsChecked", value);
                if (old == value) return;
                if (value == true && Checked != null) Checked(this, new RoutedEventArgs { OriginalSource = this });
                // Setting IsChecked to null raises Unchecked here, whereas Silverlight raises
                // Indeterminate for null.
                if (value != true && Unchecked != null) Unchecked(this, new RoutedEventArgs { OriginalSource = this });
            }
        }
        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;
        internal virtual void Toggle() { IsChecked = IsChecked != true; }
        internal override void OnClick()
        {
            Toggle();
            base.OnClick();
        }
    }

    public class Selector : ItemsControl
    {
        private int selectedIndex = -1;
        private object selectedItem;

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get { return selectedItem == null ? -1 : IndexOf(selectedItem); }
            set { SelectedItem = value < 0 || value >= Items.Count ? null : Items[value]; }
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(value, selectedItem)) return;
                object old = selectedItem;
                selectedItem = value;
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs(old == null ? new object[0] : new[] { old }, value == null ? new object[0] : new[] { value }));
            }
        }

        private int IndexOf(object item)
        {
            int i = 0;
            foreach (object o in Items) { if (Equals(o, item)) return i; i++; }
            return -1;
        }

        internal override void OnItemsSourceChanged() { selectedItem = null; }
    }

    [ContentProperty("Child")]
    public class Popup : FrameworkElement
    {
        public UIElement Child
        {
            get { return Get<UIElement>("Child"); }
            set { if (value is FrameworkElement) ((FrameworkElement)value).Parent = this; Set("Child", value); }
        }
        public bool IsOpen { get { return Get("IsOpen", false); } set { Set("IsOpen", value); } }
    }
}

namespace System.Windows.Shapes
{
    public class Shape : FrameworkElement
    {
        public Brush Fill { get { return Get<Brush>("Fill"); } set { Set("Fill", value); } }
        public Brush Stroke { get { return Get<Brush>("Stroke"); } set { Set("Stroke", value); } }
        public double StrokeThickness { get { return Get("StrokeThickness", 1.0); } set { Set("StrokeThickness", value); } }
        public Stretch Stretch { get { return Get<Stretch>("Stretch"); } set { Set("Stretch", value); } }
    }
    public class Rectangle : Shape
    {
        public double RadiusX { get { return Get("RadiusX", 0.0); } set { Set("RadiusX", value); } }
        public double RadiusY { get { return Get("RadiusY", 0.0); } set { Set("RadiusY", value); } }
    }
    public class Polygon : Shape
    {
        public PointCollection Points { get { return Get<PointCollection>("Points") ?? (PointCollection)(values["Points"] = new PointCollection()); } set { Set("Points", value); } }
    }
}
