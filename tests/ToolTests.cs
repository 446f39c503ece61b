/*
 * Tests the editing tools on Doc, a two-page document. Open starts the app with Doc in the editor
 * and its tools shown. Each test taps tools and drags handles, then checks App.PAGES, and through
 * Saved the first page element of Doc/pages.xml after menu 0 saves. Exported saves pages to
 * Pictures into a temp folder named by HANDSCAN_PICTURES and decodes them, so pixel checks see the
 * rendered result. The tests cover crop, rotation, colour modes, text notes, export, collage and
 * signatures.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using handScan.locals;
using PhoneHost;
using Telerik.Windows.Controls;
using Xunit;

namespace handScan.Tests
{
    public class ToolTests
    {
        // a saved document of two light pages, open in the editor, its tools shown
        private static Phone Open()
        {
            Device.Empty();
            Device.Document("Doc", 2, new DateTime(2026, 12, 1));
            Phone phone = Device.Start();
            phone.Run("select listScanned 0");
            phone.Run("bar 0");
            return phone;
        }

        // the first page as pages.xml keeps it after a save
        private static XElement Saved(Phone phone)
        {
            // Settle lets pending work end before saving. The wait then lasts until updated falls
            // within the last minute, the sign that the save ran.
            Device.Settle();
            phone.Run("menu 0");
            Device.Until(phone, () => App.PAGES.updated > DateTime.Now.AddMinutes(-1));
            using (Stream xml = App.store.OpenFile("Doc/pages.xml", FileMode.Open))
                return XDocument.Load(xml).Root.Elements("page").First();
        }

        [Fact]
        public void CropByTheRectangleAndByFourCornersIsKept()
        {
            Phone phone = Open();
            phone.Run("tap btnCrop");
            // Dragging handle c1 by 48,48 crops the 100-wide page to 70.
            phone.Run("drag canvas/0/c1 48 48");
            phone.Run("tap btnApply");
            Device.Until(phone, () => App.PAGES[0].width != 100);
            Assert.Equal(70, App.PAGES[0].width);
            phone.Run("bar 0");
            phone.Run("tap btnCrop");
            // btnCropP switches to the four-corner crop. Moving c2 left by 40 leaves a width
            // between 40 and 69.
            phone.Run("tap btnCropP");
            phone.Run("drag canvas/0/c2 -40 60");
            phone.Run("tap btnApply");
            Device.Until(phone, () => App.PAGES[0].width != 70);
            Assert.InRange(App.PAGES[0].width, 40, 69);
            // The saved width attribute must match the width in memory.
            Assert.Equal(App.PAGES[0].width, (int)Saved(phone).Attribute("width"));
        }

        [Fact]
        public void DeskewByDegreesAndTurnByNinety()
        {
            Phone phone = Open();
            phone.Run("tap btnRotateL");
            phone.Run("tap btnRotateL");
            phone.Run("tap btnRotateR");
            phone.Run("tap btnRotateR");
            // After these four taps rotate is 1 and the thumbnail is 140 high.
            Assert.Equal(1, App.PAGES[0].rotate);
            Assert.Equal(140, ((BitmapSource)App.PAGES[0].thumb).PixelHeight);
            // btnRotate turns a quarter: the width becomes 140, and once settled the thumbnail is
            // 71 high. The saved height is the former width, 100.
            phone.Run("tap btnRotate");
            Assert.Equal(140, App.PAGES[0].width);
            Device.Settle();
            Assert.Equal(71, ((BitmapSource)App.PAGES[0].thumb).PixelHeight);
            XElement page = Saved(phone);
            Assert.Equal("1", (string)page.Element("extra").Attribute("rotate"));
            Assert.Equal("100", (string)page.Attribute("height"));
            phone.Run("bar 1");
            // On page 2 the same two left taps give -1, so each page keeps its own rotate value.
            phone.Run("select thumbs 1");
            Device.Until(phone, () => phone.Screen().Contains("page 2 of 2"));
            phone.Run("bar 0");
            phone.Run("tap btnRotateL");
            phone.Run("tap btnRotateL");
            Assert.Equal(-1, App.PAGES[1].rotate);
        }

        [Fact]
        public void GreyAndBlackAndWhiteWithInkAreKept()
        {
            Phone phone = Open();
            phone.Run("tap btnColor");
            phone.Run("tap btnGray");
            Assert.Equal(1, App.PAGES[0].colorMode);
            phone.Run("bar 0");
            phone.Run("tap btnColor");
            phone.Run("tap btnBW");
            // Two btnBW taps give ink 70. Two btnBW2 taps then save color 2 with ink 90.
            phone.Run("tap btnBW");
            Assert.Equal(70, App.PAGES[0].ink);
            phone.Run("tap btnBW2");
            phone.Run("tap btnBW2");
            XElement page = Saved(phone);
            Assert.Equal("2", (string)page.Attribute("color"));
            Assert.Equal("90", (string)page.Attribute("ink"));
            // In the export, the low byte of every pixel is at most 30 or at least 235, so no mid
            // grey is left.
            Assert.DoesNotContain(Exported(phone).Single().Pixels, p => (p & 255) > 30 && (p & 255) < 235);
        }

        [Fact]
        public void TextNotesAreAddedSizedColouredMovedAndDeleted()
        {
            Phone phone = Open();
            phone.Run("tap btnText");
            // The wait runs the phone before the note's text box is typed into.
            phone.Run("wait 700");
            phone.Run("type canvas/0/text Hello");
            phone.Run("tap cboSize");
            phone.Run("select cboSize/list 5");
            phone.Run("tap cboColor");
            phone.Run("select cboColor/list 2");
            phone.Run("drag canvas/0/grid 300 200");
            phone.Run("tap btnApply");
            // Size option 5 and colour option 2 are expected to give a pen over 10 and pure red,
            // with R 255 and G 0.
            Device.Until(phone, () => App.PAGES[0].drawings.Count == 1);
            page._drawing note = App.PAGES[0].drawings.Single();
            Assert.Equal("Hello", note.text);
            Assert.Equal(255, note.color.R);
            Assert.Equal(0, note.color.G);
            Assert.True(note.pen > 10);
            Assert.Equal("Hello", (string)Saved(phone).Element("drawings").Element("drawing").Attribute("text"));
            phone.Run("bar 0");
            phone.Run("tap btnText");
            phone.Run("wait 700");
            // Tapping the note's grid selects it, so btnTrash deletes it.
            phone.Run("tap canvas/0/grid");
            phone.Run("tap btnTrash");
            phone.Run("tap btnApply");
            Device.Until(phone, () => App.PAGES[0].drawings.Count == 0);
            Assert.Empty(App.PAGES[0].drawings);
        }
    
        // the pictures that "save to Pictures" wrote, as the phone decodes them
        private static WriteableBitmap[] Exported(Phone phone)
        {
            // The folder is deleted first so only this export's files are read. The variable
            // points the app's Pictures output at it.
            string folder = Path.Combine(Path.GetTempPath(), "handscan-tests-pictures");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Environment.SetEnvironmentVariable("HANDSCAN_PICTURES", folder);
            phone.Run("menu 3");
            // As in the send panel, the app checks the first page itself, and only that page is
            // exported.
            Device.Until(phone, () => ((RadDataBoundListBox)phone.Find("listpages")).CheckedItems.Count == 1);
            phone.Run("tap btnNext");
            Device.Until(phone, () => Directory.Exists(folder) && Directory.GetFiles(folder).Length > 0);
            Device.Settle();
            // Each file is decoded with the phone's JPEG decoder and closed before the next.
            return Directory.GetFiles(folder).Select(f => { using (Stream s = File.OpenRead(f)) return Microsoft.Phone.PictureDecoder.DecodeJpeg(s); }).ToArray();
        }

        [Fact]
        public void SaveToPicturesWritesTheChosenPageWithItsNote()
        {
            Phone phone = Open();
            phone.Run("tap btnText");
            phone.Run("wait 700");
            phone.Run("type canvas/0/text Hi");
            phone.Run("tap cboColor");
            phone.Run("select cboColor/list 2");
            phone.Run("tap btnApply");
            Device.Until(phone, () => App.PAGES[0].drawings.Count == 1);
            WriteableBitmap page = Exported(phone).Single();
            // The red note must leave at least one pixel with red over 200 and green under 80.
            Assert.Contains(page.Pixels, p => (p >> 16 & 255) > 200 && (p >> 8 & 255) < 80);
        }

        [Fact]
        public void CollageSetsThePagesInOneToFiveColumns()
        {
            Phone phone = Open();
            phone.Run("menu 5");
            // menu 5 shows the collage. One column gives 70x170, and the second column option
            // gives 130x90.
            Assert.Contains("viewer: PanAndZoomImage picture 70x170", phone.Screen());
            phone.Run("tap cboColumns");
            phone.Run("select cboColumns/list 1");
            Assert.Contains("viewer: PanAndZoomImage picture 130x90", phone.Screen());
        }

        [Fact]
        public void ScannedSignatureIsPlacedScaledKeptAndDrawnOnExport()
        {
            Phone phone = Open();
            // clk_num 1 and the 400x300 picture let btnSign go through the camera flow.
            App.settings.setSetting("clk_num", "1");
            phone.Run("picture " + Device.Picture(400, 300));
            phone.Run("tap btnSign");
            Assert.True(App.signatureMode);
            phone.Run("tap txt1");
            Device.Until(phone, () => phone.Page is image && phone.Screen().Contains("btnApply"));
            phone.Run("tap btnApply");
            Device.Until(phone, () => phone.Screen().Contains("img1: Image"));
            phone.Run("tap img2 450 10");
            Device.Until(phone, () => phone.Screen().Contains("app bar:"));
            Device.Settle();
            phone.Run("menu 0");
            // The signature is saved as bkg, which the document list leaves out.
            Device.Until(phone, () => App.store.FileExists("bkg/pages.xml"));
            phone.Run("back");
            Device.Until(phone, () => phone.Page is MainPage);
            Assert.DoesNotContain("bkg", phone.Screen());
            phone.Run("select listScanned 0");
            phone.Run("bar 0");
            phone.Run("tap btnSign");
            phone.Run("tap signPicker/2");
            // Picking signPicker/2 places the signature, and dragging resize widens it. The test
            // expects X2 above 1.
            phone.Run("drag canvas/0/resize 40 0");
            phone.Run("tap btnApply");
            Device.Until(phone, () => App.PAGES[0].drawings.Count == 1);
            page._drawing sign = App.PAGES[0].drawings.Single();
            Assert.Equal("sign", sign.type);
            Assert.True(sign.X2 > 1);
            // The export must contain dark pixels, with a low byte under 60, from the drawn
            // signature.
            Assert.Contains(Exported(phone).Single().Pixels, p => (p & 255) < 60);
        }
    }
}
