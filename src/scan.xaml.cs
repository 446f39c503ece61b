/*
 * Runs a camera capture page: it opens the primary camera, offers flash, resolution, trigger and
 * grayscale-preview choices, and takes one photo after an optional countdown. Choices are read
 * from App.settings on arrival and written back when tapped. In automatic mode the countdown
 * starts once the camera is ready and restarts whenever the settings panel closes; in manual mode
 * a tap on txt1 starts it. The countdown runs on a thread-pool thread and calls scanStart, which
 * focuses; the focus-completed handler then captures. The image stream is left in
 * App.capturedImage before navigating back.
 */
using System.Resources;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.IO.IsolatedStorage;
using System.Threading;
using Microsoft.Devices;
using Microsoft.Phone;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Phone.Tasks;
using Telerik.Windows.Controls;
using Devices = Microsoft.Devices;
using handScan.locals;

namespace handScan
{
    public sealed partial class scan : PhoneApplicationPage
    {
        // Constructor
        public scan()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Created on every arrival and disposed in OnNavigatingFrom, so each handler below only
        /// sees a live camera while the page is shown.
        /// </summary>
        Devices.PhotoCamera myCamera = null;

        /// <summary>
        /// Hands each grayscale preview frame between the worker and the UI thread. It starts
        /// signalled so the first frame is not blocked.
        /// </summary>
        static ManualResetEvent _pauser = new ManualResetEvent(true);
        WriteableBitmap wb;

        /// <summary>
        /// Volatile because the preview worker thread polls it as its loop condition while
        /// UI-thread handlers clear or set it.
        /// </summary>
        private volatile bool showingCamera;
        Thread backgroundProcess;

        /// <summary>
        /// Events are hooked here and unhooked in OnNavigatingFrom, so each visit subscribes once.
        /// </summary>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            myCamera = new PhotoCamera(Devices.CameraType.Primary);
            myCamera.Initialized += new EventHandler<Microsoft.Devices.CameraOperationCompletedEventArgs>(cam_Initialized);
            myCamera.CaptureImageAvailable += new EventHandler<Microsoft.Devices.ContentReadyEventArgs>(cam_CaptureImageAvailable);
            myCamera.AutoFocusCompleted += new EventHandler<Microsoft.Devices.CameraOperationCompletedEventArgs>(cam_AutoFocusCompleted);
            Microsoft.Devices.CameraButtons.ShutterKeyHalfPressed += OnButtonHalfPress;
            Microsoft.Devices.CameraButtons.ShutterKeyPressed += OnButtonFullPress;
            Microsoft.Devices.CameraButtons.ShutterKeyReleased += OnButtonRelease;
            viewfinderBrush.SetSource(myCamera);


            // An empty "trg_key" means manual start (doTimer stays true). Any other value selects
            // automatic countdown.
            if (App.settings.getSetting("trg_key", "").Length == 0)
            {
                trg_off.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
                txt1.Text = AppResources.start;
                txt2.Text = AppResources.trigger.ToLower() + ":";
            }
            else
            {
                doTimer = false;
                trg_on.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            }

            // Stored values map to flash as 0 auto, 1 off and anything else on, matching the
            // values the flash tap handlers write.
            countdownSeconds = Convert.ToInt16(App.settings.getSetting("clk_num", "3"));

            intSelectedFlash = Convert.ToInt16(App.settings.getSetting("clk_fl", "2"));

            App.bwMode = Convert.ToInt16(App.settings.getSetting("clk_bw", "0"));

            // Only highlights the grayscale choice here; the preview worker itself is started from
            // cam_Initialized through setBw once the camera is ready.
            showingCamera = (App.bwMode > 0);
            if (showingCamera)
            {
                bw_auto.Foreground = (SolidColorBrush)Resources["brushPhoneForegroundColor"];
                bw_off.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            }

            if (intSelectedFlash == 0)
            {
                fl_auto.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            }
            else if (intSelectedFlash == 1)
            {
                fl_off.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            }
            else
            {
                fl_on.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            }
        }

        /// <summary>
        /// Clears the paused flag and queues the countdown overload below unless one is already
        /// running, so repeated calls from many handlers never start two countdowns.
        /// </summary>
        private void doWait()
        {
            isSetting = false;
            // The -1 check passes any non-negative count, including 0, which makes the worker
            // start the scan at once.
            if (countdownSeconds > -1 && !counting)
            {
                counting = true;
                ThreadPool.QueueUserWorkItem(doWait);
            }
        }

