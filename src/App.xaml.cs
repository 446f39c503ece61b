/*
 * Holds app-wide static state and, at launch, runs a background license check that may register
 * the device with a web service, schedule a purchase reminder and fetch an ad. checkLic runs on a
 * thread-pool thread. The service callbacks update settings and static fields, and anything that
 * touches the UI is passed through the dispatcher. dlStat tracks the ad from -1 (not started) to 1
 * (metadata received, image download started) to 2 (bitmap ready), with 0 for a failure. Unhandled
 * exceptions are swallowed and offered to the user as an email report.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using handScan.ws;
using System.Windows.Media.Imaging;
using handScan.locals;
using Microsoft.Phone.Scheduler;
using System.Windows.Threading;
using System.Threading;

namespace handScan
{
    public partial class App : Application
    {
        public static bool FLAG = false;
        public static Stream capturedImage;
        public static pages PAGES;
        public static string document = "";
        public static string editor = "editor";
        public static settings settings = new settings();
        public static IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
        public static bool scaning;

        public static bool signatureMode = false;
        public static int bwMode;

        /// <summary>
        /// Ad state read elsewhere: -1 before any attempt, 0 after a failure, 1 once ad metadata
        /// arrives, 2 once the image is decoded into the "bmp" resource.
        /// </summary>
        public static int dlStat = -1;
        /// <summary>
        /// This field and the next are filled from the ad service reply in ws_agetCompleted. Until
        /// that succeeds they stay false and empty.
        /// </summary>
        public static bool PPenabled = false;
        public static string SalePrice = "";
        public static string adUri;

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            UnhandledException += Application_UnhandledException;
            InitializeComponent();
            InitializePhoneApplication();
        }

        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // Runs the license check off the UI thread so the network work does not hold up
            // launch; checkLic ignores its state argument.
            ThreadPool.QueueUserWorkItem(checkLic);
        }

        public static void getAds()
        {
            appSoapClient ws = new appSoapClient();
            try
            {
                // A 20-second timeout bounds the call. Only a failure while setting up the call is
                // caught here as dlStat 0; errors from the call itself surface in
                // ws_agetCompleted.
                ws.InnerChannel.OperationTimeout = new System.TimeSpan(0, 0, 20);
                ws.agetCompleted += new EventHandler<agetCompletedEventArgs>(ws_agetCompleted);
                // Sends 1 and the app version; the reply is handled by ws_agetCompleted.
                ws.agetAsync(1, lic.getVersion());
            }
            catch
            {
                dlStat = 0;
            }
            ws.CloseAsync();
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        //handles unhandled exception email sending
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the app running. The prompt is queued to the
            // dispatcher because the exception may be raised off the UI thread.
            e.Handled = true;
            Deployment.Current.Dispatcher.BeginInvoke(delegate
            {
                if (MessageBox.Show(AppResources.Crash, AppResources.crashTitle, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    Microsoft.Phone.Tasks.EmailComposeTask email = new Microsoft.Phone.Tasks.EmailComposeTask();
                    email.Subject = "Exception: " + e.ExceptionObject.Message;
                    email.To = "support@app-maker.example";
                    // The report carries the app version, the exception message and the stack
                    // trace; the user still sends it from the composer.
                    email.Body = "version:" + lic.getVersion() + "\nmessage:" + e.ExceptionObject.Message + "\nStackTrace:" + e.ExceptionObject.StackTrace;
                    email.Show();
                }
            });
        }

        #region Phone application initialization
        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            // Returns early on repeat calls so that only one root frame is ever created.
            if (phoneApplicationInitialized)
                return;

            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            phoneApplicationInitialized = true;
        }

        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // The frame becomes the visible root only after its first navigation completes, so the
            // first page appears already loaded. Unhooking afterwards makes this run once.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
        #endregion

        #region TRIAL_LIC

        public delegate void SimpleDelegate();

        private static void checkLic(object user)
        {
            // Licensed devices and devices without a network skip both the registration and the ad
            // request.
            bool has = lic.hasLicense();
            if (has) return;

            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                return;

            // Registration is tried only while no "register" value is stored; ws_cilsahCompleted
            // stores one on either outcome.
            if (settings.getSetting("register") == null)
            {
                appSoapClient ws = new appSoapClient();
                try
                {
                    ws.InnerChannel.OperationTimeout = new System.TimeSpan(0, 0, 20);
                    // Sends the device's unique ID and 1; the outcome is handled in
                    // ws_cilsahCompleted.
                    ws.cilsahAsync(lic.GetDeviceUniqueID(), 1);
                    ws.cilsahCompleted += new EventHandler<cilsahCompletedEventArgs>(ws_cilsahCompleted);
                }
                catch
                {
                }
                ws.CloseAsync();
            }
            // Reached by every unlicensed, online device, whether or not registration was tried.
            getAds();
        }

        private static void ws_cilsahCompleted(object user, cilsahCompletedEventArgs res)
        {
            try
            {
                // On true, the device ID is stored as the registration and a restart message is
                // posted to the UI thread, since MessageBox must run there.
                if (res.Result)
                {
                    settings.setSetting("register", lic.GetDeviceUniqueID());
                    Deployment.Current.Dispatcher.BeginInvoke(new SimpleDelegate(delegate
                    {
                        MessageBox.Show(AppResources.restart, AppResources.licenseok, MessageBoxButton.OK);
                    }));

                }
                else
                {
                    // On false, an empty registration is stored, and any reminder under the same
                    // name is replaced by one due six days from now. Its text is fullfeat minus
                    // its first two characters and all colons, plus a closing line.
                    settings.setSetting("register", "");
                    //update scheduler
                    if (ScheduledActionService.Find("301022") != null)
                        ScheduledActionService.Remove("301022");
                    Reminder re = new Reminder("301022");
                    re.BeginTime = DateTime.Now.AddDays(6);
                    re.Content = AppResources.fullfeat.Substring(2).Replace(":", "") + "\nand many more !!";
                    re.Title = AppResources.trial + "! " + AppResources.buy + "?";
                    re.NavigationUri = new Uri(strings.get(279), UriKind.Relative);
                    ScheduledActionService.Add(re);
                }
            }
            catch
            { }
        }
        #endregion


       
        private static void ws_agetCompleted(object user, agetCompletedEventArgs res)
        {
            try
            {
                // Reading Result rethrows a failed call's error, which the catch turns into dlStat
                // 0. A null result leaves dlStat unchanged.
                if (res.Result != null)
                {
                    WebClient wc = new WebClient();
                    wc.OpenReadCompleted += new OpenReadCompletedEventHandler(wc_OpenReadCompleted);
                    // The result names the ad image, appended to the ad base address; the download
                    // completes in wc_OpenReadCompleted.
                    wc.OpenReadAsync(new Uri("http://ads.app-maker.example/cscanner/ads/" + res.Result));
                    adUri = res.uri;
                    dlStat = 1;
                    PPenabled = res.PP;
                    SalePrice = res.sale;
                    lic.ppID = res.ppID;
                }
            }
            catch
            {
                dlStat = 0;
            }
        }

        static void wc_OpenReadCompleted(object no, OpenReadCompletedEventArgs res)
        {

            // WriteableBitmap is a UI object, so it is created and decoded on the dispatcher
            // thread.
            Deployment.Current.Dispatcher.BeginInvoke(delegate
            {
                try
                {
                    WriteableBitmap wbp = new WriteableBitmap(400, 400);
                    // Stored in application resources under "bmp". ResourceDictionary.Add throws
                    // if that key already exists, and the catch turns that into dlStat 0.
                    Application.Current.Resources.Add("bmp", wbp);
                    wbp.SetSource(res.Result);
                    // The downloaded stream is closed once it has been decoded. A failed download
                    // makes res.Result throw, which also ends in dlStat 0.
                    res.Result.Close();
                    dlStat = 2;
                }
                catch
                {
                    dlStat = 0;
                }
            });
        }
    }
}
