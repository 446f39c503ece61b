/*
 * Runs the scan editor end to end on the simulated phone and checks the results in App.PAGES and
 * the isolated store. Scan starts from an empty device with a given picture, Capture runs the
 * countdown until the cropper's btnApply shows, and Keep applies the crop and picks an
 * optimisation. The tests chain these steps to add, rescan and remove pages, and then to save or
 * reopen documents, some of which Device.Document writes beforehand. Each Device.Until gives up
 * after 100 pumps, so a state that never comes shows up as a failing assert rather than a hang.
 */
using System;
using System.Linq;
using System.Windows.Media.Imaging;
using handScan.locals;
using PhoneHost;
using Xunit;

namespace handScan.Tests
{
    public class EditorTests
    {
        // a new scan from the list through the camera's countdown: the editor then crops the picture
        private static Phone Scan(string picture)
        {
            Device.Empty();
            // These are set after Device.Empty, which replaces App.settings, and before Start.
            // Without SHOW_HELP_STR, the first bar 0 shows the help grid, as the help test checks.
            // clk_num is the countdown, which the zero-countdown test sets to 0.
            App.settings.setSetting("SHOW_HELP_STR", "grid");
            App.settings.setSetting("clk_num", "1");
            Phone phone = Device.Start();
            phone.Run("bar 0");
            phone.Run("picture " + picture);
            return Capture(phone);
        }

        // the camera's countdown and shot, back in the editor
        private static Phone Capture(Phone phone)
        {
            phone.Run("tap txt1");
            // Waits, at most 100 pumps of 100 ms, for the image page together with its btnApply.
            Device.Until(phone, () => phone.Page is image && phone.Screen().Contains("btnApply"));
            return phone;
        }

        // the crop as the cropper shows it, then one of the three optimisations (1 lighter, 2 as taken, 3 darker)
        private static void Keep(Phone phone, int optimisation)
        {
            phone.Run("tap btnApply");
            Device.Until(phone, () => phone.Screen().Contains("img1: Image"));
            // Tapping img1, img2 or img3 chooses that result; the app bar showing again marks the
            // editor being back.
            phone.Run("tap img" + optimisation + " 450 10");
            Device.Until(phone, () => phone.Screen().Contains("app bar:"));
        }

        private static double Brightness(WriteableBitmap b)
        {
            // Averages the low byte of each ARGB pixel, its blue channel, which for these grey
            // pictures is their brightness. The paper, 0xFFE0E0E0, gives 224, and the dark block,
            // 0xFF202020, gives 32.
            return b.Pixels.Average(p => p & 255);
        }

        [Fact]
        public void NewScanShowsTheHelpUntilItIsDeclinedThenTheCameraPage()
        {
            Device.Empty();
            Phone phone = Device.Start();
            phone.Run("bar 0");
            Assert.Contains("helpgrid: Grid", phone.Screen());
            phone.Run("check showHelp");
            phone.Run("tap ok");
            Assert.IsType<scan>(phone.Page);
            phone.Run("back");
            Assert.IsType<MainPage>(phone.Page);
            phone.Run("bar 0");
            Assert.IsType<scan>(phone.Page);
        }

        [Fact]
        public void CountdownCaptureTurnsThePictureByItsExifOrientationIntoANewPage()
        {
            // EXIF orientation 6 turns the 500x300 photo upright to 300x500, and the kept page is
            // that size scaled by 0.8: 240x400. The import test's 400x300 gives a width of 320 the
            // same way.
            Phone phone = Scan(Device.Picture(500, 300, 6));
            Assert.IsType<image>(phone.Page);
            Assert.Contains("txtTitle: TextBlock \"" + AppResources.backrescan + "\"", phone.Screen());
            Keep(phone, 2);
            page p = App.PAGES.Single();
            Assert.Equal(240, p.width);
            Assert.Equal(400, p.height);
            // the dark block of the photo's top left is now at the top right
            Device.Settle();
            WriteableBitmap raw = p.RAW;
            // Pixel (width - 5, 5) is near the top right and pixel (5, 5) near the top left. Their
            // blue levels must fall below 100 (dark block, about 32) and above 150 (paper, about
            // 224).
            Assert.True((raw.Pixels[raw.PixelWidth - 5 + 5 * raw.PixelWidth] & 255) < 100);
            Assert.True((raw.Pixels[5 + 5 * raw.PixelWidth] & 255) > 150);
        }

