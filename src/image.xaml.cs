/*
 * Builds and edits a multi-page scanned document held in App.PAGES. It starts a camera capture or
 * photo pick, undoes EXIF orientation and offers three contrast variants. The user can then crop
 * with a rectangle or a four-point perspective warp, rotate, pick a color mode and ink threshold,
 * and place text and signature overlays. Edits are stored as per-page settings and drawings, and
 * RenderPreview (screen) and RenderPage (export) re-apply them; both map view points to image
 * pixels through scale, offsetX/offsetY and translateX/translateY, which img_ManipulationCompleted
 * refreshes. Results go to isolated storage through SaveDocument, to the media library, or as an
 * e-mail or cloud attachment built by PrepareAttachment. Long steps are queued on the thread pool
 * only to be dispatched back to the UI thread, so the wait panel draws first, and the shared flags
 * App.FLAG and App.scaning tell image_Loaded whether to resume a capture or keep its state when
 * the page reappears.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using ExifLib;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using Telerik.Windows.Controls;
using handScan.locals;

namespace handScan
{
    public sealed partial class image : PhoneApplicationPage
    {
        /// <summary>
        /// True only while the open document has never been saved; SaveDocument asks before reusing
        /// an existing folder name only in that case, then clears it after a successful save.
        /// </summary>
        private bool isNewDocument;
        /// <summary>
        /// Import query value read in image_Loaded; non-null means pages come from the photo
        /// chooser. It also decides whether back or the last button rescans (null) or simply
        /// accepts the image (non-null).
        /// </summary>
        private string importParam;
        /// <summary>
        /// Working pixels of the page on screen. Crops, warps and 90 degree turns replace this
        /// bitmap; the change reaches the page only through setImage, and RenderPreview always
        /// starts from it.
        /// </summary>
        private WriteableBitmap currentImage;
        /// <summary>
        /// Chosen by the send, media and upload menu items; it picks the settings icon and format
        /// options in OpenSendPanel and the route btnNext_Click takes.
        /// </summary>
        private SendTarget sendTarget;
        /// <summary>
        /// Which overlay editor owns the canvas; ApplyEdit commits according to it and EndEditing
        /// sets it back to None.
        /// </summary>
        private EditMode editMode;
        /// <summary>
        /// Set by ShowProgress and dropped by StopProgress, which checks it for null before
        /// stopping the animation.
        /// </summary>
        private ProgressBar progressBar;
        /// <summary>
        /// True from StartScan until ShowOptimization clears it. While set, FinishOptimization
        /// appends a new page, crop results are not written back to an existing page, and
        /// RenderPreview skips the trial watermark.
        /// </summary>
        private bool isNewScan;
        /// <summary>
        /// Horizontal gap between the viewer and the centered image inside it. With translateX and
        /// scale it maps a view point to an image pixel as (view - translate - offset) / scale.
        /// </summary>
        private double offsetX;
        private double offsetY;
        /// <summary>
        /// Number of collage columns; 0 means collage is off, so the send list shows single pages
        /// instead of one collage entry.
        /// </summary>
        private int collageColumns;
        /// <summary>
        /// Sender address kept in settings and used by SendEmailNow for sending and the optional
        /// copy.
        /// </summary>
        private string senderEmail;
        private Point startPoint;
        private Point endPoint;
        /// <summary>
        /// Working copy of the page tilt in whole degrees, stepped by one and kept between -35 and
        /// 35 by the rotate buttons.
        /// </summary>
        private int rotation;
        /// <summary>
        /// Pan of the viewer image taken from its CompositeTransform; see offsetX for how it enters
        /// the mapping.
        /// </summary>
        private double translateX;
        private double translateY;
        /// <summary>
        /// Crop loupe state: 0 means the zoom setting is off, 1 means armed, 2 means LayoutRoot is
        /// currently shown at twice size until the manipulation ends.
        /// </summary>
        private int cropZoomState;
        /// <summary>
        /// Crop overlay placed on the canvas by StartCrop; ApplyRectCrop and EndEditing remove it
        /// and set it to null.
        /// </summary>
        private cropper crop;
        /// <summary>
        /// Estimated attachment size from UpdateAttachmentSize; btnSend_Click refuses to send when
        /// it exceeds 1500.
        /// </summary>
        private double attachmentSize;
        /// <summary>
        /// Final bytes to send or upload, filled by PrepareAttachment: one JPEG file or a zip of
        /// several.
        /// </summary>
        private byte[] attachment;
        /// <summary>
        /// Code of the action to resume after RequireInput got a missing value; see
        /// btnSavename_Click for the codes, and -1 resumes nothing.
        /// </summary>
        private int pendingAction;
        /// <summary>
        /// Index into App.PAGES of the page shown, or -1 while no page exists yet.
        /// </summary>
        private int currentPage = -1;
        /// <summary>
        /// False after any edit; ConfirmLeave offers to save only when this is false.
        /// </summary>
        private bool isSaved = true;
        /// <summary>
        /// Accent brush color read once from application resources, used for the optimization bar
        /// and the narrow tile background.
        /// </summary>
        private Color accentColor = (Color)Application.Current.Resources[strings.get(8950)];
        /// <summary>
        /// Ink color hex strings; cboColor stores an index into this array, so
        /// ParseColor(inkColors[index]) gives the chosen color and the order here is the swatch
        /// order.
        /// </summary>
        private string[] inkColors = new string[] { strings.get(8983), strings.get(8998), strings.get(9013), strings.get(9028), strings.get(9043), strings.get(9058), strings.get(9073), strings.get(9088), strings.get(9103) };
        /// <summary>
        /// View pixels per image pixel, including pinch zoom; stays 1 until ResetZoom or
        /// img_ManipulationCompleted measure the shown image.
        /// </summary>
        private double scale = 1;
        /// <summary>
        /// Text box that receives new typing; its type is also the test the canvas loops use to
        /// find text overlays.
        /// </summary>
        private typewriter currentText = new typewriter();
        /// <summary>
        /// Key handed to RequireInput; btnSavename_Click compares it to decide whether the typed
        /// value is the document name or the sender address.
        /// </summary>
        private string pendingField = "";
        /// <summary>
        /// App bar visibility saved when the name prompt hides the bar, so btnSavename_Click can
        /// restore it.
        /// </summary>
        private bool appBarWasVisible = true;

        /// <summary>
        /// Labels the app bar from resources by fixed index, so the button and menu order in the
        /// page markup must match these indexes.
        /// </summary>
        public image()
        {
            InitializeComponent();
            ((ApplicationBarIconButton)ApplicationBar.Buttons[0]).Text = AppResources.adjust;
            ((ApplicationBarIconButton)ApplicationBar.Buttons[1]).Text = AppResources.pages;
            ((ApplicationBarIconButton)ApplicationBar.Buttons[2]).Text = AppResources.removepage;
            ((ApplicationBarMenuItem)ApplicationBar.MenuItems[0]).Text = AppResources.save;
            ((ApplicationBarMenuItem)ApplicationBar.MenuItems[1]).Text = AppResources.upload;
            ((ApplicationBarMenuItem)ApplicationBar.MenuItems[2]).Text = AppResources.sendemail;
            ((ApplicationBarMenuItem)ApplicationBar.MenuItems[3]).Text = AppResources.sendmedia;
            ((ApplicationBarMenuItem)ApplicationBar.MenuItems[4]).Text = AppResources.import;
            ((ApplicationBarMenuItem)ApplicationBar.MenuItems[5]).Text = AppResources.collage;
            ((ApplicationBarMenuItem)ApplicationBar.MenuItems[6]).Text = AppResources.delete;
            // The columns picker offers 1 to 5 columns and starts at the first entry, one column.
            cboColumns.tag = AppResources.colsnum;
            // Setup that needs the navigation context and page list waits for Loaded.
            Loaded += image_Loaded;
            for (int i = 1; i < 6; i++)
            {
                cboColumns.addItem(i.ToString(), i, "");
            }
            cboColumns.selectedIndex = 0;
            // An open document is shown as loading until image_Loaded fades the status text at its
            // end.
            if (App.document != "")
            {
                txtStatus.Text = AppResources.loading;
                txtStatus.Opacity = 1;
            }
        }

        /// <summary>
        /// Entry point on every appearance. Returning from the camera, chooser or another page is
        /// told apart by App.FLAG or App.scaning; otherwise it opens App.document if set, or starts
        /// a new scan when it is empty.
        /// </summary>
        private void image_Loaded(object sender, RoutedEventArgs e)
        {
            // The page reappeared after a task or navigation it started; keep the current state
            // rather than reloading pages.
            if (App.FLAG || App.scaning)
            {
                App.FLAG = false;
                // A capture is pending, so pass the image back to the processing chain instead of
                // reloading.
                if (App.scaning)
                {
                    ProcessCapturedImage();
                    return;
                }
                ClearWaitPanel();
                return;
            }
            // The import value is read once and the query string is cleared, so a later Loaded
            // cannot take the import path again.
            NavigationContext.QueryString.TryGetValue(strings.get(3924), out importParam);
            NavigationContext.QueryString.Clear();
            // Remember the name on entry; the signature branch below may overwrite App.document
            // during StartScan and it is restored afterwards.
            string document = App.document;
            // A fresh page list is loaded for the current document each time the page is opened
            // from scratch.
            App.PAGES = new pages();
            App.PAGES.Load();
            if (App.document == "")
            {
                isNewDocument = true;
                // Signature capture starts with an explanation and a fixed document name for the
                // scan.
                if (App.signatureMode)
                {
                    MessageBox.Show(AppResources.scansign2, AppResources.scansign, MessageBoxButton.OK);
                    App.document = strings.get(2071);
                }
                // A non-null import value takes the photo chooser path; otherwise the camera page
                // is opened.
                StartScan(importParam != null);
            }
            else
            {
                // An existing document shows its first page; a document with no pages keeps
                // currentPage at -1.
                if (App.PAGES.Count > 0)
                {
                    currentPage = 0;
                    currentImage = App.PAGES[currentPage].RAW;
                    viewer.Source = RenderPreview();
                    // With more than one page an extra app bar button from page resources is
                    // placed at index 2; FinishOptimization uses the button count of 3 to know it
                    // is not inserted yet.
                    if (App.PAGES.Count > 1)
                    {
                        ApplicationBar.Buttons.Insert(2, Resources[strings.get(7172)] as ApplicationBarIconButton);
                    }
                }
                // Title reads document name, separator and page X of N; e.g. first of three pages
                // gives page 1 of 3.
                txtTitle.Text = document + strings.get(5616) + string.Format(AppResources.pageXofN, (currentPage + 1).ToString(), App.PAGES.Count.ToString());
                ApplicationBar.IsVisible = true;
                ClearWaitPanel();
                viewer.Visibility = Visibility.Visible;
            }
            // Restores App.document to the value read on entry.
            App.document = document;
            if (App.signatureMode)
            {
                // In signature mode the signature button is hidden so a signature is not placed
                // while one is being captured.
                btnSign.Visibility = Visibility.Collapsed;
            }
            txtStatus.Opacity = 0;
        }

        /// <summary>
        /// Marks that this page is being left on purpose, so its next Loaded keeps state instead of
        /// reloading.
        /// </summary>
        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            App.FLAG = true;
            base.OnNavigatedFrom(e);
        }

        /// <summary>
        /// Completion of the SOAP mail call. Reading Result throws when the call failed, so the
        /// catch reports failure; the flag is cleared afterwards in either case.
        /// </summary>
        private void f_mailsendCompleted(object sender, mailer.mailsendCompletedEventArgs e)
        {
            try
            {
                SendFinished(e.Result, false);
            }
            catch
            {
                SendFinished(false, false);
            }
            App.FLAG = false;
        }

        /// <summary>
        /// Ends any progress display with a 200 ms vibration, then empties and hides the wait panel
        /// and the status text.
        /// </summary>
        private void StopProgress()
        {
            Microsoft.Devices.VibrateController.Default.Start(TimeSpan.FromMilliseconds(200));
            if (progressBar != null)
            {
                progressBar.IsIndeterminate = false;
            }
            progressBar = null;
            waitPanel.Visibility = Visibility.Collapsed;
            waitPanel.Children.Clear();
            txtStatus.Opacity = 0;
        }

        /// <summary>
        /// Common end of every e-mail and cloud send. It closes the send panels, reports the
        /// result, stores the recipient only after a successful e-mail, and turns idle detection
        /// back on after OpenSendPanel disabled it.
        /// </summary>
        private void SendFinished(bool success, bool cloud)
        {
            sendPanel.Visibility = emailPanel.Visibility = Visibility.Collapsed;
            StopProgress();
            ApplicationBar.IsVisible = true;
            txtStatus.Opacity = 0;
            if (success)
            {
                // Cloud success shows a short message; e-mail success names the recipient and also
                // starts the delayed ad check inside ShowMessage.
                ShowMessage(cloud ? AppResources.cloudok : string.Format(AppResources.emailsent, txtTo.Text));
                if (!cloud)
                {
                    App.settings.setSetting(strings.get(8087), txtTo.Text);
                }
            }
            else
            {
                MessageBox.Show(cloud ? AppResources.cloudfileerr : string.Format(AppResources.emailtrouble, txtTo.Text), cloud ? AppResources.upload : AppResources.send, MessageBoxButton.OK);
            }
            LayoutRoot.Margin = new Thickness(0);
            PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Enabled;
        }

        /// <summary>
        /// Toggles the adjust panel: a second tap only hides it, because HideAdjustPanels always
        /// runs and the panel is reopened only if it was closed.
        /// </summary>
        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            bool wasVisible = adjustPanel.Visibility == Visibility.Visible;
            HideAdjustPanels();
            if (!wasVisible)
            {
                adjustPanel.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Puts the shown image back to no zoom and no pan and recomputes scale for the unzoomed
        /// image. Example: a 1920 pixel wide image shown 480 wide gives scale 0.25.
        /// </summary>
        private void ResetZoom()
        {
            Image shown = ElementTreeHelper.FindVisualDescendant<Image>(viewer, null);
            CompositeTransform transform = shown.RenderTransform as CompositeTransform;
            transform.ScaleX = 1;
            transform.ScaleY = 1;
            transform.TranslateX = 0;
            transform.TranslateY = 0;
            scale = shown.ActualWidth / currentImage.PixelWidth * transform.ScaleX;
        }

        /// <summary>
        /// Starts acquiring one page. App.scaning makes the next Loaded route to
        /// ProcessCapturedImage, and App.capturedImage is cleared so a cancelled capture is seen as
        /// null.
        /// </summary>
        private void StartScan(bool fromLibrary)
        {
            App.scaning = true;
            isNewScan = true;
            waitPanel.Visibility = Visibility.Visible;
            App.capturedImage = null;
            // Camera path: navigate to the capture page and add the launch message on the UI
            // thread afterwards.
            if (!fromLibrary)
            {
                // Clearing the import value makes later back presses discard the scan and the last
                // button show rescan.
                importParam = null;
                App.FLAG = true;
                NavigationService.Navigate(new Uri(strings.get(8104), UriKind.Relative));
                ThreadPool.QueueUserWorkItem(ShowLaunchMessageAsync);
                return;
            }
            // Library path: the chooser is shown from a new thread; its result arrives in
            // foto_Completed.
            new Thread(ShowPhotoChooser).Start();
        }

        /// <summary>
        /// Result of the photo chooser. A result within 2 seconds of the stored launch time shows
        /// the closeZune message and goes on without taking the photo; otherwise an OK result
        /// becomes the captured image.
        /// </summary>
        private void foto_Completed(object sender, PhotoResult e)
        {
            try
            {
                // The timestamp written by ShowPhotoChooser is removed on first use so an older
                // value is not compared again.
                if (State.ContainsKey(strings.get(8125)))
                {
                    DateTime started = (DateTime)State[strings.get(8125)];
                    State.Remove(strings.get(8125));
                    TimeSpan elapsed = DateTime.Now - started;
                    if (elapsed < TimeSpan.FromSeconds(2))
                    {
                        MessageBox.Show(AppResources.closeZune);
                        // capturedImage is still null here, so ProcessCapturedImage takes its
                        // cancel path.
                        ProcessCapturedImage();
                        return;
                    }
                }
            }
            catch
            {
            }
            if (e.TaskResult == TaskResult.OK)
            {
                App.capturedImage = e.ChosenPhoto;
            }
            // Also runs on cancel, where the null image makes ProcessCapturedImage report the
            // cancellation.
            ProcessCapturedImage();
        }

        /// <summary>
        /// Shows the three optimization choices for a fresh capture. A half-size copy cut to 480 by
        /// 240 is shown as is, brightened and darkened; each gets a translucent accent bar and an
        /// OK button drawn at x 408, which is the strip the img handlers accept taps in.
        /// </summary>
        private void ShowOptimizationChoices()
        {
            txtTitle.Text = AppResources.optimization;
            // Factor 0.5 fixes the scale; the crop window then takes the middle 480 by 240 region
            // of the result.
            Stream preview = ResizeJpeg(App.capturedImage, 0.5, 0, 0, 480, 240);
            // Bar and button are built once and rendered onto all three previews.
            Rectangle bar = new Rectangle();
            bar.Width = 72;
            bar.Height = 480;
            bar.Fill = new SolidColorBrush(accentColor);
            bar.Opacity = 0.6;
            roundButton okButton = new roundButton();
            okButton.Image = new BitmapImage(new Uri(strings.get(8162), UriKind.Relative));

            BitmapImage bitmap = new BitmapImage();
            bitmap.SetSource(preview);
            img2.Source = bitmap;
            // Rendering the Image element gives a writable copy so the overlay can be drawn on top
            // of the photo.
            WriteableBitmap rendered = new WriteableBitmap(img2, null);
            rendered.Render(bar, new TranslateTransform { X = 408 });
            rendered.Render(okButton, new TranslateTransform { X = 418, Y = 86 });
            rendered.Invalidate();
            img2.Source = rendered;

            bitmap = new BitmapImage();
            // Option 1: contrast 30 with brightness +30, the same values FinishOptimization
            // applies for option 1.
            bitmap.SetSource(AdjustContrast(preview, 30f, 30));
            img1.Source = bitmap;
            rendered = new WriteableBitmap(img1, null);
            rendered.Render(bar, new TranslateTransform { X = 408 });
            rendered.Render(okButton, new TranslateTransform { X = 418, Y = 86 });
            rendered.Invalidate();
            img1.Source = rendered;

            bitmap = new BitmapImage();
            // Option 2: contrast 30 with brightness -30, matching option 2 in FinishOptimization.
            bitmap.SetSource(AdjustContrast(preview, 30f, -30));
            img3.Source = bitmap;
            rendered = new WriteableBitmap(img3, null);
            rendered.Render(bar, new TranslateTransform { X = 408 });
            rendered.Render(okButton, new TranslateTransform { X = 418, Y = 86 });
            rendered.Invalidate();
            img3.Source = rendered;

            ClearWaitPanel();
        }

        /// <summary>
        /// Shows the launch message first, then runs FinishOptimization through the thread pool and
        /// dispatcher so the message is drawn before the slow pixel work begins.
        /// </summary>
        private void ApplyOptimization(int option)
        {
            waitPanel.Visibility = Visibility.Visible;
            waitPanel.Children.Clear();
            TextBlock message = new TextBlock();
            message.Text = AppResources.launchcam;
            message.Margin = new Thickness(0, 400, 0, 0);
            message.TextAlignment = TextAlignment.Center;
            message.FontSize = 35;
            message.TextWrapping = TextWrapping.Wrap;
            waitPanel.Children.Add(message);
            waitPanel.UpdateLayout();
            ThreadPool.QueueUserWorkItem(state => Dispatcher.BeginInvoke(() => FinishOptimization(option)));
        }

        /// <summary>
        /// Applies the chosen contrast option to App.capturedImage, decodes it into currentImage
        /// and, for a new scan, appends a page. It then either opens the crop editor, opens the
        /// optimization choices, or shows the page, according to settings and signature mode.
        /// </summary>
        private void FinishOptimization(int option)
        {
            bool showPage = false;
            // Option 0 leaves the capture untouched; 1 brightens and 2 darkens, both with contrast
            // 30.
            if (option == 1)
            {
                App.capturedImage = AdjustContrast(App.capturedImage, 30f, 30);
            }
            else if (option == 2)
            {
                App.capturedImage = AdjustContrast(App.capturedImage, 30f, -30);
            }
            // AdjustContrast returns a stream at position 0, but the untouched capture may have
            // been read already, so it is rewound before decoding.
            App.capturedImage.Seek(0, SeekOrigin.Begin);
            currentImage = Microsoft.Phone.PictureDecoder.DecodeJpeg(App.capturedImage);
            if (isNewScan)
            {
                // The new page number is one above every number in use, including deleted ones, so
                // it never reuses a file name that SaveDocument has not removed yet. Example:
                // pages 1, 2, 5 and deleted 7 give 8.
                int lastNum = 0;
                foreach (page p in App.PAGES)
                {
                    if (p.num > lastNum)
                    {
                        lastNum = p.num;
                    }
                }
                foreach (int num in App.PAGES.deleted)
                {
                    lastNum = Math.Max(lastNum, num);
                }
                lastNum++;
                App.PAGES.Add(new page(lastNum, 0, currentImage.PixelWidth, currentImage.PixelHeight));
                currentPage = App.PAGES.Count - 1;
                // The new page takes the app-wide color mode and the stored ink threshold; the
                // setting default is used when no threshold was stored.
                App.PAGES[currentPage].colorMode = App.bwMode;
                App.PAGES[currentPage].ink = Convert.ToInt32(App.settings.getSetting(strings.get(8341), strings.get(8551)));
                viewer.Source = RenderPreview();
            }
            else
            {
                // Reprocessing a capture that is not a new page only needs the page shown again
                // with the new image.
                showPage = true;
            }
            isSaved = false;
            optimizePanel.Visibility = Visibility.Collapsed;
            if (isNewScan)
            {
                // When the first setting holds its default, or in signature mode, the crop editor
                // opens after the current dispatch so the viewer has laid out the new preview
                // first.
                if (App.settings.getSetting(strings.get(2117), strings.get(1795)) == strings.get(1795) || App.signatureMode)
                {
                    Dispatcher.BeginInvoke(() =>
                    {
                        StartCrop();
                        adjustPanel.Visibility = Visibility.Visible;
                    });
                    txtTitle.Text = AppResources.backrescan;
                }
                else if (App.settings.getSetting(strings.get(2132), strings.get(1795)) == strings.get(1795))
                {
                    ShowOptimization();
                }
                else
                {
                    ApplicationBar.IsVisible = true;
                    showPage = true;
                }
                ClearWaitPanel();
            }
            // Camera scans turn the last app bar button into rescan; HideAdjustPanels turns it
            // back into remove page.
            if (importParam == null)
            {
                ((ApplicationBarIconButton)ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1]).Text = AppResources.rescan;
                ((ApplicationBarIconButton)ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1]).IconUri = new Uri(strings.get(12661), UriKind.Relative);
            }
            if (showPage)
            {
                ApplicationBar.IsVisible = true;
                txtTitle.Text = App.document + strings.get(5616) + string.Format(AppResources.pageXofN, (currentPage + 1).ToString(), App.PAGES.Count.ToString());
                // Adds the extra button once the document has a second page; the count check keeps
                // it from being inserted twice.
                if (App.PAGES.Count > 1 && ApplicationBar.Buttons.Count == 3)
                {
                    ApplicationBar.Buttons.Insert(2, Resources[strings.get(7172)] as ApplicationBarIconButton);
                }
                ClearWaitPanel();
                viewer.Source = RenderPreview();
                // The page's stored image is replaced only after the preview has been rendered
                // from currentImage.
                App.PAGES[currentPage].setImage(currentImage);
            }
        }

        /// <summary>
        /// Hides the wait panel and forces a layout pass so the change shows before any following
        /// work on the UI thread.
        /// </summary>
        private void ClearWaitPanel()
        {
            waitPanel.Children.Clear();
            waitPanel.Visibility = Visibility.Collapsed;
            waitPanel.UpdateLayout();
        }

        /// <summary>
        /// Fills the recipient from the address chooser; the catch ignores a result with no usable
        /// address.
        /// </summary>
        private void contact_selected(object sender, EmailResult e)
        {
            try
            {
                txtTo.Text = e.Email;
            }
            catch
            {
            }
        }

        /// <summary>
        /// First step after a capture returns. It turns the image upright from its EXIF orientation
        /// and hands it to ApplyOptimization with option 0, or on a cancelled capture queues
        /// OnScanCancelledAsync.
        /// </summary>
        private void ProcessCapturedImage()
        {
            if (App.capturedImage != null)
            {
                // The first page of a new document becomes index 0 so RenderPreview has a page to
                // read.
                if (currentPage == -1)
                {
                    currentPage = 0;
                }
                App.capturedImage.Position = 0;
                // The EXIF reader needs the stream from the start; orientations not listed keep
                // angle 0.
                JpegInfo info = ExifReader.ReadJpeg(App.capturedImage, "");
                int angle = 0;
                // TopRight maps to 90, BottomRight to 180 and BottomLeft to 270 degrees; TopLeft
                // and undefined need no turn.
                switch (info.Orientation)
                {
                    case ExifOrientation.TopLeft:
                    case ExifOrientation.Undefined:
                        angle = 0;
                        break;
                    case ExifOrientation.TopRight:
                        angle = 90;
                        break;
                    case ExifOrientation.BottomRight:
                        angle = 180;
                        break;
                    case ExifOrientation.BottomLeft:
                        angle = 270;
                        break;
                }
                if (angle > 0)
                {
                    App.capturedImage = RotateJpeg(App.capturedImage, angle);
                }
                viewer.Visibility = Visibility.Visible;
                ApplyOptimization(0);
            }
            else
            {
                ThreadPool.QueueUserWorkItem(OnScanCancelledAsync);
            }
            // The capture is handled either way, so later Loaded events no longer route here.
            App.scaning = false;
        }

        /// <summary>
        /// Turns a JPEG stream by a multiple of 90 degrees, clockwise for 90, by copying pixels
        /// into a new bitmap and re-encoding at quality 100. Negative or non-multiple angles throw;
        /// full turns return the source stream itself.
        /// </summary>
        private Stream RotateJpeg(Stream source, int angle)
        {
            source.Position = 0;
            if (angle % 90 != 0 || angle < 0)
            {
                throw new ArgumentException();
            }
            if (angle % 360 == 0)
            {
                return source;
            }
            BitmapImage bitmap = new BitmapImage();
            bitmap.SetSource(source);
            WriteableBitmap original = new WriteableBitmap(bitmap);
            WriteableBitmap rotated;
            // Half turns keep width and height; quarter turns swap them.
            if (angle % 180 == 0)
            {
                rotated = new WriteableBitmap(original.PixelWidth, original.PixelHeight);
            }
            else
            {
                rotated = new WriteableBitmap(original.PixelHeight, original.PixelWidth);
            }
            for (int x = 0; x < original.PixelWidth; x++)
            {
                for (int y = 0; y < original.PixelHeight; y++)
                {
                    int pixel = original.Pixels[x + y * original.PixelWidth];
                    switch (angle % 360)
                    {
                        case 90:
                            // 90 degrees: source column x becomes destination row x and source row
                            // y becomes destination column H-1-y. Example with a 4 by 2 source:
                            // pixel (0,0) lands at column 1, row 0, the top right of the 2 by 4
                            // result.
                            rotated.Pixels[original.PixelHeight - y - 1 + x * rotated.PixelWidth] = pixel;
                            break;
                        case 180:
                            // 180 degrees mirrors both axes; the stride of the source width is
                            // right because the size is unchanged.
                            rotated.Pixels[original.PixelWidth - x - 1 + (original.PixelHeight - y - 1) * original.PixelWidth] = pixel;
                            break;
                        case 270:
                            // 270 degrees: source pixel (x,y) lands at column y, row W-1-x.
                            // Example with a 4 by 2 source: (0,0) lands at row 3, column 0, the
                            // bottom left.
                            rotated.Pixels[y + (original.PixelWidth - x - 1) * rotated.PixelWidth] = pixel;
                            break;
                    }
                }
            }
            MemoryStream result = new MemoryStream();
            rotated.SaveJpeg(result, rotated.PixelWidth, rotated.PixelHeight, 0, 100);
            result.Position = 0;
            return result;
        }

        /// <summary>
        /// Scales a JPEG stream by factor, or when factor is 0 by the largest factor that fits
        /// maxWidth and maxHeight, optionally converts to gray, cuts a centered cropWidth by
        /// cropHeight window, and returns a new JPEG stream at position 0.
        /// </summary>
        private Stream ResizeJpeg(Stream source, double factor, double maxWidth, double maxHeight, int cropWidth, int cropHeight)
        {
            source.Position = 0;
            BitmapImage bitmap = new BitmapImage();
            bitmap.SetSource(source);
            Image holder = new Image();
            holder.Source = bitmap;
            // Fit mode: each axis gets its own limit ratio and the smaller wins. Example: 2000 by
            // 1500 with limits 1000 by 1000 gives 0.5 and 0.667, so 0.5.
            if (factor == 0)
            {
                double scaleX = 1;
                double scaleY = 1;
                if (bitmap.PixelHeight > maxHeight)
                {
                    scaleY = maxHeight / bitmap.PixelHeight;
                }
                if (bitmap.PixelWidth > maxWidth)
                {
                    scaleX = maxWidth / bitmap.PixelWidth;
                }
                factor = Math.Min(scaleY, scaleX);
            }
            WriteableBitmap result = new WriteableBitmap(holder, new ScaleTransform { ScaleX = factor, ScaleY = factor });
            // A non-zero app color mode turns the preview gray; ConvertPixel is called with
            // blackWhite false, so no threshold applies.
            if (App.bwMode > 0)
            {
                for (int i = 0; i < result.Pixels.Length; i++)
                {
                    result.Pixels[i] = ConvertPixel(result.Pixels[i], false, 0);
                }
            }
            if (cropWidth > 0)
            {
                // The window is centered by splitting the surplus equally on both sides, and
                // rendering with a negative translation shifts that region to the origin.
                int left = ((int)(result.PixelWidth * factor) - cropWidth) / 2;
                int top = ((int)(result.PixelHeight * factor) - cropHeight) / 2;
                holder.Source = result;
                result = new WriteableBitmap(cropWidth, cropHeight);
                result.Render(holder, new TranslateTransform { X = -left, Y = -top });
                result.Invalidate();
            }
            MemoryStream stream = new MemoryStream();
            result.SaveJpeg(stream, result.PixelWidth, result.PixelHeight, 0, -1);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Changes brightness then contrast of every pixel and returns the result as a new JPEG
        /// stream at position 0. Contrast c becomes the factor ((100 + c) / 100) squared, so 30
        /// gives 1.69, applied around mid-gray 0.5.
        /// </summary>
        private Stream AdjustContrast(Stream source, float contrast, int brightness)
        {
            contrast = (100f + contrast) / 100f;
            contrast *= contrast;
            source.Position = 0;
            BitmapImage bitmap = new BitmapImage();
            bitmap.SetSource(source);
            WriteableBitmap result = new WriteableBitmap(bitmap);
            for (int x = 0; x < result.PixelWidth; x++)
            {
                for (int y = 0; y < result.PixelHeight; y++)
                {
                    int index = x + y * result.PixelWidth;
                    int pixel = result.Pixels[index];
                    float red = pixel >> 16 & 255;
                    float green = pixel >> 8 & 255;
                    float blue = pixel & 255;
                    // Brightness is added before normalizing. Example with +30 and contrast 30:
                    // 100 becomes 130/255 = 0.5098, then (0.0098 x 1.69 + 0.5) x 255 = 131.7,
                    // stored as 131; with -30 the same pixel gives about 30.
                    red += brightness;
                    green += brightness;
                    blue += brightness;
                    red /= 255f;
                    green /= 255f;
                    blue /= 255f;
                    red = ((red - 0.5f) * contrast + 0.5f) * 255f;
                    green = ((green - 0.5f) * contrast + 0.5f) * 255f;
                    blue = ((blue - 0.5f) * contrast + 0.5f) * 255f;
                    // Each channel is limited to 0..255 before packing into one int.
                    result.Pixels[index] = Clamp((int)red, 255, 0) << 16 | Clamp((int)green, 255, 0) << 8 | Clamp((int)blue, 255, 0);
                }
            }
            MemoryStream stream = new MemoryStream();
            result.SaveJpeg(stream, result.PixelWidth, result.PixelHeight, 0, 100);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Replaces every light pixel (all channels above 100) with background copied into all four
        /// bytes, so 0 gives fully transparent and 255 gives opaque white, and makes the other
        /// pixels opaque. With trim, it also cuts the result to the box around the dark pixels.
        /// </summary>
        private WriteableBitmap CleanBackground(Stream source, int background, bool trim)
        {
            source.Position = 0;
            BitmapImage bitmap = new BitmapImage();
            bitmap.SetSource(source);
            WriteableBitmap result = new WriteableBitmap(bitmap);
            // The box starts inverted (min at full size, max at 0) so the first dark pixel sets
            // all four bounds.
            int minX = result.PixelWidth;
            int maxX = 0;
            int minY = result.PixelHeight;
            int maxY = 0;
            int index;
            for (int x = 0; x < result.PixelWidth; x++)
            {
                for (int y = 0; y < result.PixelHeight; y++)
                {
                    index = x + y * result.PixelWidth;
                    int pixel = result.Pixels[index];
                    int red = pixel >> 16 & 255;
                    int green = pixel >> 8 & 255;
                    int blue = pixel & 255;
                    if (red > 100 && green > 100 && blue > 100)
                    {
                        result.Pixels[index] = background << 24 | background << 16 | background << 8 | background;
                    }
                    else
                    {
                        if (trim)
                        {
                            if (x < minX)
                            {
                                minX = x;
                            }
                            if (x > maxX)
                            {
                                maxX = x;
                            }
                            if (y < minY)
                            {
                                minY = y;
                            }
                            if (y > maxY)
                            {
                                maxY = y;
                            }
                        }
                        // Dark pixels keep their color with alpha forced to 255.
                        result.Pixels[index] = -16777216 | red << 16 | green << 8 | blue;
                    }
                }
            }
            // Trimming needs a box at least one pixel wide and high; otherwise, e.g. with no dark
            // pixels at all, the full bitmap is returned.
            if (trim && maxX - minX > 0 && maxY - minY > 0)
            {
                // The trimmed size is the difference of the bounds, and pixels are copied from the
                // box's top-left corner.
                WriteableBitmap trimmed = new WriteableBitmap(maxX - minX, maxY - minY);
                for (int x = 0; x < trimmed.PixelWidth; x++)
                {
                    for (int y = 0; y < trimmed.PixelHeight; y++)
                    {
                        index = minX + x + (minY + y) * result.PixelWidth;
                        trimmed.Pixels[x + y * trimmed.PixelWidth] = result.Pixels[index];
                    }
                }
                return trimmed;
            }
            return result;
        }

        /// <summary>
        /// Limits value to min..max. Example: 300 gives 255, -5 gives 0, and 120 passes through the
        /// byte cast unchanged.
        /// </summary>
        private byte Clamp(int value, byte max, byte min)
        {
            byte result = (byte)value;
            if (value > max)
            {
                result = max;
            }
            if (value < min)
            {
                result = min;
            }
            return result;
        }

        /// <summary>
        /// Converts one packed ARGB pixel. Gray pixels pass through unchanged in gray mode; other
        /// pixels become gray, or with blackWhite become opaque white (-1) when their gray level is
        /// above threshold and 0 otherwise.
        /// </summary>
        internal int ConvertPixel(int pixel, bool blackWhite, int threshold)
        {
            int result = 0;
            int alpha = pixel >> 24;
            int red = (pixel & 0xFF0000) >> 16;
            int green = (pixel & 0xFF00) >> 8;
            int blue = pixel & 0xFF;
            if (!blackWhite && red == green && green == blue)
            {
                result = pixel;
            }
            else
            {
                // Integer luminance with weights 19, 38 and 7 out of 64, plus 32 to round before
                // the shift. Example: white gives 16352 >> 6 = 255, pure red gives 4877 >> 6 = 76.
                int gray = (19 * red + 38 * green + 7 * blue + 32) >> 6;
                gray &= 255;
                if (blackWhite)
                {
                    // The threshold is the page ink value. Example: gray 75 with ink 80 gives 0,
                    // with ink 70 gives white.
                    if (gray > threshold)
                    {
                        result = -1;
                    }
                }
                else
                {
                    result = (alpha & 255) << 24 | gray << 16 | gray << 8 | gray;
                }
            }
            return result;
        }

        /// <summary>
        /// Cuts the crop rectangle out of currentImage after converting its view coordinates to
        /// image pixels, clamping to the image edges. Example: scale 0.5 with no offset or pan maps
        /// a left edge at view x 40 to pixel 80.
        /// </summary>
        private void ApplyRectCrop()
        {
            double left = Math.Max(0, (crop.area.Left - translateX - offsetX) / scale);
            double top = Math.Max(0, (crop.area.Top - translateY - offsetY) / scale);
            Rect area = crop.area;
            // Width and height are limited so the copy loop cannot read past the right or bottom
            // edge.
            double width = Math.Min(area.Width / scale, currentImage.PixelWidth - left);
            double height = Math.Min(crop.area.Height / scale, currentImage.PixelHeight - top);
            int startX = (int)left;
            int startY = (int)top;
            WriteableBitmap cropped = new WriteableBitmap((int)width, (int)height);
            for (int x = 0; x < cropped.PixelWidth; x++)
            {
                for (int y = 0; y < cropped.PixelHeight; y++)
                {
                    cropped.Pixels[x + y * cropped.PixelWidth] = currentImage.Pixels[startX + x + (startY + y) * currentImage.PixelWidth];
                }
            }
            currentImage = cropped;
            // For a new scan with the second setting at its default the preview is refreshed
            // later, after ShowOptimization; otherwise the crop is shown now and, for an existing
            // page, stored on it.
            if (!isNewScan || App.settings.getSetting(strings.get(2132), strings.get(1795)) != strings.get(1795))
            {
                viewer.Source = RenderPreview();
                ClearWaitPanel();
                ResetZoom();
                isSaved = false;
                if (!isNewScan)
                {
                    App.PAGES[currentPage].setImage(currentImage);
                }
            }
            // The crop overlay is removed here; EndEditing, which runs next in ApplyEdit, also
            // removes it.
            canvas.Children.Remove(crop);
            crop = null;
        }

        /// <summary>
        /// Straightens a four-point selection with a perspective warp. Points are top-left,
        /// top-right, bottom-left, bottom-right in view coordinates; they are mapped to image
        /// pixels and clamped to the image, then an output size is chosen and perspective.warp
        /// builds the new currentImage.
        /// </summary>
        private void ApplyPolygonCrop(Point[] points)
        {
            perspective transformer = new perspective();
            transformer.setImage(currentImage);
            points[0].X = Math.Max(0, (points[0].X - offsetX - translateX) / scale);
            points[0].Y = Math.Max(0, (points[0].Y - offsetY - translateY) / scale);
            points[1].X = Math.Min(currentImage.PixelWidth, (points[1].X - offsetX - translateX) / scale);
            points[1].Y = Math.Max(0, (points[1].Y - offsetY - translateY) / scale);
            points[2].X = Math.Max(0, (points[2].X - offsetX - translateX) / scale);
            points[2].Y = Math.Min(currentImage.PixelHeight, (points[2].Y - offsetY - translateY) / scale);
            points[3].X = Math.Min(currentImage.PixelWidth, (points[3].X - offsetX - translateX) / scale);
            points[3].Y = Math.Min(currentImage.PixelHeight, (points[3].Y - offsetY - translateY) / scale);
            double width = 0;
            double height = 0;
            // The pair of opposite edges that differ more in length decides the size. Example:
            // left edge 800, right 600, top 500, bottom 480: heights differ by 200 against 20, so
            // height 800, ratio 600/800 = 0.75 and width 500 / 0.75 = 666.
            if (Math.Abs(points[2].Y - points[0].Y - (points[3].Y - points[1].Y)) > Math.Abs(points[1].X - points[0].X - (points[3].X - points[2].X)))
            {
                height = Math.Max(points[2].Y - points[0].Y, points[3].Y - points[1].Y);
                double ratio = Math.Min(points[2].Y - points[0].Y, points[3].Y - points[1].Y);
                ratio /= height;
                width = (points[1].X - points[0].X) / ratio;
            }
            else
            {
                width = Math.Max(points[1].X - points[0].X, points[3].X - points[2].X);
                double ratio = Math.Min(points[1].X - points[0].X, points[3].X - points[2].X);
                ratio /= width;
                height = (points[2].Y - points[0].Y) / ratio;
            }
            try
            {
                // A failing warp keeps the previous image and only shows a message; the preview
                // below is refreshed either way.
                currentImage = transformer.warp(points[0], points[1], points[2], points[3], (int)width, (int)height);
            }
            catch
            {
                MessageBox.Show(strings.get(8217));
            }
            viewer.Source = RenderPreview();
            ResetZoom();
            isSaved = false;
            if (!isNewScan)
            {
                App.PAGES[currentPage].setImage(currentImage);
            }
        }

        /// <summary>
        /// Shows message in the status line and an indeterminate bar in the wait panel;
        /// StopProgress undoes both.
        /// </summary>
        private void ShowProgress(string message)
        {
            txtStatus.Text = message;
            txtStatus.Opacity = 1;
            waitPanel.Visibility = Visibility.Visible;
            progressBar = new ProgressBar();
            progressBar.IsIndeterminate = true;
            waitPanel.Children.Add(progressBar);
        }

        /// <summary>
        /// Needs a document name first; without one RequireInput opens the name prompt with action
        /// 2, which resumes through SaveToMediaAsync.
        /// </summary>
        private void SaveToMedia()
        {
            if (!RequireInput(App.document, strings.get(8290), 2, AppResources.docname, false))
            {
                return;
            }
            ShowProgress(AppResources.saving);
            ThreadPool.QueueUserWorkItem(SaveToMediaLibraryAsync);
        }

        /// <summary>
        /// Possibly opens an ad or purchase page after a status message. It does nothing when
        /// dlStat is -1, and otherwise acts only for unlicensed users on random.Next(10) values 7,
        /// 8 or 9, about 3 times in 10.
        /// </summary>
        private void MaybeShowAd()
        {
            if (App.dlStat == -1)
            {
                return;
            }
            Random random = new Random();
            if (random.Next(10) > 6 && !lic.hasLicense())
            {
                // When dlStat is 0, ads are requested and nothing is shown this time.
                if (App.dlStat == 0)
                {
                    App.getAds();
                    return;
                }
                try
                {
                    // With dlStat 2 the page chosen depends on the current second, splitting
                    // visits between two pages; the catch ignores navigation that is not allowed
                    // at that moment.
                    if (DateTime.Now.Second > 30 && App.dlStat == 2)
                    {
                        NavigationService.Navigate(new Uri(strings.get(8315), UriKind.Relative));
                    }
                    else
                    {
                        NavigationService.Navigate(new Uri(strings.get(279), UriKind.Relative));
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes the document to its isolated storage folder. Edited page files are copied over
        /// from their working names and the working copies deleted, files of deleted pages are
        /// removed, the page list is saved and, when the first page changed, a tile image is
        /// rendered from it.
        /// </summary>
        private bool SaveDocument()
        {
            // Signature captures always save under the fixed signature folder name without asking.
            if (App.signatureMode)
            {
                App.document = strings.get(2071);
            }
            else if (!RequireInput(App.document, strings.get(8290), 1, AppResources.docname, false))
            {
                return false;
            }
            if (!App.store.DirectoryExists(App.document))
            {
                App.store.CreateDirectory(App.document);
            }
            else if (isNewDocument && MessageBox.Show("", AppResources.nameExist, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                StopProgress();
                App.document = "";
                return false;
            }
            // The tile is 440 by 105 when the setting holds its default, otherwise 160 by 105 on
            // the accent color.
            bool wideTile = App.settings.getSetting(strings.get(2052), strings.get(1795)) == strings.get(1795);
            Canvas cover = new Canvas();
            cover.Width = wideTile ? 440 : 160;
            cover.Height = 105;
            if (!wideTile)
            {
                cover.Background = new SolidColorBrush(accentColor);
            }
            int index = 0;
            Image coverImage = null;
            foreach (page p in App.PAGES)
            {
                if (p.edited)
                {
                    // Only edited pages are copied into the document folder, overwriting older
                    // copies.
                    App.store.CopyFile(strings.get(8332) + p.num.ToString() + strings.get(2390), App.document + strings.get(2387) + p.num.ToString() + strings.get(2390), true);
                    Thread.Sleep(100);
                }
                if (App.store.FileExists(strings.get(8332) + p.num.ToString() + strings.get(2390)))
                {
                    App.store.DeleteFile(strings.get(8332) + p.num.ToString() + strings.get(2390));
                }
                // The cover is redrawn only when the first page was edited or pages were deleted,
                // which may have made another page first.
                if (index == 0)
                {
                    page first = App.PAGES[0];
                    if (first.edited || App.PAGES.deleted.Count > 0)
                    {
                        first.edited = false;
                        WriteableBitmap raw = first.RAW;
                        coverImage = new Image();
                        coverImage.Stretch = Stretch.UniformToFill;
                        // The first page is scaled to 500 wide and moved up by 30 percent of its
                        // height and left by 30, so the tile shows a band from its upper part.
                        double ratio = 500.0 / raw.PixelWidth;
                        coverImage.Height = raw.PixelHeight * ratio;
                        coverImage.Width = 500;
                        coverImage.Source = raw;
                        coverImage.Margin = new Thickness(-30, -coverImage.Height * 0.3, 0, 0);
                        cover.Children.Add(coverImage);
                    }
                }
                index++;
            }
            foreach (int num in App.PAGES.deleted)
            {
                if (App.store.FileExists(App.document + strings.get(2387) + num.ToString() + strings.get(2390)))
                {
                    App.store.DeleteFile(App.document + strings.get(2387) + num.ToString() + strings.get(2390));
                }
            }
            // Timestamp and flags are set before Save so they are stored with the page list; a
            // failed Save returns false and leaves isSaved unchanged.
            App.PAGES.updated = DateTime.Now;
            App.PAGES.bkp = false;
            App.PAGES.size = 0;
            if (!App.PAGES.Save())
            {
                return false;
            }
            if (coverImage != null)
            {
                WriteableBitmap tile = new WriteableBitmap((int)cover.Width, (int)cover.Height);
                tile.Render(cover, new TranslateTransform());
                tile.Invalidate();
                // The old tile file is deleted first so the new one is created fresh.
                if (App.store.FileExists(App.document + strings.get(2399)))
                {
                    App.store.DeleteFile(App.document + strings.get(2399));
                }
                using (IsolatedStorageFileStream file = App.store.CreateFile(App.document + strings.get(2399)))
                {
                    tile.SaveJpeg(file, tile.PixelWidth, tile.PixelHeight, 0, 90);
                }
            }
            txtTitle.Text = App.document + strings.get(5616) + string.Format(AppResources.pageXofN, (currentPage + 1).ToString(), App.PAGES.Count.ToString());
            isSaved = true;
            isNewDocument = false;
            // The current page's ink threshold becomes the default for new pages, as read in
            // FinishOptimization.
            App.settings.setSetting(strings.get(8341), App.PAGES[currentPage].ink.ToString());
            // Set when saving was started by back or a close request; after saving the page leaves
            // by going back.
            if (App.FLAG)
            {
                App.FLAG = false;
                try
                {
                    NavigationService.GoBack();
                }
                catch
                {
                }
            }
            return true;
        }

        /// <summary>
        /// Lays all pages out in a grid of collageColumns columns with 20 pixel gaps and margins.
        /// Example: 3 pages of 100 by 200 in 2 columns give 2 rows, width 2 x 120 + 20 = 260 and
        /// height 2 x 220 + 20 = 460, with pages at x 20 and 140.
        /// </summary>
        private WriteableBitmap BuildCollage()
        {
            int width = 0;
            int height = 0;
            int maxWidth = 0;
            int rowHeight = 0;
            WriteableBitmap pageImage;
            // Rows are the ceiling of page count over columns.
            int rows = App.PAGES.Count / collageColumns;
            if (App.PAGES.Count % collageColumns > 0)
            {
                rows++;
            }
            // First pass measures each row: summed widths plus gaps, and the tallest page as the
            // row height.
            if (collageColumns > 0)
            {
                for (int row = 0; row < rows; row++)
                {
                    width = 0;
                    rowHeight = 0;
                    for (int col = 0; col < collageColumns; col++)
                    {
                        if (row * collageColumns + col + 1 <= App.PAGES.Count)
                        {
                            pageImage = App.PAGES[row * collageColumns + col].RAW;
                            width += pageImage.PixelWidth + 20;
                            int pageHeight = pageImage.PixelHeight;
                            if (pageHeight > rowHeight)
                            {
                                rowHeight = pageHeight;
                            }
                        }
                    }
                    if (width > maxWidth)
                    {
                        maxWidth = width;
                    }
                    height += rowHeight + 20;
                }
                width = maxWidth;
            }
            width += 20;
            height += 20;
            WriteableBitmap collage = new WriteableBitmap(width, height);
            int x = 20;
            int y = 20;
            // Second pass copies pixels row by row; each row starts below the tallest page of the
            // previous row.
            if (collageColumns >= 0)
            {
                for (int row = 0; row < rows; row++)
                {
                    x = 20;
                    rowHeight = 0;
                    for (int col = 0; col < collageColumns; col++)
                    {
                        // The last row may be partly filled; this check stops at the last page.
                        if (row * collageColumns + col + 1 <= App.PAGES.Count)
                        {
                            pageImage = App.PAGES[row * collageColumns + col].RAW;
                            for (int px = 0; px < pageImage.PixelWidth; px++)
                            {
                                for (int py = 0; py < pageImage.PixelHeight; py++)
                                {
                                    collage.Pixels[x + px + (y + py) * collage.PixelWidth] = pageImage.Pixels[px + py * pageImage.PixelWidth];
                                }
                            }
                            x += pageImage.PixelWidth + 20;
                            int pageHeight = pageImage.PixelHeight;
                            if (pageHeight > rowHeight)
                            {
                                rowHeight = pageHeight;
                            }
                        }
                    }
                    y += rowHeight + 20;
                }
            }
            return collage;
        }

        /// <summary>
        /// Save menu item: shows progress, then SaveAsync saves on the UI thread after the progress
        /// display has drawn.
        /// </summary>
        private void ApplicationBarMenuItem_Click(object sender, EventArgs e)
        {
            ShowProgress(AppResources.saving);
            ThreadPool.QueueUserWorkItem(SaveAsync);
        }

        /// <summary>
        /// Saving to the media library requires a name first; the prompt resumes here with action
        /// 4.
        /// </summary>
        private void ApplicationBarMenuItem_Click_1(object sender, EventArgs e)
        {
            if (!RequireInput(App.document, strings.get(8290), 4, AppResources.docname, false))
            {
                return;
            }
            txtSendTitle.Text = AppResources.sendmedia;
            sendTarget = SendTarget.MediaLibrary;
            OpenSendPanel();
        }

        private void ApplicationBarMenuItem_Click_2(object sender, EventArgs e)
        {
            txtSendTitle.Text = AppResources.sendemail;
            sendTarget = SendTarget.Email;
            OpenSendPanel();
        }

        /// <summary>
        /// Fills and opens the send panel. The page list gets one entry per page, or a single
        /// collage entry with ID -1 when collage is on, and the size list labels use the dimensions
        /// of the largest page or of the collage.
        /// </summary>
        private void OpenSendPanel()
        {
            int largestArea = 0;
            int height = 0;
            int width = 0;
            btnSettings.Image = new BitmapImage(new Uri(sendTarget == SendTarget.MediaLibrary ? strings.get(8162) : sendTarget == SendTarget.Cloud ? strings.get(8390) : strings.get(8361), UriKind.Relative));
            ObservableCollection<sendlistItem> items = new ObservableCollection<sendlistItem>();
            listpages.ItemsSource = items;
            if (collageColumns > 0)
            {
                WriteableBitmap collage = BuildCollage();
                height = collage.PixelHeight;
                width = collage.PixelWidth;
                MemoryStream stream = new MemoryStream();
                // The thumbnail is saved 70 pixels wide with height scaled by the same ratio.
                // Example: a 1000 by 1500 collage gives 70 by 105.
                collage.SaveJpeg(stream, width * 70 / width, height * 70 / width, 0, 80);
                stream.Seek(0, SeekOrigin.Begin);
                BitmapImage collageThumb = new BitmapImage();
                collageThumb.SetSource(stream);
                sendlistItem item = new sendlistItem();
                item.ID = -1;
                items.Add(item);
                stream.Dispose();
                // The list container exists only after layout, so the collage thumbnail is set
                // into it from a later dispatch; sendlistItem returns no thumb for ID -1.
                ThreadPool.QueueUserWorkItem(state => Dispatcher.BeginInvoke(() =>
                {
                    RadDataBoundListBoxItem container = listpages.GetContainerFromIndex(0) as RadDataBoundListBoxItem;
                    Image thumbImage = ElementTreeHelper.FindVisualDescendant<Image>(container, null);
                    thumbImage.Source = collageThumb;
                }));
            }
            else
            {
                // Picks the page with the largest area for the size labels. Example: 1000 by 1400
                // against 1200 by 1000 keeps 1000 by 1400.
                foreach (page p in App.PAGES)
                {
                    if (p.height * p.width > largestArea)
                    {
                        height = p.height;
                        width = p.width;
                        largestArea = height * width;
                    }
                }
                int id = 0;
                foreach (page p in App.PAGES)
                {
                    sendlistItem item = new sendlistItem();
                    item.ID = id;
                    items.Add(item);
                    id++;
                }
            }
            // The first entry is checked after the list has been populated.
            ThreadPool.QueueUserWorkItem(state => Dispatcher.BeginInvoke(() => listpages.CheckedItems.Add(items.First())));
            listsize.Clear();
            // Size entries hold 0, 1 and 2; PrepareAttachment turns them into 0.5, 0.75 and full
            // size.
            listsize.addItem(AppResources.sizesmall + strings.get(8421) + (height * 0.5).ToString(strings.get(8426)) + strings.get(8431) + (width * 0.5).ToString(strings.get(8426)) + strings.get(5582), 0d, "");
            listsize.addItem(AppResources.sizemedium + strings.get(8421) + (height * 0.75).ToString(strings.get(8426)) + strings.get(8431) + (width * 0.75).ToString(strings.get(8426)) + strings.get(5582), 1d, "");
            listsize.addItem(AppResources.sizeoriginal + strings.get(8421) + height.ToString() + strings.get(8431) + width.ToString() + strings.get(5582), 2d, "");
            listsize.tag = AppResources.size;
            listsize.selectedIndex = 1;
            cboQuality.Clear();
            // Quality values 40 to 90 are passed straight to SaveJpeg as JPEG quality; good (80)
            // is preselected.
            cboQuality.addItem(AppResources.qdraft, 40d, "");
            cboQuality.addItem(AppResources.qfair, 60d, "");
            cboQuality.addItem(AppResources.qgood, 80d, "");
            cboQuality.addItem(AppResources.qbest, 90d, "");
            cboQuality.tag = AppResources.quality;
            cboQuality.selectedIndex = 2;
            formatJPG.IsChecked = true;
            // Media library output is always JPEG, so the format choice is hidden there.
            if (sendTarget == SendTarget.MediaLibrary)
            {
                formatJPG.Visibility = formatPDF.Visibility = txtFormat.Visibility = Visibility.Collapsed;
            }
            else
            {
                formatJPG.Visibility = formatPDF.Visibility = txtFormat.Visibility = Visibility.Visible;
            }
            senderEmail = App.settings.getSetting(strings.get(8438));
            txtTo.Text = App.settings.getSetting(strings.get(8087)) == null ? "" : App.settings.getSetting(strings.get(8087));
            txtSubject.Text = App.document;
            collagePanel.Visibility = Visibility.Collapsed;
            sendPanel.Visibility = Visibility.Visible;
            ApplicationBar.IsVisible = false;
            // Idle detection is off while sending so the screen does not lock; SendFinished turns
            // it back on.
            PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
        }

        /// <summary>
        /// The last app bar button has two roles told apart by its label. As rescan it drops the
        /// newest page and scans again; as remove page it deletes the current page after
        /// confirmation, but never the only page.
        /// </summary>
        private void ApplicationBarIconButton_Click_3(object sender, EventArgs e)
        {
            if (((ApplicationBarIconButton)ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1]).Text == AppResources.rescan)
            {
                if (MessageBox.Show("", AppResources.rescan + strings.get(2540), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    // The newest page is the one the rescan replaces.
                    App.PAGES.Remove(App.PAGES.Last());
                    App.capturedImage = null;
                    StartScan(false);
                    return;
                }
            }
            else if (App.PAGES.Count > 1)
            {
                if (MessageBox.Show(string.Format(AppResources.removescan, (currentPage + 1).ToString()), AppResources.removepage, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    isSaved = false;
                    // After removal the view jumps to the first page, using the selection handler
                    // to redraw.
                    App.PAGES.Remove(currentPage);
                    currentPage = 0;
                    thumbs.SelectedItem = App.PAGES[0];
                    thumbs_SelectionChanged(null, null);
                    pagesPanel.Visibility = Visibility.Collapsed;
                    return;
                }
            }
            else
            {
                MessageBox.Show(AppResources.cannotremove);
            }
        }

        /// <summary>
        /// Switches the adjust panel to crop tools with the rectangle mode selected and places a
        /// full-size cropper calibrated to where the image is shown.
        /// </summary>
        private void StartCrop()
        {
            canvas.Visibility = Visibility.Visible;
            ApplicationBar.IsVisible = false;
            adjustPanel.Margin = new Thickness(0, 0, 0, 0);
            btnColor.Visibility = Visibility.Collapsed;
            btnGray.Visibility = Visibility.Collapsed;
            btnBW.Visibility = btnBW2.Visibility = Visibility.Collapsed;
            btnRotateL.Visibility = Visibility.Collapsed;
            btnRotate.Visibility = Visibility.Collapsed;
            btnRotateR.Visibility = Visibility.Collapsed;
            btnCrop.Visibility = Visibility.Collapsed;
            btnText.Visibility = Visibility.Collapsed;
            btnSign.Visibility = Visibility.Collapsed;
            btnApply.Visibility = Visibility.Visible;
            btnCropR.Visibility = Visibility.Visible;
            btnCropP.Visibility = Visibility.Visible;
            btnCropR.selected = true;
            btnCropP.selected = false;
            btnCancelCrop.Visibility = Visibility.Visible;
            editMode = EditMode.Crop;
            // Refreshes offset, pan and scale so the cropper and the later crop math use the
            // current view.
            img_ManipulationCompleted(null, null);
            Image shown = ElementTreeHelper.FindVisualDescendant<Image>(viewer, null);
            crop = new cropper();
            crop.Width = LayoutRoot.ActualWidth;
            crop.Height = LayoutRoot.ActualHeight;
            crop.calibrate(offsetX, offsetY, shown.ActualWidth, shown.ActualHeight);
            canvas.Children.Add(crop);
            // The loupe is armed only when the setting is not empty; see cropZoomState.
            cropZoomState = App.settings.getSetting(strings.get(2149), strings.get(1795)).Length == 0 ? 0 : 1;
        }

        /// <summary>
        /// Resets the adjust area to its first level: secondary buttons hidden, main tools shown,
        /// and the last app bar button back to remove page.
        /// </summary>
        private void HideAdjustPanels()
        {
            adjustPanel.Visibility = Visibility.Collapsed;
            pagesPanel.Visibility = Visibility.Collapsed;
            btnRotate.Visibility = Visibility.Collapsed;
            btnRotateR.Visibility = Visibility.Collapsed;
            btnGray.Visibility = btnBW.Visibility = btnBW2.Visibility = Visibility.Collapsed;
            btnColor.Visibility = btnRotateL.Visibility = btnCrop.Visibility = btnText.Visibility = btnSign.Visibility = Visibility.Visible;
            ((ApplicationBarIconButton)ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1]).Text = AppResources.removepage;
            ((ApplicationBarIconButton)ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1]).IconUri = new Uri(strings.get(8457), UriKind.Relative);
        }

        /// <summary>
        /// First tap reveals the rotate buttons; later taps tilt the page one degree left, down to
        /// -35.
        /// </summary>
        private void btnRotateL_Click(object sender, RoutedEventArgs e)
        {
            if (btnRotate.Visibility == Visibility.Collapsed)
            {
                btnRotate.Visibility = Visibility.Visible;
                btnRotateR.Visibility = Visibility.Visible;
                btnColor.Visibility = btnCrop.Visibility = btnText.Visibility = btnSign.Visibility = Visibility.Collapsed;
                return;
            }
            // Starts from the stored page tilt so switching pages does not carry a stale value.
            rotation = App.PAGES[currentPage].rotate;
            if (rotation > -35)
            {
                rotation--;
                SetRotation(rotation);
            }
        }

        private void btnRotateR_Click(object sender, RoutedEventArgs e)
        {
            rotation = App.PAGES[currentPage].rotate;
            if (rotation < 35)
            {
                rotation++;
                SetRotation(rotation);
            }
        }

        private double zoomFactor
        {
            get
            {
                return scale;
            }
        }

        /// <summary>
        /// The tilt is stored on the page and applied at render time, so currentImage stays
        /// untouched.
        /// </summary>
        private void SetRotation(int angle)
        {
            App.PAGES[currentPage].rotate = angle;
            viewer.Source = RenderPreview();
            isSaved = false;
        }

        /// <summary>
        /// Opens the text editor. Existing text drawings of the page are turned into editable boxes
        /// at view positions and removed from the page until ApplyEdit writes them back, and a new
        /// empty box is placed and focused.
        /// </summary>
        private void StartText()
        {
            btnApply.Visibility = Visibility.Visible;
            // Handlers are attached only on the first use, when the combo lists are still empty,
            // so they are not added twice.
            if (cboSize.list.Items.Count == 0)
            {
                cboSize.comboClosed += cboSize_comboClosed;
            }
            cboSize.tag = AppResources.textsize;
            cboSize.Clear();
            // Sizes 10 to 100 are font sizes in image pixels; shown boxes use the size times
            // zoomFactor.
            cboSize.addItem(strings.get(8516), 10d, "");
            cboSize.addItem(strings.get(8521), 20d, "");
            cboSize.addItem(strings.get(8526), 30d, "");
            cboSize.addItem(strings.get(8531), 40d, "");
            cboSize.addItem(strings.get(8536), 50d, "");
            cboSize.addItem(strings.get(8541), 60d, "");
            cboSize.addItem(strings.get(8546), 70d, "");
            cboSize.addItem(strings.get(8551), 80d, "");
            cboSize.addItem(strings.get(8556), 100d, "");
            cboSize.selectedIndex = 2;
            // Swatches are built once: each ink color is rendered as a 40 by 40 square and its
            // index stored as the item value.
            if (cboColor.list.Items.Count == 0)
            {
                int index = 0;
                foreach (string hex in inkColors)
                {
                    Color color = ParseColor(hex);
                    WriteableBitmap swatch = new WriteableBitmap(40, 40);
                    Rectangle rect = new Rectangle();
                    rect.Width = 40;
                    rect.Height = 40;
                    rect.Fill = new SolidColorBrush(color);
                    swatch.Render(rect, null);
                    swatch.Invalidate();
                    cboColor.addItem(swatch, "", index, "");
                    index++;
                }
                cboColor.comboClosed += cboColor_comboClosed;
            }
            cboColor.selectedIndex = 0;
            cboSize.Visibility = Visibility.Visible;
            cboColor.Visibility = Visibility.Visible;
            btnTrash.Visibility = Visibility.Visible;
            canvas.Visibility = Visibility.Visible;
            canvas.Background = new SolidColorBrush(Color.FromArgb(124, 0, 0, 0));
            ApplicationBar.IsVisible = false;
            adjustPanel.Margin = new Thickness(0, 0, 0, 0);
            btnColor.Visibility = Visibility.Collapsed;
            btnGray.Visibility = Visibility.Collapsed;
            btnBW.Visibility = btnBW2.Visibility = Visibility.Collapsed;
            btnRotateL.Visibility = Visibility.Collapsed;
            btnRotate.Visibility = Visibility.Collapsed;
            btnRotateR.Visibility = Visibility.Collapsed;
            btnCrop.Visibility = Visibility.Collapsed;
            btnText.Visibility = Visibility.Collapsed;
            btnSign.Visibility = Visibility.Collapsed;
            img_ManipulationCompleted(null, null);
            editMode = EditMode.Text;
            foreach (page._drawing drawing in App.PAGES[currentPage].drawings)
            {
                if (drawing.type == strings.get(8563))
                {
                    typewriter text = new typewriter();
                    text.text.Text = drawing.text;
                    text.text.FontSize = drawing.pen * scale;
                    text.text.Foreground = new SolidColorBrush(drawing.color);
                    text.text.FontFamily = new FontFamily(strings.get(8570));
                    // Image position to view position: view = scale x image + offset + pan, the
                    // inverse of ApplyEdit.
                    text.Margin = new Thickness(scale * drawing.X1 + offsetX + translateX, scale * drawing.Y1 + offsetY + translateY, 0, 0);
                    canvas.Children.Add(text);
                }
            }
            // Text drawings are removed so the preview does not show them twice while they are
            // being edited.
            App.PAGES[currentPage].drawings = new List<page._drawing>(App.PAGES[currentPage].drawings.Where(IsNotText));
            viewer.Source = RenderPreview();
            if (currentText != null)
            {
                currentText.selected = false;
            }
            currentText = new typewriter();
            currentText.Margin = new Thickness(20);
            currentText.text.FontSize = cboSize.selectedValue * zoomFactor;
            currentText.selected = true;
            canvas.Children.Add(currentText);
            currentText.text.Foreground = new SolidColorBrush(ParseColor(inkColors[(int)cboColor.selectedValue]));
            ThreadPool.QueueUserWorkItem(FocusTextAsync);
        }

        /// <summary>
        /// Applies the picked ink color to every selected text box on the canvas.
        /// </summary>
        private void cboColor_comboClosed(object sender, EventArgs e)
        {
            foreach (UIElement element in canvas.Children)
            {
                if (element.GetType() == currentText.GetType())
                {
                    typewriter text = (typewriter)element;
                    if (text.selected)
                    {
                        text.text.Foreground = new SolidColorBrush(ParseColor(inkColors[(int)cboColor.selectedValue]));
                    }
                }
            }
        }

        /// <summary>
        /// In text mode the size applies to selected text boxes as font size times zoom; in other
        /// modes it sets the scale of selected signatures to the selected value.
        /// </summary>
        private void cboSize_comboClosed(object sender, EventArgs e)
        {
            if (editMode == EditMode.Text)
            {
                foreach (UIElement element in canvas.Children)
                {
                    if (element.GetType() == currentText.GetType())
                    {
                        typewriter text = (typewriter)element;
                        if (text.selected)
                        {
                            text.text.FontSize = cboSize.selectedValue * zoomFactor;
                        }
                    }
                }
            }
            else
            {
                foreach (UIElement element in canvas.Children)
                {
                    if (element.GetType() == typeof(signature))
                    {
                        signature sign = element as signature;
                        if (sign.selected)
                        {
                            ScaleTransform transform = new ScaleTransform();
                            transform.ScaleX = cboSize.selectedValue;
                            transform.ScaleY = cboSize.selectedValue;
                            transform.CenterX = sign.img.ActualWidth;
                            sign.img.RenderTransform = transform;
                        }
                    }
                }
            }
        }

        private void btnCrop_Click(object sender, RoutedEventArgs e)
        {
            StartCrop();
        }

        /// <summary>
        /// Parses a hex color string after a marker replacement, using its low 24 bits as red,
        /// green and blue with full opacity.
        /// </summary>
        private Color ParseColor(string hex)
        {
            int value = Convert.ToInt32(hex.Replace(strings.get(8593), strings.get(8596)), 16);
            byte red = (byte)((value & 0xFF0000) >> 16);
            byte green = (byte)((value & 0xFF00) >> 8);
            byte blue = (byte)(value & 0xFF);
            return Color.FromArgb(255, red, green, blue);
        }

        /// <summary>
        /// Tapping empty canvas in text mode starts a new box at the tap point. In crop mode with
        /// the loupe armed, it zooms LayoutRoot to twice size about a point snapped to the edges.
        /// </summary>
        private void canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startPoint = e.GetPosition(canvas);
            if (e.OriginalSource == canvas)
            {
                if (editMode != EditMode.Text)
                {
                    return;
                }
                if (currentText != null)
                {
                    currentText.selected = false;
                }
                currentText = new typewriter();
                currentText.text.FontSize = cboSize.selectedValue * zoomFactor;
                currentText.selected = true;
                currentText.Margin = new Thickness(startPoint.X, startPoint.Y, 0, 0);
                canvas.Children.Add(currentText);
                currentText.text.Foreground = new SolidColorBrush(ParseColor(inkColors[(int)cboColor.selectedValue]));
                currentText.text.Focus();
                return;
            }
            if (editMode == EditMode.Crop && cropZoomState == 1)
            {
                Point position = e.GetPosition(LayoutRoot);
                // Taps near an edge snap the zoom center to that edge: x above 400 becomes 480 and
                // below 80 becomes 0, y above 700 becomes 800 and below 80 becomes 0. Example: a
                // tap at x 430 zooms about x 480.
                int centerX = position.X > 400 ? 480 : (int)position.X;
                if (centerX < 80)
                {
                    centerX = 0;
                }
                int centerY = position.Y > 700 ? 800 : (int)position.Y;
                if (centerY < 80)
                {
                    centerY = 0;
                }
                ScaleTransform zoom = new ScaleTransform();
                zoom.ScaleX = 2;
                zoom.ScaleY = 2;
                zoom.CenterX = centerX;
                zoom.CenterY = centerY;
                LayoutRoot.RenderTransform = zoom;
                cropZoomState = 2;
            }
        }

        private void canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            endPoint = e.GetPosition(canvas);
        }

        /// <summary>
        /// Closes the send panels and brings back the app bar and layout margin.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            sendPanel.Visibility = Visibility.Collapsed;
            ApplicationBar.IsVisible = true;
            LayoutRoot.Margin = new Thickness(0);
            emailPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Draws the current page for the screen: color mode, stored text and signature drawings,
        /// tilt and, for unlicensed existing pages, a trial watermark; the result is JPEG encoded
        /// into a BitmapImage.
        /// </summary>
        private BitmapImage RenderPreview()
        {
            page current = App.PAGES[currentPage];
            WriteableBitmap result = new WriteableBitmap(currentImage);
            if (current.colorMode > 0)
            {
                for (int i = 0; i < result.Pixels.Length; i++)
                {
                    // Reads from currentImage rather than the copy, so each conversion starts from
                    // the unconverted pixels.
                    result.Pixels[i] = ConvertPixel(currentImage.Pixels[i], current.colorMode == 2, current.ink);
                }
            }
            if (current.drawings.Count > 0)
            {
                foreach (page._drawing drawing in current.drawings)
                {
                    // Text drawings use stored image-pixel position and font size, so they render
                    // at the same place at any zoom.
                    if (drawing.type == strings.get(8563))
                    {
                        TextBlock text = new TextBlock();
                        text.Margin = new Thickness(0);
                        text.Text = drawing.text;
                        text.FontFamily = new FontFamily(strings.get(8570));
                        text.FontSize = drawing.pen;
                        text.Foreground = new SolidColorBrush(drawing.color);
                        result.Render(text, new TranslateTransform { X = drawing.X1, Y = drawing.Y1 });
                    }
                    else if (drawing.type == strings.get(8601) && IsolatedStorageFile.GetUserStoreForApplication().FileExists(strings.get(8608) + drawing.text))
                    {
                        Stream file = new IsolatedStorageFileStream(strings.get(8608) + drawing.text, FileMode.Open, IsolatedStorageFile.GetUserStoreForApplication());
                        TransformGroup transform = new TransformGroup();
                        transform.Children.Add(new ScaleTransform { ScaleX = drawing.X2, ScaleY = drawing.X2 });
                        transform.Children.Add(new TranslateTransform { X = drawing.X1, Y = drawing.Y1 });
                        Image sign = new Image();
                        sign.Source = CleanBackground(file, 0, true);
                        result.Render(sign, transform);
                        file.Close();
                    }
                }
                result.Invalidate();
            }
            if (current.rotate != 0)
            {
                Image holder = new Image();
                holder.Source = result;
                int angle = current.rotate;
                int width = result.PixelWidth;
                int height = result.PixelHeight;
                // The canvas grows by the sine of the tilt. Example: 1000 by 1400 at 5 degrees
                // adds 1400 x 0.0872 = 122 to width and 87 to height.
                int extraHeight = Math.Abs((int)(width * Math.Sin(angle * Math.PI / 180)));
                int extraWidth = Math.Abs((int)(height * Math.Sin(angle * Math.PI / 180)));
                result = new WriteableBitmap(width + extraWidth, height + extraHeight);
                RotateTransform rotate = new RotateTransform();
                // Positive tilts turn about the bottom-left corner, negative ones about the
                // top-right.
                rotate.CenterX = angle > 0 ? 0 : width;
                rotate.CenterY = angle > 0 ? height : 0;
                rotate.Angle = angle;
                result.Render(holder, rotate);
                result.Invalidate();
            }
            if (!isNewScan && !lic.hasLicense())
            {
                TextBlock trial = new TextBlock();
                trial.Text = AppResources.trial;
                // Watermark font is three quarters of the image width, drawn at 30 percent opacity
                // and turned 45 degrees.
                trial.FontSize = currentImage.PixelWidth * 0.75;
                trial.Opacity = 0.3;
                result.Render(trial, new RotateTransform { Angle = 45, CenterX = 400, CenterY = 400 });
                result.Invalidate();
            }
            MemoryStream stream = new MemoryStream();
            result.SaveJpeg(stream, result.PixelWidth, result.PixelHeight, 0, -1);
            stream.Seek(0, SeekOrigin.Begin);
            BitmapImage preview = new BitmapImage();
            preview.SetSource(stream);
            // A full collection is forced after each render.
            GC.Collect();
            return preview;
        }

        /// <summary>
        /// Export counterpart of RenderPreview working on a page's RAW bitmap; the watermark
        /// applies to every page while unlicensed, and the result is returned as a bitmap.
        /// </summary>
        private WriteableBitmap RenderPage(page p)
        {
            WriteableBitmap result = new WriteableBitmap(p.RAW);
            if (p.colorMode > 0)
            {
                for (int i = 0; i < result.Pixels.Length; i++)
                {
                    result.Pixels[i] = ConvertPixel(result.Pixels[i], p.colorMode == 2, p.ink);
                }
            }
            if (p.drawings.Count > 0)
            {
                foreach (page._drawing drawing in p.drawings)
                {
                    if (drawing.type == strings.get(8563))
                    {
                        TextBlock text = new TextBlock();
                        text.Margin = new Thickness(0);
                        text.Text = drawing.text;
                        text.FontFamily = new FontFamily(strings.get(8570));
                        text.FontSize = drawing.pen;
                        text.Foreground = new SolidColorBrush(drawing.color);
                        result.Render(text, new TranslateTransform { X = drawing.X1, Y = drawing.Y1 });
                    }
                    else if (drawing.type == strings.get(8601) && IsolatedStorageFile.GetUserStoreForApplication().FileExists(strings.get(8608) + drawing.text))
                    {
                        Stream file = new IsolatedStorageFileStream(strings.get(8608) + drawing.text, FileMode.Open, IsolatedStorageFile.GetUserStoreForApplication());
                        TransformGroup transform = new TransformGroup();
                        transform.Children.Add(new ScaleTransform { ScaleX = drawing.X2, ScaleY = drawing.X2 });
                        transform.Children.Add(new TranslateTransform { X = drawing.X1, Y = drawing.Y1 });
                        Image sign = new Image();
                        sign.Source = CleanBackground(file, 0, true);
                        result.Render(sign, transform);
                        file.Close();
                    }
                }
                result.Invalidate();
            }
            if (p.rotate != 0)
            {
                Image holder = new Image();
                holder.Source = result;
                int angle = p.rotate;
                int width = result.PixelWidth;
                int height = result.PixelHeight;
                int extraHeight = Math.Abs((int)(width * Math.Sin(angle * Math.PI / 180)));
                int extraWidth = Math.Abs((int)(height * Math.Sin(angle * Math.PI / 180)));
                result = new WriteableBitmap(width + extraWidth, height + extraHeight);
                RotateTransform rotate = new RotateTransform();
                rotate.CenterX = angle > 0 ? 0 : width;
                rotate.CenterY = angle > 0 ? height : 0;
                rotate.Angle = angle;
                result.Render(holder, rotate);
                result.Invalidate();
            }
            if (!lic.hasLicense())
            {
                TextBlock trial = new TextBlock();
                trial.Text = AppResources.trial;
                trial.FontSize = result.PixelWidth * 0.75;
                trial.Opacity = 0.3;
                result.Render(trial, new RotateTransform { Angle = 45, CenterX = 300, CenterY = 300 });
                result.Invalidate();
            }
            return result;
        }

        /// <summary>
        /// Writes the checked pages, or the collage for ID -1, as JPEG files into a temporary
        /// folder at the chosen size and quality, then loads either the single file or a zip of the
        /// folder into attachment.
        /// </summary>
        private void PrepareAttachment()
        {
            double sizeFactor = 1;
            if (listsize.selectedValue == 0)
            {
                sizeFactor = 0.5;
            }
            else if (listsize.selectedValue == 1)
            {
                sizeFactor = 0.75;
            }
            double quality = Convert.ToInt32(cboQuality.selectedValue);
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            // Files of an earlier send are deleted first so the zip and the single-file read see
            // only this send.
            if (store.DirectoryExists(strings.get(8633)))
            {
                string[] files = store.GetFileNames(strings.get(8646));
                if (files.Length > 0)
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        store.DeleteFile(strings.get(8663) + files[i]);
                    }
                }
            }
            else
            {
                store.CreateDirectory(strings.get(8633));
            }
            string name = App.document;
            // Without a document name the files get a default base name.
            if (name == "")
            {
                name = strings.get(6511);
            }
            IsolatedStorageFileStream file;
            foreach (sendlistItem item in listpages.CheckedItems)
            {
                if (item.ID > -1)
                {
                    file = store.CreateFile(strings.get(8663) + name + strings.get(8678) + item.ID.ToString() + strings.get(8681));
                    WriteableBitmap rendered = RenderPage(App.PAGES[item.ID]);
                    // Files are named base name, separator and page index. Example: medium size
                    // makes a 2000 by 3000 page 1500 by 2250.
                    rendered.SaveJpeg(file, Convert.ToInt32(rendered.PixelWidth * sizeFactor), Convert.ToInt32(rendered.PixelHeight * sizeFactor), 0, Convert.ToInt32(quality));
                    file.Close();
                }
                else
                {
                    file = store.CreateFile(strings.get(8663) + name + strings.get(8681));
                    WriteableBitmap collage = BuildCollage();
                    collage.SaveJpeg(file, Convert.ToInt32(collage.PixelWidth * sizeFactor), Convert.ToInt32(collage.PixelHeight * sizeFactor), 0, Convert.ToInt32(quality));
                    file.Close();
                }
            }
            // One checked page in JPEG format is sent as the plain file; anything else is zipped.
            if (listpages.CheckedItems.Count == 1 && formatJPG.IsChecked.Value)
            {
                file = store.OpenFile(strings.get(8663) + store.GetFileNames(strings.get(8646))[0], FileMode.Open);
                attachment = new byte[(int)file.Length];
                file.Read(attachment, 0, attachment.Length);
                file.Close();
            }
            else
            {
                new Salient.SharpZipLib.Zip.IsolatedFastZip().CreateZip(strings.get(2422), strings.get(8690), false, strings.get(8705));
                IsolatedStorageFileStream zip = store.OpenFile(strings.get(2422), FileMode.Open, FileAccess.Read);
                attachment = new byte[(int)zip.Length];
                zip.Read(attachment, 0, attachment.Length);
                zip.Close();
            }
            store.Dispose();
        }

        /// <summary>
        /// Estimates the attachment for the label: stored page sizes times a size factor and
        /// quality plus 8 percent, divided by 1024. Example: 300000 at medium and good gives 300000
        /// x 0.75 x 88 / 100 / 1024 = 193.
        /// </summary>
        private void UpdateAttachmentSize()
        {
            double sizeFactor = 1.1;
            if (listsize.selectedValue == 0)
            {
                sizeFactor = 0.6;
            }
            else if (listsize.selectedValue == 1)
            {
                sizeFactor = 0.75;
            }
            double quality = Convert.ToInt32(cboQuality.selectedValue) + 8;
            attachmentSize = 0;
            foreach (sendlistItem item in listpages.CheckedItems)
            {
                if (item.ID > -1)
                {
                    attachmentSize += App.PAGES[item.ID].size * sizeFactor * quality / 100;
                }
                else
                {
                    // A checked collage counts all pages once and replaces any page totals
                    // gathered so far.
                    attachmentSize = App.PAGES.Sum(p => p.size) * sizeFactor * quality / 100;
                    break;
                }
            }
            attachmentSize /= 1024;
            txtAttached.Text = string.Format(AppResources.pagesattached, listpages.CheckedItems.Count, Math.Round(attachmentSize, 0));
        }

        /// <summary>
        /// Validates the recipient and subject, asks for a sender address once, counts sends for
        /// unlicensed users, then sends when the estimate is within 1500.
        /// </summary>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            if (txtTo.Text.Contains(strings.get(8720)) && txtSubject.Text != "")
            {
                // Without a sender address the prompt opens with action 5, which calls this
                // handler again once an address is stored.
                if (!RequireInput(senderEmail, strings.get(8723), 5, AppResources.setupemail, true))
                {
                    return;
                }
                if (!lic.hasLicense())
                {
                    // Unlicensed users get three sends; the fourth attempt opens the page
                    // buy_Click also opens.
                    int sent = Convert.ToInt32(App.settings.getSetting(strings.get(8742)));
                    if (sent > 2)
                    {
                        App.FLAG = true;
                        NavigationService.Navigate(new Uri(strings.get(279), UriKind.Relative));
                        ApplicationBar.IsVisible = false;
                        return;
                    }
                    sent++;
                    App.settings.setSetting(strings.get(8742), sent.ToString());
                }
                if (attachmentSize <= 1500)
                {
                    SendEmail();
                }
                else
                {
                    MessageBox.Show(string.Format(AppResources.maxlimit, attachmentSize.ToString()), AppResources.largefiles + strings.get(8757), MessageBoxButton.OK);
                }
                ApplicationBar.IsVisible = false;
                return;
            }
            MessageBox.Show(AppResources.fillinfo, AppResources.incomplete, MessageBoxButton.OK);
        }

        /// <summary>
        /// The mail call runs on the UI thread after the progress display is drawn; App.FLAG stays
        /// set until the reply.
        /// </summary>
        private void SendEmail()
        {
            App.FLAG = true;
            ThreadPool.QueueUserWorkItem(SendEmailAsync);
            ShowProgress(AppResources.sending);
        }

        /// <summary>
        /// Unlicensed documents are limited to three pages; adding a page also ends collage mode.
        /// </summary>
        private void addPage_Click(object sender, RoutedEventArgs e)
        {
            if (!lic.hasLicense() && App.PAGES.Count > 2)
            {
                App.FLAG = true;
                NavigationService.Navigate(new Uri(strings.get(279), UriKind.Relative));
                return;
            }
            isNewScan = true;
            StartScan(false);
            HideAdjustPanels();
            collageColumns = 0;
            collagePanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Opening the app bar menu closes any adjust panels.
        /// </summary>
        private void ApplicationBar_StateChanged(object sender, ApplicationBarStateChangedEventArgs e)
        {
            if (e.IsMenuVisible)
            {
                HideAdjustPanels();
            }
        }

        /// <summary>
        /// Returns true when value is present. Otherwise it opens the name prompt, hides the app
        /// bar, stores action and field for btnSavename_Click to resume, and returns false; email
        /// switches the keyboard to an address layout.
        /// </summary>
        private bool RequireInput(string value, string field, int action, string label, bool email)
        {
            if (value == "" || value == null)
            {
                txtNameLabel.Text = label;
                txtName.Text = "";
                if (email)
                {
                    InputScope scope = new InputScope();
                    InputScopeName scopeName = new InputScopeName();
                    scopeName.NameValue = InputScopeNameValue.EmailSmtpAddress;
                    scope.Names.Add(scopeName);
                    txtName.InputScope = scope;
                }
                nameIn.Begin();
                waitPanel.Visibility = Visibility.Visible;
                appBarWasVisible = ApplicationBar.IsVisible;
                ApplicationBar.IsVisible = false;
                pendingAction = action;
                pendingField = field;
                txtStatus.Opacity = 0;
                txtName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns typed text into a storage-safe name. For an unnamed document a stored date pattern
        /// may wrap it: a marker in the pattern survives DateTime formatting and is replaced by the
        /// name; then several characters are removed.
        /// </summary>
        private string CleanFileName(string name)
        {
            if (App.document.Length == 0)
            {
                string pattern = App.settings.getSetting(strings.get(1401), "");
                if (pattern.Length > 0)
                {
                    pattern = pattern.Replace(strings.get(2712), strings.get(8766));
                    name = DateTime.Now.ToString(pattern).Replace(strings.get(8766), name);
                }
            }
            return name.Replace(strings.get(2540), "").Replace(strings.get(2387), "").Replace(strings.get(2526), "").Replace(strings.get(8760), "").Replace(strings.get(8763), "").Trim();
        }

        /// <summary>
        /// Accepts the prompt. The value is stored as document name or sender address depending on
        /// pendingField, and pendingAction resumes the interrupted command: 1 and 3 save, 2 saves
        /// to the media library, 4 reopens the media send panel, 5 sends, 6 uploads.
        /// </summary>
        private void btnSavename_Click(object sender, RoutedEventArgs e)
        {
            if (txtName.Text != "")
            {
                if (pendingField == strings.get(8290))
                {
                    App.document = CleanFileName(txtName.Text);
                }
                else if (pendingField == strings.get(8723))
                {
                    // A sender address without the required marker is not stored, so the resumed
                    // send asks again.
                    if (txtName.Text.Contains(strings.get(8720)))
                    {
                        senderEmail = txtName.Text;
                        App.settings.setSetting(strings.get(8438), senderEmail);
                    }
                }
                namePanel.Visibility = Visibility.Collapsed;
                waitPanel.Visibility = Visibility.Collapsed;
                if (pendingAction > -1)
                {
                    ApplicationBar.IsVisible = appBarWasVisible;
                    switch (pendingAction)
                    {
                        case 1:
                            ApplicationBarMenuItem_Click(null, null);
                            return;
                        case 2:
                            ShowProgress(AppResources.saving);
                            ThreadPool.QueueUserWorkItem(SaveToMediaAsync);
                            return;
                        case 3:
                            ApplicationBarMenuItem_Click(null, null);
                            return;
                        case 4:
                            ApplicationBarMenuItem_Click_1(null, null);
                            return;
                        case 5:
                            btnSend_Click(null, null);
                            return;
                        case 6:
                            ThreadPool.QueueUserWorkItem(UploadAsync);
                            return;
                        default:
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Offers to save unsaved changes before leaving. The save runs asynchronously, and
        /// SaveDocument goes back itself because App.FLAG was set by the back handler.
        /// </summary>
        private void ConfirmLeave()
        {
            if (!isSaved && MessageBox.Show("", AppResources.save + strings.get(2540), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                btnNoSave.Visibility = Visibility.Visible;
                ShowProgress(AppResources.saving);
                ThreadPool.QueueUserWorkItem(SaveAndLeaveAsync);
                return;
            }
            App.FLAG = false;
            NavigationService.GoBack();
        }

        /// <summary>
        /// Throws away the newest page and its edit state and starts the camera again.
        /// </summary>
        private void DiscardLastScan()
        {
            if (App.PAGES.Count > 0)
            {
                App.PAGES.Remove(App.PAGES.Last());
            }
            isNewScan = false;
            EndEditing();
            App.capturedImage = null;
            StartScan(false);
        }

        /// <summary>
        /// Back first closes the innermost open layer: signature picker, crop editor, adjust
        /// panels, name prompt, e-mail and send panels, optimization choices; only with none open
        /// does it offer to leave. The default back navigation is always cancelled.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, CancelEventArgs e)
        {
            if (editMode != EditMode.None)
            {
                Border picker = LayoutRoot.FindName(strings.get(8775)) as Border;
                if (picker != null && picker.Visibility == Visibility.Visible)
                {
                    picker.Visibility = Visibility.Collapsed;
                }
                else if (editMode == EditMode.Crop)
                {
                    // In crop mode a camera scan is discarded and rescanned; other crops just end
                    // editing without applying.
                    if (importParam == null && ((ApplicationBarIconButton)ApplicationBar.Buttons[ApplicationBar.Buttons.Count - 1]).Text == AppResources.rescan)
                    {
                        DiscardLastScan();
                    }
                    else
                    {
                        EndEditing();
                    }
                }
            }
            else if (adjustPanel.Visibility == Visibility.Visible || pagesPanel.Visibility == Visibility.Visible)
            {
                HideAdjustPanels();
            }
            else if (namePanel.Visibility == Visibility.Visible)
            {
                // A flag set by a running save or send turns this back press into clearing the
                // flag only.
                if (App.FLAG)
                {
                    App.FLAG = false;
                    return;
                }
                namePanel.Visibility = Visibility.Collapsed;
                waitPanel.Visibility = Visibility.Collapsed;
                if (sendPanel.Visibility == Visibility.Collapsed)
                {
                    ApplicationBar.IsVisible = true;
                }
            }
            else if (emailPanel.Visibility == Visibility.Visible)
            {
                emailPanel.Visibility = Visibility.Collapsed;
            }
            else if (sendPanel.Visibility == Visibility.Visible)
            {
                sendPanel.Visibility = Visibility.Collapsed;
                ApplicationBar.IsVisible = true;
            }
            else if (optimizePanel.Visibility == Visibility.Visible)
            {
                // Back on the optimization choices rescans for camera captures and accepts the
                // unchanged image for imports.
                if (importParam == null)
                {
                    DiscardLastScan();
                }
                else
                {
                    ApplyOptimization(0);
                }
            }
            else
            {
                App.FLAG = true;
                ConfirmLeave();
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Leaves any editor and restores the normal tools. For a new scan whose settings call for
        /// optimization, or in signature mode, the edited image is re-encoded into
        /// App.capturedImage and the optimization choices are shown instead.
        /// </summary>
        private void EndEditing()
        {
            HideAdjustPanels();
            canvas.Visibility = Visibility.Collapsed;
            adjustPanel.Margin = new Thickness(0, 0, 0, 72);
            btnRotateL.Visibility = Visibility.Visible;
            btnColor.Visibility = Visibility.Visible;
            btnCrop.Visibility = Visibility.Visible;
            btnText.Visibility = Visibility.Visible;
            if (!App.signatureMode)
            {
                btnSign.Visibility = Visibility.Visible;
            }
            adjustPanel.Visibility = Visibility.Collapsed;
            // Removing a null crop overlay is harmless here, as most callers are not in crop mode.
            canvas.Children.Remove(crop);
            crop = null;
            cboSize.Visibility = Visibility.Collapsed;
            cboColor.Visibility = Visibility.Collapsed;
            btnTrash.Visibility = Visibility.Collapsed;
            btnApply.Visibility = Visibility.Collapsed;
            btnCancelCrop.Visibility = Visibility.Collapsed;
            btnCropR.Visibility = Visibility.Collapsed;
            btnCropP.Visibility = Visibility.Collapsed;
            canvas.Children.Clear();
            editMode = EditMode.None;
            if (isNewScan)
            {
                if (App.settings.getSetting(strings.get(2132), strings.get(1795)) == strings.get(1795) || App.signatureMode)
                {
                    App.capturedImage = new MemoryStream();
                    currentImage.SaveJpeg(App.capturedImage, currentImage.PixelWidth, currentImage.PixelHeight, 0, -1);
                    waitPanel.Visibility = Visibility.Visible;
                    waitPanel.Children.Clear();
                    TextBlock message = new TextBlock();
                    message.Text = AppResources.launchcam;
                    message.Margin = new Thickness(0, 400, 0, 0);
                    message.TextAlignment = TextAlignment.Center;
                    message.FontSize = 35;
                    message.TextWrapping = TextWrapping.Wrap;
                    waitPanel.Children.Add(message);
                    waitPanel.UpdateLayout();
                    ApplicationBar.IsVisible = false;
                    if (App.signatureMode)
                    {
                        // Signature captures get their light background turned opaque white and
                        // are trimmed to the ink before being written back to the stream.
                        currentImage = CleanBackground(App.capturedImage, 255, true);
                        App.capturedImage.Seek(0, SeekOrigin.Begin);
                        currentImage.SaveJpeg(App.capturedImage, currentImage.PixelWidth, currentImage.PixelHeight, 0, -1);
                    }
                    ShowOptimization();
                    return;
                }
            }
            ApplicationBar.IsVisible = true;
            waitPanel.Visibility = Visibility.Collapsed;
            // A new scan that skips optimization gets its title and the page image set here.
            if (isNewScan)
            {
                txtTitle.Text = App.document + strings.get(5616) + string.Format(AppResources.pageXofN, (currentPage + 1).ToString(), App.PAGES.Count.ToString());
                App.PAGES[currentPage].setImage(currentImage);
            }
        }

        /// <summary>
        /// Clearing isNewScan first means FinishOptimization will not append another page for the
        /// choice made next.
        /// </summary>
        private void ShowOptimization()
        {
            isNewScan = false;
            ShowOptimizationChoices();
            optimizePanel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Deletes every file in the document folder and then the folder after confirmation, and
        /// goes back even when there was no folder.
        /// </summary>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(AppResources.confirmDelete, AppResources.delete + strings.get(2540), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
                if (App.document.Length > 0 && store.DirectoryExists(App.document))
                {
                    string[] files = store.GetFileNames(App.document + strings.get(6506));
                    if (files.Length > 0)
                    {
                        for (int i = 0; i < files.Length; i++)
                        {
                            store.DeleteFile(App.document + strings.get(2387) + files[i]);
                        }
                    }
                    store.DeleteDirectory(App.document);
                    App.document = "";
                }
                NavigationService.GoBack();
            }
        }

        private void cboQuality_comboClosed(object sender, EventArgs e)
        {
            UpdateAttachmentSize();
        }

        private void btnText_Click(object sender, RoutedEventArgs e)
        {
            StartText();
        }

        /// <summary>
        /// Apply button: shows the launch message, then ApplyEdit commits the current editor on the
        /// UI thread after the panel has drawn.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            TextBlock message = new TextBlock();
            message.Text = AppResources.launchcam;
            message.Margin = new Thickness(0, 400, 0, 0);
            message.TextAlignment = TextAlignment.Center;
            message.FontSize = 35;
            message.TextWrapping = TextWrapping.Wrap;
            waitPanel.Children.Add(message);
            waitPanel.Visibility = Visibility.Visible;
            waitPanel.InvalidateArrange();
            ThreadPool.QueueUserWorkItem(ApplyEditAsync);
        }

        /// <summary>
        /// Removes the selected text boxes and signatures from the canvas; when none exist a hint
        /// is shown instead.
        /// </summary>
        private void trash_Click(object sender, RoutedEventArgs e)
        {
            IEnumerable<UIElement> overlays = canvas.Children.Where(IsOverlay);
            if (overlays.Count() == 0)
            {
                MessageBox.Show(AppResources.taptoremove, AppResources.delete, MessageBoxButton.OK);
                return;
            }
            for (int count = canvas.Children.Count, i = 0; i < count; i++)
            {
                if (canvas.Children[i].GetType() == currentText.GetType())
                {
                    if (((typewriter)canvas.Children[i]).selected)
                    {
                        // The count and index are stepped back after each removal so the element
                        // that slid into this slot is checked too.
                        canvas.Children.RemoveAt(i);
                        count--;
                        i--;
                    }
                }
                else if (canvas.Children[i].GetType() == typeof(signature) && ((signature)canvas.Children[i]).selected)
                {
                    canvas.Children.RemoveAt(i);
                    count--;
                    i--;
                }
            }
        }

        /// <summary>
        /// Setting the mode to None first makes ApplyEdit commit nothing, so the overlays are
        /// simply dropped by EndEditing.
        /// </summary>
        private void cancel_Click(object sender, RoutedEventArgs e)
        {
            editMode = EditMode.None;
            btnBack_Click(null, null);
        }

        /// <summary>
        /// Turns the page 90 degrees clockwise by re-encoding it to JPEG, rotating and decoding
        /// back, then stores the swapped dimensions and the new image on the page.
        /// </summary>
        private void btnRotate_Click(object sender, RoutedEventArgs e)
        {
            Stream stream = new MemoryStream();
            currentImage.SaveJpeg(stream, currentImage.PixelWidth, currentImage.PixelHeight, 0, -1);
            stream = RotateJpeg(stream, 90);
            currentImage.SetSource(stream);
            viewer.Source = RenderPreview();
            ResetZoom();
            App.PAGES[currentPage].width = currentImage.PixelWidth;
            App.PAGES[currentPage].height = currentImage.PixelHeight;
            App.PAGES[currentPage].setImage(currentImage);
            isSaved = false;
        }

        /// <summary>
        /// Shows a collage preview at half size; the first use turns collage on with the picked
        /// column count, and a one-page document is refused.
        /// </summary>
        private void ApplicationBarMenuItem_Click_3(object sender, EventArgs e)
        {
            if (App.PAGES.Count == 1)
            {
                MessageBox.Show(AppResources.cannotcollage);
                return;
            }
            if (collageColumns == 0)
            {
                collageColumns = (int)cboColumns.selectedValue;
                collagePanel.Visibility = Visibility.Visible;
            }
            WriteableBitmap collage = BuildCollage();
            MemoryStream stream = new MemoryStream();
            collage.SaveJpeg(stream, collage.PixelWidth / 2, collage.PixelHeight / 2, 0, 92);
            stream.Seek(0, SeekOrigin.Begin);
            BitmapImage preview = new BitmapImage();
            preview.SetSource(stream);
            viewer.Source = preview;
        }

        private void listsize_comboClosed(object sender, EventArgs e)
        {
            UpdateAttachmentSize();
        }

        /// <summary>
        /// Import menu item: a non-null import value keeps later back presses from rescanning.
        /// </summary>
        private void ApplicationBarMenuItem_Click_4(object sender, EventArgs e)
        {
            importParam = strings.get(1795);
            StartScan(true);
        }

        /// <summary>
        /// A new column count rebuilds the collage preview.
        /// </summary>
        private void ComboBox_comboClosed(object sender, EventArgs e)
        {
            collageColumns = (int)cboColumns.selectedValue;
            ApplicationBarMenuItem_Click_3(null, null);
        }

        /// <summary>
        /// Opens the signature editor when the signature folder exists. Existing signature drawings
        /// become movable elements and are removed from the page until ApplyEdit stores them again,
        /// and a picker listing stored signatures is built once and reused. Without the folder it
        /// offers to capture a signature, restarting this page in signature mode.
        /// </summary>
        private void btnSign_Click(object sender, RoutedEventArgs e)
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            if (store.DirectoryExists(strings.get(2071)))
            {
                btnApply.Visibility = Visibility.Visible;
                btnTrash.Visibility = Visibility.Visible;
                canvas.Visibility = Visibility.Visible;
                canvas.Background = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
                ApplicationBar.IsVisible = false;
                adjustPanel.Margin = new Thickness(0, 0, 0, 0);
                btnColor.Visibility = Visibility.Collapsed;
                btnRotateL.Visibility = Visibility.Collapsed;
                btnCrop.Visibility = Visibility.Collapsed;
                btnText.Visibility = Visibility.Collapsed;
                btnSign.Visibility = Visibility.Collapsed;
                img_ManipulationCompleted(null, null);
                editMode = EditMode.Signature;
                foreach (page._drawing drawing in App.PAGES[currentPage].drawings)
                {
                    if (drawing.type == strings.get(8601) && store.FileExists(strings.get(8608) + drawing.text))
                    {
                        signature sign = new signature();
                        Stream file = new IsolatedStorageFileStream(strings.get(8608) + drawing.text, FileMode.Open, store);
                        WriteableBitmap bitmap = CleanBackground(file, 0, true);
                        file.Close();
                        sign.setSignature = bitmap;
                        // Shown size is the file's pixel size times the stored factor and the
                        // current zoom.
                        sign.img.Width = bitmap.PixelWidth * drawing.X2 * scale;
                        sign.img.Height = bitmap.PixelHeight * drawing.X2 * scale;
                        sign.Tag = drawing.text;
                        // The 70 pixel shift here is undone by the plus 70 in ApplyEdit, so the
                        // stored position survives an edit round trip.
                        sign.Margin = new Thickness(scale * drawing.X1 + offsetX + translateX - 70, scale * drawing.Y1 + offsetY + translateY, 0, 0);
                        canvas.Children.Add(sign);
                    }
                }
                App.PAGES[currentPage].drawings = new List<page._drawing>(App.PAGES[currentPage].drawings.Where(IsNotSignature));
                viewer.Source = RenderPreview();
                // The picker border is looked up by name; it is built only on the first open and
                // later just shown again.
                if (LayoutRoot.FindName(strings.get(8775)) as Border == null)
                {
                    IsolatedStorageFile signatureStore = IsolatedStorageFile.GetUserStoreForApplication();
                    string[] files = store.GetFileNames(strings.get(8786));
                    StackPanel list = new StackPanel();
                    Button close = new Button();
                    close.Content = strings.get(8821);
                    close.FontSize = 60;
                    close.BorderThickness = new Thickness(0);
                    close.Margin = new Thickness(-12, -30, 0, 0);
                    close.HorizontalAlignment = HorizontalAlignment.Right;
                    close.Foreground = new SolidColorBrush(Colors.Black);
                    close.Click += (s, args) =>
                    {
                        ((Border)LayoutRoot.FindName(strings.get(8775))).Visibility = Visibility.Collapsed;
                    };
                    list.Children.Add(close);
                    TextBlock hint = new TextBlock();
                    hint.Text = AppResources.selectSign;
                    hint.Foreground = new SolidColorBrush(Colors.Black);
                    hint.Margin = new Thickness(10);
                    list.Children.Add(hint);
                    foreach (string fileName in files)
                    {
                        // Only image files are listed, and a file whose path would match the tile
                        // file name is left out.
                        if (fileName.EndsWith(strings.get(2390)) && strings.get(2387) + fileName != strings.get(2399))
                        {
                            Stream file = new IsolatedStorageFileStream(strings.get(8608) + fileName, FileMode.Open, signatureStore);
                            Image thumb = new Image();
                            thumb.Source = CleanBackground(file, 0, true);
                            thumb.Margin = new Thickness(20);
                            thumb.Tag = fileName;
                            file.Close();
                            thumb.MouseLeftButtonUp += (s, args) =>
                            {
                                Image tapped = (Image)s;
                                Stream signatureFile = new IsolatedStorageFileStream(strings.get(8608) + tapped.Tag.ToString(), FileMode.Open, store);
                                AddSignature(CleanBackground(signatureFile, 0, true), tapped.Tag.ToString());
                                signatureFile.Close();
                                ((Border)LayoutRoot.FindName(strings.get(8775))).Visibility = Visibility.Collapsed;
                            };
                            list.Children.Add(thumb);
                        }
                    }
                    Border picker = new Border();
                    picker.CornerRadius = new CornerRadius(20);
                    picker.Name = strings.get(8775);
                    picker.VerticalAlignment = VerticalAlignment.Bottom;
                    picker.BorderThickness = new Thickness(1);
                    picker.BorderBrush = new SolidColorBrush(Colors.Gray);
                    picker.Background = new SolidColorBrush(Colors.White);
                    picker.Width = 400;
                    picker.MaxHeight = 600;
                    picker.Child = list;
                    LayoutRoot.Children.Add(picker);
                    return;
                }
                ((Border)LayoutRoot.FindName(strings.get(8775))).Visibility = Visibility.Visible;
                return;
            }
            // Starting a capture clears the document name and reruns image_Loaded, which scans
            // with the signature name.
            if (MessageBox.Show(AppResources.nosignature2, AppResources.nosignature, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                HideAdjustPanels();
                App.signatureMode = true;
                App.document = "";
                image_Loaded(null, null);
            }
        }

        /// <summary>
        /// Adds a chosen signature at a fixed spot, sized to its pixels at the current zoom and
        /// already selected so size and trash act on it.
        /// </summary>
        private void AddSignature(WriteableBitmap bitmap, string name)
        {
            signature sign = new signature();
            sign.setSignature = bitmap;
            sign.img.Width = bitmap.PixelWidth * scale;
            sign.img.Height = bitmap.PixelHeight * scale;
            sign.Tag = name;
            sign.Margin = new Thickness(80, 20, 0, 0);
            sign.selected = true;
            canvas.Children.Add(sign);
        }

        private void lbstat_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void buy_Click(object sender, EventArgs e)
        {
            App.FLAG = true;
            NavigationService.Navigate(new Uri(strings.get(279), UriKind.Relative));
        }

        /// <summary>
        /// Fades a status message in and out, then queues the delayed ad check.
        /// </summary>
        private void ShowMessage(string message)
        {
            txtStatus.Text = message;
            statusFade.AutoReverse = true;
            statusFade.Begin();
            ThreadPool.QueueUserWorkItem(DelayedAdAsync);
        }

        /// <summary>
        /// Leaves the name prompt without saving and clears the flag set for saving before leaving.
        /// </summary>
        private void btnNoSave_Click(object sender, RoutedEventArgs e)
        {
            App.FLAG = false;
            namePanel.Visibility = Visibility.Collapsed;
            waitPanel.Visibility = Visibility.Collapsed;
            ApplicationBar.IsVisible = true;
        }

        private void closeAd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Toggles checking every list entry; the check handler is detached meanwhile so the size
        /// estimate runs once instead of once per entry.
        /// </summary>
        private void selectAll_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            listpages.ItemCheckedStateChanged -= listpages_ItemCheckedStateChanged;
            // The label carries a marker prefix while everything is checked, which decides the
            // direction of the toggle.
            if (txtSelectAll.Text.StartsWith(strings.get(8824)))
            {
                listpages.CheckedItems.UncheckRange(0, listpages.ItemCount);
                txtSelectAll.Text = AppResources.selectAll;
            }
            else
            {
                listpages.CheckedItems.CheckAll();
                txtSelectAll.Text = strings.get(8827) + AppResources.selectAll;
            }
            UpdateAttachmentSize();
            listpages.ItemCheckedStateChanged += listpages_ItemCheckedStateChanged;
        }

        /// <summary>
        /// Continues from the page list to the chosen target; at least one entry must be checked.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (listpages.CheckedItems.Count == 0)
            {
                ShowMessage(AppResources.selectPage);
                return;
            }
            if (sendTarget == SendTarget.MediaLibrary)
            {
                ApplicationBar.IsVisible = true;
                sendPanel.Visibility = Visibility.Collapsed;
                SaveToMedia();
                return;
            }
            if (sendTarget == SendTarget.Cloud)
            {
                StartUpload();
                return;
            }
            emailPanel.Visibility = Visibility.Visible;
        }

        private void drop_Click(object sender, EventArgs e)
        {
            txtSendTitle.Text = AppResources.upload;
            sendTarget = SendTarget.Cloud;
            OpenSendPanel();
        }

        /// <summary>
        /// Checks the network, requires a document name (action 6 resumes) and a configured service
        /// and token, then uploads on the UI thread after progress is shown.
        /// </summary>
        private void StartUpload()
        {
            if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                MessageBox.Show(AppResources.clouderror);
                return;
            }
            if (!RequireInput(App.document, strings.get(8290), 6, AppResources.docname, false))
            {
                return;
            }
            bool convertToPdf = !formatJPG.IsChecked.Value;
            // File name gets a PDF extension when PDF is chosen, otherwise a JPEG extension for
            // one page or an archive extension for several.
            string fileName = App.document + (convertToPdf ? strings.get(8832) : listpages.CheckedItems.Count == 1 ? strings.get(8681) : strings.get(2448));
            string service = App.settings.getSetting(strings.get(1781), strings.get(1792));
            // With the service setting still at its default no service is chosen yet, so the
            // settings page opens.
            if (service == strings.get(1792))
            {
                App.FLAG = true;
                NavigationService.Navigate(new Uri(strings.get(8841), UriKind.Relative));
                return;
            }
            string token = App.settings.getSetting(strings.get(2257), "");
            string secret = App.settings.getSetting(strings.get(2272), "");
            if (service == strings.get(1798) && token == "")
            {
                if (MessageBox.Show(AppResources.clouderror, AppResources.upload, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    App.FLAG = true;
                    NavigationService.Navigate(new Uri(strings.get(6642), UriKind.Relative));
                }
                return;
            }
            ThreadPool.QueueUserWorkItem(state => Dispatcher.BeginInvoke(() => Upload(convertToPdf, fileName, service, token, secret)));
            App.FLAG = true;
            ShowProgress(AppResources.uploading);
        }

        /// <summary>
        /// Builds the attachment and uploads it. PDF requests first go through the mail web service
        /// for conversion; otherwise the bytes go straight to the selected storage service.
        /// </summary>
        private void Upload(bool convertToPdf, string fileName, string service, string token, string secret)
        {
            PrepareAttachment();
            Dropbox.WP7Dropbox dropbox = null;
            if (service == strings.get(1798))
            {
                dropbox = new Dropbox.WP7Dropbox(strings.get(2195), strings.get(2226));
                Dropbox.Token userToken = new Dropbox.Token();
                userToken.token = token;
                userToken.secret = secret;
                dropbox.userToken = userToken;
            }
            Stream upload = new MemoryStream(attachment);
            string folder = App.settings.getSetting(strings.get(1868), strings.get(12696));
            if (convertToPdf)
            {
                mailer.wserverSoapClient client = new mailer.wserverSoapClient();
                client.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 120);
                // The completion handler is attached right after starting the call; the conversion
                // result carries the file name to download.
                client.pdfdwnAsync(attachment, fileName);
                client.pdfdwnCompleted += (s, args) => OnPdfConverted(args, fileName, service, dropbox, folder);
                return;
            }
            if (service == strings.get(1795))
            {
                SkyDrive.connect skyDrive = new SkyDrive.connect();
                skyDrive.connected += ok => OnSkyDriveConnected(ok, skyDrive, upload, folder, fileName);
                return;
            }
            dropbox.postFile(upload, folder, fileName, ok => Dispatcher.BeginInvoke(() => SendFinished(ok, true)));
        }

        /// <summary>
        /// The service returns a name; one ending in the PDF extension is downloaded from the fixed
        /// base address and any other result counts as failure.
        /// </summary>
        private void OnPdfConverted(mailer.pdfdwnCompletedEventArgs e, string fileName, string service, Dropbox.WP7Dropbox dropbox, string folder)
        {
            try
            {
                if (e.Result.EndsWith(strings.get(8832)))
                {
                    WebClient client = new WebClient();
                    client.OpenReadCompleted += (s, args) => OnPdfDownloaded(args, fileName, service, dropbox, folder);
                    client.OpenReadAsync(new Uri(strings.get(12715) + e.Result));
                }
                else
                {
                    Dispatcher.BeginInvoke(() => SendFinished(false, true));
                }
            }
            catch
            {
                Dispatcher.BeginInvoke(() => SendFinished(false, true));
            }
        }

        /// <summary>
        /// Copies the downloaded PDF into memory in 16 KB blocks and uploads it to the chosen
        /// service.
        /// </summary>
        private void OnPdfDownloaded(OpenReadCompletedEventArgs e, string fileName, string service, Dropbox.WP7Dropbox dropbox, string folder)
        {
            MemoryStream pdf = new MemoryStream();
            byte[] buffer = new byte[16384];
            int read;
            while ((read = e.Result.Read(buffer, 0, buffer.Length)) > 0)
            {
                pdf.Write(buffer, 0, read);
            }
            pdf.Seek(0, SeekOrigin.Begin);
            if (service == strings.get(1795))
            {
                SkyDrive.connect skyDrive = new SkyDrive.connect();
                skyDrive.connected += ok =>
                {
                    if (ok)
                    {
                        skyDrive.session.UploadAsync(folder, fileName, true, pdf, null);
                        skyDrive.session.UploadCompleted += (s, args) => Dispatcher.BeginInvoke(() => SendFinished(args.Error == null, true));
                        return;
                    }
                    SendFinished(false, true);
                };
                return;
            }
            dropbox.postFile(pdf, folder, fileName, ok => Dispatcher.BeginInvoke(() => SendFinished(ok, true)));
        }

        /// <summary>
        /// After connecting, a single file is uploaded directly; several files go into a new folder
        /// named after the document.
        /// </summary>
        private void OnSkyDriveConnected(bool ok, SkyDrive.connect skyDrive, Stream upload, string folder, string fileName)
        {
            if (ok)
            {
                if (listpages.CheckedItems.Count == 1)
                {
                    skyDrive.session.UploadAsync(folder, fileName, true, upload, upload);
                    skyDrive.session.UploadCompleted += (s, args) => Dispatcher.BeginInvoke(() => SendFinished(args.Error == null, true));
                    return;
                }
                skyDrive.createdFolder += folderId => UploadFolder(skyDrive, folderId);
                skyDrive.createFolder(App.document, folder);
                return;
            }
            SendFinished(false, true);
        }

        /// <summary>
        /// Uploads every file in the temporary folder one after another; each completion marks its
        /// file done by blanking its name and starts the next. At the end any name left non-empty
        /// means a failure.
        /// </summary>
        private void UploadFolder(SkyDrive.connect skyDrive, string folderId)
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            int index = 0;
            List<string> files = new List<string>(store.GetFileNames(strings.get(8646)));
            Stream current = store.OpenFile(strings.get(8663) + files[index], FileMode.Open, FileAccess.Read);
            skyDrive.session.UploadAsync(folderId, files[index], true, current, null);
            skyDrive.session.UploadCompleted += (s, args) =>
            {
                if (args.Error == null)
                {
                    files[index] = "";
                }
                index++;
                if (index >= files.Count)
                {
                    current.Close();
                    string failed = "";
                    foreach (string name in files)
                    {
                        if (name.Length > 0)
                        {
                            failed += strings.get(11743);
                        }
                    }
                    if (failed.Length == 0)
                    {
                        Dispatcher.BeginInvoke(() => SendFinished(true, true));
                        return;
                    }
                    Dispatcher.BeginInvoke(() => SendFinished(false, true));
                    return;
                }
                current.Close();
                current = store.OpenFile(strings.get(8663) + files[index], FileMode.Open, FileAccess.Read);
                skyDrive.session.UploadAsync(folderId, files[index], true, current, null);
            };
        }

        private void lbtry_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            lic.buyMarketplace();
        }

        /// <summary>
        /// Switches the cropper to rectangle mode and resets its handles.
        /// </summary>
        private void btnCropR_Click(object sender, RoutedEventArgs e)
        {
            btnCropR.selected = true;
            btnCropP.selected = false;
            crop.polygon = false;
            crop.reset();
        }

        /// <summary>
        /// Switches the cropper to four-point mode and resets its handles.
        /// </summary>
        private void btnCropP_Click(object sender, RoutedEventArgs e)
        {
            btnCropR.selected = false;
            btnCropP.selected = true;
            crop.polygon = true;
            crop.reset();
        }

        /// <summary>
        /// Only taps on the OK strip right of x 408, where ShowOptimizationChoices drew the bar,
        /// pick this option.
        /// </summary>
        private void img1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.GetPosition(null).X > 408)
            {
                ApplyOptimization(1);
            }
        }

        private void img2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.GetPosition(null).X > 408)
            {
                ApplyOptimization(0);
            }
        }

        private void img3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (e.GetPosition(null).X > 408)
            {
                ApplyOptimization(2);
            }
        }

        /// <summary>
        /// For e-mail the settings button edits the sender address, prefilled with the old one; for
        /// other targets it opens the settings page.
        /// </summary>
        private void setts_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            if (sendTarget == SendTarget.Email)
            {
                string previous = senderEmail;
                senderEmail = "";
                // Action -1 means the prompt only stores the address and resumes nothing.
                RequireInput(senderEmail, strings.get(8723), -1, AppResources.setupemail, true);
                if (previous != null)
                {
                    txtName.Text = previous;
                    return;
                }
            }
            else
            {
                App.FLAG = true;
                NavigationService.Navigate(new Uri(strings.get(8841), UriKind.Relative));
            }
        }

        /// <summary>
        /// Same limit and reset as addPage_Click for the app bar variant.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!lic.hasLicense() && App.PAGES.Count > 2)
            {
                App.FLAG = true;
                NavigationService.Navigate(new Uri(strings.get(279), UriKind.Relative));
                return;
            }
            isNewScan = true;
            StartScan(false);
            HideAdjustPanels();
            collageColumns = 0;
            collagePanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the page strip; the thumbnails are bound to App.PAGES on first use.
        /// </summary>
        private void btnPages_Click(object sender, EventArgs e)
        {
            HideAdjustPanels();
            pagesPanel.Visibility = Visibility.Visible;
            if (thumbs.ItemsSource == null)
            {
                thumbs.ItemsSource = App.PAGES;
            }
        }

        /// <summary>
        /// Plays the page-change animation and shows the picked page after the current dispatch.
        /// </summary>
        private void thumbs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            changePage.Completed += changePage_Completed;
            changePage.Begin();
            ResetZoom();
            page selected = thumbs.SelectedItem as page;
            if (selected != null)
            {
                currentPage = App.PAGES.IndexOf(selected);
                ThreadPool.QueueUserWorkItem(state => Dispatcher.BeginInvoke(() => ShowSelectedPage(selected)));
            }
        }

        private void ShowSelectedPage(page selected)
        {
            // Clearing the selection lets the same thumbnail be picked again; the null check in
            // thumbs_SelectionChanged ignores the event this raises.
            thumbs.SelectedItem = null;
            currentImage = selected.RAW;
            viewer.Source = RenderPreview();
            HideAdjustPanels();
            txtTitle.Text = App.document + strings.get(5616) + string.Format(AppResources.pageXofN, (currentPage + 1).ToString(), App.PAGES.Count.ToString());
        }

        /// <summary>
        /// Detached after one run because thumbs_SelectionChanged attaches it on every selection.
        /// </summary>
        private void changePage_Completed(object sender, EventArgs e)
        {
            changePage.Completed -= changePage_Completed;
            changePage.Stop();
        }

        /// <summary>
        /// Recomputes the view-to-image mapping after pinch or pan: centering gaps, pan, and scale
        /// as shown width over pixel width times zoom. Example: 1920 pixels shown 480 wide at zoom
        /// 2 gives 0.5.
        /// </summary>
        private void img_ManipulationCompleted(object sender, ManipulationCompletedEventArgs e)
        {
            Image shown = ElementTreeHelper.FindVisualDescendant<Image>(viewer, null);
            CompositeTransform transform = shown.RenderTransform as CompositeTransform;
            offsetX = (viewer.ActualWidth - shown.ActualWidth) / 2;
            offsetY = (viewer.ActualHeight - shown.ActualHeight) / 2;
            translateX = transform.TranslateX;
            translateY = transform.TranslateY;
            scale = shown.ActualWidth / currentImage.PixelWidth * transform.ScaleX;
        }

        private void listpages_ItemCheckedStateChanged(object sender, ItemCheckedStateChangedEventArgs e)
        {
            UpdateAttachmentSize();
        }

        private void formatPDF_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Taps in the right part of the recipient box, beyond x 360, open the address chooser.
        /// </summary>
        private void txtTo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.GetPosition(sender as TextBox).X > 360)
            {
                App.FLAG = true;
                EmailAddressChooserTask chooser = new EmailAddressChooserTask();
                chooser.Completed += contact_selected;
                chooser.Show();
            }
        }

        /// <summary>
        /// First tap reveals the gray and black-and-white choices; the next tap returns the page to
        /// full color.
        /// </summary>
        private void btnColor_Click(object sender, RoutedEventArgs e)
        {
            if (btnGray.Visibility == Visibility.Collapsed)
            {
                btnBW.img.Source = new BitmapImage(new Uri(strings.get(8886), UriKind.Relative));
                btnGray.Visibility = btnBW.Visibility = Visibility.Visible;
                btnRotateL.Visibility = btnCrop.Visibility = btnText.Visibility = btnSign.Visibility = Visibility.Collapsed;
                return;
            }
            isSaved = false;
            HideAdjustPanels();
            App.PAGES[currentPage].colorMode = 0;
            Dispatcher.BeginInvoke(() => viewer.Source = RenderPreview());
        }

        /// <summary>
        /// Gray mode keeps gray pixels and converts colored ones, as ConvertPixel does with
        /// blackWhite false.
        /// </summary>
        private void btnGY_Click(object sender, RoutedEventArgs e)
        {
            isSaved = false;
            HideAdjustPanels();
            App.PAGES[currentPage].colorMode = 1;
            Dispatcher.BeginInvoke(() => viewer.Source = RenderPreview());
        }

        /// <summary>
        /// First tap sets black-and-white with ink 80 and reveals the second button; later taps
        /// lower ink by 10, turning more pixels white.
        /// </summary>
        private void btnBW_Click(object sender, RoutedEventArgs e)
        {
            isSaved = false;
            if (btnBW2.Visibility == Visibility.Visible)
            {
                App.PAGES[currentPage].ink -= 10;
                viewer.Source = RenderPreview();
                return;
            }
            App.PAGES[currentPage].colorMode = 2;
            Dispatcher.BeginInvoke(() => viewer.Source = RenderPreview());
            btnBW.img.Source = new BitmapImage(new Uri(strings.get(8913), UriKind.Relative));
            btnBW2.Visibility = Visibility.Visible;
            App.PAGES[currentPage].ink = 80;
        }

        /// <summary>
        /// Raises the ink threshold by 10, so fewer pixels pass it and more turn dark.
        /// </summary>
        private void btnBW2_Click(object sender, RoutedEventArgs e)
        {
            isSaved = false;
            App.PAGES[currentPage].ink += 10;
            viewer.Source = RenderPreview();
        }

        /// <summary>
        /// Ending a gesture in crop mode drops the loupe zoom and re-arms it.
        /// </summary>
        private void canvas_ManipulationCompleted(object sender, ManipulationCompletedEventArgs e)
        {
            if (editMode == EditMode.Crop && cropZoomState == 2)
            {
                LayoutRoot.RenderTransform = null;
                cropZoomState = 1;
            }
        }

        private void ShowLaunchMessageAsync(object state)
        {
            Dispatcher.BeginInvoke(AddLaunchMessage);
        }

        /// <summary>
        /// Stores the launch time in page state for the 2 second check in foto_Completed before
        /// showing the chooser.
        /// </summary>
        private void ShowPhotoChooser()
        {
            PhotoChooserTask chooser = new PhotoChooserTask();
            chooser.ShowCamera = true;
            chooser.PixelHeight = 100;
            State[strings.get(8125)] = DateTime.Now;
            chooser.Completed += foto_Completed;
            chooser.Show();
        }

        private void AddLaunchMessage()
        {
            TextBlock message = new TextBlock();
            message.Text = AppResources.launchcam;
            message.Margin = new Thickness(0, 400, 0, 0);
            message.TextAlignment = TextAlignment.Center;
            message.FontSize = 35;
            message.TextWrapping = TextWrapping.Wrap;
            waitPanel.Children.Add(message);
        }

        /// <summary>
        /// After a cancelled capture an empty document is abandoned and the page goes back;
        /// otherwise the existing pages stay shown.
        /// </summary>
        private void OnScanCancelledAsync(object state)
        {
            Dispatcher.BeginInvoke(() =>
            {
                if (App.PAGES.Count == 0)
                {
                    App.document = "";
                    NavigationService.GoBack();
                    return;
                }
                ClearWaitPanel();
                waitPanel.Visibility = Visibility.Collapsed;
            });
        }

        private void SaveToMediaLibraryAsync(object state)
        {
            Dispatcher.BeginInvoke(SaveToMediaLibrary);
        }

        /// <summary>
        /// Saves each checked page, or the collage, to the media library as JPEG quality 100, named
        /// after the document with a running index.
        /// </summary>
        private void SaveToMediaLibrary()
        {
            MemoryStream stream;
            int index = 0;
            foreach (sendlistItem item in listpages.CheckedItems)
            {
                WriteableBitmap bitmap;
                if (item.ID == -1)
                {
                    bitmap = BuildCollage();
                }
                else
                {
                    bitmap = RenderPage(App.PAGES[item.ID]);
                }
                bitmap.Invalidate();
                stream = new MemoryStream();
                bitmap.SaveJpeg(stream, bitmap.PixelWidth, bitmap.PixelHeight, 0, 100);
                stream.Seek(0, SeekOrigin.Begin);
                Microsoft.Xna.Framework.Media.MediaLibrary library = new Microsoft.Xna.Framework.Media.MediaLibrary();
                library.SavePicture(App.document + strings.get(8678) + index.ToString() + strings.get(8681), stream);
                stream.Close();
                index++;
            }
            StopProgress();
            ShowMessage(AppResources.savedmedia);
        }

        /// <summary>
        /// Saves, reports success, and always ends the progress display.
        /// </summary>
        private void SaveAsync(object state)
        {
            Dispatcher.BeginInvoke(() =>
            {
                if (SaveDocument())
                {
                    ShowMessage(AppResources.saved);
                }
                StopProgress();
            });
        }

        private static bool IsNotText(page._drawing drawing)
        {
            return drawing.type != strings.get(8563);
        }

        /// <summary>
        /// Waits half a second after StartText before focusing the new box on the UI thread.
        /// </summary>
        private void FocusTextAsync(object state)
        {
            Thread.Sleep(500);
            Dispatcher.BeginInvoke(() => currentText.text.Focus());
        }

        private void SendEmailAsync(object state)
        {
            Dispatcher.BeginInvoke(SendEmailNow);
        }

        /// <summary>
        /// Builds the attachment and starts the mail web service call with a 120 second timeout;
        /// the file name follows the same extension rules as uploads.
        /// </summary>
        private void SendEmailNow()
        {
            PrepareAttachment();
            mailer.wserverSoapClient client = new mailer.wserverSoapClient();
            client.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 120);
            string name = App.document;
            if (name == "")
            {
                name = CleanFileName(txtSubject.Text);
            }
            try
            {
                client.mailsendAsync(senderEmail, txtTo.Text, chkCopy.IsChecked.Value ? senderEmail : "", txtSubject.Text, txtBody.Text, attachment, name + (formatJPG.IsChecked.Value ? listpages.CheckedItems.Count == 1 ? strings.get(8681) : strings.get(2448) : strings.get(8832)));
            }
            catch
            {
                SendFinished(false, false);
            }
            // The completion handler is attached after the call starts, so it handles the reply
            // when it arrives.
            client.mailsendCompleted += f_mailsendCompleted;
        }

        private void SaveToMediaAsync(object state)
        {
            Dispatcher.BeginInvoke(SaveToMedia);
        }

        private void UploadAsync(object state)
        {
            Dispatcher.BeginInvoke(StartUpload);
        }

        /// <summary>
        /// Saves before leaving and copies the final name into the prompt box.
        /// </summary>
        private void SaveAndLeaveAsync(object state)
        {
            Dispatcher.BeginInvoke(() =>
            {
                SaveDocument();
                txtName.Text = App.document;
                StopProgress();
            });
        }

        private void ApplyEditAsync(object state)
        {
            Dispatcher.BeginInvoke(ApplyEdit);
        }

        /// <summary>
        /// Commits the current editor: applies the crop, or turns text boxes and signatures back
        /// into page drawings in image pixels, then ends editing and marks the document unsaved.
        /// </summary>
        private void ApplyEdit()
        {
            switch (editMode)
            {
                case EditMode.Crop:
                    if (crop != null)
                    {
                        canvas.Visibility = Visibility.Collapsed;
                        if (crop.polygon)
                        {
                            ApplyPolygonCrop(crop.points);
                        }
                        else
                        {
                            ApplyRectCrop();
                        }
                    }
                    break;
                case EditMode.Text:
                    foreach (UIElement element in canvas.Children)
                    {
                        if (element.GetType() == currentText.GetType())
                        {
                            typewriter text = (typewriter)element;
                            // Empty text boxes are dropped.
                            if (text.text.Text != "")
                            {
                                page._drawing drawing = new page._drawing();
                                drawing.type = strings.get(8563);
                                // View to image: (margin - offset - pan) / scale, and the font
                                // size is divided by scale too, so drawings keep their size at any
                                // zoom.
                                drawing.X1 = (text.Margin.Left - offsetX - translateX) / scale;
                                drawing.Y1 = (text.Margin.Top - offsetY - translateY) / scale;
                                drawing.text = text.text.Text;
                                drawing.pen = text.text.FontSize / scale;
                                drawing.color = ((SolidColorBrush)text.text.Foreground).Color;
                                App.PAGES[currentPage].drawings.Add(drawing);
                            }
                        }
                    }
                    viewer.Source = RenderPreview();
                    break;
                case EditMode.Signature:
                    foreach (UIElement element in canvas.Children)
                    {
                        if (element.GetType() == typeof(signature))
                        {
                            signature sign = (signature)element;
                            page._drawing drawing = new page._drawing();
                            drawing.type = strings.get(8601);
                            drawing.X1 = (sign.Margin.Left - offsetX - translateX + 70) / scale;
                            drawing.Y1 = (sign.Margin.Top - offsetY - translateY) / scale;
                            drawing.text = sign.Tag.ToString();
                            // X2 is the shown width in image pixels over the signature's pixel
                            // width. Example: a 300 pixel signature shown 150 wide at scale 0.5
                            // gives 150 / 0.5 / 300 = 1.
                            drawing.X2 = sign.img.ActualWidth / scale / sign.pictureWidth;
                            App.PAGES[currentPage].drawings.Add(drawing);
                        }
                    }
                    viewer.Source = RenderPreview();
                    break;
            }
            EndEditing();
            isSaved = false;
        }

        /// <summary>
        /// Text boxes and signatures are the canvas elements trash can remove.
        /// </summary>
        private bool IsOverlay(UIElement element)
        {
            return element.GetType() == currentText.GetType() || element.GetType() == typeof(signature);
        }

        private static bool IsNotSignature(page._drawing drawing)
        {
            return drawing.type != strings.get(8601);
        }

        /// <summary>
        /// Waits 1.5 seconds so the status message is read before an ad page may open.
        /// </summary>
        private void DelayedAdAsync(object state)
        {
            Thread.Sleep(1500);
            Dispatcher.BeginInvoke(MaybeShowAd);
        }

        /// <summary>
        /// Entry of the send page list: ID is a page index, or -1 for the collage, which has no
        /// stored thumbnail and gets one from OpenSendPanel.
        /// </summary>
        public sealed class sendlistItem
        {
            public int ID;

            public ImageSource thumb
            {
                get
                {
                    if (ID <= -1)
                    {
                        return null;
                    }
                    return App.PAGES[ID].thumb;
                }
            }
        }

        /// <summary>
        /// Editor modes; None means no editor owns the canvas.
        /// </summary>
        private enum EditMode
        {
            None = 0,
            Crop = 1,
            Text = 2,
            Draw = 3,
            Erase = 4,
            Signature = 5
        }

        /// <summary>
        /// Where the send panel delivers the pages.
        /// </summary>
        private enum SendTarget
        {
            Cloud = 0,
            Email = 1,
            MediaLibrary = 2
        }
    }
}
