// Stand-in for the Windows Phone 7.1 SDK (Microsoft.Phone.*, System.Windows.Navigation): the page frame and
// its navigation, the application bar, lifetime events, launchers that print what they would do, an unpaid
// marketplace licence, a fixed stand-in device id and an in-memory reminder service. Called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace System.Windows.Navigation
{
    public enum NavigationMode { New, Back, Forward, Refresh, Reset }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(object content, Uri uri, NavigationMode mode) { Content = content; Uri = uri; NavigationMode = mode; }
        public object Content { get; private set; }
        public Uri Uri { get; private set; }
        public NavigationMode NavigationMode { get; private set; }
    }
    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    public class NavigatingCancelEventArgs : CancelEventArgs
    {
        public NavigatingCancelEventArgs(Uri uri, NavigationMode mode) { Uri = uri; NavigationMode = mode; }
        public Uri Uri { get; private set; }
        public NavigationMode NavigationMode { get; private set; }
    }

    public sealed class NavigationContext
    {
        internal NavigationContext(IDictionary<string, string> query) { QueryString = query; }
        public IDictionary<string, string> QueryString { get; private set; }
    }

    public sealed class JournalEntry
    {
        public Uri Source { get; internal set; }
    }

    public sealed class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;
        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame) { this.frame = frame; }
        public bool Navigate(Uri source) { return frame.Navigate(source); }
        public void GoBack() { frame.GoBack(); }
        public bool CanGoBack { get { return frame.CanGoBack; } }
        public JournalEntry RemoveBackEntry()
        {
            KeyValuePair<Microsoft.Phone.Controls.PhoneApplicationPage, Uri> b = frame.backStack.Pop();
            return new JournalEntry { Source = b.Value };
        }
    }
}

namespace Microsoft.Phone.Controls
{
    public enum SupportedPageOrientation { Portrait = 1, Landscape = 2, PortraitOrLandscape = 3 }
    public enum PageOrientation { None = 0, Portrait = 1, Landscape = 2, PortraitUp = 5, LandscapeLeft = 18, LandscapeRight = 34 }

    public delegate void LoadCompletedEventHandler(object sender, NavigationEventArgs e);

    // shows no web page: it keeps the address it was given
    public class WebBrowser : Control
    {
        public Uri Source { get; set; }
        public event LoadCompletedEventHandler LoadCompleted;
        /// <summary>
        /// Navigate only stores the address: nothing is loaded and LoadCompleted is never raised,
        /// unlike the phone's browser control.
        /// </summary>
        public void Navigate(Uri uri) { Source = uri; }
    }

    public class PhoneApplicationPage : Page
    {
        private readonly Dictionary<string, object> state = new Dictionary<string, object>();
        public Microsoft.Phone.Shell.IApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; internal set; }
        public IDictionary<string, object> State { get { return state; } }
        public SupportedPageOrientation SupportedOrientations { get; set; }
        public PageOrientation Orientation { get; set; }
        public event EventHandler<CancelEventArgs> BackKeyPress;

        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected virtual void OnNavigatedFrom(NavigationEventArgs e) { }
        protected virtual void OnNavigatingFrom(NavigatingCancelEventArgs e) { }
        protected virtual void OnBackKeyPress(CancelEventArgs e)
        {
            if (BackKeyPress != null) BackKeyPress(this, e);
        }

