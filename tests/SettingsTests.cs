/*
 * Tests the settings page. Each test clears the phone and both cloud folders, starts the app and
 * opens settings with menu 1. It then acts on the controls and uses Idle to wait for the busy
 * splash to hide before checking the screen, the cloud folders or App.store. Dropbox is a folder
 * under Device.ServerFolder, and SkyDrive is a temp folder passed through HANDSCAN_SKYDRIVE. The
 * tests cover saving and reloading settings, browsing both clouds, backup and restore as zips,
 * tile size and the signature button.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using handScan.locals;
using PhoneHost;
using Xunit;

namespace handScan.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// This is the same root that SendTests passes through HANDSCAN_SKYDRIVE.
        /// </summary>
        static readonly string SkyDrive = Path.Combine(Path.GetTempPath(), "handscan-tests-skydrive");
        static readonly string Dropbox = Path.Combine(Device.ServerFolder, "dropbox");

        // an empty phone and empty clouds
        static void Empty()
        {
            Device.Empty();
            Environment.SetEnvironmentVariable("HANDSCAN_SKYDRIVE", SkyDrive);
            // Only cloud folders that exist are emptied. Their contents go, but the roots stay for
            // the app to find.
            foreach (string cloud in new[] { SkyDrive, Dropbox }.Where(Directory.Exists))
                foreach (string entry in Directory.GetFileSystemEntries(cloud))
                    if (Directory.Exists(entry)) Directory.Delete(entry, true); else File.Delete(entry);
        }

        // settings, SkyDrive chosen and connected, saved: the app makes its folders there
        static void ChooseSkyDrive(Phone phone)
        {
            phone.Run("menu 1");
            phone.Run("check skydrive_ckb");
            phone.Run("tap btntest");
            phone.Run("bar 0");
        }

        // runs the phone until the settings page has left its busy screen, or has gone
        static void Idle(Phone phone)
        {
            // The wait ends once the page is no longer settingsui, or once splash is not visible.
            Until(phone, () => !(phone.Page is settingsui) || ((UIElement)phone.Find("splash")).Visibility != Visibility.Visible);
        }

        static void Until(Phone phone, Func<bool> done)
        {
            // It gives up after at most 100 pumps of 100, so a stuck page makes the next assertion
            // fail instead of hanging the test.
            for (int i = 0; i < 100 && !done(); i++) phone.Pump(100);
        }

        static bool Backedup(string document)
        {
            // Reads the bkp attribute of the document's pages.xml in App.store. The cast throws if
            // the attribute is missing.
            using (Stream pages = App.store.OpenFile(document + "/pages.xml", FileMode.Open))
                return (bool)XDocument.Load(pages).Root.Attribute("bkp");
        }

        [Fact]
        public void ShowsAndSavesEverySettingAndReadsThemBackOnTheNextVisit()
        {
            Empty();
            Phone phone = Device.Start();
            phone.Run("menu 1");
            // Checking these two boxes leaves them unchecked afterwards, so both start checked.
            // The optimize box is left untouched and stays checked.
            phone.Run("check logging");
            phone.Run("check update_qs_ckb");
            phone.Run("type zoom 300.0");
            phone.Run("type timer yyyy-MM-dd [name]");
            phone.Run("check dropbox_ckb");
            phone.Run("type dbxUser me@example.com");
            phone.Run("type dbxPass secret");
            phone.Run("tap btntest");
            // Idle waits out the connection before bar 0 saves and returns to MainPage.
            Idle(phone);
            phone.Run("bar 0");
            Assert.IsType<MainPage>(phone.Page);
            // Reopening settings reads the values back, with the password shown as asterisks.
            phone.Run("menu 1");
            string screen = phone.Screen();
            Assert.Contains("logging: CheckBox \"crop right after each scan\" [ ]", screen);
            Assert.Contains("update_qs_ckb: CheckBox \"keep the scan settings\" [ ]", screen);
            Assert.Contains("optimize: CheckBox \"optimize right after each scan\" [x]", screen);
            Assert.Contains("zoom: TextBox \"300.0\"", screen);
            Assert.Contains("timer: TextBox \"yyyy-MM-dd [name]\"", screen);
            Assert.Contains("dropbox_ckb: RadioButton \"Dropbox\" [x]", screen);
            Assert.Contains("none_ckb: RadioButton \"no cloud\" [ ]", screen);
            Assert.Contains("dbxUser: TextBox \"me@example.com\"", screen);
            Assert.Contains("dbxPass: PasswordBox \"********\"", screen);
        }

        [Fact]
        public void ConnectsDropboxAndSkyDriveBrowsesAndCreatesFolders()
        {
            Empty();
            // These folders, made before start, are what browsing each cloud should list.
            Directory.CreateDirectory(Path.Combine(Dropbox, "Invoices"));
            Directory.CreateDirectory(Path.Combine(SkyDrive, "Pictures"));
            Phone phone = Device.Start();
            phone.Run("menu 1");
            phone.Run("check dropbox_ckb");
            phone.Run("type dbxUser me@example.com");
            phone.Run("type dbxPass secret");
            phone.Run("tap btntest");
            Idle(phone);
            Assert.Contains("[0] " + AppResources.save + " [1]", phone.Screen());
            phone.Run("tap txtRutaOndrive");
            Idle(phone);
            Assert.Contains("0: Invoices", phone.Screen());
            // opNewDir is tapped twice: once to open the newDir field, then again to create the
            // folder. The folder then appears on disk and first in the list.
            phone.Run("tap opNewDir");
            phone.Run("type newDir Scans");
            phone.Run("tap opNewDir");
            Until(phone, () => phone.Screen().Contains("0: Scans"));
            Assert.True(Directory.Exists(Path.Combine(Dropbox, "Scans")));
            phone.Run("select dir 0");
            Idle(phone);
            phone.Run("bar 0");
            // txtRutaOndrive shows the chosen folder behind its fixed prefix.
            Assert.Contains("txtRutaOndrive: TextBlock \"/Mis documentos/ROOT/Scans\"", phone.Screen());

            phone.Run("check skydrive_ckb");
            phone.Run("tap btntest");
            phone.Run("tap txtBkpSO");
            Assert.Contains("0: Pictures", phone.Screen());
            phone.Run("tap opNewDir");
            phone.Run("type newDir Backups");
            phone.Run("tap opNewDir");
            // Unlike the Dropbox case, the new SkyDrive folder is checked right away, with no
            // wait.
            Assert.True(Directory.Exists(Path.Combine(SkyDrive, "Backups")));
            Assert.Contains("0: Backups", phone.Screen());
        }

        [Fact]
        public void BacksUpTheDocumentsNotYetBackedUpAsZipsIntoTheCloudFolder()
        {
            Empty();
            Device.Document("Invoice", 2, new DateTime(2026, 11, 3));
            Device.Document("Letter", 1, new DateTime(2026, 12, 1));
            Device.Document("Old", 1, new DateTime(2026, 10, 1));
            // Old is loaded, marked with bkp and saved, so the backup below should skip it.
            App.document = "Old";
            App.PAGES = new pages();
            App.PAGES.Load();
            App.PAGES.bkp = true;
            App.PAGES.Save();
            // Backups go into the folder named by skydrive_dir inside Dropbox, created here
            // beforehand. dropbox_dir names a separate folder.
            Directory.CreateDirectory(Path.Combine(Dropbox, "Backup"));
            App.settings.setSetting("save_dest", "dropbox");
            App.settings.setSetting("dropbox_user", "me@example.com");
            App.settings.setSetting("dropbox_token", "token");
            App.settings.setSetting("dropbox_identifier", "secret");
            App.settings.setSetting("dropbox_dir", "Scans");
            App.settings.setSetting("skydrive_dir", "Backup");
            Phone phone = Device.Start();
            phone.Run("menu 1");
            phone.Run("tap btntest");
            Idle(phone);
            string printed = Device.Printed(() => { phone.Run("tap btnBackup"); Idle(phone); });
            Assert.Contains("Dropbox " + AppResources.backup + ": " + AppResources.backupok, printed);
            // Only Invoice and Letter are zipped, because Old already has bkp set.
            Assert.Equal(new[] { "Invoice.zip", "Letter.zip" }, Directory.GetFiles(Path.Combine(Dropbox, "Backup")).Select(Path.GetFileName).OrderBy(f => f));
            // A two-page document zips its pages as 1.jpg and 2.jpg, together with pages.xml and
            // thumb.jpg.
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(Dropbox, "Backup", "Invoice.zip")))
                Assert.Equal(new[] { "1.jpg", "2.jpg", "pages.xml", "thumb.jpg" }, zip.Entries.Select(e => e.FullName).OrderBy(f => f));
            // A successful backup sets bkp in each uploaded document's pages.xml.
            Assert.True(Backedup("Invoice"));
            Assert.True(Backedup("Letter"));

            // a document made later is backed up on the next visit
            phone.Run("bar 0");
            // Receipt has no bkp mark, so the next backup includes it.
            Device.Document("Receipt", 1, new DateTime(2026, 12, 5));
            phone.Run("menu 1");
            phone.Run("tap btntest");
            Idle(phone);
            phone.Run("tap btnBackup");
            Idle(phone);
            Assert.True(File.Exists(Path.Combine(Dropbox, "Backup", "Receipt.zip")));
        }

        [Fact]
        public void RestoresTheBackupZipsAsDocumentsOfTheList()
        {
            Empty();
            Device.Document("Invoice", 2, new DateTime(2026, 11, 3));
            Device.Document("Letter", 1, new DateTime(2026, 12, 1));
            Phone phone = Device.Start();
            ChooseSkyDrive(phone);
            phone.Run("menu 1");
            phone.Run("tap btntest");
            // nothing to restore yet; browsing afterwards lists the folders
            phone.Run("tap btnRestore");
            // With nothing to restore, the splash is gone afterwards.
            Assert.DoesNotContain("splash: Grid", phone.Screen());
            phone.Run("tap txtBkpSO");
            Assert.Contains("0: Documents", phone.Screen());
            phone.Run("back");
            phone.Run("tap btnBackup");
            // The backup writes into the folder named by AppResources.backupSky under the SkyDrive
            // root.
            Assert.True(File.Exists(Path.Combine(SkyDrive, AppResources.backupSky, "Invoice.zip")));

            // Device.Empty alone wipes the phone but leaves the cloud folders and their zips, so
            // the restore below has something to read.
            Device.Empty();
            phone = Device.Start();
            ChooseSkyDrive(phone);
            phone.Run("menu 1");
            phone.Run("tap btntest");
            phone.Run("tap btnRestore");
            // Restore returns to MainPage with both documents, their page files and their page
            // counts.
            Assert.IsType<MainPage>(phone.Page);
            Assert.True(App.store.FileExists("Invoice/2.jpg"));
            string screen = phone.Screen();
            Assert.Contains("Invoice | " + string.Format(AppResources.numpages, 2), screen);
            Assert.Contains("Letter | " + AppResources.onepage, screen);
        }

        [Fact]
        public void RebuildsTheTilesWideOrSmall()
        {
            Empty();
            Device.Document("Invoice", 1, new DateTime(2026, 11, 3));
            Phone phone = Device.Start();
            phone.Run("menu 1");
            phone.Run("check bigThumbs");
            // Each bigThumbs change rebuilds the tiles, waited out with Idle. The list then shows
            // wide tiles of 440x105 or small ones of 160x105.
            Idle(phone);
            phone.Run("check bigThumbs");
            Idle(phone);
            phone.Run("back");
            Assert.Contains("0: picture 440x105 | Invoice", phone.Screen());
            phone.Run("menu 1");
            phone.Run("check bigThumbs");
            Idle(phone);
            phone.Run("back");
            Assert.Contains("0: picture 160x105 | Invoice", phone.Screen());
        }

        [Fact]
        public void SignatureButtonOpensTheEditorInSignatureMode()
        {
            Empty();
            // bkg is the name the signature button opens. ToolTests also saves a scanned signature
            // under it.
            Device.Document("bkg", 1, new DateTime(2026, 11, 3));
            Phone phone = Device.Start();
            phone.Run("menu 1");
            Assert.Contains("btnsign: Button \"" + AppResources.editsign + "\"", phone.Screen());
            phone.Run("tap btnsign");
            Assert.True(App.signatureMode);
            Assert.Equal("bkg", App.document);
            Assert.IsType<image>(phone.Page);
        }
    }
}
