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
            "screen | tap PATH | hold PATH | type PATH TEXT | check PATH | select PATH INDEX | drag PATH DX DY\n" +
            "bar N | menu N | back | answer ok|cancel | wait MS | quit\n" +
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
            frame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            Pump();
        }

        public PhoneApplicationPage Page { get { return frame.Content as PhoneApplicationPage; } }

        private void Launch()
        {
            foreach (PhoneApplicationService s in app.ApplicationLifetimeObjects.OfType<PhoneApplicationService>()) s.RaiseLaunching();
        }

        // runs the dispatcher's queue and due timers until nothing happened for idleMs
        public void Pump(int idleMs = 300)
        {
            Dispatcher d = Deployment.Current.Dispatcher;
            DateTime quiet = DateTime.Now.AddMilliseconds(idleMs);
            while (DateTime.Now < quiet && !Closed)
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

        public object Find(string path)
        {
            object current = Page;
            foreach (string part in path.Split('/'))
            {
                int index;
                if (current is ItemsControl && int.TryParse(part, out index))
                    current = index >= Shown((ItemsControl)current).Count() ? null : ((ItemsControl)current).ContainerOf(Shown((ItemsControl)current).ElementAt(index));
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
                case "tap": { object o = Find(arg); return () => Tap(o); }
                case "hold": { UIElement o = (UIElement)Find(arg); return o.RaiseHold; }
                case "type": { TextBox box = (TextBox)Find(arg); return () => { box.Focus(); box.Text = w.Length > 2 ? w[2] : ""; }; }
                case "check": { ToggleButton o = (ToggleButton)Find(arg); return o.OnClick; }
                case "select":
                    {
                        Selector s = (Selector)Find(arg);
                        object item = Shown(s).ElementAt(int.Parse(w[2]));
                        return () => s.SelectedItem = item;
                    }
                case "drag":
                    {
                        UIElement o = (UIElement)Find(arg);
                        string[] d = w[2].Split(' ');
                        return () => o.RaiseDrag(double.Parse(d[0]), double.Parse(d[1]));
                    }
                case "bar": return Item(Page.ApplicationBar.Buttons, arg).RaiseClick;
                case "menu": return Item(Page.ApplicationBar.MenuItems, arg).RaiseClick;
                case "back": return Back;
                case "answer": MessageBox.next = arg == "cancel" ? MessageBoxResult.Cancel : MessageBoxResult.OK; return null;
                case "wait": Pump(int.Parse(arg)); return null;
                case "quit": Quit(); return null;
                default: Console.WriteLine(Help); return null;
            }
        }

        private static ApplicationBarMenuItem Item(System.Collections.IList items, string n)
        {
            ApplicationBarMenuItem item = (ApplicationBarMenuItem)items[int.Parse(n)];
            if (!item.IsEnabled) throw new InvalidOperationException(item.Text + " is not enabled");
            return item;
        }

        private static void Tap(object o)
        {
            FrameworkElement e = (FrameworkElement)o;
            if (e is Control) ((Control)e).Focus();
            bool handled = e.RaiseTap();
            if (e is ButtonBase) ((ButtonBase)e).OnClick();
            else if (!handled)
            {
                // a control made of a button, such as a round button
                ButtonBase inner = Descendants(e).OfType<ButtonBase>().FirstOrDefault();
                if (inner != null) inner.OnClick();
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
            if (e.Visibility == Visibility.Collapsed || (e is Popup && !((Popup)e).IsOpen)) return;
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
                        s.AppendLine(indent + "  " + n++ + ": " + string.Join(" | ", Texts(c)));
                    }
                }
                return;
            }
            foreach (FrameworkElement c in Xaml.Children(e)) Print(c, root, s, named ? indent + "  " : indent);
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
            if (e is Selector) state += " selected " + ((Selector)e).SelectedIndex;
            if (e is Slider) state += " " + ((Slider)e).Value;
            if (e is ProgressBar) state += ((ProgressBar)e).IsIndeterminate ? " busy" : " " + ((ProgressBar)e).Value;
            if (e is Control && !((Control)e).IsEnabled) state += " (off)";
            if (e.nameScope != null && !(e is ItemsControl)) state += " " + string.Join(" | ", Texts(e));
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
            else if (e.Name != null && (e is ButtonBase || e.nameScope != null)) yield return "(" + e.Name + ")";
            if (e.nameScope != null && e.Name != null) yield break;
            foreach (FrameworkElement c in Xaml.Children(e))
                foreach (string t in Texts(c)) yield return t;
        }
    }
}
