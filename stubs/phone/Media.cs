// Stand-in for the Windows Phone 7.1 SDK (System.Windows.Media, Imaging, Animation, Microsoft.Phone.PictureDecoder):
// brushes and transforms keep their values; pictures keep real pixels, decoded and encoded by SkiaSharp.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Media.Imaging;
using SkiaSharp;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }
        public override string ToString() { return "#" + A.ToString("X2") + R.ToString("X2") + G.ToString("X2") + B.ToString("X2"); }
    }

    public static class Colors
    {
        public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
        public static Color White { get { return Color.FromArgb(255, 255, 255, 255); } }
        public static Color Gray { get { return Color.FromArgb(255, 128, 128, 128); } }
        public static Color Red { get { return Color.FromArgb(255, 255, 0, 0); } }
        public static Color Green { get { return Color.FromArgb(255, 0, 128, 0); } }
        public static Color Blue { get { return Color.FromArgb(255, 0, 0, 255); } }
        public static Color Yellow { get { return Color.FromArgb(255, 255, 255, 0); } }
        public static Color Transparent { get { return Color.FromArgb(0, 255, 255, 255); } }
    }

    public class Brush : DependencyObject
    {
        public double Opacity { get; set; } = 1;
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush() { }
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
        public Stretch Stretch { get; set; }
    }

    public class ImageSource : DependencyObject { }

    public enum Stretch { None, Fill, Uniform, UniformToFill }
    public enum TextWrapping { NoWrap, Wrap }

    public class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }
        public string Source { get; private set; }
    }

    public struct FontWeight { internal int weight; }
    public static class FontWeights
    {
        public static FontWeight Normal { get { return new FontWeight { weight = 400 }; } }
        public static FontWeight Bold { get { return new FontWeight { weight = 700 }; } }
    }

    public class PointCollection : Collection<Point> { }

    public class GeneralTransform : DependencyObject
    {
        public virtual Point Transform(Point point) { return point; }
    }

    public class Transform : GeneralTransform { }

    public class TranslateTransform : Transform
    {
        public double X { get; set; }
        public double Y { get; set; }
        public override Point Transform(Point p) { return new Point(p.X + X, p.Y + Y); }
    }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public override Point Transform(Point p) { return new Point(CenterX + (p.X - CenterX) * ScaleX, CenterY + (p.Y - CenterY) * ScaleY); }
    }

    public class RotateTransform : Transform
    {
        public double Angle { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public override Point Transform(Point p)
        {
            double a = Angle * Math.PI / 180, x = p.X - CenterX, y = p.Y - CenterY;
            return new Point(CenterX + x * Math.Cos(a) - y * Math.Sin(a), CenterY + x * Math.Sin(a) + y * Math.Cos(a));
        }
    }

    public class CompositeTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double Rotation { get; set; }
        public double TranslateX { get; set; }
        public double TranslateY { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public override Point Transform(Point p)
        {
            p = new ScaleTransform { ScaleX = ScaleX, ScaleY = ScaleY, CenterX = CenterX, CenterY = CenterY }.Transform(p);
            p = new RotateTransform { Angle = Rotation, CenterX = CenterX, CenterY = CenterY }.Transform(p);
            return new Point(p.X + TranslateX, p.Y + TranslateY);
        }
    }

    [ContentProperty("Children")]
    public class TransformGroup : Transform
    {
        public Collection<Transform> Children { get; } = new Collection<Transform>();
        public override Point Transform(Point p)
        {
            foreach (Transform t in Children) p = t.Transform(p);
            return p;
        }
    }
}

namespace System.Windows.Media.Animation
{
    public struct RepeatBehavior
    {
        private bool forever;
        public static RepeatBehavior Forever { get { return new RepeatBehavior { forever = true }; } }
    }

    // no animation: Begin ends at once (unless it repeats forever) and raises Completed from the dispatcher
    [ContentProperty("Children")]
    public class Storyboard : DependencyObject
    {
        public Collection<DependencyObject> Children { get; } = new Collection<DependencyObject>();
        private bool running;
        public RepeatBehavior RepeatBehavior { get; set; }
        public event EventHandler Completed;

        public void Begin()
        {
            running = true;
            if (RepeatBehavior.Equals(RepeatBehavior.Forever)) return;
            Deployment.Current.Dispatcher.BeginInvoke(() => { if (running && Completed != null) Completed(this, EventArgs.Empty); });
        }
        public void Stop() { running = false; }
        public void Pause() { }
        public void Resume() { }
    }
}

