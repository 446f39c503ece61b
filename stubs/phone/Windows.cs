// Stand-in for the Windows Phone 7.1 SDK (System.Windows): properties keep their values, events can be
// raised, collections hold items. No layout, no styling. Called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Threading;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }
    public enum TextAlignment { Center, Left, Right, Justify }
    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2 }
    public enum MessageBoxButton { OK = 0, OKCancel = 1 }

    public struct Thickness
    {
        public double Left, Top, Right, Bottom;
        public Thickness(double uniform) { Left = Top = Right = Bottom = uniform; }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    public struct CornerRadius
    {
        public double TopLeft, TopRight, BottomRight, BottomLeft;
        public CornerRadius(double uniform) { TopLeft = TopRight = BottomRight = BottomLeft = uniform; }
    }

    public struct Point
    {
        public double X { get; set; }
        public double Y { get; set; }
        public Point(double x, double y) { X = x; Y = y; }
        public override string ToString() { return X + "," + Y; }
    }

    public struct Size
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public Size(double width, double height) { Width = width; Height = height; }
    }

    public struct Rect
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Rect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public double Left { get { return X; } }
        public double Top { get { return Y; } }
        public double Right { get { return X + Width; } }
        public double Bottom { get { return Y + Height; } }
    }

    // Bindings of template elements ({Binding path[, Mode=TwoWay]}), applied when the template gets its item
    internal sealed class Binding
    {
        public string Target, Path;
        public bool TwoWay;
    }

    public class DependencyObject
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        // the values of running animations, over the set ones
        internal readonly Dictionary<string, object> animated = new Dictionary<string, object>();
        internal List<Binding> bindings;
        private bool applying;

        protected internal T Get<T>(string name, T def = default(T))
        {
            object v;
            return animated.TryGetValue(name, out v) || values.TryGetValue(name, out v) ? (T)v : def;
        }

        protected internal void Set(string name, object value)
        {
            values[name] = value;
            if (bindings == null || applying) return;
            foreach (Binding b in bindings)
                if (b.TwoWay && b.Target == name && this is FrameworkElement && ((FrameworkElement)this).DataContext != null)
                {
                    object source = ((FrameworkElement)this).DataContext;
                    PropertyInfo p = source.GetType().GetProperty(b.Path);
                    if (p != null) p.SetValue(source, Xaml.Convert(value, p.PropertyType));
                }
        }

        internal void ApplyBindings(object source)
        {
            if (bindings == null || source == null) return;
            applying = true;
            try
            {
                foreach (Binding b in bindings)
                {
                    PropertyInfo s = source.GetType().GetProperty(b.Path);
                    PropertyInfo t = GetType().GetProperty(b.Target);
                    if (s != null && t != null) t.SetValue(this, Xaml.Convert(s.GetValue(source), t.PropertyType));
                }
            }
            finally { applying = false; }
        }

        public Dispatcher Dispatcher { get { return Deployment.Current.Dispatcher; } }
        /// <summary>
        /// Always true in this stub, from any thread, whereas Silverlight returns false when called
        /// off the UI thread.
        /// </summary>
        public bool CheckAccess() { return true; }
    }

    public class RoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; set; }
    }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class ResourceDictionary : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { object v; return TryGetValue(key, out v) ? v : null; }
            set { base[key] = value; }
        }
        public new void Add(object key, object value) { base.Add(key, value); }
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get { return Get("Visibility", Visibility.Visible); } set { Set("Visibility", value); } }
        public double Opacity { get { return Get("Opacity", 1.0); } set { Set("Opacity", value); } }
        public bool IsHitTestVisible { get { return Get("IsHitTestVisible", true); } set { Set("IsHitTestVisible", value); } }
        public Transform RenderTransform { get { return Get<Transform>("RenderTransform"); } set { Set("RenderTransform", value); } }
        public Point RenderTransformOrigin { get { return Get<Point>("RenderTransformOrigin"); } set { Set("RenderTransformOrigin", value); } }

        public event System.Windows.Input.MouseButtonEventHandler MouseLeftButtonDown;
        public event System.Windows.Input.MouseButtonEventHandler MouseLeftButtonUp;
        public event System.Windows.Input.MouseEventHandler MouseMove;
        public event EventHandler<System.Windows.Input.GestureEventArgs> Tap;
        public event EventHandler<System.Windows.Input.GestureEventArgs> Hold;
        public event EventHandler<System.Windows.Input.ManipulationStartedEventArgs> ManipulationStarted;
        public event EventHandler<System.Windows.Input.ManipulationDeltaEventArgs> ManipulationDelta;
        public event EventHandler<System.Windows.Input.ManipulationCompletedEventArgs> ManipulationCompleted;
        public event RoutedEventHandler GotFocus;
        public event RoutedEventHandler LostFocus;

        /// <summary>
        /// Both are empty in this stub, so nothing is measured or arranged, unlike Silverlight,
        /// which runs a layout pass.
        /// </summary>
        public void InvalidateArrange() { }
        public void UpdateLayout() { }

        internal bool HasTapHandlers { get { return MouseLeftButtonDown != null || MouseLeftButtonUp != null || Tap != null; } }

        // the host's gestures
        internal bool RaiseTap(Point at)
        {
            var e = new System.Windows.Input.MouseButtonEventArgs { position = at, OriginalSource = this };
            var g = new System.Windows.Input.GestureEventArgs();
            bool any = MouseLeftButtonDown != null || MouseLeftButtonUp != null || Tap != null;
            if (MouseLeftButtonDown != null) MouseLeftButtonDown(this, e);
            if (MouseLeftButtonUp != null) MouseLeftButtonUp(this, e);
            if (Tap != null) Tap(this, g);
            return any;
        }
        internal void RaiseHold() { if (Hold != null) Hold(this, new System.Windows.Input.GestureEventArgs()); }
        // a finger put down at 0,0 and moved to x,y
        internal void RaiseDrag(double x, double y)
        {
            if (MouseLeftButtonDown != null) MouseLeftButtonDown(this, new System.Windows.Input.MouseButtonEventArgs { OriginalSource = this });
            if (MouseMove != null) MouseMove(this, new System.Windows.Input.MouseEventArgs { position = new Point(x, y), OriginalSource = this });
            if (MouseLeftButtonUp != null) MouseLeftButtonUp(this, new System.Windows.Input.MouseButtonEventArgs { position = new Point(x, y), OriginalSource = this });
            if (ManipulationStarted != null) ManipulationStarted(this, new System.Windows.Input.ManipulationStartedEventArgs());
            if (ManipulationDelta != null) ManipulationDelta(this, new System.Windows.Input.ManipulationDeltaEventArgs(x, y));
            if (ManipulationCompleted != null) ManipulationCompleted(this, new System.Windows.Input.ManipulationCompletedEventArgs());
        }
        internal void RaiseGotFocus() { if (GotFocus != null) GotFocus(this, new RoutedEventArgs { OriginalSource = this }); }
        internal void RaiseLostFocus(object source) { if (LostFocus != null) LostFocus(this, new RoutedEventArgs { OriginalSource = source }); }
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> nameScope;
        private ResourceDictionary resources;

        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public double Width { get { return Get("Width", double.NaN); } set { Set("Width", value); } }
        public double Height { get { return Get("Height", double.NaN); } set { Set("Height", value); } }
        public double MaxHeight { get { return Get("MaxHeight", double.PositiveInfinity); } set { Set("MaxHeight", value); } }
        /// <summary>
        /// Unlike Silverlight, which reports the size from the last layout pass (0 before any),
        /// this stub gives the set Width, else the parent's ActualWidth, else 480 at the top. For
        /// example, an unsized child of an unsized root reads 480, and ActualHeight below works the
        /// same way with 800.
        /// </summary>
        public double ActualWidth { get { return double.IsNaN(Width) ? (Parent is FrameworkElement ? ((FrameworkElement)Parent).ActualWidth : 480) : Width; } }
        public double ActualHeight { get { return double.IsNaN(Height) ? (Parent is FrameworkElement ? ((FrameworkElement)Parent).ActualHeight : 800) : Height; } }
        public Thickness Margin { get { return Get<Thickness>("Margin"); } set { Set("Margin", value); } }
        public HorizontalAlignment HorizontalAlignment { get { return Get("HorizontalAlignment", HorizontalAlignment.Stretch); } set { Set("HorizontalAlignment", value); } }
        public VerticalAlignment VerticalAlignment { get { return Get("VerticalAlignment", VerticalAlignment.Stretch); } set { Set("VerticalAlignment", value); } }
        public object Tag { get { return Get<object>("Tag"); } set { Set("Tag", value); } }
        public object DataContext
        {
            get { object v; return values.TryGetValue("DataContext", out v) ? v : (Parent is FrameworkElement ? ((FrameworkElement)Parent).DataContext : null); }
            set { Set("DataContext", value); }
        }
        public DependencyObject Parent { get; internal set; }
        public ResourceDictionary Resources { get { return resources ?? (resources = new ResourceDictionary()); } set { resources = value; } }

        public event RoutedEventHandler Loaded;

        internal void RaiseLoaded() { if (Loaded != null) Loaded(this, new RoutedEventArgs { OriginalSource = this }); }

        public object FindName(string name)
        {
            for (FrameworkElement e = this; e != null; e = e.Parent as FrameworkElement)
            {
                object found;
                if (e.nameScope != null && e.nameScope.TryGetValue(name, out found)) return found;
                if (e.nameScope != null || e.Parent == null)
                    return Find(e, name);
            }
            return null;
        }

        // elements added by code with a Name
        private static object Find(FrameworkElement root, string name)
        {
            foreach (FrameworkElement child in Xaml.Children(root))
            {
                if (child.Name == name) return child;
                object found = child.nameScope == null ? Find(child, name) : null;
                if (found != null) return found;
            }
            return null;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        private static Application current;
        private readonly ResourceDictionary resources = Xaml.Theme();

        public Application()
        {
            current = this;
            ApplicationLifetimeObjects = new List<object>();
        }

        public static Application Current { get { return current; } }
        public ResourceDictionary Resources { get { return resources; } }
        public UIElement RootVisual { get; set; }
        public IList ApplicationLifetimeObjects { get; private set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public event EventHandler Exit;

        // raised by the host for an exception that a handler let through; true when the app handled it
        internal bool RaiseUnhandledException(Exception ex)
        {
            var e = new ApplicationUnhandledExceptionEventArgs(ex, false);
            if (UnhandledException != null) UnhandledException(this, e);
            return e.Handled;
        }
        internal void RaiseExit() { if (Exit != null) Exit(this, EventArgs.Empty); }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.LoadComponent(component, resourceLocator.OriginalString);
        }

        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            Stream s = Xaml.OpenResource(uriResource.OriginalString);
            return s == null ? null : new StreamResourceInfo(s, null);
        }
    }

    public class Deployment
    {
        private static readonly Deployment current = new Deployment();
        private readonly Dispatcher dispatcher = new Dispatcher();
        public static Deployment Current { get { return current; } }
        public Dispatcher Dispatcher { get { return dispatcher; } }
    }

    public static class MessageBox
    {
        // the answer that the host holds for the next message box (OK by default)
        internal static MessageBoxResult next = MessageBoxResult.OK;

        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, "", MessageBoxButton.OK);
        }

        /// <summary>
        /// Unlike the phone's modal box, this shows nothing and never blocks. It only writes the
        /// text to the console. The answer is OK for an OK button; otherwise it is the value held
        /// in next, which is then reset to OK, so a held Cancel answers only one box.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            MessageBoxResult answer = button == MessageBoxButton.OK ? MessageBoxResult.OK : next;
            next = MessageBoxResult.OK;
            Console.WriteLine("[message] " + caption + (caption == "" ? "" : ": ") + messageBoxText + (button == MessageBoxButton.OKCancel ? " [ok/cancel] -> " + answer.ToString().ToLower() : ""));
            return answer;
        }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream, string contentType) { Stream = stream; ContentType = contentType; }
        public Stream Stream { get; private set; }
        public string ContentType { get; private set; }
    }
}

