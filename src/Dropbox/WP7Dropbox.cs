/*
 * Wraps a Dropbox web service whose public calls return nothing: each builds an OAuth-signed
 * address from the app's key and secret and the current userToken, starts an asynchronous request,
 * and reports through events. token stores the answer in userToken, which every later signed call
 * reads, so it (or setting userToken directly) has to come before the other calls. Answers are
 * read whole by Answer, which turns any failure into null; null raises Failed, and otherwise the
 * JSON is deserialized into Token or FolderMetadata for the matching event. Uploads report only
 * success or failure, and downloads pass the WebClient's result straight to gotfile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using HelperClasses;

namespace Dropbox
{
    /// <summary>
    /// JSON shape of a token answer; the same type also carries the app's key and secret in app.
    /// </summary>
    [DataContract]
    public sealed class Token
    {
        [DataMember]
        public string token;
        [DataMember]
        public string secret;
    }

    [DataContract]
    public sealed class FileMetadata
    {
        [DataMember]
        public string path;
        [DataMember]
        public bool is_dir;
    }

    [DataContract]
    public sealed class FolderMetadata
    {
        [DataMember]
        public List<FileMetadata> contents;
    }

    // Dropbox API v1: calls signed with OAuth 1 (OAuthHelper), JSON answers; the API's addresses are the endpoints
    // DropboxApi and DropboxContent of ServiceReferences.ClientConfig
    public sealed class WP7Dropbox
    {
        public delegate void token_complete(Token token);
        public delegate void metadata_complete(FolderMetadata folder);
        public delegate void failed();
        public delegate void fileUploaded(bool uploaded);

        public event token_complete TokenComplete;
        public event metadata_complete MetadataComplete;
        public event metadata_complete FileopsCreateFolderComplete;
        public event failed Failed;
        public event fileUploaded fileUploadedGeneric;
        public event OpenReadCompletedEventHandler gotfile;

        public Token userToken;
        /// <summary>
        /// Filled once by the constructor and used to sign every request together with userToken.
        /// </summary>
        private Token app = new Token();
        private string api = handScan.ws.appSoapClient.ConfiguredAddress("DropboxApi").Uri.ToString();
        private string content = handScan.ws.appSoapClient.ConfiguredAddress("DropboxContent").Uri.ToString();

        public WP7Dropbox(string key, string secret)
        {
            app.token = key;
            app.secret = secret;
        }

        // the user's token for an e-mail address and password
        public void token(string user, string password)
        {
            Helper.HttpWebRequestGet(result =>
            {
                string json = Answer(result);
                if (json == null)
                {
                    Fail();
                    return;
                }
                // Replaces any earlier userToken, so all later signed calls use the new account.
                userToken = Helper.Deserialize<Token>(json);
                if (TokenComplete != null)
                    TokenComplete(userToken);
            }, Signed(api + "1/token", "GET", "email=" + HttpUtility.UrlEncode(user), "password=" + HttpUtility.UrlEncode(password)));
        }

        // checks the user's token with the account's info
        public void ensureConnect()
        {
            Helper.HttpWebRequestGet(result =>
            {
                // Only success is checked; the account information itself is thrown away and
                // TokenComplete repeats the stored userToken.
                if (Answer(result) == null)
                    Fail();
                else if (TokenComplete != null)
                    TokenComplete(userToken);
            }, Signed(api + "1/account/info", "GET"));
        }

        public void metadata(string path, string hash, bool list, int file_limit)
        {
            // bool.ToString gives "True" or "False", so ToLower is needed to send "true" or
            // "false".
            List<string> parameters = new List<string> { "list=" + list.ToString().ToLower() };
            if (hash != null)
                parameters.Add("hash=" + hash);
            // Zero or a negative limit leaves the parameter out entirely.
            if (file_limit > 0)
                parameters.Add("file_limit=" + file_limit);
            // For example, metadata("/Docs/My Scans", null, true, 0) signs
            // .../1/metadata/dropbox/Docs/My%20Scans with only list=true.
            Helper.HttpWebRequestGet(result => Folder(result, MetadataComplete), Signed(api + "1/metadata/dropbox/" + Escape(path), "GET", parameters.ToArray()));
        }

        public void fileops_create_folder(string name, string parent)
        {
            // The parameters travel in the signed address and the form body is empty. A parent of
            // "/Docs/" with name "Scan1" sends path "Docs/Scan1", while an empty parent gives
            // "/Scan1".
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Signed(api + "1/fileops/create_folder", "POST", "root=dropbox", "path=" + HttpUtility.UrlEncode(parent.Trim('/') + "/" + name)));
            request.PostFormAsync(null, result => Folder(result, FileopsCreateFolderComplete));
        }

        public void postFile(Stream file, string folder, string fileName)
        {
            // Forwards to the overload below, turning its callback into the fileUploadedGeneric
            // event.
            postFile(file, folder, fileName, uploaded =>
            {
                if (fileUploadedGeneric != null)
                    fileUploadedGeneric(uploaded);
            });
        }

        public void postFile(Stream file, string folder, string fileName, fileUploaded uploaded)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Signed(content + "1/files/dropbox/" + Escape(folder), "POST", "file=" + HttpUtility.UrlEncode(fileName)));
            // The uploaded callback gets true when any answer text was read and false on any
            // failure; Failed is not raised here.
            request.PostMultiPartAsync(new Dictionary<string, object> { { "file|" + fileName, file } }, result => uploaded(Answer(result) != null));
        }

        public void filesgetGeneric(string path)
        {
            // Errors do not reach Failed: gotfile receives the OpenReadCompletedEventArgs, and its
            // handler must check Error and Cancelled before reading Result, which throws when the
            // download failed.
            WebClient client = new WebClient();
            client.OpenReadCompleted += (s, e) =>
            {
                if (gotfile != null)
                    gotfile(this, e);
            };
            client.OpenReadAsync(new Uri(Signed(content + "1/files/dropbox/" + Escape(path), "GET")));
        }

        private string Signed(string url, string mode, params string[] parameters)
        {
            // Reads userToken at the moment of the call, so a request signed before token
            // completes carries whatever userToken held then.
            return new OAuthHelper(app, userToken).OAuthRequestUrl(url, new List<string>(parameters), mode);
        }

        // a path of the Dropbox as it goes into an address
        private static string Escape(string path)
        {
            // Slashes stay as separators and each segment is escaped. For example, "/Docs/My
            // Scans/" is trimmed to "Docs/My Scans", split into "Docs" and "My Scans", and joined
            // as "Docs/My%20Scans"; an empty path gives "".
            return string.Join("/", Array.ConvertAll(path.Trim('/').Split('/'), Uri.EscapeDataString));
        }

        // the text of the answer, or null when the call failed
        private static string Answer(IAsyncResult result)
        {
            try
            {
                // Needs the request as the operation's AsyncState; the cast fails otherwise, and
                // that failure also ends up as null.
                using (WebResponse response = ((HttpWebRequest)result.AsyncState).EndGetResponse(result))
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (Exception)
            {
                // Error status codes raise a WebException from EndGetResponse, so they land here
                // too and the answer's error text is lost.
                return null;
            }
        }

        /// <summary>
        /// Shared by metadata and fileops_create_folder; they differ only in which event receives
        /// the folder.
        /// </summary>
        private void Folder(IAsyncResult result, metadata_complete complete)
        {
            string json = Answer(result);
            if (json == null)
                Fail();
            else if (complete != null)
                complete(Helper.Deserialize<FolderMetadata>(json));
        }

        private void Fail()
        {
            if (Failed != null)
                Failed();
        }
    }
}
