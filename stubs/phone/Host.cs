// The phone host (stand-in): creates the app, raises Launching, navigates its RootFrame to /MainPage.xaml,
// then plays the phone's part from typed commands. Tests drive the app through it the same way.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace PhoneHost
{
    public sealed class Phone
    {
        public const string Help =
            "screen | tap PATH [X Y] | hold PATH | type PATH TEXT | check PATH | select PATH INDEX | drag PATH DX DY\n" +
            "bar N | menu N | back | answer ok|cancel | wait MS | quit\n" +
            "picture FILE|- (what the camera or the photo chooser returns) | address ADDRESS|- (the e-mail chooser) | shutter\n" +
            "PATH: a name on the page, then names or item numbers inside it, e.g. listScanned/0/btndel";

        private readonly Application app;
        private readonly PhoneApplicationFrame frame;
        public bool Closed { get; private set; }

        public Phone(Application app)
        {
            this.app = app;
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
            frame = (PhoneApplicationFrame)app.GetType().GetProperty("RootFrame").GetValue(app);
            Launch();
            // Always opens /MainPage.xaml, whereas the phone opens the navigation page named in
            // the app's manifest.
            frame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            Pump();
        }

        public PhoneApplicationPage Page { get { return frame.Content as PhoneApplicationPage; } }

        private void Launch()
        {
            foreach (PhoneApplicationService s in app.ApplicationLifetimeObjects.OfType<PhoneApplicationService>()) s.RaiseLaunching();
        }

        // runs the dispatcher's queue and due timers until nothing happened for idleMs, or for maxMs at most
        public void Pump(int idleMs = 150, int maxMs = 3000)
        {
            Dispatcher d = Deployment.Current.Dispatcher;
            DateTime quiet = DateTime.Now.AddMilliseconds(idleMs), end = DateTime.Now.AddMilliseconds(maxMs);
            while (DateTime.Now < quiet && DateTime.Now < end && !Closed)
            {
                Action a = d.Next();
                if (a == null)
                {
                    DispatcherTimer due;
                    lock (d.timers) due = d.timers.FirstOrDefault(t => t.due <= DateTime.Now);
                    if (due != null) a = due.Fire;
                }
                if (a == null) { Thread.Sleep(5); continue; }
                Guard(a);
                quiet = DateTime.Now.AddMilliseconds(idleMs);
            }
        }

        // an exception that a handler lets through goes to Application.UnhandledException, as on the phone
        private void Guard(Action a)
        {
            try { a(); }
            catch (Exception ex)
            {
                if (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                if (!app.RaiseUnhandledException(ex))
                {
                    Console.WriteLine("[crash] " + ex);
                    Closed = true;
                }
            }
        }

        // what a finger can reach: an element that is shown and takes a touch
        private object Reach(string path)
        {
            object o = Find(path);
            for (FrameworkElement e = o as FrameworkElement; e != null; e = e.Parent as FrameworkElement)
                if (e.Visibility == Visibility.Collapsed || (e is Popup && !((Popup)e).IsOpen)) throw new InvalidOperationException(path + " is not shown");
                else if (!e.IsHitTestVisible) throw new InvalidOperationException(path + " takes no touch");
            return o;
        }

        public object Find(string path)
        {
            object current = Page;
            foreach (string part in path.Split('/'))
            {
                int index;
                if (current is ItemsControl && int.TryParse(part, out index))
                    current = index >= Shown((ItemsControl)current).Count() ? null : ((ItemsControl)current).ContainerOf(Shown((ItemsControl)current).ElementAt(index));
                else if (current is Panel && int.TryParse(part, out index))
                    current = index >= ((Panel)current).Children.Count ? null : ((Panel)current).Children[index];
                else if (current is Border && ((Border)current).Child is Panel && int.TryParse(part, out index))
                    current = index >= ((Panel)((Border)current).Child).Children.Count ? null : ((Panel)((Border)current).Child).Children[index];
                else if (current is FrameworkElement)
                    current = ((FrameworkElement)current).FindName(part);
                else current = null;
                if (current == null) throw new ArgumentException("nothing at " + path);
            }
            return current;
        }

        public void Run(string line)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            Action act;
            try { act = Command(w); }
            catch (Exception ex) { Console.WriteLine("[host] " + ex.Message); return; }
            if (act == null) return;
            Guard(act);
            Pump();
        }

        // what the phone does for a command; the target is found first, so that a wrong command is not the app's fault
        private Action Command(string[] w)
        {
            string arg = w.Length > 1 ? w[1] : null;
            switch (w[0])
            {
                case "screen": Console.Write(Screen()); return null;
                case "tap":
                    {
                        object o = Reach(arg);
                        if (o is Control && !((Control)o).IsEnabled) throw new InvalidOperationException(arg + " is not enabled");
                        string[] xy = w.Length > 2 ? w[2].Split(' ') : new[] { "0", "0" };
                        Point at = new Point(double.Parse(xy[0]), double.Parse(xy[1]));
                        return () => Tap(o, at);
                    }
                case "hold": { UIElement o = (UIElement)Reach(arg); return o.RaiseHold; }
                case "type":
                    {
                        Control box = (Control)Reach(arg);
                        string text = w.Length > 2 ? w[2] : "";
                        // The text arrives in one assignment, so the box sees a single change,
                        // whereas the phone's keyboard changes it one character at a time.
                        if (box is PasswordBox) return () => { box.Focus(); ((PasswordBox)box).Password = text; };
                        return () => { box.Focus(); ((TextBox)box).Text = text; };
                    }
                case "check":
                    {
                        FrameworkElement o = (FrameworkElement)Reach(arg);
                        Telerik.Windows.Controls.RadDataBoundListBox list = o.Parent as Telerik.Windows.Controls.RadDataBoundListBox;
                        if (list == null) return ((ToggleButton)o).OnClick;
                        return () => { if (!list.CheckedItems.Remove(o.DataContext)) list.CheckedItems.Add(o.DataContext); };
                    }
                case "select":
                    {
                        Selector s = (Selector)Reach(arg);
                        object item = Shown(s).ElementAt(int.Parse(w[2]));
                        return () => { s.SelectedItem = item; s.Focus(); };
                    }
                case "drag":
                    {
                        UIElement o = (UIElement)Reach(arg);
                        string[] d = w[2].Split(' ');
                        return () => o.RaiseDrag(double.Parse(d[0]), double.Parse(d[1]));
                    }
                case "bar": return Item(Page.ApplicationBar, Page.ApplicationBar.Buttons, arg).RaiseClick;
                case "menu":
                    {
                        ApplicationBarMenuItem item = Item(Page.ApplicationBar, Page.ApplicationBar.MenuItems, arg);
                        ApplicationBar bar = (ApplicationBar)Page.ApplicationBar;
                        return () => { bar.RaiseStateChanged(true); bar.RaiseStateChanged(false); item.RaiseClick(); };
                    }
                case "picture":
                    {
                        string file = arg == "-" ? null : System.IO.Path.GetFullPath(arg);
                        if (file != null && !System.IO.File.Exists(file)) throw new ArgumentException("no file " + file);
                        Microsoft.Devices.PhotoCamera.picture = file;
                        if (Microsoft.Devices.PhotoCamera.waiting != null && file != null) return Microsoft.Devices.PhotoCamera.waiting.CaptureImage;
                        var chooser = Microsoft.Phone.Tasks.ChooserBase<Microsoft.Phone.Tasks.PhotoResult>.pending;
                        if (chooser == null) return null;
                        return () => chooser.Complete(new Microsoft.Phone.Tasks.PhotoResult {
                            TaskResult = file == null ? Microsoft.Phone.Tasks.TaskResult.Cancel : Microsoft.Phone.Tasks.TaskResult.OK,
                            ChosenPhoto = file == null ? null : new System.IO.MemoryStream(System.IO.File.ReadAllBytes(file)) });
                    }
                case "address":
                    {
                        var chooser = Microsoft.Phone.Tasks.ChooserBase<Microsoft.Phone.Tasks.EmailResult>.pending;
                        if (chooser == null) throw new InvalidOperationException("no e-mail chooser is open");
                        return () => chooser.Complete(new Microsoft.Phone.Tasks.EmailResult {
                            TaskResult = arg == "-" ? Microsoft.Phone.Tasks.TaskResult.Cancel : Microsoft.Phone.Tasks.TaskResult.OK, Email = arg == "-" ? null : arg });
                    }
                case "shutter": return Microsoft.Devices.CameraButtons.Press;
                case "back": return Back;
                case "answer": MessageBox.next = arg == "cancel" ? MessageBoxResult.Cancel : MessageBoxResult.OK; return null;
                case "wait": Pump(int.Parse(arg), int.Parse(arg)); return null;
                case "quit": Quit(); return null;
                default: Console.WriteLine(Help); return null;
            }
        }

        private static ApplicationBarMenuItem Item(IApplicationBar bar, System.Collections.IList items, string n)
        {
            if (!bar.IsVisible) throw new InvalidOperationException("the app bar is not shown");
            ApplicationBarMenuItem item = (ApplicationBarMenuItem)items[int.Parse(n)];
            if (!item.IsEnabled) throw new InvalidOperationException(item.Text + " is not enabled");
            return item;
        }

        private static void Tap(object o, Point at)
        {
            FrameworkElement e = (FrameworkElement)o;
            if (e is Control) ((Control)e).Focus();
            if (e.RaiseTap(at)) return;
            if (e is ButtonBase) ((ButtonBase)e).OnClick();
            else
            {
                // a control made of others, such as a round button or a combo box: the part that answers a finger
                FrameworkElement inner = Descendants(e).FirstOrDefault(d => d.HasTapHandlers || (d is ButtonBase && ((ButtonBase)d).HasClick));
                if (inner != null) Tap(inner, at);
            }
        }

        private void Back()
        {
            var e = new CancelEventArgs();
            Page.BackKey(e);
            if (e.Cancel) return;
            if (frame.CanGoBack) frame.GoBack();
            else Quit();
        }

        public void Quit()
        {
            if (Closed) return;
            PhoneApplicationPage page = Page;
            if (page != null)
            {
                var away = new Uri("app://external/", UriKind.Absolute);
                page.NavigatingFrom(new System.Windows.Navigation.NavigatingCancelEventArgs(away, System.Windows.Navigation.NavigationMode.Back));
                page.NavigatedFrom(new System.Windows.Navigation.NavigationEventArgs(null, away, System.Windows.Navigation.NavigationMode.Back));
            }
            foreach (PhoneApplicationService s in app.ApplicationLifetimeObjects.OfType<PhoneApplicationService>()) s.RaiseClosing();
            app.RaiseExit();
            Closed = true;
            Console.WriteLine("[closed]");
        }

        private static IEnumerable<FrameworkElement> Descendants(FrameworkElement e)
        {
            foreach (FrameworkElement c in Xaml.Children(e))
            {
                yield return c;
                foreach (FrameworkElement d in Descendants(c)) yield return d;
            }
        }

        private static IEnumerable<object> Shown(ItemsControl list)
        {
            if (list is Telerik.Windows.Controls.RadJumpList)
                return ((Telerik.Windows.Controls.RadJumpList)list).Groups().SelectMany(g => g);
            return list.Items.Cast<object>();
        }

        // the page's named elements with their text or state, the lists' items and the app bar
        public string Screen()
        {
            StringBuilder s = new StringBuilder();
            PhoneApplicationPage page = Page;
            if (page == null) return "(no page)\n";
            s.AppendLine("-- " + frame.CurrentSource + " (" + page.GetType().Name + ") --");
            Print(page, page, s, "");
            IApplicationBar bar = page.ApplicationBar;
            if (bar != null && bar.IsVisible)
            {
                s.Append("app bar:");
                int i = 0;
                foreach (ApplicationBarMenuItem b in bar.Buttons) s.Append(" [" + i++ + "] " + b.Text + (b.IsEnabled ? "" : " (off)"));
                s.Append(" | menu:");
                i = 0;
                foreach (ApplicationBarMenuItem m in bar.MenuItems) s.Append(" (" + i++ + ") " + m.Text + (m.IsEnabled ? "" : " (off)"));
                s.AppendLine();
            }
            return s.ToString();
        }

        private void Print(FrameworkElement e, FrameworkElement root, StringBuilder s, string indent)
        {
            if (e.Visibility == Visibility.Collapsed || e.Opacity == 0 || (e is Popup && !((Popup)e).IsOpen)) return;
            bool named = e.Name != null && e != root && root.nameScope != null && root.nameScope.ContainsKey(e.Name);
            if (named) s.AppendLine(indent + e.Name + ": " + e.GetType().Name + State(e));
            if (e.nameScope != null && e != root) return;
            if (e is ItemsControl)
            {
                ItemsControl list = (ItemsControl)e;
                int n = 0;
                IEnumerable<IGrouping<object, object>> groups = e is Telerik.Windows.Controls.RadJumpList
                    ? ((Telerik.Windows.Controls.RadJumpList)e).Groups() : list.Items.GroupBy(i => (object)"");
                foreach (IGrouping<object, object> g in groups)
                {
                    if (g.Key.ToString() != "") s.AppendLine(indent + "  [" + g.Key + "]");
                    foreach (object item in g)
                    {
                        FrameworkElement c = list.ContainerOf(item);
                        // an element held as an item (a pivot item) shows its named elements
                        if (c == item) Print(c, root, s, indent + "  ");
                        else s.AppendLine(indent + "  " + n++ + ": " + string.Join(" | ", Texts(c)));
                    }
                }
                return;
            }
            int index = 0;
            foreach (FrameworkElement c in Xaml.Children(e))
            {
                // a control placed by code, such as a note on the page: its number in the panel
                if (e is Panel && named && c.Name == null && (c.nameScope != null || c is TextBlock || c is ButtonBase) && c.Visibility == Visibility.Visible)
                    s.AppendLine(indent + "  " + index + ": " + c.GetType().Name + State(c));
                else Print(c, root, s, named ? indent + "  " : indent);
                index++;
            }
        }

        private static string State(FrameworkElement e)
        {
            string state = "";
            if (e is TextBlock) state = " \"" + ((TextBlock)e).Text + "\"";
            else if (e is TextBox) state = " \"" + ((TextBox)e).Text + "\"";
            else if (e is PasswordBox) state = " \"" + new string('*', ((PasswordBox)e).Password.Length) + "\"";
            else if (e is ContentControl && ((ContentControl)e).Content is string) state = " \"" + ((ContentControl)e).Content + "\"";
            if (e is ToggleButton) state += ((ToggleButton)e).IsChecked == true ? " [x]" : " [ ]";
            if (e is Image && ((Image)e).Source is BitmapSource)
            {
                BitmapSource b = (BitmapSource)((Image)e).Source;
                state = " " + b.PixelWidth + "x" + b.PixelHeight + (b is BitmapImage && ((BitmapImage)b).UriSource != null ? " " + ((BitmapImage)b).UriSource : "");
            }
            if (e is Telerik.Windows.Controls.PanAndZoomImage && ((Telerik.Windows.Controls.PanAndZoomImage)e).Source is BitmapSource)
                state += " picture " + ((BitmapSource)((Telerik.Windows.Controls.PanAndZoomImage)e).Source).PixelWidth + "x" + ((BitmapSource)((Telerik.Windows.Controls.PanAndZoomImage)e).Source).PixelHeight;
            if (e is Selector) state += " selected " + ((Selector)e).SelectedIndex;
            if (e is ProgressBar) state += ((ProgressBar)e).IsIndeterminate ? " busy" : " " + ((ProgressBar)e).Value;
            if ((e is Control && !((Control)e).IsEnabled) || !e.IsHitTestVisible) state += " (off)";
            if (e.nameScope != null && !(e is ItemsControl)) state += " " + string.Join(" | ", Xaml.Children(e).SelectMany(Texts));
            return state;
        }

        // what an item or a control shows: its texts, pictures and named buttons
        private static IEnumerable<string> Texts(FrameworkElement e)
        {
            if (e.Visibility == Visibility.Collapsed) yield break;
            if (e is TextBlock && ((TextBlock)e).Text != "") yield return ((TextBlock)e).Text;
            else if (e is TextBox) yield return "\"" + ((TextBox)e).Text + "\"";
            else if (e is Image && ((Image)e).Source is BitmapSource && ((BitmapSource)((Image)e).Source).PixelWidth > 0)
                yield return "picture " + ((BitmapSource)((Image)e).Source).PixelWidth + "x" + ((BitmapSource)((Image)e).Source).PixelHeight;
            else if (e.Name != null && e.nameScope != null) yield return "(" + e.Name + ")";
            if (e.nameScope != null && e.Name != null) yield break;
            foreach (FrameworkElement c in Xaml.Children(e))
                foreach (string t in Texts(c)) yield return t;
        }
    }
}