        [Fact]
        public void CameraSettingsAreKeptAndTheShutterKeyTakesAGreyPicture()
        {
            Device.Empty();
            App.settings.setSetting("SHOW_HELP_STR", "grid");
            Phone phone = Device.Start();
            phone.Run("bar 0");
            phone.Run("tap setts");
            phone.Run("tap fl_off");
            phone.Run("tap setts");
            // Pumps until sp_resolutions has a child, because tapping sp_resolutions/0 needs that
            // first entry.
            Device.Until(phone, () => ((System.Windows.Controls.Panel)phone.Find("sp_resolutions")).Children.Count > 0);
            phone.Run("tap sp_resolutions/0");
            phone.Run("tap setts");
            phone.Run("tap bw_off");
            // Each tap is checked through its setting: fl_off, the first resolution and bw_off
            // each leave "1" in clk_fl, K and clk_bw respectively, and imgBw then shows at
            // 640x480.
            Assert.Equal("1", App.settings.getSetting("clk_fl"));
            Assert.Equal("1", App.settings.getSetting("K"));
            Assert.Equal("1", App.settings.getSetting("clk_bw"));
            Assert.Contains("imgBw: Image 640x480", phone.Screen());
            phone.Run("picture " + Device.Picture(400, 300));
            Assert.Contains("[camera] captured", Device.Printed(() => phone.Run("shutter")));
            Device.Until(phone, () => App.PAGES.Count == 1);
            // No Keep runs here: the page appears after the shutter alone, with colorMode 1.
            Assert.Equal(1, App.PAGES.Single().colorMode);
        }

        [Fact]
        public void AZeroCountdownWithTheAutomaticTriggerTakesOnePicture()
        {
            Device.Empty();
            App.settings.setSetting("SHOW_HELP_STR", "grid");
            App.settings.setSetting("trg_key", "1");
            App.settings.setSetting("clk_num", "0");
            Phone phone = Device.Start();
            phone.Run("picture " + Device.Picture(400, 300));
            string printed = Device.Printed(() =>
            {
                phone.Run("bar 0");
                Device.Until(phone, () => phone.Page is image && phone.Screen().Contains("btnApply"));
                phone.Run("wait 500");
            });
            // Exactly one capture may be printed, even with 500 ms more after the cropper shows.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(printed, @"\[camera\] captured"));
            Assert.IsType<image>(phone.Page);
        }

        [Fact]
        public void ImportTakesThePhotoChosenFromTheLibrary()
        {
            Device.Empty();
            Phone phone = Device.Start();
            phone.Run("menu 0");
            // The first picture, given right after menu 0, prints the closeZune message and leads
            // back to MainPage. Only the second picture, given after a 2100 ms wait, reaches the
            // cropper.
            Assert.Contains(AppResources.closeZune, Device.Printed(() => phone.Run("picture " + Device.Picture(400, 300))));
            Device.Until(phone, () => phone.Page is MainPage);
            Assert.IsType<MainPage>(phone.Page);
            phone.Run("menu 0");
            phone.Run("wait 2100");
            phone.Run("picture " + Device.Picture(400, 300));
            Device.Until(phone, () => phone.Screen().Contains("btnApply"));
            Keep(phone, 2);
            Assert.Equal(320, App.PAGES.Single().width);
        }

        [Fact]
        public void OptimisationPresetsMakeThePageLighterOrDarker()
        {
            string photo = Device.Picture(400, 300);
            Phone phone = Scan(photo);
            Keep(phone, 1);
            phone.Run("bar 1");
            phone.Run("tap addPage");
            Capture(phone);
            Keep(phone, 3);
            Device.Settle();
            // The lighter page must beat the darker one by more than 5 in mean blue level on a 0
            // to 255 scale.
            Assert.True(Brightness(App.PAGES[0].RAW) > Brightness(App.PAGES[1].RAW) + 5);
        }

        [Fact]
        public void PagesCanBeRescannedAddedBrowsedAndRemoved()
        {
            Phone phone = Scan(Device.Picture(400, 300));
            Keep(phone, 2);
            // After Keep, the app bar lists rescan as entry [2]; bar 2 presses it and empties
            // App.PAGES.
            Assert.Contains("[2] " + AppResources.rescan, phone.Screen());
            phone.Run("bar 2");
            Assert.IsType<scan>(phone.Page);
            Assert.Empty(App.PAGES);
            Capture(phone);
            Keep(phone, 2);
            phone.Run("bar 1");
            phone.Run("tap addPage");
            Capture(phone);
            Keep(phone, 2);
            phone.Run("bar 1");
            Assert.Contains("1: picture", phone.Screen());
            phone.Run("select thumbs 0");
            Device.Until(phone, () => phone.Screen().Contains(string.Format(AppResources.pageXofN, 1, 2)));
            Assert.Contains(string.Format(AppResources.pageXofN, 1, 2), phone.Screen());
            phone.Run("answer cancel");
            // The first bar 3 leaves both pages and the second removes one; with a single page
            // left, a third prints cannotremove.
            phone.Run("bar 3");
            Assert.Equal(2, App.PAGES.Count);
            phone.Run("bar 3");
            Assert.Single(App.PAGES);
            Assert.Contains(AppResources.cannotremove, Device.Printed(() => phone.Run("bar 3")));
        }

