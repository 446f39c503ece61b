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
    public List<page._drawing> drawings = new List<page._drawing>();
    private BitmapImage _thumb;
    public bool edited;
    public int width;
    public int height;
    public int size;
    public int colorMode;
    public int ink;
    public int rotate;
    private int _num;

    public page(int num, int rotate, int _width, int _height)
    {
      this.num = num;
      this.rotate = rotate;
      this.width = _width;
      this.height = _height;
      this.edited = true;
    }

    public page(XElement xElement)
    {
      this.num = System.Convert.ToInt32(xElement.Attribute((XName) "num").Value);
      this.width = xElement.Attribute((XName) "width") != null ? (int) xElement.Attribute((XName) "width") : 0;
      this.height = xElement.Attribute((XName) "height") != null ? (int) xElement.Attribute((XName) "height") : 0;
      this.size = xElement.Attribute((XName) "size") != null ? (int) xElement.Attribute((XName) "size") : 0;
      this.colorMode = xElement.Attribute((XName) "color") != null ? (int) xElement.Attribute((XName) "color") : 0;
      this.ink = xElement.Attribute((XName) "ink") != null ? (int) xElement.Attribute((XName) "ink") : 80;
      XElement xelement = xElement.Element((XName) "drawings");
      if (xelement != null)
        xelement.Descendants((XName) "drawing").ToList<XElement>().ForEach(new System.Action<XElement>(this.parseDrawing));
      this.rotate = System.Convert.ToInt32(xElement.Element((XName) "extra").Attribute((XName) "rotate").Value);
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

    public WriteableBitmap RAW
    {
      get
      {
        Stream rgInData = (Stream) new IsolatedStorageFileStream((this.edited ? App.editor : App.document) + '/' + this.num.ToString() + ".jpg", FileMode.Open, App.store);
        WriteableBitmap original;
        try
        {
          original = PictureDecoder.DecodeJpeg(rgInData);
        }
        finally
        {
          rgInData.Close();
        }
        if (this.width == 0)
        {
          this.width = ((BitmapSource) original).PixelWidth;
          this.height = ((BitmapSource) original).PixelHeight;
        }
        return original;
      }
      set
      {
        this.width = ((BitmapSource) value).PixelWidth;
        this.height = ((BitmapSource) value).PixelHeight;
        this.edited = true;
        ThreadPool.QueueUserWorkItem(new WaitCallback(state =>
        {
          using (IsolatedStorageFileStream stream = App.store.CreateFile(App.editor + "/" + this.num.ToString() + ".jpg"))
            value.SaveJpeg((Stream) stream, this.width, this.height, 0, -1);
          this._thumb = (BitmapImage) null;
          GC.Collect();
        }));
      }
    }

    public int pagenum
    {
      get
      {
        return App.PAGES.IndexOf(this) + 1;
      }
    }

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
              WriteableBitmap writeableBitmap = this.width != 0 ? PictureDecoder.DecodeJpeg((Stream) storeToInStream, 100, this.height * 100 / this.width) : PictureDecoder.DecodeJpeg((Stream) storeToInStream, 100, 100);
              writeableBitmap.SaveJpeg((Stream) memoryStream, ((BitmapSource) writeableBitmap).PixelWidth, ((BitmapSource) writeableBitmap).PixelHeight, 0, -1);
            }
            memoryStream.Seek(0L, SeekOrigin.Begin);
            ((BitmapSource) bitmapImage).SetSource((Stream) memoryStream);
            memoryStream.Close();
            this._thumb = bitmapImage;
          }
        }

        return (ImageSource) this._thumb;
      }
    }

    public void setImage(WriteableBitmap original)
    {
      if (!App.store.DirectoryExists(App.editor))
        App.store.CreateDirectory(App.editor);
      this.edited = true;
      this.width = ((BitmapSource) original).PixelWidth;
      this.height = ((BitmapSource) original).PixelHeight;
      ThreadPool.QueueUserWorkItem(new WaitCallback(state =>
      {
        using (IsolatedStorageFileStream stream = App.store.CreateFile(App.editor + "/" + this.num.ToString() + ".jpg"))
        {
          original.SaveJpeg((Stream) stream, this.width, this.height, 0, -1);
          this.size = (int) stream.Length;
        }
        this._thumb = (BitmapImage) null;
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
      }));
    }

    private void parseDrawing(XElement xElement)
    {
      this.drawings.Add(new page._drawing()
      {
        type = xElement.Attribute((XName) "type").Value,
        X1 = System.Convert.ToDouble(xElement.Attribute((XName) "X1").Value),
        X2 = System.Convert.ToDouble(xElement.Attribute((XName) "X2").Value),
        Y1 = System.Convert.ToDouble(xElement.Attribute((XName) "Y1").Value),
        Y2 = System.Convert.ToDouble(xElement.Attribute((XName) "Y2").Value),
        pen = System.Convert.ToDouble(xElement.Attribute((XName) "pen").Value),
        color = this.parseColor(xElement.Attribute((XName) "color").Value),
        text = xElement.Attribute((XName) "text").Value
      });
    }

    private Color parseColor(string hexvalue)
    {
      int num = System.Convert.ToInt32(hexvalue.Replace("#", ""), 16);
      byte r = (byte) ((num & 16711680) >> 16);
      byte g = (byte) ((num & 65280) >> 8);
      byte num1 = (byte) (num & (int) byte.MaxValue);
      return Color.FromArgb((byte) 255, r, g, num1);
    }

    public XElement info
    {
      get
      {
        XElement xelement = new XElement((XName) "drawings");
        if (this.drawings.Count > 0)
          xelement.Add((object) this.drawings.Select<page._drawing, XElement>(d => new XElement((XName) "drawing", (object) new XAttribute((XName) "type", (object) d.type), (object) new XAttribute((XName) "X1", (object) d.X1.ToString()), (object) new XAttribute((XName) "X2", (object) d.X2.ToString()), (object) new XAttribute((XName) "Y1", (object) d.Y1.ToString()), (object) new XAttribute((XName) "Y2", (object) d.Y2.ToString()), (object) new XAttribute((XName) "color", (object) d.color.ToString()), (object) new XAttribute((XName) "pen", (object) d.pen.ToString()), (object) new XAttribute((XName) "text", (object) d.text))));
        return new XElement((XName) "page", (object) new XAttribute((XName) "num", (object) this.num), (object) new XAttribute((XName) "width", (object) this.width), (object) new XAttribute((XName) "height", (object) this.height), (object) new XAttribute((XName) "size", (object) this.size), (object) new XAttribute((XName) "color", (object) this.colorMode), (object) new XAttribute((XName) "ink", (object) this.ink), (object) new XElement((XName) "extra", (object) new XAttribute((XName) "rotate", (object) this.rotate)), (object) xelement);
      }
    }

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
