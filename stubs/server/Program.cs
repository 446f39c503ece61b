// The server replacement: a stand-in, on this machine, for the app maker's web service and the mail web
// service. Runs on http://127.0.0.1:8731/ with its data folder given as args[0] (or ./server-data)
// until standard input closes or Ctrl+C.
using System;
using System.IO;
using System.Threading;

namespace handScan.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            const string prefix = "http://127.0.0.1:8731/";
            string folder = args.Length > 0 ? args[0] : "server-data";
            using (ManualResetEventSlim stop = new ManualResetEventSlim())
            using (Server.Start(prefix, folder))
            {
                Console.WriteLine("[server] listening on " + prefix + " (ws/app.asmx, mailer/wserver.asmx, mailer/pdf/, dropbox/), data in " + Path.GetFullPath(folder));
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                new Thread(() => { try { Console.In.ReadToEnd(); } catch (Exception) { } stop.Set(); }) { IsBackground = true }.Start();
                stop.Wait();
            }
            Console.WriteLine("[server] stopped");
            return 0;
        }
    }
}