namespace System.Windows.Media.Imaging
{
    public enum BitmapCreateOptions { None, DelayCreation, IgnoreImageCache, BackgroundCreation }

    public class BitmapSource : ImageSource
    {
        internal int[] pixels = new int[0];
        public int PixelWidth { get; internal set; }
        public int PixelHeight { get; internal set; }

        public void SetSource(Stream streamSource)
        {
            MemoryStream m = new MemoryStream();
            streamSource.CopyTo(m);
            using (SKBitmap b = SKBitmap.Decode(m.ToArray()))
            {
                if (b == null) throw new Exception("The picture could not be decoded.");
                FromSkia(b);
            }
        }

        internal void FromSkia(SKBitmap b)
        {
            using (SKBitmap c = b.ColorType == SKColorType.Bgra8888 && b.AlphaType == SKAlphaType.Premul ? null : b.Copy(SKColorType.Bgra8888))
            {
                SKBitmap s = c ?? b;
                PixelWidth = s.Width;
                PixelHeight = s.Height;
                pixels = new int[s.Width * s.Height];
                System.Runtime.InteropServices.Marshal.Copy(s.GetPixels(), pixels, 0, pixels.Length);
            }
        }

        internal SKBitmap ToSkia()
        {
            SKBitmap b = new SKBitmap(new SKImageInfo(PixelWidth, PixelHeight, SKColorType.Bgra8888, SKAlphaType.Premul));
            System.Runtime.InteropServices.Marshal.Copy(pixels, 0, b.GetPixels(), pixels.Length);
            return b;
        }
    }

    public class BitmapImage : BitmapSource
    {
        public BitmapImage() { }
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
            Stream s = Xaml.OpenResource(uriSource.OriginalString);
            if (s != null) using (s) try { SetSource(s); } catch { }
        }
        public Uri UriSource { get; set; }
        public BitmapCreateOptions CreateOptions { get; set; }
    }

    public class WriteableBitmap : BitmapSource
    {
        public WriteableBitmap(int pixelWidth, int pixelHeight)
        {
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
            pixels = new int[pixelWidth * pixelHeight];
        }

        public WriteableBitmap(BitmapSource source)
        {
            PixelWidth = source.PixelWidth;
            PixelHeight = source.PixelHeight;
            pixels = (int[])source.pixels.Clone();
        }

        public int[] Pixels { get { return pixels; } }
        public void Invalidate() { }
    }

    public static class Extensions
    {
        public static void SaveJpeg(this WriteableBitmap wbmp, Stream targetStream, int targetWidth, int targetHeight, int orientation, int quality)
        {
            using (SKBitmap b = wbmp.ToSkia())
            using (SKBitmap r = targetWidth == b.Width && targetHeight == b.Height ? null : b.Resize(new SKImageInfo(targetWidth, targetHeight), SKSamplingOptions.Default))
            using (SKData d = (r ?? b).Encode(SKEncodedImageFormat.Jpeg, quality < 0 ? 100 : quality))
                d.SaveTo(targetStream);
        }

        public static void LoadJpeg(this WriteableBitmap wbmp, Stream sourceStream)
        {
            wbmp.SetSource(sourceStream);
        }
    }
}

namespace Microsoft.Phone
{
    public static class PictureDecoder
    {
        public static WriteableBitmap DecodeJpeg(Stream source)
        {
            WriteableBitmap w = new WriteableBitmap(0, 0);
            w.SetSource(source);
            return w;
        }

        public static WriteableBitmap DecodeJpeg(Stream source, int maxPixelWidth, int maxPixelHeight)
        {
            WriteableBitmap w = DecodeJpeg(source);
            double k = Math.Min(1.0, Math.Min((double)maxPixelWidth / w.PixelWidth, (double)maxPixelHeight / w.PixelHeight));
            if (k >= 1) return w;
            using (SKBitmap b = w.ToSkia())
            using (SKBitmap r = b.Resize(new SKImageInfo(Math.Max(1, (int)(w.PixelWidth * k)), Math.Max(1, (int)(w.PixelHeight * k))), SKSamplingOptions.Default))
                w.FromSkia(r);
            return w;
        }
    }
}