        internal void NavigatedTo(NavigationEventArgs e) { OnNavigatedTo(e); }
        internal void NavigatedFrom(NavigationEventArgs e) { OnNavigatedFrom(e); }
        internal void NavigatingFrom(NavigatingCancelEventArgs e) { OnNavigatingFrom(e); }
        internal void BackKey(CancelEventArgs e) { OnBackKeyPress(e); }
    }

    // maps "/X.xaml?query" to the view of that path and its x:Class, keeps the back stack
    public class PhoneApplicationFrame : ContentControl
    {
        internal readonly Stack<KeyValuePair<PhoneApplicationPage, Uri>> backStack = new Stack<KeyValuePair<PhoneApplicationPage, Uri>>();
        private readonly NavigationService service;

        public PhoneApplicationFrame() { service = new NavigationService(this); }

        public event NavigatedEventHandler Navigated;
        public Uri CurrentSource { get; private set; }
        public bool CanGoBack { get { return backStack.Count > 0; } }

        public bool Navigate(Uri source)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => Show(source, NavigationMode.New));
            return true;
        }

        public void GoBack()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => Show(null, NavigationMode.Back));
        }

        private void Show(Uri source, NavigationMode mode)
        {
            PhoneApplicationPage old = Content as PhoneApplicationPage;
            PhoneApplicationPage page;
            if (old != null)
            {
                var cancel = new NavigatingCancelEventArgs(source, mode);
                old.NavigatingFrom(cancel);
                if (cancel.Cancel) return;
            }
            if (mode == NavigationMode.Back)
            {
                // GoBack with an empty back stack quietly does nothing in this stub, where the
                // phone frame throws InvalidOperationException.
                if (backStack.Count == 0) return;
                KeyValuePair<PhoneApplicationPage, Uri> b = backStack.Pop();
                page = b.Key;
                source = b.Value;
            }
            else
            {
                string s = source.OriginalString;
                int q = s.IndexOf('?');
                var query = new Dictionary<string, string>();
                if (q >= 0)
                    foreach (string pair in s.Substring(q + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int eq = pair.IndexOf('=');
                        query[Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
                    }
                Type type = Xaml.ClassOf(q >= 0 ? s.Substring(0, q) : s);
                page = (PhoneApplicationPage)Activator.CreateInstance(type);
                page.NavigationContext = new NavigationContext(query);
            }
            page.NavigationService = service;
            var e = new NavigationEventArgs(page, source, mode);
            if (old != null)
            {
                old.NavigatedFrom(e);
                if (mode == NavigationMode.New) backStack.Push(new KeyValuePair<PhoneApplicationPage, Uri>(old, CurrentSource));
            }
            CurrentSource = source;
            Content = page;
            page.NavigatedTo(e);
            if (Navigated != null) Navigated(this, e);
            page.RaiseLoaded();
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class ApplicationBarStateChangedEventArgs : EventArgs
    {
        public ApplicationBarStateChangedEventArgs(bool isMenuVisible) { IsMenuVisible = isMenuVisible; }
        public bool IsMenuVisible { get; private set; }
    }

    public interface IApplicationBar
    {
        bool IsVisible { get; set; }
        bool IsMenuEnabled { get; set; }
        double Opacity { get; set; }
        IList Buttons { get; }
        IList MenuItems { get; }
    }

    public interface IApplicationBarMenuItem
    {
        string Text { get; set; }
        bool IsEnabled { get; set; }
        event EventHandler Click;
    }

    public class ApplicationBar : IApplicationBar
    {
        private readonly ArrayList buttons = new ArrayList();
        private readonly ArrayList menuItems = new ArrayList();
        public bool IsVisible { get; set; } = true;
        public bool IsMenuEnabled { get; set; } = true;
        public double Opacity { get; set; } = 1;
        public IList Buttons { get { return buttons; } }
        public IList MenuItems { get { return menuItems; } }
        public event EventHandler<ApplicationBarStateChangedEventArgs> StateChanged;
        internal void RaiseStateChanged(bool menuVisible) { if (StateChanged != null) StateChanged(this, new ApplicationBarStateChangedEventArgs(menuVisible)); }
    }

    public class ApplicationBarMenuItem : IApplicationBarMenuItem
    {
        public string Text { get; set; }
        public bool IsEnabled { get; set; } = true;
        public event EventHandler Click;
        internal void RaiseClick() { if (Click != null) Click(this, EventArgs.Empty); }
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
        public Uri IconUri { get; set; }
    }

    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        private readonly Dictionary<string, object> state = new Dictionary<string, object>();
        public PhoneApplicationService() { Current = this; }
        public static PhoneApplicationService Current { get; private set; }
        public IDictionary<string, object> State { get { return state; } }
        /// <summary>
        /// The mode is only stored and has no effect here; on the phone, Disabled keeps the app
        /// running while the screen locks.
        /// </summary>
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        /// <summary>
        /// Activated and Deactivated are never raised in this stub, while the phone raises them
        /// when the app returns to or leaves the foreground.
        /// </summary>
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;
        internal void RaiseLaunching() { if (Launching != null) Launching(this, new LaunchingEventArgs()); }
        internal void RaiseClosing() { if (Closing != null) Closing(this, new ClosingEventArgs()); }
    }
}

namespace Microsoft.Phone.Tasks
{
    using Microsoft.Phone.Controls;

    public enum MarketplaceContentType { Applications = 1, Music = 2 }
    public enum TaskResult { None, OK, Cancel }

    public class TaskEventArgs : EventArgs
    {
        public TaskResult TaskResult { get; set; }
    }

    public class PhotoResult : TaskEventArgs
    {
        public Stream ChosenPhoto { get; set; }
    }

    public class EmailResult : TaskEventArgs
    {
        public string Email { get; set; }
    }

    // a chooser leaves the app's page and comes back with what the host was given
    public abstract class ChooserBase<T> where T : TaskEventArgs
    {
        internal static ChooserBase<T> pending;
        public event EventHandler<T> Completed;

        /// <summary>
        /// No system picker opens; the chooser waits until the host completes it, whereas on the
        /// phone the system UI supplies the result.
        /// </summary>
        public void Show()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                PhoneApplicationPage page = Page();
                if (page != null) page.NavigatedFrom(new NavigationEventArgs(null, new Uri("app://chooser"), NavigationMode.New));
                pending = this;
                Console.WriteLine("[chooser] " + GetType().Name + " is waiting for the host");
            });
        }

        internal void Complete(T result)
        {
            pending = null;
            if (Completed != null) Completed(this, result);
            PhoneApplicationPage page = Page();
            if (page == null) return;
            page.NavigatedTo(new NavigationEventArgs(page, null, NavigationMode.Back));
            page.RaiseLoaded();
        }

        private static PhoneApplicationPage Page()
        {
            return Application.Current.RootVisual is PhoneApplicationFrame ? ((PhoneApplicationFrame)Application.Current.RootVisual).Content as PhoneApplicationPage : null;
        }
    }

    public sealed class PhotoChooserTask : ChooserBase<PhotoResult>
    {
        /// <summary>
        /// Both settings are ignored in this stub; on the phone they offer the camera and crop the
        /// chosen photo.
        /// </summary>
        public bool ShowCamera { get; set; }
        public int PixelHeight { get; set; }
    }

    public sealed class EmailAddressChooserTask : ChooserBase<EmailResult> { }

    // launchers print what they would do
    public class EmailComposeTask
    {
        public string To { get; set; }
        public string Cc { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public void Show() { Console.WriteLine("[e-mail] to: " + To + " subject: " + Subject + "\n" + Body); }
    }

    public class MarketplaceDetailTask
    {
        public string ContentIdentifier { get; set; }
        public MarketplaceContentType ContentType { get; set; }
        public void Show() { Console.WriteLine("[marketplace] details of " + ContentIdentifier); }
    }

    public class MarketplaceReviewTask
    {
        public void Show() { Console.WriteLine("[marketplace] review of this app"); }
    }

    public class WebBrowserTask
    {
        public Uri Uri { get; set; }
        public void Show() { Console.WriteLine("[browser] " + Uri); }
    }

    public class ShareLinkTask
    {
        public string Title { get; set; }
        public Uri LinkUri { get; set; }
        public string Message { get; set; }
        public void Show() { Console.WriteLine("[share] " + Title + " " + LinkUri + "\n" + Message); }
    }
}

