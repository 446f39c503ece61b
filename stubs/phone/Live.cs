// Stand-in for the Live SDK (Microsoft.Live, Microsoft.Live.Controls): sign-in always connects (a plain stand-in);
// LiveConnectClient is a working replacement of the SkyDrive store over a folder, $HANDSCAN_SKYDRIVE or ./skydrive-data:
// GET "<id>/files" lists a folder's files and folders as `data` items (id, name, type "folder" or "file"), POST makes
// a folder, upload writes a file, download ("<id>/content") reads one. An id is "folder." or "file." and the path
// under that folder; "/" is the top. Answers come through the dispatcher, as on the phone. Called members only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;

namespace Microsoft.Live
{
    public enum LiveConnectSessionStatus { Unknown, Connected, NotConnected }

    public sealed class LiveConnectSession
    {
        public string AccessToken { get; internal set; }
    }

    public sealed class LoginCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal LoginCompletedEventArgs(LiveConnectSession session) : base(null, false, null) { Session = session; }
        /// <summary>
        /// Always Connected in this stub, whatever happened; the real event reports the actual
        /// session state, including NotConnected.
        /// </summary>
        public LiveConnectSessionStatus Status { get { return LiveConnectSessionStatus.Connected; } }
        public LiveConnectSession Session { get; private set; }
    }

    public sealed class LiveOperationCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal LiveOperationCompletedEventArgs(IDictionary<string, object> result, Exception error) : base(error, false, null) { Result = result; }
        public IDictionary<string, object> Result { get; private set; }
    }

    public sealed class LiveDownloadCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal LiveDownloadCompletedEventArgs(Stream result, Exception error) : base(error, false, null) { Result = result; }
        public Stream Result { get; private set; }
    }

    // signs in at once
    public sealed class LiveAuthClient
    {
        /// <summary>
        /// Both arguments are ignored, and no sign-in page is ever shown; the real client uses the
        /// client id and redirect address to reach the Live service.
        /// </summary>
        public LiveAuthClient(string clientId, string redirectUri) { }

        public event EventHandler<LoginCompletedEventArgs> InitializeCompleted;
        public event EventHandler<LoginCompletedEventArgs> LoginCompleted;

        public void InitializeAsync()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => { if (InitializeCompleted != null) InitializeCompleted(this, Connected()); });
        }

        public void LoginAsync(IEnumerable<string> scopes)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => { if (LoginCompleted != null) LoginCompleted(this, Connected()); });
        }

        private static LoginCompletedEventArgs Connected()
        {
            return new LoginCompletedEventArgs(new LiveConnectSession { AccessToken = "stand-in" });
        }
    }

    public sealed class LiveConnectClient
    {
        /// <summary>
        /// The session is ignored, so no access token travels with any request, unlike the real
        /// client.
        /// </summary>
        public LiveConnectClient(LiveConnectSession session) { }

        public event EventHandler<LiveOperationCompletedEventArgs> GetCompleted;
        public event EventHandler<LiveOperationCompletedEventArgs> PostCompleted;
        public event EventHandler<LiveOperationCompletedEventArgs> UploadCompleted;
        public event EventHandler<LiveDownloadCompletedEventArgs> DownloadCompleted;

        private static string Root
        {
            get { return Directory.CreateDirectory(Environment.GetEnvironmentVariable("HANDSCAN_SKYDRIVE") ?? "skydrive-data").FullName; }
        }

        // the folder or file of an id
        private static string Local(string id)
        {
            id = id.Trim('/');
            if (id.StartsWith("folder.") || id.StartsWith("file.")) id = id.Substring(id.IndexOf('.') + 1);
            return Path.Combine(Root, id);
        }

        private static string Id(string kind, string path)
        {
            return kind + "." + Path.GetRelativePath(Root, path).Replace('\\', '/');
        }

        private static Dictionary<string, object> Item(string kind, string path)
        {
            return new Dictionary<string, object> { { "id", Id(kind, path) }, { "name", Path.GetFileName(path) }, { "type", kind } };
        }

        public void GetAsync(string path)
        {
            Later(() => GetCompleted, Operation("GET " + path, () =>
            {
                string folder = Local(path.EndsWith("/files") ? path.Substring(0, path.Length - 6) : path);
                if (!Directory.Exists(folder)) throw new DirectoryNotFoundException(path + " is not a folder");
                // Items carry only id, name and type; the real service returns more fields per
                // item, such as size and timestamps.
                List<object> data = Directory.GetDirectories(folder).OrderBy(d => d).Select(d => (object)Item("folder", d))
                    .Concat(Directory.GetFiles(folder).OrderBy(f => f).Select(f => (object)Item("file", f))).ToList();
                return new Dictionary<string, object> { { "data", data } };
            }));
        }

        public void PostAsync(string path, IDictionary<string, object> body)
        {
            Later(() => PostCompleted, Operation("POST " + path + " " + body["name"], () =>
            {
                string folder = Path.Combine(Local(path), body["name"].ToString());
                Directory.CreateDirectory(folder);
                return Item("folder", folder);
            }));
        }

        /// <summary>
        /// userState is dropped here and UserState on the completed event is always null, whereas
        /// the real client hands the given object back on the event.
        /// </summary>
        public void UploadAsync(string path, string fileName, bool overwriteExisting, Stream inputStream, object userState)
        {
            Later(() => UploadCompleted, Operation("upload " + path + " " + fileName, () =>
            {
                string file = Path.Combine(Local(path), fileName);
                if (!Directory.Exists(Local(path))) throw new DirectoryNotFoundException(path + " is not a folder");
                using (Stream output = new FileStream(file, overwriteExisting ? FileMode.Create : FileMode.CreateNew)) inputStream.CopyTo(output);
                return Item("file", file);
            }));
        }

        public void DownloadAsync(string path, object userState)
        {
            LiveDownloadCompletedEventArgs e;
            try
            {
                MemoryStream data = new MemoryStream(File.ReadAllBytes(Local(path.EndsWith("/content") ? path.Substring(0, path.Length - 8) : path)));
                Console.WriteLine("[skydrive] download " + path + " -> " + data.Length + " bytes");
                e = new LiveDownloadCompletedEventArgs(data, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[skydrive] download " + path + " -> " + ex.Message);
                e = new LiveDownloadCompletedEventArgs(null, ex);
            }
            Later(() => DownloadCompleted, e);
        }

        private static LiveOperationCompletedEventArgs Operation(string what, Func<Dictionary<string, object>> operation)
        {
            try
            {
                Dictionary<string, object> result = operation();
                Console.WriteLine("[skydrive] " + what + " -> " + (result.ContainsKey("data") ? ((List<object>)result["data"]).Count + " items" : result["id"]));
                return new LiveOperationCompletedEventArgs(result, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[skydrive] " + what + " -> " + ex.Message);
                return new LiveOperationCompletedEventArgs(null, ex);
            }
        }

        // the handlers subscribed when the answer comes
        private void Later<T>(Func<EventHandler<T>> handlers, T e)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => { EventHandler<T> h = handlers(); if (h != null) h(this, e); });
        }
    }
}

namespace Microsoft.Live.Controls
{
    // the namespace that Connect.cs names; the app places no sign-in button
    public class SignInButton : System.Windows.Controls.Button { }
}
