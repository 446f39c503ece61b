// The server replacement's Dropbox: the Dropbox API v1 calls that the app's client (Dropbox.WP7Dropbox) makes, over a
// folder (<server folder>/dropbox/): /dropbox/api/1/token (any e-mail with a password gets a token and secret; an empty password gets 401),
// /1/account/info, /1/metadata/dropbox/<path>, /1/fileops/create_folder, and /dropbox/content/1/files/dropbox/<path>
// (POST uploads a file into that folder, made if missing; GET downloads it). The OAuth signatures are not checked; a call but the
// token call needs an oauth_token.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Web;

namespace handScan.Server
{
    sealed class Dropbox
    {
        readonly string root;

        public Dropbox(string root)
        {
            this.root = root;
            Directory.CreateDirectory(root);
        }

        // rest: "api/1/<call>" or "content/1/<call>"
        public void Handle(HttpListenerContext context, string rest)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            string method = context.Request.HttpMethod;
            if (rest == "api/1/token")
            {
                string email = query["email"] ?? "";
                if (string.IsNullOrEmpty(query["password"]))
                {
                    Console.WriteLine("[server] dropbox.token email=" + email + " -> 401 no password");
                    Json(context, 401, new Dictionary<string, object> { ["error"] = "no password" });
                    return;
                }
                string token = Hash("token " + email), secret = Hash("secret " + email);
                Console.WriteLine("[server] dropbox.token email=" + email + " -> token " + token + " secret " + secret);
                Json(context, 200, new Dictionary<string, object> { ["token"] = token, ["secret"] = secret });
                return;
            }
            if (string.IsNullOrEmpty(query["oauth_token"]))
            {
                Console.WriteLine("[server] dropbox " + method + " " + rest + " -> 401 no oauth_token");
                Json(context, 401, new Dictionary<string, object> { ["error"] = "no oauth_token" });
                return;
            }
            if (rest == "api/1/account/info")
            {
                Console.WriteLine("[server] dropbox.account_info token=" + query["oauth_token"] + " -> ok");
                // The account is fixed in this stub: every token gets uid 1, display name
                // "handScan" and an empty e-mail, unlike Dropbox, which returns the signed-in
                // account's own details.
                Json(context, 200, new Dictionary<string, object> { ["uid"] = 1, ["display_name"] = "handScan", ["email"] = "" });
            }
            else if (rest.StartsWith("api/1/metadata/dropbox"))
            {
                string path = Local(rest.Substring("api/1/metadata/dropbox".Length));
                if (!Directory.Exists(path) && !File.Exists(path)) { NotFound(context, "metadata", path); return; }
                Dictionary<string, object> folder = Metadata(path);
                if (Directory.Exists(path) && query["list"] != "false")
                    folder["contents"] = Directory.GetFileSystemEntries(path).OrderBy(p => p, StringComparer.Ordinal).Select(Metadata).ToList();
                Console.WriteLine("[server] dropbox.metadata " + folder["path"] + (folder.ContainsKey("contents") ? " -> " + ((List<Dictionary<string, object>>)folder["contents"]).Count + " entries" : ""));
                Json(context, 200, folder);
            }
            else if (rest == "api/1/fileops/create_folder" && method == "POST")
            {
                string path = Local(query["path"] ?? "");
                if (Directory.Exists(path) || File.Exists(path))
                {
                    Console.WriteLine("[server] dropbox.create_folder " + query["path"] + " -> 403 exists");
                    Json(context, 403, new Dictionary<string, object> { ["error"] = "A file or folder already exists at " + query["path"] });
                    return;
                }
                Directory.CreateDirectory(path);
                Console.WriteLine("[server] dropbox.create_folder " + Metadata(path)["path"]);
                Json(context, 200, Metadata(path));
            }
            else if (rest.StartsWith("content/1/files/dropbox") && method == "POST")
            {
                string dir = rest.Substring("content/1/files/dropbox".Length), name;
                byte[] data = FilePart(context.Request, out name);
                string folder = Local(dir), path = Local(dir + "/" + (query["file"] ?? name));
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(path, data);
                Console.WriteLine("[server] dropbox.upload " + Metadata(path)["path"] + " (" + data.Length + " bytes)");
                Json(context, 200, Metadata(path));
            }
            else if (rest.StartsWith("content/1/files/dropbox") && method == "GET")
            {
                string path = Local(rest.Substring("content/1/files/dropbox".Length));
                if (!File.Exists(path)) { NotFound(context, "download", path); return; }
                byte[] data = File.ReadAllBytes(path);
                Console.WriteLine("[server] dropbox.download " + Metadata(path)["path"] + " (" + data.Length + " bytes)");
                Server.Send(context, 200, "application/octet-stream", data);
            }
            else
            {
                Console.WriteLine("[server] dropbox " + method + " " + rest + " -> 404");
                Json(context, 404, new Dictionary<string, object> { ["error"] = "no such call" });
            }
        }

        // a path of the Dropbox in the folder (none outside it)
        string Local(string path)
        {
            string local = Path.GetFullPath(Path.Combine(root, path.Replace('\\', '/').Trim('/')));
            if (local != root && !local.StartsWith(root + Path.DirectorySeparatorChar)) throw new InvalidDataException("outside the Dropbox: " + path);
            return local;
        }

        Dictionary<string, object> Metadata(string local)
        {
            bool dir = Directory.Exists(local);
            // Metadata here carries only path, is_dir, bytes and root; Dropbox's v1 metadata also
            // gives fields such as size, modified and rev, which this stub leaves out.
            return new Dictionary<string, object>
            {
                ["path"] = "/" + (local == root ? "" : Path.GetRelativePath(root, local).Replace('\\', '/')),
                ["is_dir"] = dir,
                ["bytes"] = dir ? 0 : new FileInfo(local).Length,
                ["root"] = "dropbox",
            };
        }

        void NotFound(HttpListenerContext context, string call, string local)
        {
            string path = "/" + Path.GetRelativePath(root, local).Replace('\\', '/');
            Console.WriteLine("[server] dropbox." + call + " " + path + " -> 404");
            Json(context, 404, new Dictionary<string, object> { ["error"] = "Path '" + path + "' not found" });
        }

        // the file of a multipart/form-data body, and its name
        static byte[] FilePart(HttpListenerRequest request, out string name)
        {
            byte[] body;
            using (MemoryStream m = new MemoryStream())
            {
                request.InputStream.CopyTo(m);
                body = m.ToArray();
            }
            string boundary = "--" + request.ContentType.Substring(request.ContentType.IndexOf("boundary=") + 9).Trim('"');
            string text = Encoding.Latin1.GetString(body);
            Match part = Regex.Match(text, Regex.Escape(boundary) + @"\r?\n(?<headers>.*?)\r?\n\r?\n", RegexOptions.Singleline);
            if (!part.Success) throw new InvalidDataException("no file in the body");
            int from = part.Index + part.Length, to = text.IndexOf("\n" + boundary, from);
            if (to > from && text[to - 1] == '\r') to--;
            name = Regex.Match(part.Groups["headers"].Value, "filename=\"([^\"]*)\"").Groups[1].Value;
            return body.Skip(from).Take(to - from).ToArray();
        }

        static string Hash(string text)
        {
            return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(text))).Substring(0, 16).ToLowerInvariant();
        }

        static void Json(HttpListenerContext context, int status, object answer)
        {
            Server.Send(context, status, "application/json; charset=utf-8", JsonSerializer.SerializeToUtf8Bytes(answer));
        }
    }
}