namespace Microsoft.Phone.Marketplace
{
    // the unpaid app: a trial
    public class LicenseInformation
    {
        /// <summary>
        /// Answers true even after purchase, unlike the phone, which answers false once the app is
        /// bought.
        /// </summary>
        public bool IsTrial() { return true; }
    }
}

namespace Microsoft.Phone.Info
{
    public static class DeviceExtendedProperties
    {
        // a fixed stand-in id
        private static readonly byte[] id = System.Text.Encoding.ASCII.GetBytes("handscan-stand-in-id");

        public static bool TryGetValue(string propertyName, out object propertyValue)
        {
            // Every other property name gives false here, while the phone also answers names such
            // as DeviceManufacturer and DeviceName.
            propertyValue = propertyName == "DeviceUniqueId" ? (byte[])id.Clone() : null;
            return propertyValue != null;
        }
    }
}

namespace Microsoft.Phone.Scheduler
{
    public abstract class ScheduledAction
    {
        protected ScheduledAction(string name) { Name = name; }
        public string Name { get; private set; }
        public DateTime BeginTime { get; set; }
    }

    public abstract class ScheduledNotification : ScheduledAction
    {
        protected ScheduledNotification(string name) : base(name) { }
        public string Content { get; set; }
        public string Title { get; set; }
    }

    public sealed class Reminder : ScheduledNotification
    {
        public Reminder(string name) : base(name) { }
        public Uri NavigationUri { get; set; }
    }

    // keeps the actions in memory
    public static class ScheduledActionService
    {
        private static readonly Dictionary<string, ScheduledAction> actions = new Dictionary<string, ScheduledAction>();

        public static ScheduledAction Find(string name)
        {
            lock (actions) return actions.TryGetValue(name, out ScheduledAction a) ? a : null;
        }

        public static void Add(ScheduledAction action)
        {
            // A name already added throws ArgumentException from the dictionary, where the phone
            // throws InvalidOperationException; and no reminder ever appears at BeginTime, unlike
            // on the phone.
            lock (actions) actions.Add(action.Name, action);
            Console.WriteLine("[reminder] " + action.Name + " at " + action.BeginTime.ToString("yyyy-MM-dd HH:mm") + (action is ScheduledNotification ? ": " + ((ScheduledNotification)action).Title : ""));
        }

        public static void Remove(string name)
        {
            lock (actions) actions.Remove(name);
        }
    }
}
