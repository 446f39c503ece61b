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
        public static void Empty()
        {
            Clean("");
            App.settings = new settings();
        }

        private static handScan.Server.Server server;

        // the app with the server replacement on this machine
        public static Phone Start()
        {
            if (server == null)
                server = handScan.Server.Server.Start("http://127.0.0.1:8731/", Path.Combine(Path.GetTempPath(), "handscan-tests-server"));
            return new Phone(new App());
        }

        // what the phone prints (message boxes, launchers) while it runs a step
        public static string Printed(Action step)
        {
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            try { step(); }
            finally { Console.SetOut(console); }
            return printed.ToString();
        }

        private static void Clean(string dir)
        {
            foreach (string d in App.store.GetDirectoryNames(dir + "*"))
            {
                Clean(dir + d + "/");
                App.store.DeleteDirectory(dir + d);
            }
            foreach (string f in App.store.GetFileNames(dir + "*")) App.store.DeleteFile(dir + f);
        }

        // a document as the editor saves it: pages.xml and its tile
        public static void Document(string name, int pages, DateTime updated)
        {
            App.document = name;
            App.PAGES = new pages();
            App.PAGES.Load();
            for (int i = 1; i <= pages; i++) App.PAGES.Add(new page(i, 0, 100, 140));
            App.PAGES.updated = updated;
            App.PAGES.Save();
            using (Stream tile = App.store.CreateFile(name + "/thumb.jpg"))
                new WriteableBitmap(160, 105).SaveJpeg(tile, 160, 105, 0, 90);
            App.document = "";
        }
    }
}