namespace System.Windows.Threading
{
    // a queue that the host (and a test) runs
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();
        internal readonly List<DispatcherTimer> timers = new List<DispatcherTimer>();

        /// <summary>
        /// This only queues the action and returns nothing, where Silverlight returns a
        /// DispatcherOperation; nothing runs until the host takes actions from Next and calls them.
        /// </summary>
        public void BeginInvoke(Action a) { lock (queue) queue.Enqueue(a); }
        public void BeginInvoke(Delegate d, params object[] args) { BeginInvoke(() => d.DynamicInvoke(args)); }
        /// <summary>
        /// Always true, whatever the calling thread, unlike Silverlight, which checks for the
        /// dispatcher's own thread.
        /// </summary>
        public bool CheckAccess() { return true; }

        internal Action Next()
        {
            lock (queue) return queue.Count > 0 ? queue.Dequeue() : null;
        }
    }

    // answers of asynchronous calls started on the host's thread come back through the dispatcher, as on the phone
    public class DispatcherSynchronizationContext : System.Threading.SynchronizationContext
    {
        public override void Post(System.Threading.SendOrPostCallback d, object state)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => d(state));
        }
    }

    public class DispatcherTimer
    {
        internal DateTime due;
        public TimeSpan Interval { get; set; }
        public bool IsEnabled { get; private set; }
        public event EventHandler Tick;

        /// <summary>
        /// This only sets the due time and registers the timer with the dispatcher. Unlike
        /// Silverlight, no Tick is raised by itself; one comes only when the host calls Fire, which
        /// also moves the due time on by Interval.
        /// </summary>
        public void Start()
        {
            due = DateTime.Now + Interval;
            IsEnabled = true;
            List<DispatcherTimer> timers = Deployment.Current.Dispatcher.timers;
            lock (timers) if (!timers.Contains(this)) timers.Add(this);
        }

        public void Stop()
        {
            IsEnabled = false;
            List<DispatcherTimer> timers = Deployment.Current.Dispatcher.timers;
            lock (timers) timers.Remove(this);
        }

        internal void Fire()
        {
            due = DateTime.Now + Interval;
            if (Tick != null) Tick(this, EventArgs.Empty);
        }
    }
}
