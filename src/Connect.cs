/*
 * Wraps a Live Connect session for SkyDrive so callers can sign in, list folders or files, find or
 * create a named folder, and download a file. Each operation starts an async request and reports
 * back through one of the public events: connected, gotFolders, createdFolder or gotFile. Every
 * GET handler attaches itself to session.GetCompleted just before its request and detaches on
 * completion, so a completed GET reaches whichever handlers are attached at that moment. Folder
 * creation keeps its name and parent in fields between the listing step and the post step.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Live;
using Microsoft.Live.Controls;

namespace SkyDrive
{
    public sealed class connect
    {
        /// <summary>
        /// Sign-in starts as soon as the object is built; the result arrives later through the
        /// connected event.
        /// </summary>
        public connect()
        {
            _connect();
        }
        // Live Connection scopes
        private String[] Scopes = new String[] { "wl.skydrive", "wl.skydrive_update" };
        private static readonly string ClientId = "YOUR_LIVE_CLIENT_ID";
        private static readonly string RedirectUrl = "https://oauth.live.com/desktop";
        public event _connected connected;
        public event _gotFolders gotFolders;
        public event _createdFolder createdFolder;
        public event _gotFile gotFile;
        private String accessToken;
        private String foldername;
        private String parent;

        public LiveConnectClient session;

        /// <summary>
        /// Detaches every createdFolder subscriber, one invocation-list entry at a time, so an
        /// earlier caller stops receiving later folder ids. With no subscribers it returns at once.
        /// </summary>
        public void wipeEvents()
        {
            if (createdFolder == null)
                return;

            foreach (Delegate del in createdFolder.GetInvocationList())
            {
                createdFolder -= (_createdFolder)del;
            }
        }

        /// <summary>
        /// First tries to resume an existing session through InitializeAsync; only if that does not
        /// yield a connected session does a second auth client run an interactive LoginAsync with
        /// the SkyDrive scopes. Either success stores the client and access token before raising
        /// connected(true).
        /// </summary>
        public void _connect()
        {
            LiveAuthClient auth = new LiveAuthClient(connect.ClientId, connect.RedirectUrl);
            auth.InitializeCompleted += new EventHandler<LoginCompletedEventArgs>(delegate(Object sender, LoginCompletedEventArgs e)
            {
                if (e.Error == null && e.Status == LiveConnectSessionStatus.Connected)
                {
                    session = new LiveConnectClient(e.Session);
                    accessToken = e.Session.AccessToken;
                    connected(true);
                }
                else
                {
                    LiveAuthClient auth2 = new LiveAuthClient(connect.ClientId,
                    connect.RedirectUrl);
                    auth2.LoginCompleted += new EventHandler<LoginCompletedEventArgs>(delegate(Object sender2, LoginCompletedEventArgs e2)
                    {
                        if (e2.Error == null && e2.Status == LiveConnectSessionStatus.Connected)
                        {
                            session = new LiveConnectClient(e2.Session);
                            accessToken = e2.Session.AccessToken;
                            connected(true);
                        }
                        else
                        {
                            connected(false);
                        }
                    });
                    auth2.LoginAsync(Scopes);
                }
            });
            auth.InitializeAsync();
        }

        /// <summary>
        /// Records the folder on the history stack unless it is already on top, so reopening the
        /// current folder does not add a duplicate entry. For example, opening "a", "a", "b" leaves
        /// the stack as b over a.
        /// </summary>
        public void getFolders(String folder)
        {
            if (directoryHistory.Count == 0 || directoryHistory.Peek() != folder)
                directoryHistory.Push(folder);

            session.GetCompleted += new EventHandler<LiveOperationCompletedEventArgs>(session_GetCompleted);
            session.GetAsync(folder + "/files"); // get the folder contents
        }

        private System.Collections.Generic.Stack<String> directoryHistory = new System.Collections.Generic.Stack<string>();

        /// <summary>
        /// Same request as getFolders, but the result goes to FileListing and the history stack is
        /// left alone.
        /// </summary>
        public void getFiles(String folder)
        {
            session.GetCompleted += new EventHandler<LiveOperationCompletedEventArgs>(FileListing);
            session.GetAsync(folder + "/files"); // get the folder contents
        }

        public delegate void _connected(Boolean ok);
        public delegate void _gotFolders(List<DirectoryItem> folders);
        public delegate void _createdFolder(String folderID);
        public delegate void _gotFile(System.IO.MemoryStream data);
        /// <summary>
        /// Step one of find-or-create: lists the parent's children and hands off to GetFolders. The
        /// name and parent are kept in fields, so a second call before the first completes
        /// overwrites them.
        /// </summary>
        public void createFolder(string name, String parentid)
        {
            foldername = name;
            parent = parentid;

            session.GetCompleted += new EventHandler<LiveOperationCompletedEventArgs>(GetFolders);
            session.GetAsync(parentid + "/files");
        }
        /// <summary>
        /// Completion of the folder post, the last step of createFolder. On success the new
        /// folder's id is read from the response dictionary; on error subscribers receive null.
        /// </summary>
        void  createFldr(object sender, LiveOperationCompletedEventArgs e)
        {
 	 // post created folder
            if (e.Error == null)
            {   // successfully created folder
                Dictionary<string, Object> result = (Dictionary<string, Object>)e.Result;
                createdFolder((result["id"]).ToString()); // return the folder id
            }
            else   // not successful
                createdFolder(null); // no folder created

            session.PostCompleted -= new EventHandler<LiveOperationCompletedEventArgs>(createFldr); // release handler
        }

        /// <summary>
        /// Matches existing directories by name ignoring case and treats both "folder" and "album"
        /// items as directories. For example, asking for "Photos" when "photos" exists returns that
        /// item's id with no post. Only when nothing matches is a post with the stored name sent to
        /// the stored parent id.
        /// </summary>
        void GetFolders(object sender, LiveOperationCompletedEventArgs e)
        { // gotten folders managed here
            session.GetCompleted -= new EventHandler<LiveOperationCompletedEventArgs>(GetFolders); // release handler
            if (e.Error == null)
            {
                List<Object> folders = (List<Object>)((IDictionary<String, Object>)e.Result)["data"]; // list of directories
                String name;
                String type;
                foreach (IDictionary<String, Object> f in folders)
                {   // search every item
                    name = f["name"].ToString();
                    type = f["type"].ToString();
                    if (type == "folder" || type == "album")
                    { // if it is a directory
                        if (name.ToLower() == foldername.ToLower())
                        { // match
                            createdFolder(f["id"].ToString()); // return the folder id
                            return;
                        }
                    }
                }
                {// no match found; create it!
                    // The post body holds only the name; its target, the parent id, determines
                    // where the folder is created.
                    var data = new Dictionary<String, Object> { { "name", foldername } };
                    session.PostCompleted += new EventHandler<LiveOperationCompletedEventArgs>(createFldr);
                    session.PostAsync(parent, data);
                }
            }
            else   // the folders could not be listed
                createdFolder(null); // no folder created
        }

        /// <summary>
        /// Keeps only items whose type is exactly "folder", so albums are left out here even though
        /// GetFolders treats them as directories. On error gotFolders is not raised at all.
        /// </summary>
        void session_GetCompleted(object sender, LiveOperationCompletedEventArgs e)
        {   // managed folders
            session.GetCompleted -= new EventHandler<LiveOperationCompletedEventArgs>(session_GetCompleted); // release handler
            if (e.Error == null)
            {   // valid folder list found
                List<DirectoryItem> result = new List<DirectoryItem>();
                List<Object> list = (List<Object>)((IDictionary<string, object>)e.Result)["data"]; // list of directories
                string name;
                string type;
                foreach (IDictionary<string, object> item in list)
                {   // search every item
                    name = item["name"].ToString();
                    type = item["type"].ToString();
                    if (type == "folder")
                    { // if it is a directory
                        result.Add(new DirectoryItem(name, item["id"].ToString()));
                    }
                }
                gotFolders(result); // return the folders
            }
        }

        /// <summary>
        /// The complement of session_GetCompleted: every item not typed "folder", albums included,
        /// is returned. For example, a listing of folder A and file b.txt yields just b.txt.
        /// Results go out through gotFolders, and on error it receives null.
        /// </summary>
        void FileListing(object sender, LiveOperationCompletedEventArgs e)
        {   // managed files
            session.GetCompleted -= new EventHandler<LiveOperationCompletedEventArgs>(FileListing); // release handler
            if (e.Error == null)
            {   // valid item list found
                List<DirectoryItem> result = new List<DirectoryItem>();
                List<Object> list = (List<Object>)((IDictionary<string, object>)e.Result)["data"]; // list of items
                string name;
                string type;
                foreach (IDictionary<string, object> item in list)
                {   // search every item
                    name = item["name"].ToString();
                    type = item["type"].ToString();
                    if (type != "folder")
                    { // if it is not a directory
                        result.Add(new DirectoryItem(name, item["id"].ToString()));
                    }
                }
                gotFolders(result); // return the files
            }
            else
                gotFolders(null); // no files listed
        }

        public void getFile(String id)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            // Removing before adding keeps at most one GotFile subscription from this call path,
            // so repeated downloads raise gotFile once each rather than once per earlier call.
            session.DownloadCompleted -= new EventHandler<LiveDownloadCompletedEventArgs>(GotFile); // release handler
            session.DownloadCompleted += new EventHandler<LiveDownloadCompletedEventArgs>(GotFile);
            session.DownloadAsync(id + "/content", stream);
        }

        void GotFile(object sender, LiveDownloadCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                System.IO.MemoryStream stream = e.Result as System.IO.MemoryStream;
                // The download leaves the stream position at its end; rewinding lets the receiver
                // read the content from the first byte.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                gotFile(stream);
            }
            else
                gotFile(null);
        }
    }
}
