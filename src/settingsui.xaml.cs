/*
 * A Windows Phone settings page. It loads stored preferences into its controls in the constructor
 * and the Loaded handler, and writes them back through App.settings when the user saves. It lets
 * the user choose no cloud, Dropbox or SkyDrive, connect, and then browse or create remote folders
 * in the grSave picker for two destinations, saveDir and bkpDir. The backup and restore chains
 * handle one document at a time, and each completion callback advances the shared index field.
 * Browsing, backup and restore use the dropbox and skydrive objects that btntest_Click creates, so
 * connecting must come first. The thumbnail and document code also changes the global App.document
 * and App.PAGES.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System.IO.IsolatedStorage;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Collections.Generic;
using handScan.locals;
using System.Threading;
using Salient.SharpZipLib.Zip;
using Dropbox;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using Microsoft.Live;
using SkyDrive;

namespace handScan
{
    public sealed partial class settingsui : PhoneApplicationPage
    {
        /// <summary>
        /// Flipped by each thumbs_Click, so two taps cancel each other out. While it is true,
        /// saving reloads this page instead of going back.
        /// </summary>
        bool restart = false;
        /// <summary>
        /// True when a "bkg" directory exists in isolated storage. It picks the button caption and
        /// tells btnsign_Click whether to open the existing "bkg" document.
        /// </summary>
        bool bkgSet = false;
        /// <summary>
        /// bOk becomes true once the default SkyDrive folders have been created during a save, so
        /// the next pass skips that step. bDrop records which destination the grSave picker is
        /// choosing: true means bkpDir (from sync_dir_Tap), false means saveDir (from
        /// drop_dir_Tap).
        /// </summary>
        bool bOk,bDrop = false;
        /// <summary>
        /// The remote folder currently shown in the picker: a folder id for SkyDrive, or a path
        /// without a leading slash for Dropbox. The root is "/" for SkyDrive and "" for Dropbox.
        /// </summary>
        string strBkgDir;
        WP7Dropbox dropbox;
        connect skydrive;
        /// <summary>
        /// saveDir and bkpDir hold a remote folder id or path. "Documents" and
        /// AppResources.backupSky are the defaults that mark a folder as not yet chosen.
        /// </summary>
        string saveDir = "";
        string bkpDir = "";

        /// <summary>
        /// Only settings that need no navigation data are read here; the rest waits for
        /// settingsui_Loaded. Boolean settings are stored as "yes" or "", so any value other than
        /// "yes" leaves the box unchecked.
        /// </summary>
        public settingsui()
        {
            InitializeComponent();
            this.logging.IsChecked = App.settings.getSetting("logging", "yes") == "yes";
            this.update_qs_ckb.IsChecked = App.settings.getSetting("update_qs", "yes") == "yes";
            this.optimize.IsChecked = App.settings.getSetting("optimize", "yes") == "yes";
            this.zoom.Text = App.settings.getSetting("zoom", "600.0");
            this.btnsign.Content = AppResources.scansign;
            Loaded += new RoutedEventHandler(settingsui_Loaded);
            ((ApplicationBarIconButton)this.ApplicationBar.Buttons[0]).Text = AppResources.save;
            ((ApplicationBarIconButton)this.ApplicationBar.Buttons[1]).Text = AppResources.cancel;
            ((ApplicationBarMenuItem)this.ApplicationBar.MenuItems[0]).Text = AppResources.about;
        }

        void settingsui_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on every load, so the signature caption follows the current state of the "bkg"
            // directory even after returning from viewpage.
            IsolatedStorageFile fichStore = IsolatedStorageFile.GetUserStoreForApplication();
            bkgSet = fichStore.DirectoryExists("bkg");
            this.btnsign.Content = bkgSet ? AppResources.editsign : AppResources.scansign;
            // A save_dest of "yes" means SkyDrive, "dropbox" means Dropbox, and anything else
            // leaves the boxes as the XAML sets them.
            string save = App.settings.getSetting("save_dest", "none");
            if (save == "yes")
            {
                this.skydrive_ckb.IsChecked = true;
                this.sync_buttons.Visibility = Visibility.Visible;
            }else if (save == "dropbox")
            {
                this.dropbox_ckb.IsChecked = true;
            }
            // setVisPhones(true) resets saveDir, bkpDir and the path boxes to their defaults, so
            // the stored values must be read after this call to take effect.
            setVisPhones(!this.none_ckb.IsChecked.Value);
            strBkgDir = (this.skydrive_ckb.IsChecked.Value) ? "/" : "";
            dbxUser.Text = App.settings.getSetting("dropbox_user","");
            // A stored user name causes the password box to be filled with the mask. btntest_Click
            // later compares the box with this exact mask to decide whether to reuse the stored
            // token instead of logging in again.
            if (dbxUser.Text.Length > 0)
                dbxPass.Password = "********";
            saveDir = App.settings.getSetting("dropbox_dir", "Documents");
            txtRutaOndrive.Text = App.settings.getSetting("skydrive_full_path", AppResources.skyDefFullPath);
            bkpDir = App.settings.getSetting("skydrive_dir", AppResources.backupSky);
            txtBkpSO.Text = App.settings.getSetting("skydrive_backup", AppResources.backupSky);
            timer.Text = App.settings.getSetting("timer", "");
            this.bigThumbs.IsChecked = App.settings.getSetting("thumb_res", "yes") == "yes";
            string command;
            // Only the presence of the "save_dest" key matters; any value switches canvas to its
            // second item.
            this.NavigationContext.QueryString.TryGetValue("save_dest", out command);
            if (command != null)
                this.canvas.SelectedIndex = 1;
            // Backup and restore need real remote folders. While either destination is still at
            // its default, both buttons stay disabled.
            if (bkpDir == AppResources.backupSky || saveDir == "Documents")
                btnBackup.IsEnabled = btnRestore.IsEnabled = false;
        }

        /// <summary>
        /// Opens viewpage in signature mode. When a signature already exists, "bkg" becomes the
        /// current document, so it is edited rather than scanned anew.
        /// </summary>
        private void btnsign_Click(object sender, RoutedEventArgs e)
        {
            App.signatureMode = true;
            if (bkgSet)
                App.document = "bkg";
            App.FLAG = false;
            NavigationService.Navigate(new Uri("/viewpage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// This handler does three jobs. With the picker open, it stores the chosen folder and
        /// closes the picker. On a first SkyDrive save with default folders, it creates those
        /// folders and calls itself again. Otherwise it writes the settings and leaves the page.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            if (this.grSave.Visibility == Visibility.Visible) //el save del panel de nube
            {
                // bDrop set by sync_dir_Tap sends the choice to bkpDir and its label; otherwise it
                // goes to saveDir and its label.
                if (bDrop)
                {
                    bkpDir = strBkgDir;
                    txtBkpSO.Text = cloudPath.Text;
                }
                else
                {
                    saveDir = strBkgDir;
                    txtRutaOndrive.Text = cloudPath.Text;
                }
                this.grSave.Visibility = Visibility.Collapsed;
                return;
            }

            if (bOk == false)
            {
                // If both defaults are set, missingDirs is [backupSky, "Documents"]. The first
                // createdFolder id goes to bkpDir and the second to saveDir. After the second
                // callback, created is 2, so bOk is set and the save runs again.
                if (skydrive_ckb.IsChecked.Value && (bkpDir == AppResources.backupSky || saveDir == "Documents"))
                {
                    setSplash();
                    List<string> missingDirs = new List<string>();
                    if (bkpDir == AppResources.backupSky)
                        missingDirs.Add(bkpDir);
                    if (saveDir == "Documents")
                        missingDirs.Add(saveDir);
                    int created = 0;
                    // setCloudDir is detached while the folders are created, so these ids do not
                    // get inserted into the folder list. It is attached again once the chain
                    // finishes.
                    skydrive.createdFolder -= new connect._createdFolder(setCloudDir);
                    skydrive.createdFolder += new connect._createdFolder((string id) =>
                    {
                        // A null id means creation failed. The chain stops with an error, and bOk
                        // stays false, so the next save tries again.
                        if (id == null)
                        {
                            Dispatcher.BeginInvoke(() =>
                            {
                                setSplashCancel();
                                MessageBox.Show(AppResources.clouderror);
                            });
                            return;
                        }
                        // Ignores extra callbacks after every missing folder has been handled.
                        if (created >= missingDirs.Count)
                            return;
                        if (missingDirs[created] == "Documents")
                            saveDir = id;
                        else
                            bkpDir = id;
                        created++;
                        if (created >= missingDirs.Count)
                        {
                            Dispatcher.BeginInvoke(() =>
                            {
                                // This runs on the UI thread through the dispatcher, so the
                                // recursive save can touch controls. bOk is set first, so the
                                // recursive call skips this branch.
                                bOk = true;
                                setSplashCancel();
                                skydrive.wipeEvents();
                                skydrive.createdFolder += new connect._createdFolder(setCloudDir);
                                btnsave_Click(null, null);
                            });
                            return;
                        }
                        skydrive.createFolder(missingDirs[created], "/");
                    });
                    skydrive.createFolder(missingDirs[created], "/");
                    return;
                }
            }
            // With no boxes changed, none_ckb takes precedence, then dropbox_ckb, and "yes" stands
            // for SkyDrive. This matches what settingsui_Loaded reads back.
            App.settings.setSetting("save_dest", this.none_ckb.IsChecked.Value ? "none" : this.dropbox_ckb.IsChecked.Value ? "dropbox" : "yes");
            App.settings.setSetting("logging", this.logging.IsChecked.Value ? "yes" : "");
            App.settings.setSetting("update_qs", this.update_qs_ckb.IsChecked.Value ? "yes" : "");
            App.settings.setSetting("optimize", this.optimize.IsChecked.Value ? "yes" : "");
            App.settings.setSetting("timer", this.timer.Text);
            App.settings.setSetting("zoom", this.zoom.Text);
            // Cloud paths are saved only when a provider is selected, so choosing none keeps the
            // previously stored folders.
            if (!none_ckb.IsChecked.Value)
            {
                App.settings.setSetting("skydrive_full_path", txtRutaOndrive.Text);
                App.settings.setSetting("dropbox_dir", saveDir);
                App.settings.setSetting("skydrive_backup", txtBkpSO.Text);
                App.settings.setSetting("skydrive_dir", bkpDir);
            }
            if (restart)
            {
                // Navigating to this page again rebuilds it, so it re-reads thumb_res and the
                // other settings.
                NavigationService.Navigate(new Uri("/settingsui.xaml", UriKind.Relative));
                return;
            }
            NavigationService.GoBack();
        }

        /// <summary>
        /// Cancel: closes the folder picker if it is open; otherwise it leaves without saving.
        /// </summary>
        void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            if (this.grSave.Visibility == Visibility.Visible)
            {
                this.grSave.Visibility = Visibility.Collapsed;
                return;
            }
            NavigationService.GoBack();            
        }

        /// <summary>
        /// Sets up the chosen provider. Dropbox either logs in with the typed password or reuses
        /// the stored token. The first SkyDrive tap only creates the connection object and wires
        /// its events, and later taps call _connect.
        /// </summary>
        private void btntest_Click(object sender, RoutedEventArgs e) //connect
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                MessageBox.Show(AppResources.clouderror);
                return;
            }
            this.Focus();
            setSplash();
            btntest.IsEnabled = false;
            // The user name is stored before the attempt, whatever the result.
            App.settings.setSetting("dropbox_user", dbxUser.Text);
            if (this.dropbox_ckb.IsChecked.Value)
            {
                dropbox = new WP7Dropbox("YOUR_DROPBOX_APP_KEY", "YOUR_DROPBOX_APP_SECRET");
                // setCloudDir here is the FolderMetadata overload, so every metadata reply fills
                // the folder list. That includes the reply requested by btnRestore_Click.
                dropbox.MetadataComplete += new WP7Dropbox.metadata_complete(setCloudDir);
                dropbox.TokenComplete += new WP7Dropbox.token_complete(dropbox_TokenComplete);
                dropbox.Failed += new WP7Dropbox.failed(dropbox_Failed);
                // A changed password means a fresh login. The old token is cleared, and
                // dropbox_TokenComplete stores the new one.
                if (dbxPass.Password != "********")
                {
                    App.settings.setSetting("dropbox_token", "");
                    dropbox.token(dbxUser.Text, dbxPass.Password);
                    return;
                }
                Token token = new Token();
                token.token = App.settings.getSetting("dropbox_token", "");
                token.secret = App.settings.getSetting("dropbox_identifier", "");
                dropbox.userToken = token;
                dropbox.ensureConnect();
                return;
            }
            if (skydrive == null)
            {
                skydrive = new connect();
                skydrive.gotFolders += new connect._gotFolders(setFolders);
                skydrive.createdFolder += new connect._createdFolder(setCloudDir);
                skydrive.connected += new connect._connected(skydrive_Connected);
                return;
            }
            skydrive._connect();
        }

        /// <summary>
        /// SkyDrive createdFolder handler, also called by dropboxFolderCreated with a path. It puts
        /// the new folder at the top under the name typed in newDir. ItemsSource is set to null
        /// before being set back because assigning the same List again does not make the list
        /// control refresh.
        /// </summary>
        void setCloudDir(string id)
        {
            List<DirectoryItem> direcs = dir.ItemsSource as List<DirectoryItem>;
            direcs.Insert(0, new DirectoryItem(newDir.Text, id));
            dir.ItemsSource = null;
            dir.ItemsSource = direcs;
            newDir.Visibility = System.Windows.Visibility.Collapsed;
            opNewDir.img.Source = new BitmapImage(new Uri("/Toolkit.Content/folder.png", UriKind.Relative));
            this.ApplicationBar.IsVisible = true;
        }

        /// <summary>
        /// Rebuilds thumb.jpg for each stored document: each directory that has pages.xml and whose
        /// name is not "throttle", "backup" or ending in "bkg". It sets App.document and replaces
        /// App.PAGES as it goes, then clears App.document at the end.
        /// </summary>
        public void rebuildThumbs(bool bigThumbs)
        {
            IsolatedStorageFile fichStore = IsolatedStorageFile.GetUserStoreForApplication();
            Stream lecturaImagen = null;
            string[] carpetas = fichStore.GetDirectoryNames();
            foreach (string dir in carpetas)
            {
                if (!dir.EndsWith("bkg") && dir!="throttle" && dir != "backup" && fichStore.FileExists(dir + "/pages.xml"))
                {
                    App.document = dir;
                    App.PAGES = new pages();
                    App.PAGES.Load();
                    Canvas cv = new Canvas();
                    IsolatedStorageFileStream escrituraImagen = null;
                    // Thumbnails are 440x105 when big and 160x105 otherwise.
                    cv.Width = (bigThumbs)? 440: 160;
                    cv.Height = 105;
                    page p = App.PAGES.First();
                    try
                    {
                        lecturaImagen = new IsolatedStorageFileStream(App.document + "/" + p.num.ToString() + ".jpg", FileMode.Open, fichStore);
                        BitmapImage bi = new BitmapImage();
                        bi.SetSource(lecturaImagen);
                        lecturaImagen.Close();
                        WriteableBitmap renderBitmap = new WriteableBitmap(bi);
                        Image i = new Image();
                        i.Stretch = Stretch.UniformToFill;
                        // The first page is scaled to 500 wide. A 1000x1400 image gives scale 0.5
                        // and height 700. The top margin of -210 (30% of the height) and the left
                        // margin of -30 shift it, so the 105-pixel-high canvas shows a band from
                        // the upper part of the page.
                        double scale = 500.0 / renderBitmap.PixelWidth;
                        i.Height = renderBitmap.PixelHeight * scale;
                        i.Width = 500;
                        i.Source = renderBitmap;
                        i.Margin = new Thickness(-30, -i.Height * 0.3, 0, 0);
                        cv.Children.Add(i);
                    }
                    catch
                    {
                        if (lecturaImagen != null)
                            lecturaImagen.Close();
                    }
                    // Only the canvas area is rendered, so whatever the image draws outside it is
                    // cut off.
                    WriteableBitmap wb = new WriteableBitmap((int)cv.Width, (int)cv.Height);
                    wb.Render(cv, new TranslateTransform());
                    wb.Invalidate();
                    // The old thumbnail is deleted first so the new JPEG does not write into an
                    // existing file. It is saved at quality 90.
                    if (fichStore.FileExists(App.document + "/thumb.jpg"))
                        fichStore.DeleteFile(App.document + "/thumb.jpg");
                    escrituraImagen = fichStore.CreateFile(App.document + "/thumb.jpg");
                    wb.SaveJpeg(escrituraImagen, wb.PixelWidth, wb.PixelHeight, 0, 90);
                    escrituraImagen.Close();
                    
                }
            }
            App.document = "";
        }


        /// <summary> 
        /// Resizes an image 
        /// </summary> 
        /// <param name="pixelData">The pixel data</param> 
        /// <param name="width">The actual width of the image</param> 
        /// <param name="height">The actual height of the image</param> 
        /// <param name="newWidth">The new width we want</param> 
        /// <param name="newHeight">the new height we want</param> 
        /// <param name="HighQuality">Whether or not to use high quality(takes longer)</param> 
        /// <returns>The resized pixel data</returns> 
        private WriteableBitmap Resize(int[] pixelData, int width, int height, int newWidth, int newHeight, bool HighQuality)
        {
            int[] resizedPixelData = new int[newWidth * newHeight];
            float xRatio, yRatio, preciseX, preciseY, xDifference, yDifference, oneMinusXDifference, oneMinusYDifference, A, B, C, D, redValue, greenValue, blueValue;
            int floorX, floorY, ceilingX, ceilingY, position, newPos, intA, intB, intC, intD, aRed, bRed, cRed, x, y;
            byte dRed, dGreen, dBlue, aGreen, bGreen, cGreen, dA, dB, dC, dD, aBlue, bBlue, cBlue;
            xRatio = (float)width / newWidth;
            yRatio = (float)height / newHeight;
            if (!HighQuality)
            {
                newPos = 0;
                for (x = 0; x < newHeight; x++)
                {
                    for (y = 0; y < newWidth; y++)
                    {
                        preciseX = y * xRatio;
                        preciseY = x * yRatio;
                        floorX = (int)preciseX;
                        floorY = (int)preciseY;
                        resizedPixelData[newPos++] = pixelData[floorY * width + floorX];
                    }
                }
            }
            else
            {
                newPos = 0;
                for (x = 0; x < newHeight; x++)
                {
                    for (y = 0; y < newWidth; y++)
                    {
                        preciseX = y * xRatio;
                        preciseY = x * yRatio;
                        floorX = (int)preciseX;
                        floorY = (int)preciseY;
                        xDifference = preciseX - floorX;
                        yDifference = preciseY - floorY;
                        oneMinusXDifference = 1 - xDifference;
                        oneMinusYDifference = 1 - yDifference;
                        // At the right or bottom edge, the ceiling coordinate is clamped to the
                        // floor coordinate, so the last row and column read no pixels past the
                        // end.
                        ceilingX = floorX + 1;
                        if (ceilingX >= width)
                            ceilingX = floorX;
                        ceilingY = floorY + 1;
                        if (ceilingY >= height)
                            ceilingY = floorY;
                        position = floorY * width + floorX;
                        // Pixels are packed ARGB ints. Alpha is in the top byte (dA, dB, dC, dD
                        // for the four neighbours), followed by red, green and blue.
                        dA = (byte)(pixelData[position] >> 24);
                        dRed = (byte)(pixelData[position] >> 16);
                        dGreen = (byte)(pixelData[position] >> 8);
                        dBlue = (byte)(pixelData[position]);
                        position = floorY * width + ceilingX;
                        dB = (byte)(pixelData[position] >> 24);
                        aRed = (byte)(pixelData[position] >> 16);
                        aGreen = (byte)(pixelData[position] >> 8);
                        aBlue = (byte)(pixelData[position]);
                        position = ceilingY * width + floorX;
                        dC = (byte)(pixelData[position] >> 24);
                        bRed = (byte)(pixelData[position] >> 16);
                        bGreen = (byte)(pixelData[position] >> 8);
                        bBlue = (byte)(pixelData[position]);
                        position = ceilingY * width + ceilingX;
                        dD = (byte)(pixelData[position] >> 24);
                        cRed = (byte)(pixelData[position] >> 16);
                        cGreen = (byte)(pixelData[position] >> 8);
                        cBlue = (byte)(pixelData[position]);
                        // The interpolated alpha is truncated to a byte and becomes the output
                        // alpha intD.
                        A = oneMinusXDifference * dA + xDifference * dB;
                        D = oneMinusXDifference * dC + xDifference * dD;
                        intD = (byte)(oneMinusYDifference * A + yDifference * D);
                        // Each colour is weighted by its neighbour's alpha before interpolation
                        // and divided back by intD. As a result, transparent neighbours add no
                        // colour to the blend.
                        A = oneMinusXDifference * dRed * dA + xDifference * aRed * dB;
                        D = oneMinusXDifference * bRed * dC + xDifference * cRed * dD;
                        redValue = oneMinusYDifference * A + yDifference * D;
                        A = oneMinusXDifference * dGreen * dA + xDifference * aGreen * dB;
                        D = oneMinusXDifference * bGreen * dC + xDifference * cGreen * dD;
                        greenValue = oneMinusYDifference * A + yDifference * D;
                        A = oneMinusXDifference * dBlue * dA + xDifference * aBlue * dB;
                        D = oneMinusXDifference * bBlue * dC + xDifference * cBlue * dD;
                        blueValue = oneMinusYDifference * A + yDifference * D;
                        if (intD > 0)
                        {
                            redValue /= intD;
                            greenValue /= intD;
                            blueValue /= intD;
                        }
                        intA = (byte)redValue;
                        intB = (byte)greenValue;
                        intC = (byte)blueValue;
                        resizedPixelData[newPos++] = (intD << 24) | (intA << 16) | (intB << 8) | (intC);
                    }
                }
            }
            WriteableBitmap wb = new WriteableBitmap(newWidth, newHeight);
            // The count is in bytes, so 4 per int. This fills wb.Pixels with the resized ARGB
            // values.
            System.Buffer.BlockCopy(resizedPixelData, 0, wb.Pixels, 0, 4 * resizedPixelData.Length);
            return wb;
        }

        /// <summary>
        /// The splash appears at once. The rebuild is queued so it runs after this handler returns,
        /// and the choice is saved immediately.
        /// </summary>
        private void thumbs_Click(object sender, RoutedEventArgs e)
        {
            setSplash();
            System.Threading.ThreadPool.QueueUserWorkItem(rebuildThumbsWork);
            App.settings.setSetting("thumb_res", bigThumbs.IsChecked.Value ? "yes" : "");
            restart = !restart;
        }

        /// <summary>
        /// The work item only dispatches back to the UI thread, because Canvas and WriteableBitmap
        /// must be created and rendered there.
        /// </summary>
        void rebuildThumbsWork(object state)
        {
            Dispatcher.BeginInvoke(() =>
            {
                rebuildThumbs(bigThumbs.IsChecked.Value);
                setSplashCancel();
            });
        }

        /// <summary>
        /// Zips and uploads, one at a time, each document whose pages.xml has a "pages" root with
        /// bkp="false". The upload callbacks zip the next document, so only the first upload starts
        /// here.
        /// </summary>
        private void btnBackup_Click(object sender, RoutedEventArgs e)
        {

            if (MessageBox.Show(AppResources.backupmsg, AppResources.backup, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                return;
            setSplash();

            fichStore = IsolatedStorageFile.GetUserStoreForApplication();

            string[] carpetas = fichStore.GetDirectoryNames();
            pendingDirs = new List<string>();
            foreach (string dir in carpetas)
            {
                if (!dir.EndsWith("bkg") && dir != "throttle" && fichStore.FileExists(dir + "/pages.xml"))
                {
                    // Documents are listed by the same pages.xml test that rebuildThumbs uses,
                    // without the "backup" exclusion.
                    IsolatedStorageFileStream docFile = new IsolatedStorageFileStream(dir + "/pages.xml", System.IO.FileMode.Open, fichStore); 

                    XDocument docXml = XDocument.Load(docFile);
                    docFile.Close();
                    bool issent = (bool)docXml.Element("pages").Attribute("bkp");
                    if (!issent)
                    {
                        pendingDirs.Add(dir);
                    }
                }
            }

            txtUploadActual.Text = AppResources.launchcam;
            if (pendingDirs.Count == 0)
            {
                setSplashCancel();
                MessageBox.Show(AppResources.backupok, AppResources.backup, MessageBoxButton.OK);
                return;
            }
            index = 0;
            // Each document is zipped into the same backup/backup.zip. isoStream stays open until
            // the upload completes, and the callback closes it before zipping the next document.
            new IsolatedFastZip().CreateZip("backup/backup.zip", pendingDirs[index], false, null);
            isoStream = fichStore.OpenFile("backup/backup.zip", System.IO.FileMode.Open, System.IO.FileAccess.Read);
            if (skydrive_ckb.IsChecked.Value)
            {
                // Removing the handler before adding it keeps it attached once, however often
                // backup is tapped.
                skydrive.session.UploadCompleted -= new EventHandler<LiveOperationCompletedEventArgs>(skyUplComp);
                skydrive.session.UploadCompleted += new EventHandler<LiveOperationCompletedEventArgs>(skyUplComp);
                // Each document is stored as its directory name plus ".zip" in bkpDir, with
                // overwrite enabled.
                skydrive.session.UploadAsync(bkpDir, pendingDirs[0] + ".zip", true, isoStream, null);
                return;
            }
            dropbox.fileUploadedGeneric -= new WP7Dropbox.fileUploaded(fileUploaded);
            dropbox.fileUploadedGeneric += new WP7Dropbox.fileUploaded(fileUploaded);
            dropbox.postFile(isoStream, bkpDir, pendingDirs[index] + ".zip");
        }

        /// <summary>
        /// Disabling idle detection keeps the screen from locking during long transfers.
        /// setSplashCancel turns it back on.
        /// </summary>
        private void setSplash()
        {
            ApplicationBar.IsVisible = false;
            PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            this.splash.Visibility = System.Windows.Visibility.Visible;
        }

        void setSplashCancel() {
            ApplicationBar.IsVisible = true;
            PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Enabled;
            this.splash.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the tapped folder: its id or path becomes strBkgDir, its name is added to the path
        /// label, and its subfolders are requested.
        /// </summary>
        private void listFolders_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dir.SelectedIndex > -1)
            {
                setSplash();
                DirectoryItem item = dir.SelectedItem as DirectoryItem;
                strBkgDir = item.DirectoryId;
                set_restoreOK(strBkgDir);
                this.cloudPath.Text = this.cloudPath.Text + "/" + item.Directory;
                this.showNewDir(false);
            }
        }

        /// <summary>
        /// Returns the picker to the root of the active provider and reloads the listing there.
        /// </summary>
        private void up_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            cloudPath.Text = "/Mis documentos/ROOT";
            strBkgDir = (skydrive_ckb.IsChecked.Value) ? "/" : "";
            setSplash();
            set_restoreOK(strBkgDir);
            this.showNewDir(false);
        }

        /// <summary>
        /// true shows the folder-name box with a check icon and hides the application bar; false
        /// restores the folder icon and the bar.
        /// </summary>
        private void showNewDir(bool switchBool)
        {
            if (switchBool)
            {
                opNewDir.img.Source = new BitmapImage(new Uri("/Toolkit.Content/ic_check_yes.png", UriKind.Relative));
                this.newDir.Visibility = Visibility.Visible;
                this.ApplicationBar.IsVisible = false;
                newDir.Focus();
            }
            else
            {
                opNewDir.img.Source = new BitmapImage(new Uri("/Toolkit.Content/folder.png", UriKind.Relative));
                this.newDir.Visibility = System.Windows.Visibility.Collapsed;
                this.ApplicationBar.IsVisible = true;
            }
        }

        /// <summary>
        /// Back closes the topmost overlay in the order splash, new-folder box, picker, and cancels
        /// navigation. Hiding the splash does not stop a request in flight; its callback can still
        /// update the page.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.splash.Visibility == System.Windows.Visibility.Visible)
            {
                setSplashCancel();
                e.Cancel = true;
                return;
            }
            if (this.newDir.Visibility == System.Windows.Visibility.Visible)
            {
                showNewDir(false);
                e.Cancel = true;
                return;
            }
            if (this.grSave.Visibility == System.Windows.Visibility.Visible)
            {
                this.grSave.Visibility = System.Windows.Visibility.Collapsed;
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Opens the picker to choose the backup folder, since bDrop true sends the choice to
        /// bkpDir.
        /// </summary>
        private void sync_dir_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            bDrop = true;
            this.grSave.Visibility = Visibility.Visible;
            up_Tap(null, null);
        }

        /// <summary>
        /// SkyDrive gotFolders handler: shows the listing and removes the splash.
        /// </summary>
        void setFolders(List<DirectoryItem> direcs)
        {
            dir.ItemsSource = direcs;
            setSplashCancel();
        }

        /// <summary>
        /// Opens the picker to choose the save folder for saveDir.
        /// </summary>
        private void drop_dir_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            bDrop = false;
            this.grSave.Visibility = Visibility.Visible;
            up_Tap(null, null);
        }

        /// <summary>
        /// Asks the active provider for the subfolders of strUpdDir. Replies arrive at setFolders
        /// for SkyDrive and at setCloudDir(FolderMetadata) for Dropbox.
        /// </summary>
        private void set_restoreOK(string strUpdDir)
        {
            if (skydrive_ckb.IsChecked.Value)
            {
                skydrive.getFolders(strUpdDir);
                return;
            }
            dropbox.metadata(strUpdDir, null, true, 0);
        }

        /// <summary>
        /// Keeps only directories. A child path "/Scans/Work" gives the name "Work" and the id
        /// "Scans/Work", without the leading slash. The list is built here and shown through the
        /// dispatcher, because the callback may run off the UI thread.
        /// </summary>
        void setCloudDir(FolderMetadata folder) //dropbox complete callback
        {
            List<DirectoryItem> dirList = new List<DirectoryItem>();
            string subs;
            foreach (FileMetadata child in folder.contents)
            {
                if (child.is_dir)
                {
                    subs = child.path.Substring(child.path.LastIndexOf("/") + 1);
                    dirList.Add(new DirectoryItem(subs, child.path.Substring(1)));
                }
            }
            this.Dispatcher.BeginInvoke(() =>
            {
                this.dir.ItemsSource = dirList;
                this.dir.Visibility = Visibility.Visible;
                setSplashCancel();
            });
        }

        /// <summary>
        /// Save stays disabled until a Dropbox token arrives in dropbox_TokenComplete.
        /// </summary>
        private void opdrop_Click(object sender, RoutedEventArgs e)
        {
            setVisPhones(true);
            ((ApplicationBarIconButton)this.ApplicationBar.Buttons[0]).IsEnabled = false;
            this.btntest.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Save stays disabled until skydrive_Connected reports a connection.
        /// </summary>
        private void opsky_Click(object sender, RoutedEventArgs e)
        {
            setVisPhones(true);
            ((ApplicationBarIconButton)this.ApplicationBar.Buttons[0]).IsEnabled = false;
            this.sync_buttons.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// true shows the connection controls, resets both destinations to their defaults and dims
        /// the folder panel until a connection succeeds. false hides the cloud controls and leaves
        /// the panel fully enabled.
        /// </summary>
        private void setVisPhones(bool sw){
            this.grDropPasswd.Visibility = sw? (this.dropbox_ckb.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed) : Visibility.Collapsed;
            this.btntest.Visibility = sw ? Visibility.Visible : Visibility.Collapsed;
            this.grTestSave.Visibility = sw ? Visibility.Visible : Visibility.Collapsed;
            if (sw)
            {
                saveDir = "Documents";
                bkpDir = AppResources.backupSky;
                txtRutaOndrive.Text = "/" + saveDir;
                txtBkpSO.Text = "/" + bkpDir;
                strBkgDir = (this.skydrive_ckb.IsChecked.Value) ? "/" : "";
                this.grTestSave.Opacity = 0.4;
                this.grTestSave.IsHitTestVisible = false;
                return;
            }
            this.grTestSave.Opacity = 1;
            this.grTestSave.IsHitTestVisible = true;
        }

        private void opno_Click(object sender, RoutedEventArgs e)
        {
            setVisPhones(false);
            ((ApplicationBarIconButton)this.ApplicationBar.Buttons[0]).IsEnabled = true;
        }

        /// <summary>
        /// The first tap opens the name box. A second tap with a name creates that folder in
        /// strBkgDir, and an empty name does nothing. The new entry appears through setCloudDir,
        /// directly for SkyDrive or through dropboxFolderCreated for Dropbox.
        /// </summary>
        private void roundButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.newDir.Visibility == System.Windows.Visibility.Collapsed)
            {
                showNewDir(true);
                return;
            }
            if (this.newDir.Text.Length > 0) //crear nuevo fichero e invocar updateFolders
            {
                if (skydrive_ckb.IsChecked.Value)
                {
                    skydrive.createFolder(newDir.Text, strBkgDir);
                    return;
                }
                dropbox.FileopsCreateFolderComplete -= new WP7Dropbox.metadata_complete(dropboxFolderCreated);
                dropbox.FileopsCreateFolderComplete += new WP7Dropbox.metadata_complete(dropboxFolderCreated);
                dropbox.fileops_create_folder(newDir.Text, strBkgDir);
            }
        }

        /// <summary>
        /// Lists the files in bkpDir and downloads and extracts each one. For SkyDrive, the
        /// gotFolders handler is swapped to downloadBackUp for a single reply.
        /// </summary>
        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            
            if (MessageBox.Show("", AppResources.restore + " ", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                setSplash();
                if (skydrive_ckb.IsChecked.Value)
                {
                    skydrive.wipeEvents();
                    skydrive.gotFolders -= new connect._gotFolders(setFolders);
                    skydrive.gotFolders += new connect._gotFolders(downloadBackUp);
                    skydrive.getFiles(bkpDir);
                    return;
                }
                // setCloudDir is still attached from btntest_Click, so this reply also fills the
                // folder list. downloadBackUp detaches itself when it runs.
                dropbox.MetadataComplete += new WP7Dropbox.metadata_complete(downloadBackUp);
                dropbox.metadata(bkpDir, null, true, 0);
            }
        }


        #region TextBox Focus

        private void timer_GotFocus(object sender, RoutedEventArgs e)
        {
            this.timer.SelectAll();
        }
        #endregion

        private void mnabout_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/about.xaml", UriKind.Relative));
        }

        private void btnSkyman_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            MarketplaceDetailTask spotmyspot = new MarketplaceDetailTask();
            // The store page shown depends on whether lic reports a license.
            spotmyspot.ContentIdentifier = lic.hasLicense() ? "MARKETPLACE_APP_ID_LICENSED" : "MARKETPLACE_APP_ID_TRIAL";
            spotmyspot.ContentType = MarketplaceContentType.Applications;
            spotmyspot.Show();
        }

        private void mask_GotFocus(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// The token and secret are stored under the keys that btntest_Click reads when the
        /// password box still shows the mask. The UI is re-enabled through the dispatcher, because
        /// this callback may come off the UI thread.
        /// </summary>
        void dropbox_TokenComplete(Token token)
        {
            App.settings.setSetting("dropbox_token", token.token);
            App.settings.setSetting("dropbox_identifier", token.secret);
            this.Dispatcher.BeginInvoke(() =>
            {
                this.btntest.IsEnabled = true;
                this.grTestSave.Opacity = 1;
                this.grTestSave.IsHitTestVisible = true;
                ((ApplicationBarIconButton)this.ApplicationBar.Buttons[0]).IsEnabled = true;
                this.setSplashCancel();
            });
        }

        void dropbox_Failed()
        {
            this.Dispatcher.BeginInvoke(() =>
            {
                this.setSplashCancel();
                MessageBox.Show(AppResources.clouderror, AppResources.upload, MessageBoxButton.OK);
                this.btntest.IsEnabled = true;
            });
        }

        /// <summary>
        /// When connected is false, only btntest is re-enabled so the user can try again.
        /// </summary>
        void skydrive_Connected(bool connected)
        {
            if (connected)
            {
                this.grTestSave.Opacity = 1;
                this.grTestSave.IsHitTestVisible = true;
                ((ApplicationBarIconButton)this.ApplicationBar.Buttons[0]).IsEnabled = true;
                this.btntest.Visibility = Visibility.Collapsed;
                setSplashCancel();
            }
            this.btntest.IsEnabled = true;
        }

        /// <summary>
        /// Builds the new folder's path the way setCloudDir(FolderMetadata) builds ids. At the
        /// root, "" gives "Name"; inside "Scans" it gives "Scans/Name".
        /// </summary>
        void dropboxFolderCreated(FolderMetadata folder)
        {
            this.Dispatcher.BeginInvoke(() =>
            {
                setCloudDir(strBkgDir.Length > 0 ? strBkgDir + "/" + this.newDir.Text : this.newDir.Text);
            });
        }

        #region Back Up Tests
        /// <summary>
        /// Shared by the backup and restore chains. index points at the current item in
        /// pendingDirs, dirs or restoreFiles, and isoStream is the open zip being uploaded.
        /// </summary>
        List<string> pendingDirs;
        IsolatedStorageFile fichStore;
        int index = 0;
        IsolatedStorageFileStream isoStream;

        /// <summary>
        /// SkyDrive upload callback. A success marks the document as backed up and blanks its
        /// entry. A failure just moves on, so the entries still non-empty at the end are the
        /// failures.
        /// </summary>
        void skyUplComp(object s, LiveOperationCompletedEventArgs args)
        {
            if (args.Error == null)
            {
                // bkp is set to true so later backups skip this document, and size is reset to 0.
                App.document = pendingDirs[index];
                App.PAGES = new pages();
                App.PAGES.Load();
                App.PAGES.bkp = true;
                App.PAGES.size = 0;
                App.PAGES.Save();
                pendingDirs[index] = "";
            }
            index++;
            if (index >= pendingDirs.Count)
            {
                isoStream.Close();
                string failures = "";
                // If pendingDirs is [A, B, C] and only B failed, it ends as ["", B, ""], and
                // failures is "\nB: ".
                foreach (string s2 in pendingDirs)
                {
                    if (s2.Length > 0)
                        failures += "\n" + s2 + ": ";
                }

                if (failures.Length == 0)
                {
                    Dispatcher.BeginInvoke(() =>
                    {
                        setSplashCancel();
                        MessageBox.Show("SkyDrive " + AppResources.backupok, "SkyDrive " + AppResources.backup, MessageBoxButton.OK);
                        // Backup is disabled only after every document uploaded.
                        btnBackup.IsEnabled = false;
                    });
                    return;
                }
                Dispatcher.BeginInvoke(() =>
                {
                    setSplashCancel();
                    MessageBox.Show(AppResources.cloudfileerr + "\n" + failures, "SkyDrive " + AppResources.backup, MessageBoxButton.OK);
                });
                return;
            }
            // The previous stream is closed before backup.zip is rebuilt for the next document.
            isoStream.Close();
            new IsolatedFastZip().CreateZip("backup/backup.zip", pendingDirs[index], false, null);
            isoStream = fichStore.OpenFile("backup/backup.zip", System.IO.FileMode.Open, System.IO.FileAccess.Read);
            skydrive.session.UploadAsync(bkpDir, pendingDirs[index] + ".zip", true, isoStream, null);
            string uploading = pendingDirs[index] + "\n" + AppResources.uploading;
            Dispatcher.BeginInvoke(() =>
            {
                txtUploadActual.Text = uploading;
            });
        }

        /// <summary>
        /// The Dropbox counterpart of skyUplComp: same bookkeeping, the success flag in place of
        /// args.Error, and postFile for the next upload.
        /// </summary>
        void fileUploaded(bool uploaded)
        {
            if (uploaded)
            {
                App.document = pendingDirs[index];
                App.PAGES = new pages();
                App.PAGES.Load();
                App.PAGES.bkp = true;
                App.PAGES.size = 0;
                App.PAGES.Save();
                pendingDirs[index] = "";
            }
            index++;
            if (index >= pendingDirs.Count)
            {
                isoStream.Close();
                string failures = "";
                foreach (string s in pendingDirs)
                {
                    if (s.Length > 0)
                        failures += "\n" + s + ": ";
                }

                if (failures.Length == 0)
                {
                    Dispatcher.BeginInvoke(() =>
                    {
                        setSplashCancel();
                        MessageBox.Show(AppResources.backupok, "Dropbox " + AppResources.backup, MessageBoxButton.OK);
                        btnBackup.IsEnabled = false;
                    });
                    return;
                }
                Dispatcher.BeginInvoke(() =>
                {
                    setSplashCancel();
                    MessageBox.Show(AppResources.cloudfileerr + "\n" + failures, "Dropbox " + AppResources.backup, MessageBoxButton.OK);
                });
                return;
            }
            isoStream.Close();
            new IsolatedFastZip().CreateZip("backup/backup.zip", pendingDirs[index], false, null);
            isoStream = fichStore.OpenFile("backup/backup.zip", System.IO.FileMode.Open, System.IO.FileAccess.Read);
            dropbox.postFile(isoStream, bkpDir, pendingDirs[index] + ".zip");
            string uploading = pendingDirs[index] + "\n" + AppResources.uploading;
            Dispatcher.BeginInvoke(() =>
            {
                txtUploadActual.Text = uploading;
            });
        }

        List<DirectoryItem> dirs;
        List<string> restoreFiles;

        /// <summary>
        /// Restores setFolders as the gotFolders handler first, so later listings go back to the
        /// picker. Each listed item is treated as a backup file and downloaded in order.
        /// </summary>
        void downloadBackUp(List<DirectoryItem> items)
        {
            skydrive.gotFolders -= new connect._gotFolders(downloadBackUp);
            skydrive.gotFolders += new connect._gotFolders(setFolders);
            if (items != null && items.Count > 0)
            {
                dirs = items;
                index = 0;
                skydrive.gotFile -= new connect._gotFile(fileDowloadable);
                skydrive.gotFile += new connect._gotFile(fileDowloadable);
                skydrive.getFile(dirs[0].DirectoryId);
                return;
            }
            // With nothing to restore, only the splash is removed.
            setSplashCancel();
        }

        /// <summary>
        /// Extracts each downloaded zip into a directory named after the file with ".zip" removed,
        /// so "Doc1.zip" goes to "Doc1", overwriting existing files. A failed download shows an
        /// error, and the chain continues.
        /// </summary>
        void fileDowloadable(MemoryStream stream)
        {
            if (stream != null)
            {
                string path = dirs[index].Directory.Replace(".zip", "");
                IsolatedFastZip fastZip = new IsolatedFastZip();
                fastZip.ExtractZip(stream, path, IsolatedFastZip.Overwrite.Always, null, null, null, false, false);
            }
            else
            {
                string failedDir = dirs[index].Directory;
                Dispatcher.BeginInvoke(() =>
                {
                    MessageBox.Show("SkyDrive " + AppResources.restore, "Error: " + failedDir, MessageBoxButton.OK);
                });
            }

            index++;
            // After the last file, small thumbnails are rebuilt and btnsave_Click saves the
            // settings and leaves the page. Both happen after the message box is dismissed.
            if (index == dirs.Count)
            {
                Dispatcher.BeginInvoke(() =>
                    {
                        MessageBox.Show("SkyDrive " + AppResources.ok + ".", "SkyDrive " + AppResources.restore, MessageBoxButton.OK);
                        this.rebuildThumbs(false);
                        btnsave_Click(null, null);
                    });
                return;
            }
            skydrive.getFile(dirs[index].DirectoryId);
        }

        /// <summary>
        /// Detaches itself so later folder listings do not start another restore. Only files, not
        /// folders, in bkpDir are restored.
        /// </summary>
        void downloadBackUp(Dropbox.FolderMetadata folder)
        {
            dropbox.MetadataComplete -= new WP7Dropbox.metadata_complete(downloadBackUp);
            restoreFiles = new List<string>(folder.contents.Where(child => !child.is_dir).Select(child => child.path));
            if (restoreFiles.Count > 0)
            {
                index = 0;
                dropbox.gotfile -= new System.Net.OpenReadCompletedEventHandler(fileDownloaded);
                dropbox.gotfile += new System.Net.OpenReadCompletedEventHandler(fileDownloaded);
                dropbox.filesgetGeneric(restoreFiles[0]);
                return;
            }
            Dispatcher.BeginInvoke(() => setSplashCancel());
        }

        /// <summary>
        /// Strips ".zip" and the folder part, so "/Backup/Doc1.zip" is extracted into "Doc1". The
        /// rest of the chain works as in fileDowloadable.
        /// </summary>
        void fileDownloaded(object sender, System.Net.OpenReadCompletedEventArgs args)
        {
            if (args.Error == null && args.Result != null)
            {
                string path = restoreFiles[index].Replace(".zip", "");
                path = path.Substring(path.LastIndexOf("/") + 1);
                IsolatedFastZip fastZip = new IsolatedFastZip();
                fastZip.ExtractZip(args.Result, path, IsolatedFastZip.Overwrite.Always, null, null, null, false, false);
            }
            else
            {
                string failedFile = restoreFiles[index];
                Dispatcher.BeginInvoke(() =>
                {
                    MessageBox.Show("Dropbox " + AppResources.restore, "Error: " + failedFile, MessageBoxButton.OK);
                });
            }
            index++;
            if (index == restoreFiles.Count)
            {
                Dispatcher.BeginInvoke(() =>
                {
                    MessageBox.Show(AppResources.ok + ".", "Dropbox " + AppResources.restore, MessageBoxButton.OK);
                    this.rebuildThumbs(false);
                    btnsave_Click(null, null);
                });
                return;
            }
            dropbox.filesgetGeneric(restoreFiles[index]);
        }

        #endregion
    }
}
