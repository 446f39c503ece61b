using System;
using System.IO;
using System.Windows.Media.Imaging;
using handScan;
using PhoneHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace handScan.Tests
{
    // a phone with an empty isolated store, started as the host starts the app
    static class Device
    {
        /// <summary>
        /// The phone started last, so Empty can quit it before wiping the store.
        /// </summary>
        private static Phone last;

        // a phone as after a fresh install: the last app closed, its store empty, its statics as at start
        public static void Empty()
        {
            // Quit and settle before cleaning: pool work of the old app, such as writing a page's
            // picture, could otherwise put files back after the store was emptied.
            if (last != null) last.Quit();
            Settle();
            Clean("");
            App.settings = new settings();
            App.document = "";
            App.FLAG = App.scaning = App.signatureMode = false;
            App.capturedImage = null;
            // Removed so that AppTests can see the launch add the action again.
            if (Microsoft.Phone.Scheduler.ScheduledActionService.Find("301022") != null) Microsoft.Phone.Scheduler.ScheduledActionService.Remove("301022");
        }

        private static handScan.Server.Server server;
        public static readonly string ServerFolder = Path.Combine(Path.GetTempPath(), "handscan-tests-server");

        // the app with the server replacement on this machine
        public static Phone Start()
        {
            // Started once and kept for all tests, on the same address as the stand-alone server.
            // Tests run one at a time, per the assembly attribute, because the app's state lives
            // in statics.
            if (server == null)
                server = handScan.Server.Server.Start("http://127.0.0.1:8731/", ServerFolder);
            return last = new Phone(new App());
        }

        // a photo of a page: light paper with a dark block at its top left, EXIF orientation as given (1: none)
        public static string Picture(int width, int height, int orientation = 1)
        {
            WriteableBitmap photo = new WriteableBitmap(width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    photo.Pixels[x + y * width] = x < width / 4 && y < height / 4 ? unchecked((int)0xFF202020) : unchecked((int)0xFFE0E0E0);
            MemoryStream jpeg = new MemoryStream();
            photo.SaveJpeg(jpeg, width, height, 0, 90);
            byte[] data = jpeg.ToArray();
            // APP1 Exif, little-endian TIFF with one tag: orientation
            byte[] exif = { 0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0, (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0,
                1, 0, 0x12, 1, 3, 0, 1, 0, 0, 0, (byte)orientation, 0, 0, 0, 0, 0, 0, 0 };
            // The name holds the orientation and size, so the same arguments reuse and overwrite
            // one file.
            string file = Path.Combine(Path.GetTempPath(), "handscan-photo-" + orientation + "-" + width + "x" + height + ".jpg");
            using (FileStream f = File.Create(file))
            {
                // The first two bytes are the JPEG's start marker; the Exif segment must come
                // right after it.
                f.Write(data, 0, 2);
                f.Write(exif, 0, exif.Length);
                f.Write(data, 2, data.Length - 2);
            }
            return file;
        }

        // lets the work that the app handed to the thread pool (such as writing a page's picture) finish
        public static void Settle()
        {
            // Waits up to 50 × 20 ms = 1 s for the queue to empty. The 200 ms after it covers an
            // item already taken off the queue, which the pending count no longer shows.
            for (int i = 0; i < 50 && System.Threading.ThreadPool.PendingWorkItemCount > 0; i++) System.Threading.Thread.Sleep(20);
            System.Threading.Thread.Sleep(200);
        }

        // lets the phone run until the condition holds (ten seconds at most)
        public static void Until(Phone phone, Func<bool> condition)
        {
            // Gives up silently after 100 rounds, so the assertion after it reports the failure.
            for (int i = 0; i < 100 && !condition(); i++) phone.Pump(100, 100);
        }

        // what the phone prints (message boxes, launchers) while it runs a step
        public static string Printed(Action step)
        {
            // Restored in finally so that a failing step does not leave the console captured for
            // later tests.
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            try { step(); }
            finally { Console.SetOut(console); }
            return printed.ToString();
        }

        /// <summary>
        /// Depth first: each directory is emptied before it is deleted. Called with "" it starts at
        /// the store's root.
        /// </summary>
        private static void Clean(string dir)
        {
            foreach (string d in App.store.GetDirectoryNames(dir + "*"))
            {
                Clean(dir + d + "/");
                App.store.DeleteDirectory(dir + d);
            }
            foreach (string f in App.store.GetFileNames(dir + "*")) App.store.DeleteFile(dir + f);
        }

        // a document as the editor saves it: pages.xml, the page pictures and its tile
        public static void Document(string name, int pages, DateTime updated)
        {
            App.document = name;
            App.PAGES = new pages();
            App.PAGES.Load();
            for (int i = 1; i <= pages; i++)
            {
                // The picture below is 100x140 like the page; OpeningASavedDocumentShowsItsPages
                // expects that size.
                App.PAGES.Add(new page(i, 0, 100, 140));
                WriteableBitmap paper = new WriteableBitmap(100, 140);
                Array.Fill(paper.Pixels, unchecked((int)0xFFE0E0E0));
                using (Stream picture = App.store.CreateFile(name + "/" + i + ".jpg"))
                    paper.SaveJpeg(picture, 100, 140, 0, 90);
            }
            App.PAGES.updated = updated;
            App.PAGES.Save();
            using (Stream tile = App.store.CreateFile(name + "/thumb.jpg"))
                new WriteableBitmap(160, 105).SaveJpeg(tile, 160, 105, 0, 90);
            // Cleared as Empty leaves it, so the app starts at the list.
            App.document = "";
        }
    }
}
