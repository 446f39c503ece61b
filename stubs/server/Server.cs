// The server replacement: a stand-in, on this machine (127.0.0.1), for the app maker's web service
// (ws.appSoap at /ws/app.asmx) and the mail web service (mailer.wserverSoap at /mailer/wserver.asmx).
// It answers the SOAP 1.1 that the app's generated WCF clients send. Licence registration always
// refuses, there is no ad and no other app; mail goes as .eml files into <folder>/outbox/, and PDFs
// are made of the JPEG or ZIP of JPEGs, kept in <folder>/pdf/ and served at /mailer/pdf/<name>.pdf.
// The Dropbox API v1 calls, over <folder>/dropbox/, are in Dropbox.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace handScan.Server
{
    public sealed class Server : IDisposable
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tns = "http://tempuri.org/";

        readonly HttpListener listener = new HttpListener();
        readonly string folder;
        // Dispatch by path: an exact path, or a prefix ending in '/' (the rest of the path goes to the handler).
        readonly List<KeyValuePair<string, Action<HttpListenerContext, string>>> routes = new List<KeyValuePair<string, Action<HttpListenerContext, string>>>();
        int mails;

        Server(string folder)
        {
            this.folder = folder;
            var ws = new Dictionary<string, Func<XElement, XElement>>
            {
                ["cilsah"] = r => Log("ws.cilsah ved=" + Str(r, "ved") + " edoc=" + Str(r, "edoc") + " -> false", Answer("cilsah", "cilsahResult", false)),
                ["cilger"] = r => Log("ws.cilger ved=" + Str(r, "ved") + " edoc=" + Str(r, "edoc") + " sign=" + Str(r, "sign") + " -> false", Answer("cilger", "cilgerResult", false)),
                ["aget"] = r => Log("ws.aget cId=" + Str(r, "cId") + " ver=" + Str(r, "ver") + " -> no ad", Answer("aget", "agetResult", null, "uri", null, "PP", false, "sale", null, "ppID", null)),
                ["adget"] = r => Log("ws.adget cId=" + Str(r, "cId") + " size=" + Str(r, "size") + " ver=" + Str(r, "ver") + " -> no ad", Answer("adget", "adgetResult", null, "uri", null, "PP", false, "sale", null, "ppID", null)),
                ["survey"] = r => Log("ws.survey app=" + Str(r, "app") + " op=" + Str(r, "op") + " -> ok", Answer("survey")),
                ["getother"] = r => Log("ws.getother app=" + Str(r, "app") + " free=" + Str(r, "free") + " -> no apps", Answer("getother", "getotherResult", new string[0])),
            };
            var mailer = new Dictionary<string, Func<XElement, XElement>>
            {
                ["sendMail"] = r => Answer("sendMail", "sendMailResult", Mail("sendMail", Str(r, "from"), Str(r, "to"), null, Str(r, "subj"), Str(r, "msg"), Bytes(r, "data"), Str(r, "filename"))),
                ["mailsend"] = r => Answer("mailsend", "mailsendResult", Mail("mailsend", Str(r, "from"), Str(r, "to"), Str(r, "cc"), Str(r, "subj"), Str(r, "msg"), Bytes(r, "data"), Str(r, "filename"))),
                ["pdfdwn"] = r => Answer("pdfdwn", "pdfdwnResult", Pdfdwn(Bytes(r, "rawdata"), Str(r, "filename"))),
                ["getStatus"] = r => Log("mailer.getStatus -> true", Answer("getStatus", "getStatusResult", true)),
                ["getPrice"] = r => Log("mailer.getPrice PP=" + Str(r, "PP") + " -> no price", Answer("getPrice", "getPriceResult", "", "PP", false)),
            };
            Route("/ws/app.asmx", (c, rest) => SoapCall(c, ws));
            Route("/mailer/wserver.asmx", (c, rest) => SoapCall(c, mailer));
            Route("/mailer/pdf/", ServePdf);
            Route("/dropbox/", new Dropbox(Path.Combine(folder, "dropbox")).Handle);
        }

        public static Server Start(string prefix, string folder)
        {
            Server server = new Server(Path.GetFullPath(folder));
            Directory.CreateDirectory(server.folder);
            server.listener.Prefixes.Add(prefix);
            server.listener.Start();
            new Thread(server.Listen) { IsBackground = true, Name = "server" }.Start();
            return server;
        }

        public void Dispose()
        {
            try { listener.Close(); } catch (Exception) { }
        }

        void Route(string path, Action<HttpListenerContext, string> handler)
        {
            routes.Add(new KeyValuePair<string, Action<HttpListenerContext, string>>(path, handler));
        }

        void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { if (listener.IsListening) continue; return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            try
            {
                foreach (var route in routes)
                {
                    if (path == route.Key || (route.Key.EndsWith("/") && path.StartsWith(route.Key, StringComparison.Ordinal)))
                    {
                        route.Value(context, path.Substring(Math.Min(route.Key.Length, path.Length)));
                        return;
                    }
                }
                Console.WriteLine("[server] " + context.Request.HttpMethod + " " + path + " -> 404");
                Send(context, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("not found\n"));
            }
            catch (Exception ex)
            {
                Console.WriteLine("[server] " + context.Request.HttpMethod + " " + path + " failed: " + ex.Message);
                try { Send(context, 500, "text/xml; charset=utf-8", Envelope(new XElement(Soap + "Fault", new XElement("faultcode", "s:Server"), new XElement("faultstring", ex.Message)))); }
                catch (Exception) { }
            }
        }

        internal static void Send(HttpListenerContext context, int status, string type, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        // SOAP 1.1: the operation is the first element of the Body; the answer is <opResponse xmlns="http://tempuri.org/">.
        static void SoapCall(HttpListenerContext context, Dictionary<string, Func<XElement, XElement>> operations)
        {
            if (context.Request.HttpMethod != "POST") { Send(context, 405, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("POST a SOAP 1.1 envelope\n")); return; }
            XElement request = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
            Func<XElement, XElement> operation;
            if (!operations.TryGetValue(request.Name.LocalName, out operation)) throw new InvalidOperationException("unknown operation " + request.Name.LocalName);
            Send(context, 200, "text/xml; charset=utf-8", Envelope(operation(request)));
        }

        static byte[] Envelope(XElement content)
        {
            XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", content));
            return Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
        }

        // Response fields as name/value pairs, in order: null is left out, byte[] is base64, string[] is an ArrayOfString.
        static XElement Answer(string operation, params object[] fields)
        {
            XElement answer = new XElement(Tns + (operation + "Response"));
            for (int i = 0; i + 1 < fields.Length; i += 2)
            {
                object value = fields[i + 1];
                if (value == null) continue;
                if (value is byte[]) value = Convert.ToBase64String((byte[])value);
                else if (value is string[]) value = ((string[])value).Select(s => new XElement(Tns + "string", s));
                answer.Add(new XElement(Tns + (string)fields[i], value));
            }
            return answer;
        }

        static string Str(XElement request, string name)
        {
            XElement field = request.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            return field == null ? null : field.Value;
        }

        static byte[] Bytes(XElement request, string name)
        {
            string value = Str(request, name);
            return value == null ? null : Convert.FromBase64String(value);
        }

        static T Log<T>(string line, T result)
        {
            Console.WriteLine("[server] " + line);
            return result;
        }

        // A file name only: no folders, no control characters.
        static string SafeName(string name, string fallback)
        {
            name = (name ?? "").Replace('\\', '/');
            name = new string(name.Substring(name.LastIndexOf('/') + 1).Where(c => !char.IsControl(c) && c != '"' && c != ':').ToArray()).Trim();
            return name == "" || name == "." || name == ".." ? fallback : name;
        }

        bool Mail(string operation, string from, string to, string cc, string subject, string message, byte[] data, string filename)
        {
            string file = SafeName(filename, "attachment");
            string note = "";
            if (data != null && file.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) && !Encoding.ASCII.GetString(data, 0, Math.Min(4, data.Length)).Equals("%PDF"))
            {
                // The app sends the JPEG or ZIP of JPEGs with a .pdf name and the mail service makes the PDF.
                int pages;
                try { data = MakePdf(data, out pages); }
                catch (Exception ex) { Console.WriteLine("[server] mailer." + operation + " to=" + to + " attachment=" + file + " -> false: " + ex.Message); return false; }
                note = ", made into a PDF of " + pages + (pages == 1 ? " page" : " pages");
            }
            string outbox = Path.Combine(folder, "outbox");
            Directory.CreateDirectory(outbox);
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture) + "-" + Interlocked.Increment(ref mails).ToString("D3", CultureInfo.InvariantCulture) + ".eml";
            string boundary = "=_handScan_" + Guid.NewGuid().ToString("N");
            StringBuilder eml = new StringBuilder();
            Header(eml, "From", from);
            Header(eml, "To", to);
            if (!string.IsNullOrEmpty(cc)) Header(eml, "Cc", cc);
            Header(eml, "Subject", subject);
            eml.Append("Date: ").Append(DateTime.UtcNow.ToString("r", CultureInfo.InvariantCulture)).Append("\r\n");
            eml.Append("Message-ID: <").Append(Guid.NewGuid().ToString("N")).Append("@127.0.0.1>\r\n");
            eml.Append("MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
            eml.Append("--").Append(boundary).Append("\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n");
            eml.Append(Regex.Replace(message ?? "", "\r\n|\r|\n", "\r\n")).Append("\r\n");
            if (data != null)
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                string type = ext == ".jpg" || ext == ".jpeg" ? "image/jpeg" : ext == ".zip" ? "application/zip" : ext == ".pdf" ? "application/pdf" : "application/octet-stream";
                string param = file.All(c => c < 128) ? "filename=\"" + file + "\"" : "filename*=utf-8''" + Uri.EscapeDataString(file);
                eml.Append("--").Append(boundary).Append("\r\nContent-Type: ").Append(type).Append("; ").Append(param.Replace("filename", "name"));
                eml.Append("\r\nContent-Transfer-Encoding: base64\r\nContent-Disposition: attachment; ").Append(param).Append("\r\n\r\n");
                eml.Append(Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            }
            eml.Append("--").Append(boundary).Append("--\r\n");
            File.WriteAllText(Path.Combine(outbox, name), eml.ToString(), new UTF8Encoding(false));
            Console.WriteLine("[server] mailer." + operation + " to=" + to + (string.IsNullOrEmpty(cc) ? "" : " cc=" + cc)
                + (data == null ? " no attachment" : " attachment=" + file + " (" + data.Length + " bytes" + note + ")") + " -> outbox/" + name);
            return true;
        }

        static void Header(StringBuilder eml, string name, string value)
        {
            value = Regex.Replace(value ?? "", "[\r\n]+", " ");
            if (value.Any(c => c >= 128)) value = "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(value)) + "?=";
            eml.Append(name).Append(": ").Append(value).Append("\r\n");
        }

        string Pdfdwn(byte[] data, string filename)
        {
            string name = Path.ChangeExtension(SafeName(filename, "document"), ".pdf");
            try
            {
                int pages;
                byte[] pdf = MakePdf(data, out pages);
                Directory.CreateDirectory(Path.Combine(folder, "pdf"));
                File.WriteAllBytes(Path.Combine(folder, "pdf", name), pdf);
                Console.WriteLine("[server] mailer.pdfdwn " + filename + " -> " + name + " (" + pages + (pages == 1 ? " page)" : " pages)"));
                return name;
            }
            catch (Exception ex)
            {
                // No result: the app sees no .pdf name and reports the failure.
                Console.WriteLine("[server] mailer.pdfdwn " + filename + " -> failed: " + ex.Message);
                return null;
            }
        }

        // One page per picture, the page the size of the picture (a pixel a point). The data is one JPEG or a ZIP
        // of JPEGs (each .jpg entry in name order, numbers compared as numbers).
        static byte[] MakePdf(byte[] data, out int pages)
        {
            if (data == null || data.Length == 0) throw new InvalidDataException("no data");
            List<byte[]> pictures = new List<byte[]>();
            if (data.Length > 1 && data[0] == 'P' && data[1] == 'K')
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries
                        .Where(e => e.Name.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) || e.Name.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase))
                        .OrderBy(e => Regex.Replace(e.FullName, "[0-9]+", m => m.Value.PadLeft(12, '0')), StringComparer.Ordinal))
                    {
                        MemoryStream picture = new MemoryStream();
                        using (Stream stream = entry.Open()) stream.CopyTo(picture);
                        pictures.Add(picture.ToArray());
                    }
                }
                if (pictures.Count == 0) throw new InvalidDataException("no .jpg in the ZIP");
            }
            else
            {
                pictures.Add(data);
            }
            using (PdfDocument document = new PdfDocument())
            {
                foreach (byte[] picture in pictures)
                {
                    using (XImage image = XImage.FromStream(new MemoryStream(picture)))
                    {
                        PdfPage page = document.AddPage();
                        page.Width = XUnit.FromPoint(image.PixelWidth);
                        page.Height = XUnit.FromPoint(image.PixelHeight);
                        using (XGraphics graphics = XGraphics.FromPdfPage(page))
                        {
                            graphics.DrawImage(image, 0, 0, image.PixelWidth, image.PixelHeight);
                        }
                    }
                }
                MemoryStream output = new MemoryStream();
                document.Save(output, false);
                pages = pictures.Count;
                return output.ToArray();
            }
        }

        void ServePdf(HttpListenerContext context, string rest)
        {
            string name = SafeName(rest, "");
            string path = Path.Combine(folder, "pdf", name);
            if (context.Request.HttpMethod != "GET" || name != rest || !name.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) || !File.Exists(path))
            {
                Console.WriteLine("[server] GET mailer/pdf/" + rest + " -> 404");
                Send(context, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("not found\n"));
                return;
            }
            byte[] pdf = File.ReadAllBytes(path);
            Console.WriteLine("[server] GET mailer/pdf/" + name + " -> " + pdf.Length + " bytes");
            Send(context, 200, "application/pdf", pdf);
        }
    }
}