        [Fact]
        public void SavedDocumentHasItsPagesXmlPicturesAndTileAndIsListed()
        {
            Phone phone = Scan(Device.Picture(400, 300));
            Keep(phone, 2);
            Device.Settle();
            phone.Run("menu 0");
            Device.Until(phone, () => phone.Screen().Contains("txtNameLabel"));
            Assert.Contains("txtNameLabel: TextBlock \"" + AppResources.docname + "\"", phone.Screen());
            phone.Run("type txtName Invoice");
            phone.Run("tap btnSavename");
            // The test waits on thumb.jpg, then checks pages.xml and the page picture named by its
            // num.
            Device.Until(phone, () => App.store.FileExists("Invoice/thumb.jpg"));
            Assert.True(App.store.FileExists("Invoice/pages.xml"));
            Assert.True(App.store.FileExists("Invoice/" + App.PAGES.Single().num + ".jpg"));
            Assert.True(App.store.FileExists("Invoice/thumb.jpg"));
            phone.Run("back");
            Assert.Contains("Invoice | " + AppResources.onepage, phone.Screen());
        }

        [Fact]
        public void ANamePatternWithSlashesStillGivesADocumentOfTheList()
        {
            Phone phone = Scan(Device.Picture(400, 300));
            App.settings.setSetting("timer", "dd/MM/yyyy [name]");
            Keep(phone, 2);
            Device.Settle();
            phone.Run("menu 0");
            phone.Run("type txtName Invoice");
            phone.Run("tap btnSavename");
            // The expected name is the pattern's date without its slashes, then a space and the
            // typed name.
            string name = DateTime.Now.ToString("ddMMyyyy") + " Invoice";
            Device.Until(phone, () => App.store.FileExists(name + "/thumb.jpg"));
            phone.Run("back");
            Assert.Contains(name + " | " + AppResources.onepage, phone.Screen());
        }

        [Fact]
        public void APageAddedAfterTheLastOneWasRemovedIsSavedAndReopens()
        {
            Device.Empty();
            // This sets up a two-page Letter at 100x140 with a fixed updated time. The test opens
            // it, shows page 2, runs bar 3 and bar 2, adds a 400x300 picture through the camera
            // and saves with menu 0.
            Device.Document("Letter", 2, new DateTime(2026, 12, 1));
            App.settings.setSetting("clk_num", "1");
            Phone phone = Device.Start();
            phone.Run("select listScanned 0");
            phone.Run("bar 1");
            phone.Run("select thumbs 1");
            phone.Run("bar 3");
            phone.Run("bar 2");
            phone.Run("picture " + Device.Picture(400, 300));
            Keep(Capture(phone), 2);
            Device.Settle();
            phone.Run("menu 0");
            // Waits for the save to set updated to within the last minute.
            Device.Until(phone, () => App.PAGES.updated > DateTime.Now.AddMinutes(-1));
            phone.Run("back");
            phone.Run("select listScanned 0");
            phone.Run("bar 1");
            phone.Run("select thumbs 1");
            // After reopening, page 2 shows the new photo at 320x240, that is 400x300 scaled by
            // 0.8, rather than the 100x140 page that Document wrote.
            Assert.Contains("viewer: PanAndZoomImage picture 320x240", phone.Screen());
        }

        [Fact]
        public void OpeningASavedDocumentShowsItsPages()
        {
            Device.Empty();
            Device.Document("Letter", 2, new DateTime(2026, 12, 1));
            Phone phone = Device.Start();
            phone.Run("select listScanned 0");
            Assert.IsType<image>(phone.Page);
            string screen = phone.Screen();
            // 100x140 is the size that Device.Document gives each page; the title joins the
            // document name with page 1 of 2.
            Assert.Contains("viewer: PanAndZoomImage picture 100x140", screen);
            Assert.Contains("Letter - " + string.Format(AppResources.pageXofN, 1, 2), screen);
        }

        [Fact]
        public void DeletingFromTheEditorRemovesTheDocumentAfterConfirmation()
        {
            Device.Empty();
            Device.Document("Letter", 1, new DateTime(2026, 12, 1));
            Phone phone = Device.Start();
            phone.Run("select listScanned 0");
            // After answer cancel, the first menu 6 leaves the Letter folder. The second deletes
            // it and goes back to MainPage, whose list no longer names it.
            phone.Run("answer cancel");
            phone.Run("menu 6");
            Assert.True(App.store.DirectoryExists("Letter"));
            phone.Run("menu 6");
            Assert.False(App.store.DirectoryExists("Letter"));
            Assert.IsType<MainPage>(phone.Page);
            Assert.DoesNotContain("Letter", phone.Screen());
        }
    }
}
