// The editor's string table (strings.get, ids from image.xaml.cs); each string is chosen from its uses.
using System;

namespace handScan
{
    internal static class strings
    {
        /// <summary>
        /// Ids are neither ordered nor contiguous, and an id that is not listed throws
        /// ArgumentOutOfRangeException, so the result is never null. Several ids give the same text
        /// (".jpg", "attach", the settingsui cloud page). Changing the text of one id leaves the
        /// uses of the others as they are.
        /// </summary>
        internal static string get(int id)
        {
            switch (id)
            {
                // pages
                case 279: return "/about.xaml"; // "buy": the about page offers the full version (no license page)
                case 8104: return "/scan.xaml";
                case 8315: return "/about.xaml"; // ad page: there is none (only when an ad was downloaded)
                case 8841: return "/settingsui.xaml?save_dest=1"; // settingsui opens its cloud pivot for this key
                case 6642: return "/settingsui.xaml?save_dest=1";
                case 3924: return "import";

                // settings (keys and values of settingsui)
                case 1781: return "save_dest";
                case 1792: return "none";
                case 1795: return "yes"; // also the SkyDrive value of save_dest: settingsui writes it for SkyDrive
                case 1798: return "dropbox";
                case 1868: return "dropbox_dir"; // settingsui keeps the upload folder of either service here
                case 12696: return "Documents";
                case 2052: return "thumb_res";
                case 2117: return "logging"; // crop right after a scan
                case 2132: return "optimize";
                case 2149: return "zoom"; // crop zoom: on while not empty
                case 1401: return "timer"; // settingsui's only free text setting: the date/time pattern of new names
                case 2257: return "dropbox_token";
                case 2272: return "dropbox_identifier";
                case 2195: return "YOUR_DROPBOX_APP_KEY";
                case 2226: return "YOUR_DROPBOX_APP_SECRET";
                case 8341: return "ink";
                case 8087: return "email_to";
                case 8438: return "email_from";
                case 8742: return "emails_sent";

                // documents and files
                case 2071: return "bkg"; // the signature document
                case 8608: return "bkg/";
                case 8786: return "bkg/*.jpg";
                case 8332: return "editor/"; // App.editor + "/"
                case 2387: return "/";
                case 2390: return ".jpg";
                case 8681: return ".jpg";
                case 2399: return "/thumb.jpg";
                case 6506: return "/*";
                case 6511: return "handyscan"; // attachment name when the document has none
                case 8633: return "attach";
                case 8646: return "attach/*";
                case 8663: return "attach/";
                case 8690: return "attach";
                // In the C# literal the doubled backslash stands for one, so the expression sees
                // \.jpg$: a literal dot, with ".jpg" matched only at the end of the name.
                case 8705: return "\\.jpg$"; // zip file filter (regular expression)
                case 2422: return "attach.zip";
                case 2448: return ".zip";
                case 8832: return ".pdf";
                case 8678: return "_";
                // Not cached: every call asks ConfiguredAddress again and builds the address anew.
                case 12715: return PdfAddress();

                // file names
                case 2526: return "\\";
                case 8760: return ":";
                case 8763: return "*";
                case 2712: return "[name]"; // where the name goes in the pattern
                case 8766: return "####"; // stand-in that DateTime.ToString leaves as it is

                // text
                case 2540: return "?";
                case 5616: return " - ";
                case 8421: return " (";
                case 8426: return "0";
                case 8431: return " x ";
                case 5582: return ")";
                case 8757: return "!";
                case 8720: return "@";
                case 8217: return "The four corners do not form a page.";
                case 8821: return "x";
                case 8824: return "\u2713";
                // The same check mark as 8824 with a trailing space; the two ids are not
                // interchangeable.
                case 8827: return "\u2713 ";
                case 11743: return "\n";
                case 8290: return "docname";
                case 8723: return "email";
                case 8125: return "chooserStarted";
                case 8775: return "signPicker";
                case 7172: return "addButton"; // the view's app-bar button for adding a page, shown once there are two pages
                case 8563: return "text";
                case 8601: return "sign";
                case 8570: return "Courier New";
                case 8593: return "#";
                case 8596: return "";

                // text sizes
                case 8516: return "10";
                case 8521: return "20";
                case 8526: return "30";
                case 8531: return "40";
                case 8536: return "50";
                case 8541: return "60";
                case 8546: return "70";
                case 8551: return "80"; // also the default ink threshold
                case 8556: return "100";

                // colours and images
                case 8950: return "PhoneAccentColor";
                case 8983: return "#000000";
                case 8998: return "#0000FF";
                case 9013: return "#FF0000";
                case 9028: return "#008000";
                case 9043: return "#FFFFFF";
                case 9058: return "#FFFF00";
                case 9073: return "#FFA500";
                case 9088: return "#800080";
                case 9103: return "#808080";
                case 8162: return "/images/ok.png";
                case 8361: return "/images/email.png";
                case 8390: return "/images/cloud.png";
                case 8457: return "/images/delete.png";
                case 12661: return "/images/camera.png";
                case 8886: return "/images/bw.png";
                case 8913: return "/images/minus.png";
            }
            throw new ArgumentOutOfRangeException("id", id, "No such string.");
        }

        // The mail service serves its PDFs at /mailer/pdf/ of the host that the mail endpoint names.
        private static string PdfAddress()
        {
            Uri mailer = handScan.ws.appSoapClient.ConfiguredAddress("mailer.wserverSoap").Uri;
            // GetLeftPart(Authority) keeps the scheme, host and any port and drops the endpoint's
            // path, query and fragment. The PDF folder therefore sits at the root of that host,
            // whatever path the endpoint has.
            return mailer.GetLeftPart(UriPartial.Authority) + "/mailer/pdf/";
        }
    }
}
