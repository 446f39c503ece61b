// The editor's string table (A.XB.B, ids from image.xaml.cs) and its perspective warp (A.K), both missing from the decompiled build; each string is chosen from its uses.
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace A
{
    internal static class XB
    {
        internal static string B(int id)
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
                case 8705: return "\\.jpg$"; // zip file filter (regular expression)
                case 2422: return "attach.zip";
                case 2448: return ".zip";
                case 8832: return ".pdf";
                case 8678: return "_";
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
            return mailer.GetLeftPart(UriPartial.Authority) + "/mailer/pdf/";
        }
    }

    // Perspective warp: the editor sets the picture with B(bitmap), then B(topLeft, topRight, bottomLeft, bottomRight, w, h)
    // gives the quadrilateral of the picture made straight into a w x h picture.
    internal sealed class K
    {
        private WriteableBitmap source;

        public void B(WriteableBitmap bitmap)
        {
            source = bitmap;
        }

        public WriteableBitmap B(Point topLeft, Point topRight, Point bottomLeft, Point bottomRight, int width, int height)
        {
            if (source == null)
            {
                throw new InvalidOperationException("No picture.");
            }
            if (width < 1 || height < 1)
            {
                throw new ArgumentException("The size must be positive.");
            }
            double[] h = Solve(new double[,]
            {
                { 0, 0, topLeft.X, topLeft.Y },
                { width, 0, topRight.X, topRight.Y },
                { 0, height, bottomLeft.X, bottomLeft.Y },
                { width, height, bottomRight.X, bottomRight.Y }
            });
            int sourceWidth = source.PixelWidth;
            int sourceHeight = source.PixelHeight;
            int[] pixels = source.Pixels;
            WriteableBitmap result = new WriteableBitmap(width, height);
            int[] target = result.Pixels;
            for (int v = 0; v < height; v++)
            {
                double y = v + 0.5;
                for (int u = 0; u < width; u++)
                {
                    double x = u + 0.5;
                    double w = h[6] * x + h[7] * y + 1;
                    if (w <= 0)
                    {
                        throw new InvalidOperationException("The corners do not form a convex area.");
                    }
                    double sx = (h[0] * x + h[1] * y + h[2]) / w - 0.5;
                    double sy = (h[3] * x + h[4] * y + h[5]) / w - 0.5;
                    target[u + v * width] = Sample(pixels, sourceWidth, sourceHeight, sx, sy);
                }
            }
            result.Invalidate();
            return result;
        }

        // Solves the homography (h33 = 1) that sends each (u, v) of the four rows to its (x, y).
        private static double[] Solve(double[,] pairs)
        {
            double[,] m = new double[8, 9];
            for (int i = 0; i < 4; i++)
            {
                double u = pairs[i, 0];
                double v = pairs[i, 1];
                double x = pairs[i, 2];
                double y = pairs[i, 3];
                double[] rowX = { u, v, 1, 0, 0, 0, -u * x, -v * x, x };
                double[] rowY = { 0, 0, 0, u, v, 1, -u * y, -v * y, y };
                for (int j = 0; j < 9; j++)
                {
                    m[2 * i, j] = rowX[j];
                    m[2 * i + 1, j] = rowY[j];
                }
            }
            for (int col = 0; col < 8; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < 8; row++)
                {
                    if (Math.Abs(m[row, col]) > Math.Abs(m[pivot, col]))
                    {
                        pivot = row;
                    }
                }
                if (Math.Abs(m[pivot, col]) < 1e-12)
                {
                    throw new InvalidOperationException("The corners do not form an area.");
                }
                for (int j = 0; j < 9; j++)
                {
                    double swap = m[col, j];
                    m[col, j] = m[pivot, j];
                    m[pivot, j] = swap;
                }
                for (int row = 0; row < 8; row++)
                {
                    if (row != col && m[row, col] != 0)
                    {
                        double factor = m[row, col] / m[col, col];
                        for (int j = col; j < 9; j++)
                        {
                            m[row, j] -= factor * m[col, j];
                        }
                    }
                }
            }
            double[] h = new double[8];
            for (int i = 0; i < 8; i++)
            {
                h[i] = m[i, 8] / m[i, i];
            }
            return h;
        }

        // Bilinear sample of the (premultiplied) ARGB pixels at pixel coordinates (x, y), the edges held.
        private static int Sample(int[] pixels, int width, int height, double x, double y)
        {
            x = Math.Max(0, Math.Min(width - 1, x));
            y = Math.Max(0, Math.Min(height - 1, y));
            int x0 = (int)x;
            int y0 = (int)y;
            int x1 = Math.Min(x0 + 1, width - 1);
            int y1 = Math.Min(y0 + 1, height - 1);
            double fx = x - x0;
            double fy = y - y0;
            int p00 = pixels[x0 + y0 * width];
            int p10 = pixels[x1 + y0 * width];
            int p01 = pixels[x0 + y1 * width];
            int p11 = pixels[x1 + y1 * width];
            int result = 0;
            for (int shift = 0; shift < 32; shift += 8)
            {
                double top = ((p00 >> shift) & 255) * (1 - fx) + ((p10 >> shift) & 255) * fx;
                double bottom = ((p01 >> shift) & 255) * (1 - fx) + ((p11 >> shift) & 255) * fx;
                int channel = (int)(top * (1 - fy) + bottom * fy + 0.5);
                result |= Math.Min(255, channel) << shift;
            }
            return result;
        }
    }
}