        /// <summary>
        /// Only 4:3 resolutions of the camera, filled in cam_Initialized.
        /// </summary>
        private IEnumerable<Size> availableResolutions;
        private int resolutionsCount;
        int intSelectedFlash = 2;
        int countdownSeconds = 3;
        /// <summary>
        /// True means manual start by tapping txt1; false means the countdown starts by itself.
        /// </summary>
        private bool doTimer = true;
        /// <summary>
        /// Set while a settings panel or menu is open; the countdown worker checks it each second
        /// and stops.
        /// </summary>
        private bool isSetting = false;
        /// <summary>
        /// Set once scanning begins; it blocks the back key and tells the focus handler to capture.
        /// </summary>
        private bool cancelBack = false;
        /// <summary>
        /// True while a countdown worker is running.
        /// </summary>
        private bool counting = false;

        /// <summary>
        /// The order matters: clearing showingCamera and setting _pauser lets the preview worker
        /// leave its loop and any wait, so Join can return before the camera it reads is disposed.
        /// </summary>
        protected override void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            showingCamera = false;
            _pauser.Set();
            if (backgroundProcess != null)
            {
                backgroundProcess.Join();
            }

            if (myCamera != null)
            {
                myCamera.Dispose();
                myCamera.Initialized -= new EventHandler<Microsoft.Devices.CameraOperationCompletedEventArgs>(cam_Initialized);
                myCamera.CaptureImageAvailable -= new EventHandler<Microsoft.Devices.ContentReadyEventArgs>(cam_CaptureImageAvailable);
                myCamera.AutoFocusCompleted -= new EventHandler<Microsoft.Devices.CameraOperationCompletedEventArgs>(cam_AutoFocusCompleted);

                Microsoft.Devices.CameraButtons.ShutterKeyHalfPressed -= OnButtonHalfPress;
                Microsoft.Devices.CameraButtons.ShutterKeyPressed -= OnButtonFullPress;
                Microsoft.Devices.CameraButtons.ShutterKeyReleased -= OnButtonRelease;
            }
        }

        /// <summary>
        /// Applies stored choices and builds the resolution list, posting every control change to
        /// the dispatcher so it runs on the UI thread.
        /// </summary>
        void cam_Initialized(object sender, Microsoft.Devices.CameraOperationCompletedEventArgs e)
        {
            if (e.Succeeded)
            {
                // Auto mode with a positive count starts the countdown here; a count of 0 is
                // handled at the end by a direct scanStart.
                if (!doTimer && !isSetting && countdownSeconds > 0)
                {
                    doWait();
                }
                if (intSelectedFlash == 0)
                {
                    myCamera.FlashMode = Devices.FlashMode.Auto;
                }
                else if (intSelectedFlash == 1)
                {
                    myCamera.FlashMode = Devices.FlashMode.Off;
                }
                else
                {
                    myCamera.FlashMode = Devices.FlashMode.On;
                }

                // Width and Height are doubles, so this keeps only 4:3 sizes, e.g. 2048x1536 gives
                // 0.75.
                availableResolutions = myCamera.AvailableResolutions.Where((r) => r.Height / r.Width == 0.75);
                resolutionsCount = availableResolutions.Count();

                // "K" holds the index of the chosen entry in availableResolutions; -1 means none
                // saved, so the fourth-from-last is used.
                int selectedResolution = Convert.ToInt16(App.settings.getSetting("K", "-1"));
                Deployment.Current.Dispatcher.BeginInvoke(() => sp_resolutions.Children.Clear());
                if (selectedResolution == -1)
                {
                    selectedResolution = Math.Max(0, resolutionsCount - 4);
                }

                // Lists at most three entries, from the fifth-last up to the third-last. With 8
                // sizes, indexes 3, 4 and 5 are shown and 4 is the default. With fewer than three
                // 4:3 sizes nothing is listed.
                for (int i = Math.Max(0, resolutionsCount - 5); i < resolutionsCount - 2; i++)
                {
                    Size res = availableResolutions.ElementAt(i);
                    // Label is width/85 rounded to tens: width 2048 gives 2048/8.5/10 = 24.09,
                    // rounded to 24, times 10, so "240K".
                    double mpsmall = Math.Round(res.Width / 8.5 / 10, 0) * 10;
                    // A per-iteration copy, so each posted lambda and tap handler keeps its own
                    // index instead of the shared loop variable.
                    int size = i;

                    Deployment.Current.Dispatcher.BeginInvoke(() =>
                    {
                        TextBlock tb = new TextBlock
                        {
                            Text = mpsmall + "K",
                            FontSize = 40,
                            Margin = new Thickness(0, 0, 30, 0)
                        };
                        if (size == selectedResolution)
                        {
                            tb.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
                        }
                        // setCamera resets every label to the plain colour first, then this line
                        // re-highlights the tapped one, so the order of these steps matters.
                        tb.Tap += (ab, ba) =>
                        {
                            setCamera(res, size);
                            TextBlock txt = ab as TextBlock;

                            txt.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
                        };

                        sp_resolutions.Children.Add(tb);
                    });

                    // The stored resolution is applied on this thread, while the labels are built
                    // later on the UI thread.
                    if (size == selectedResolution)
                    {
                        myCamera.Resolution = res;
                    }
                }

                if (App.bwMode > 0)
                {
                    setBw();
                }

                if (countdownSeconds == 0 && !doTimer)
                {
                    Deployment.Current.Dispatcher.BeginInvoke(() =>
                    {
                        scanStart();
                    });
                }
            }
        }


        /// <summary>
        /// Persists the index in "K" so the next cam_Initialized preselects it, then closes the
        /// panel and resumes the automatic countdown.
        /// </summary>
        private void setCamera(Size res, int Id)
        {
            myCamera.Resolution = res;
            App.settings.setSetting("K", Id.ToString());

            pn_setts.Visibility = Visibility.Collapsed;

            foreach (TextBlock tb in sp_resolutions.Children)
            {
                tb.Foreground = (SolidColorBrush)Resources["brushPhoneForegroundColor"];
            }

            if (!doTimer)
            {
                doWait();
            }
        }

        /// <summary>
        /// Starting focus is the first step of capture; the photo is taken in
        /// cam_AutoFocusCompleted. Errors thrown by Focus are swallowed, and the page then stays in
        /// scanning state.
        /// </summary>
        private void scanStart()
        {
            if (myCamera != null)
            {
                // Set before focusing so the focus-completed handler knows to capture.
                cancelBack = true;
                pn_setts.Visibility = pb_1.Visibility = Visibility.Collapsed;
                txt1.Text = handScan.locals.AppResources.scanning;
                scanAnimation.Begin();
                try
                {
                    myCamera.Focus();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Stores the stream for the calling page and navigates back on the UI thread.
        /// </summary>
        void cam_CaptureImageAvailable(object sender, Microsoft.Devices.ContentReadyEventArgs e)
        {
            App.capturedImage = e.ImageStream;
            Dispatcher.BeginInvoke(() =>
            {
                NavigationService.GoBack();
            });
        }

        /// <summary>
        /// Focus from a half-press of the shutter key also raises this event, but it only captures
        /// once scanStart has set cancelBack. Clearing showingCamera stops the grayscale worker
        /// before capture.
        /// </summary>
        void cam_AutoFocusCompleted(object sender, Microsoft.Devices.CameraOperationCompletedEventArgs e)
        {
            if (cancelBack)
            {
                showingCamera = false;
                myCamera.CaptureImage();
            }
        }

        /// <summary>
        /// Shutter half-press, full press and release map to focus, immediate capture and cancel
        /// focus; exceptions from focus and capture are ignored.
        /// </summary>
        private void OnButtonHalfPress(object sender, EventArgs e)
        {
            if (myCamera != null)
            {
                try
                {
                    myCamera.Focus();
                }
                catch
                {

                }
            }
        }

        private void OnButtonFullPress(object sender, EventArgs e)
        {
            if (myCamera != null)
            {
                try
                {
                    myCamera.CaptureImage();
                }
                catch
                {

                }
            }
        }

        private void OnButtonRelease(object sender, EventArgs e)
        {
            if (myCamera != null)
            {
                myCamera.CancelFocus();
            }
        }

        /// <summary>
        /// An open application-bar menu pauses the countdown through isSetting; closing it restarts
        /// the countdown in automatic mode.
        /// </summary>
        private void ApplicationBar_StateChanged(object sender, ApplicationBarStateChangedEventArgs e)
        {
            if (e.IsMenuVisible)
            {
                isSetting = true;
            }
            else
            {
                if (!doTimer)
                {
                    doWait();
                }
            }
        }

        /// <summary>
        /// Back first closes the settings panel, then is refused while scanning; otherwise it
        /// clears the shared capture state before leaving.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (pn_setts.Visibility == Visibility.Visible)
            {
                pn_setts.Visibility = Visibility.Collapsed;
                if (!doTimer)
                {
                    doWait();
                }
                e.Cancel = true;
            }
            else if (cancelBack)
            {
                e.Cancel = true;
            }
            else
            {
                App.scaning = false;
                App.capturedImage = null;
                App.FLAG = true;

                // With no recorded pages the back entry is removed before the back navigation goes
                // ahead.
                if (App.PAGES.Count == 0)
                {
                    NavigationService.RemoveBackEntry();
                }
            }
        }

        /// <summary>
        /// The three flash handlers apply and store a mode only if the camera supports it, using
        /// stored values 0 auto, 1 off and 2 on. They always close the panel and resume the
        /// countdown.
        /// </summary>
        private void fl_auto_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (myCamera.IsFlashModeSupported(Microsoft.Devices.FlashMode.Auto))
            {
                myCamera.FlashMode = Microsoft.Devices.FlashMode.Auto;
                App.settings.setSetting("clk_fl", "0");

                fl_off.Foreground = fl_on.Foreground = (SolidColorBrush)Resources["brushPhoneForegroundColor"];
                fl_auto.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            }

            pn_setts.Visibility = Visibility.Collapsed;
            if (!doTimer)
            {
                doWait();
            }
        }

        private void fl_on_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (myCamera.IsFlashModeSupported(Microsoft.Devices.FlashMode.On))
            {
                myCamera.FlashMode = Microsoft.Devices.FlashMode.On;
                App.settings.setSetting("clk_fl", "2");

                fl_off.Foreground = fl_auto.Foreground = (SolidColorBrush)Resources["brushPhoneForegroundColor"];
                fl_on.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            }

            pn_setts.Visibility = Visibility.Collapsed;
            if (!doTimer)
            {
                doWait();
            }
        }

        private void fl_off_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (myCamera.IsFlashModeSupported(Microsoft.Devices.FlashMode.Off))
            {
                myCamera.FlashMode = Microsoft.Devices.FlashMode.Off;
                App.settings.setSetting("clk_fl", "1");

                fl_auto.Foreground = fl_on.Foreground = (SolidColorBrush)Resources["brushPhoneForegroundColor"];
                fl_off.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            }

            pn_setts.Visibility = Visibility.Collapsed;
            if (!doTimer)
            {
                doWait();
            }
        }

        private void viewfinderCanvas_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            pn_setts.Visibility = Visibility.Collapsed;
            if (!doTimer)
            {
                doWait();
            }
        }

        /// <summary>
        /// Switching to manual start does not stop a countdown already running.
        /// </summary>
        private void trg_off_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            doTimer = true;
            App.settings.setSetting("trg_key", "");
            trg_off.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            trg_on.Foreground = (SolidColorBrush)Resources["brushPhoneForegroundColor"];
            pn_setts.Visibility = Visibility.Collapsed;
            txt1.Text = handScan.locals.AppResources.start;
        }

        /// <summary>
        /// Switching to automatic starts the countdown at once; doWait also clears isSetting, which
        /// the opened panel had set.
        /// </summary>
        private void trg_on_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            doTimer = false;
            App.settings.setSetting("trg_key", "1");
            trg_on.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            trg_off.Foreground = (SolidColorBrush)Resources["brushPhoneForegroundColor"];
            pn_setts.Visibility = Visibility.Collapsed;
            doWait();
        }

        /// <summary>
        /// Only in manual mode does a tap on txt1 start the countdown.
        /// </summary>
        private void txt1_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (doTimer)
            {
                doWait();
            }
        }

        /// <summary>
        /// Opening the panel pauses any running countdown at its next one-second check.
        /// </summary>
        private void setts_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isSetting = true;
            pn_setts.Visibility = Visibility.Visible;
        }

        private void pnSett_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a tap on the panel background itself closes it, not taps that start on its
            // child controls.
            if (e.OriginalSource == pn_setts)
            {
                pn_setts.Visibility = Visibility.Collapsed;
                if (!doTimer)
                {
                    doWait();
                }
            }
        }

        /// <summary>
        /// Worker loop for the grayscale preview; the buffer is sized once from the preview
        /// resolution and reused for each frame.
        /// </summary>
        void ProcessPreviewBuffer()
        {
            int[] abuff = new int[(int)myCamera.PreviewResolution.Width * (int)myCamera.PreviewResolution.Height];
            while (showingCamera)
            {
                // Blocks until the UI thread has copied the previous frame, so abuff is never
                // overwritten while being copied.
                _pauser.WaitOne();

                myCamera.GetPreviewBufferArgb32(abuff);

                for (int i = 0; i < abuff.Length; ++i)
                {
                    abuff[i] = doBw(abuff[i]);
                }

                // Reset before posting the copy; the posted lambda sets it again, so exactly one
                // frame is in flight.
                _pauser.Reset();

                Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    abuff.CopyTo(wb.Pixels, 0);
                    wb.Invalidate();

                    _pauser.Set();
                }
                );
            }
        }

        /// <summary>
        /// Converts one ARGB pixel to gray with weights 19/38/7 that sum to 64, adding 32 to round
        /// before shifting right by 6. Alpha is kept.
        /// </summary>
        int doBw(int a)
        {
            int gray = 0;
            int alpha = (a >> 24) & 0xFF;
            int bbr = (a >> 16) & 0xFF;
            int bbg = (a >> 8) & 0xFF;
            int bbb = a & 0xFF;

            // Pixels whose three channels are already equal are returned unchanged.
            if (bbr == bbg && bbg == bbb)
            {
                gray = a;
            }
            else
            {
                // Example: r=200, g=100, b=50 gives 3800+3800+350+32 = 7982, and shifting right by
                // 6 gives 124.
                int bw = (bbr * 19 + bbg * 38 + bbb * 7 + 32) >> 6;
                bw &= 0xFF;
                gray = (alpha & 0xFF) << 24 | (bw & 0xFF) << 16 | (bw & 0xFF) << 8 | bw;
            }

            return gray;
        }

        /// <summary>
        /// Posts startBw to the dispatcher because it changes controls and may be called from the
        /// camera's initialized handler.
        /// </summary>
        private void setBw()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                startBw();
            });
        }

        /// <summary>
        /// Returns to the colour viewfinder; clearing showingCamera lets the worker leave its loop
        /// after the current frame.
        /// </summary>
        private void bw_on_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            cp1.Visibility = Visibility.Visible;
            imgBw.Visibility = Visibility.Collapsed;
            showingCamera = false;
            App.bwMode = 0;
            App.settings.setSetting("clk_bw", "0");
            pn_setts.Visibility = Visibility.Collapsed;

            bw_auto.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];
            bw_off.Foreground = (SolidColorBrush)Resources["brushPhoneForegroundColor"];

            if (!doTimer)
            {
                doWait();
            }
        }

        /// <summary>
        /// Turns on the grayscale preview and stores bwMode 1 in "clk_bw".
        /// </summary>
        private void bw_off_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            setBw();
            App.bwMode = 1;
            App.settings.setSetting("clk_bw", "1");
            pn_setts.Visibility = Visibility.Collapsed;

            bw_auto.Foreground = (SolidColorBrush)Resources["brushPhoneForegroundColor"];
            bw_off.Foreground = (SolidColorBrush)Resources["brushPhoneAccentColor"];

            if (!doTimer)
            {
                doWait();
            }
        }

        /// <summary>
        /// Shows the count each second and stops early if isSetting becomes true, clearing counting
        /// so a later doWait can restart from the full count. At zero it posts startTimer; with a
        /// count of 0 that happens at once.
        /// </summary>
        private void doWait(object state)
        {
            // Copies the count so a change to countdownSeconds does not affect this run.
            int a = countdownSeconds;

            while (a > 0)
            {
                if (isSetting) { counting = false; return; }
                Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    txt1.Text = string.Format(handScan.locals.AppResources.startin, a.ToString());
                    txt2.Text = handScan.locals.AppResources.firm;
                }
                );
                Thread.Sleep(1000);
                if (isSetting) { counting = false; return; }

                a--;
            }

            counting = false;
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                startTimer();
            }
            );
        }

        private void startTimer()
        {
            scanStart();
        }

        /// <summary>
        /// If a worker is still alive it is reused, with showingCamera set again so its loop keeps
        /// going. Otherwise a new bitmap sized to the preview resolution is created before the
        /// thread starts, since the worker's posted copies write into wb.
        /// </summary>
        private void startBw()
        {
            cp1.Visibility = Visibility.Collapsed;
            imgBw.Visibility = Visibility.Visible;
            showingCamera = true;
            if (backgroundProcess != null && backgroundProcess.IsAlive)
            {
                return;
            }
            backgroundProcess = new Thread(ProcessPreviewBuffer);

            wb = new WriteableBitmap((int)myCamera.PreviewResolution.Width, (int)myCamera.PreviewResolution.Height);
            imgBw.Source = wb;
            backgroundProcess.Start();
        }
    }
}
