/*
 * Represents one scanned page: its number, size and colour settings, a JPEG image in isolated
 * storage, a cached thumbnail and a list of drawn overlays. A page is built either fresh or from a
 * page XML element, and info writes the same attributes back. The edited flag picks whether images
 * are read from the App.editor folder or the App.document folder. New images are always written to
 * App.editor on a thread-pool thread, which also clears the cached thumbnail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Microsoft.Phone;

namespace handScan
{
  public sealed class page
  {
    /// <summary>
    /// Overlays read from the drawings element; info writes them back in list order.
    /// </summary>
    public List<page._drawing> drawings = new List<page._drawing>();
    private BitmapImage _thumb;
    /// <summary>
    /// True when the current image lives under App.editor; set by the first constructor and by
    /// every image write, and cleared by pages.Save.
    /// </summary>
    public bool edited;
    /// <summary>
    /// Pixel width; 0 means unknown, in which case RAW fills both dimensions from the decoded JPEG
    /// and thumb falls back to a 100 by 100 decode.
    /// </summary>
    public int width;
    public int height;
    /// <summary>
    /// Byte length of the last JPEG written by setImage; pages.Save sums these in kilobytes.
    /// </summary>
    public int size;
    public int colorMode;
    public int ink;
    public int rotate;
    private int _num;

    /// <summary>
    /// A new page is marked edited, so its image is looked up under App.editor.
    /// </summary>
    public page(int num, int rotate, int _width, int _height)
    {
      this.num = num;
      this.rotate = rotate;
      this.width = _width;
      this.height = _height;
      this.edited = true;
    }

    /// <summary>
    /// The num attribute and the rotate attribute of extra are required and throw when missing;
    /// width, height, size and color default to 0, and ink to 80.
    /// </summary>
    public page(XElement xElement)
    {
      this.num = System.Convert.ToInt32(xElement.Attribute("num").Value);
      this.width = xElement.Attribute("width") != null ? (int) xElement.Attribute("width") : 0;
      this.height = xElement.Attribute("height") != null ? (int) xElement.Attribute("height") : 0;
      this.size = xElement.Attribute("size") != null ? (int) xElement.Attribute("size") : 0;
      this.colorMode = xElement.Attribute("color") != null ? (int) xElement.Attribute("color") : 0;
      this.ink = xElement.Attribute("ink") != null ? (int) xElement.Attribute("ink") : 80;
      XElement xelement = xElement.Element("drawings");
      // Descendants finds drawing elements at any depth below drawings, in document order.
      if (xelement != null)
        xelement.Descendants("drawing").ToList<XElement>().ForEach(new System.Action<XElement>(this.parseDrawing));
      this.rotate = System.Convert.ToInt32(xElement.Element("extra").Attribute("rotate").Value);
    }

    public int num
    {
      get
      {
        return this._num;
      }
      set
      {
        this._num = value;
      }
    }

    /// <summary>
    /// The getter decodes the full JPEG synchronously and throws if the file is missing. The setter
    /// updates the dimensions at once but writes the file in the background, so the file and thumb
    /// can briefly lag behind.
    /// </summary>
    public WriteableBitmap RAW
    {
      get
      {
        Stream jpegStream = new IsolatedStorageFileStream((this.edited ? App.editor : App.document) + '/' + this.num.ToString() + ".jpg", FileMode.Open, App.store);
        WriteableBitmap original;
        try
        {
          original = PictureDecoder.DecodeJpeg(jpegStream);
        }
        finally
        {
          jpegStream.Close();
        }
        // Dimensions come from the decoded image only while width is still 0.
        if (this.width == 0)
        {
          this.width = original.PixelWidth;
          this.height = original.PixelHeight;
        }
        return original;
      }
      set
      {
        this.width = value.PixelWidth;
        this.height = value.PixelHeight;
        this.edited = true;
        ThreadPool.QueueUserWorkItem(new WaitCallback(state =>
        {
          using (IsolatedStorageFileStream stream = App.store.CreateFile(App.editor + "/" + this.num.ToString() + ".jpg"))
            value.SaveJpeg(stream, this.width, this.height, 0, -1);
          // Clearing the cache makes the next thumb read decode the newly written file.
          this._thumb = null;
          GC.Collect();
        }));
      }
    }

    /// <summary>
    /// One-based position of this page in App.PAGES, found with IndexOf; if IndexOf returns -1 the
    /// result is 0.
    /// </summary>
    public int pagenum
    {
      get
      {
        return App.PAGES.IndexOf(this) + 1;
      }
    }

    /// <summary>
    /// Built once and cached; returns null while the JPEG does not exist and tries again on each
    /// read.
    /// </summary>
    public ImageSource thumb
    {
      get
      {
        if (this._thumb == null)
        {
          BitmapImage bitmapImage = new BitmapImage();
          MemoryStream memoryStream = new MemoryStream();
          if (App.store.FileExists((this.edited ? App.editor : App.document) + '/' + this.num.ToString() + ".jpg"))
          {
            using (IsolatedStorageFileStream storeToInStream = new IsolatedStorageFileStream((this.edited ? App.editor : App.document) + '/' + this.num.ToString() + ".jpg", FileMode.Open, App.store))
            {
              // Decodes 100 pixels wide with the height scaled by the stored aspect ratio, e.g. a
              // 2000 by 3000 page gives 100 by 150, with integer division truncating.
              WriteableBitmap writeableBitmap = this.width != 0 ? PictureDecoder.DecodeJpeg(storeToInStream, 100, this.height * 100 / this.width) : PictureDecoder.DecodeJpeg(storeToInStream, 100, 100);
              // BitmapImage is filled from a stream, so the small bitmap is re-encoded into memory
              // and the stream is rewound before SetSource.
              writeableBitmap.SaveJpeg(memoryStream, writeableBitmap.PixelWidth, writeableBitmap.PixelHeight, 0, -1);
            }
            memoryStream.Seek(0L, SeekOrigin.Begin);
            bitmapImage.SetSource(memoryStream);
            memoryStream.Close();
            this._thumb = bitmapImage;
          }
        }

        return this._thumb;
      }
    }

    /// <summary>
    /// Unlike the RAW setter, this creates the App.editor folder if needed and records the saved
    /// byte length in size. Dimensions and edited change immediately, the file and size only when
    /// the queued work finishes.
    /// </summary>
    public void setImage(WriteableBitmap original)
    {
      if (!App.store.DirectoryExists(App.editor))
        App.store.CreateDirectory(App.editor);
      this.edited = true;
      this.width = original.PixelWidth;
      this.height = original.PixelHeight;
      ThreadPool.QueueUserWorkItem(new WaitCallback(state =>
      {
        using (IsolatedStorageFileStream stream = App.store.CreateFile(App.editor + "/" + this.num.ToString() + ".jpg"))
        {
          original.SaveJpeg(stream, this.width, this.height, 0, -1);
          this.size = (int) stream.Length;
        }
        this._thumb = null;
        // Two collections with finalizers drained between them, so objects freed only after
        // finalization are reclaimed too.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
      }));
    }

    /// <summary>
    /// Every attribute is required and a missing one throws, failing the whole page constructor.
    /// Doubles use the current culture, as does ToString in info.
    /// </summary>
    private void parseDrawing(XElement xElement)
    {
      this.drawings.Add(new page._drawing()
      {
        type = xElement.Attribute("type").Value,
        X1 = System.Convert.ToDouble(xElement.Attribute("X1").Value),
        X2 = System.Convert.ToDouble(xElement.Attribute("X2").Value),
        Y1 = System.Convert.ToDouble(xElement.Attribute("Y1").Value),
        Y2 = System.Convert.ToDouble(xElement.Attribute("Y2").Value),
        pen = System.Convert.ToDouble(xElement.Attribute("pen").Value),
        color = this.parseColor(xElement.Attribute("color").Value),
        text = xElement.Attribute("text").Value
      });
    }

    /// <summary>
    /// Keeps the low 24 bits of the hex value as red, green and blue and forces alpha to 255;
    /// '#FF336699' gives r 51, g 102, b 153, matching the #AARRGGBB text of Color.ToString in info.
    /// </summary>
    private Color parseColor(string hexvalue)
    {
      int rgb = System.Convert.ToInt32(hexvalue.Replace("#", ""), 16);
      byte r = (byte) ((rgb & 16711680) >> 16);
      byte g = (byte) ((rgb & 65280) >> 8);
      byte b = (byte) (rgb & byte.MaxValue);
      return Color.FromArgb(255, r, g, b);
    }

    /// <summary>
    /// Produces the element the XML constructor reads; drawings is always added, empty when there
    /// are none, and rotate sits inside extra.
    /// </summary>
    public XElement info
    {
      get
      {
        XElement xelement = new XElement("drawings");
        if (this.drawings.Count > 0)
          xelement.Add(this.drawings.Select<page._drawing, XElement>(d => new XElement("drawing", new XAttribute("type", d.type), new XAttribute("X1", d.X1.ToString()), new XAttribute("X2", d.X2.ToString()), new XAttribute("Y1", d.Y1.ToString()), new XAttribute("Y2", d.Y2.ToString()), new XAttribute("color", d.color.ToString()), new XAttribute("pen", d.pen.ToString()), new XAttribute("text", d.text))));
        return new XElement("page", new XAttribute("num", this.num), new XAttribute("width", this.width), new XAttribute("height", this.height), new XAttribute("size", this.size), new XAttribute("color", this.colorMode), new XAttribute("ink", this.ink), new XElement("extra", new XAttribute("rotate", this.rotate)), xelement);
      }
    }

    /// <summary>
    /// Plain data for one overlay, stored as read with no checks.
    /// </summary>
    public sealed class _drawing
    {
      public string type;
      public double X1;
      public double X2;
      public double Y1;
      public double Y2;
      public string text;
      public Color color;
      public double pen;
    }
  }
}
