/*
 * Drives the editor's send panel for e-mail and cloud upload, then checks what lands in folders on
 * disk. Outbox receives one file per sent mail, and uploads are checked in the Dropbox and
 * SkyDrive Scans folders. Open empties those folders and opens Letter. Panel opens a menu entry
 * and waits until the app has checked the first page. Email and Upload run steps and poll with
 * Device.Until, and Mailed parses the newest outbox file. Destinations and tokens are set directly
 * through App.settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Media.Imaging;
using handScan.locals;
using PhoneHost;
using Telerik.Windows.Controls;
using Xunit;

namespace handScan.Tests
{
    public class SendTests
    {
        /// <summary>
        /// Mailed and Email read the last file in name order, so newer mails must sort after older
        /// ones.
        /// </summary>
        static readonly string Outbox = Path.Combine(Device.ServerFolder, "outbox");
        static readonly string Dropbox = Path.Combine(Device.ServerFolder, "dropbox", "Scans");
        /// <summary>
        /// This folder lives under the temp folder. Open passes its parent to the app through
        /// HANDSCAN_SKYDRIVE.
        /// </summary>
        static readonly string SkyDrive = Path.Combine(Path.GetTempPath(), "handscan-tests-skydrive", "Scans");

        // the document Letter of two pages open in the editor; empty outbox and clouds but for their folders Scans
        static Phone Open()
        {
            Device.Empty();
            // This is set before the app starts and points at the parent of Scans.
            Environment.SetEnvironmentVariable("HANDSCAN_SKYDRIVE", Path.GetDirectoryName(SkyDrive));
            foreach (string folder in new[] { Outbox, Dropbox, SkyDrive })
            {
                // Deleting and recreating each folder leaves it present but empty, so uploads have
                // a target and the outbox count starts at zero.
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
                Directory.CreateDirectory(folder);
            }
            Device.Document("Letter", 2, new DateTime(2026, 12, 1));
            Phone phone = Device.Start();
            // Item 0 is Letter, the only document, opened in the editor.
            phone.Run("select listScanned 0");
            return phone;
        }

        // the send panel (menu 1 upload, 2 e-mail) with the first page checked, as the app checks it
        static void Panel(Phone phone, int menu)
        {
            phone.Run("menu " + menu);
            // The app checks the first page on its own, so steps that also check page 2 wait until
            // exactly one item is checked.
            Device.Until(phone, () => ((RadDataBoundListBox)phone.Find("listpages")).CheckedItems.Count == 1);
        }

        // the attachment of the last mail: its name and content
        static Tuple<string, byte[]> Mailed()
        {
            // The regex takes the quoted filename of a MIME part and the text after the blank line
            // up to the first dash. Standard base64 has no dash, so the match stops at the
            // boundary, and Convert.FromBase64String ignores the line breaks inside.
            Match m = Regex.Match(File.ReadAllText(Directory.GetFiles(Outbox).OrderBy(f => f).Last()), "filename=\"([^\"]+)\"\r\n\r\n([^-]+)");
            return Tuple.Create(m.Groups[1].Value, Convert.FromBase64String(m.Groups[2].Value));
        }

        // the send panel for e-mail, the steps on it, until the outbox holds that many mails and the editor is done; the last one's text
        static string Email(Phone phone, int mails, params string[] steps)
        {
            Panel(phone, 2);
            foreach (string step in steps) phone.Run(step);
            // The mail count adds up across calls within one test, hence 1, 2 and 3. While the
            // page is still the image editor, the wait also lasts until the app bar is back.
            Device.Until(phone, () => Directory.GetFiles(Outbox).Length == mails && (!(phone.Page is image) || phone.Screen().Contains("app bar:")));
            return File.ReadAllText(Directory.GetFiles(Outbox).OrderBy(f => f).Last());
        }

        [Fact]
        public void EmailsSeveralPagesAsZipOrPdfOneAsJpgKeepsTheAddressesAndStopsTheTrialAfterThree()
        {
            Phone phone = Open();
            // Two checked pages give Letter.zip. Recipient and sender are typed and saved here
            // once.
            Email(phone, 1, "check listpages/1", "tap btnNext", "type txtTo boss@example.com", "tap btnSend", "type txtName me@example.com", "tap btnSavename");
            Assert.Equal("Letter.zip", Mailed().Item1);
            // One page with size option 0 gives a single jpg 50 pixels wide. The From and To lines
            // carry the earlier addresses without typing them again.
            string mail = Email(phone, 2, "tap listsize", "select listsize/list 0", "tap btnNext", "tap btnSend");
            Assert.Contains("From: me@example.com\r\nTo: boss@example.com\r\nSubject: Letter", mail);
            Assert.Equal("Letter.jpg", Mailed().Item1);
            Assert.Equal(50, Microsoft.Phone.PictureDecoder.DecodeJpeg(new MemoryStream(Mailed().Item2)).PixelWidth);
            // Checking formatPDF sends a pdf, recognised by its leading %PDF bytes.
            Email(phone, 3, "check listpages/1", "check formatPDF", "tap btnNext", "tap btnSend");
            Assert.Equal("Letter.pdf", Mailed().Item1);
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(Mailed().Item2, 0, 4));

            // This send adds no mail, since the count stays at 3. The app shows the about page
            // instead, ending the trial.
            Email(phone, 3, "tap btnNext", "tap btnSend");
            Assert.IsType<about>(phone.Page);
        }

        [Fact]
        public void UploadsPagesOrAPdfIntoTheChosenFolderOfDropboxOrSkyDrive()
        {
            Phone phone = Open();
            App.settings.setSetting("save_dest", "dropbox");
            App.settings.setSetting("dropbox_dir", "Scans");
            Panel(phone, 1);
            phone.Run("answer cancel");
            // With Dropbox chosen but no dropbox_token yet, Next prints clouderror and the editor
            // stays open.
            Assert.Contains(AppResources.clouderror, Device.Printed(() => phone.Run("tap btnNext")));
            Assert.IsType<image>(phone.Page);
            App.settings.setSetting("dropbox_token", "token");
            // Once a token is set, the page goes into Scans as Letter.jpg, and with formatPDF as
            // Letter.pdf.
            Upload(phone, Path.Combine(Dropbox, "Letter.jpg"));
            Upload(phone, Path.Combine(Dropbox, "Letter.pdf"), "check formatPDF");

            // With these settings the target is the SkyDrive Scans folder. With two pages checked,
            // each page goes into a Letter subfolder named with its zero-based index.
            App.settings.setSetting("save_dest", "yes");
            App.settings.setSetting("dropbox_dir", "folder.Scans");
            Upload(phone, Path.Combine(SkyDrive, "Letter", "Letter_1.jpg"), "check listpages/1");
            Assert.True(File.Exists(Path.Combine(SkyDrive, "Letter", "Letter_0.jpg")));
            Upload(phone, Path.Combine(SkyDrive, "Letter.pdf"), "check formatPDF");
            // ReadAllText is enough to read the four ASCII bytes of the header.
            Assert.Equal("%PDF", File.ReadAllText(Path.Combine(SkyDrive, "Letter.pdf")).Substring(0, 4));

            // pages into a folder that is gone: the app says it failed
            App.settings.setSetting("dropbox_dir", "folder.Gone");
            // Gone is never created under SkyDrive.
            Panel(phone, 1);
            phone.Run("check listpages/1");
            Assert.Contains(AppResources.cloudfileerr, Device.Printed(() => { phone.Run("tap btnNext"); Device.Until(phone, () => phone.Screen().Contains("app bar:")); }));
        }

        // the upload from the send panel (opened anew and a choice made, if one is given) until the app says it is done
        static void Upload(Phone phone, string file, string choice = null)
        {
            // Without a choice, the panel already open from the previous step is used as it is.
            if (choice != null)
            {
                Panel(phone, 1);
                phone.Run(choice);
            }
            phone.Run("tap btnNext");
            // The returning app bar marks the end of the upload. The status must then read
            // cloudok, and the expected file must exist.
            Device.Until(phone, () => phone.Screen().Contains("app bar:"));
            Assert.Contains("txtStatus: TextBlock \"" + AppResources.cloudok + "\"", phone.Screen());
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void EmailNeedsARecipientASubjectASenderAddressAndASizeUnderTheLimit()
        {
            Phone phone = Open();
            // About 4,000,000 bytes on page 2 make the two-page mail exceed the size limit checked
            // at the end.
            App.PAGES[1].size = 4000000;
            Panel(phone, 2);
            phone.Run("check listpages/1");
            phone.Run("tap btnNext");
            // A recipient with no domain is refused with fillinfo, and so is an empty subject.
            phone.Run("type txtTo boss");
            Assert.Contains(AppResources.fillinfo, Device.Printed(() => phone.Run("tap btnSend")));
            phone.Run("type txtTo boss@example.com");
            phone.Run("type txtSubject");
            Assert.Contains(AppResources.fillinfo, Device.Printed(() => phone.Run("tap btnSend")));
            phone.Run("type txtSubject Letter");
            phone.Run("tap btnSend");
            // A sender without @ keeps the sender form open with the setupemail label.
            phone.Run("type txtName me");
            phone.Run("tap btnSavename");
            Assert.Contains("txtNameLabel: TextBlock \"" + AppResources.setupemail + "\"", phone.Screen());
            phone.Run("type txtName me@example.com");
            // The valid sender passes, but the size check then refuses the mail. The wait gives
            // any mail time to appear before the outbox is checked empty.
            Assert.Contains(AppResources.maxlimit.Substring(0, 20), Device.Printed(() => phone.Run("tap btnSavename")));
            phone.Run("wait 500");
            Assert.Empty(Directory.GetFiles(Outbox));
        }

        [Fact]
        public void UploadOfANewScanAsksItsNameThenWithoutAServiceOpensTheCloudSettings()
        {
            Device.Empty();
            App.settings.setSetting("SHOW_HELP_STR", "grid");
            App.settings.setSetting("clk_num", "1");
            Phone phone = Device.Start();
            phone.Run("bar 0");
            // The 400 by 300 picture from Device.Picture goes to the camera. The taps that follow
            // walk through the scan until the editor's app bar shows.
            phone.Run("picture " + Device.Picture(400, 300));
            phone.Run("tap txt1");
            Device.Until(phone, () => phone.Page is image && phone.Screen().Contains("btnApply"));
            phone.Run("tap btnApply");
            Device.Until(phone, () => phone.Screen().Contains("img1: Image"));
            phone.Run("tap img2 450 10");
            Device.Until(phone, () => phone.Screen().Contains("app bar:"));
            Panel(phone, 1);
            phone.Run("tap btnNext");
            // A new scan has no name yet, so Next first asks for one under the docname label.
            Assert.Contains("txtNameLabel: TextBlock \"" + AppResources.docname + "\"", phone.Screen());
            phone.Run("type txtName Receipt");
            phone.Run("tap btnSavename");
            // With no cloud service set, saving the name opens settingsui on pivot item 1, and the
            // name becomes App.document.
            Device.Until(phone, () => phone.Page is settingsui);
            Assert.Equal("Receipt", App.document);
            Assert.Contains("canvas: Pivot selected 1", phone.Screen());
        }
    }
}
