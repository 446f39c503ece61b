// Stand-in for the Windows Phone 7.1 SDK (System.Windows.Media, Imaging, Animation, Microsoft.Phone.PictureDecoder):
// brushes and transforms keep their values; pictures keep real pixels, decoded and encoded by SkiaSharp.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using SkiaSharp;

namespace System.Windows
{
    public class PropertyPath
    {
        public PropertyPath(string path) { Path = path; }
        public string Path { get; private set; }
    }
}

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
        public static Color Transparent { get { return Color.FromArgb(0, 255, 255, 255); } }
    }

    public class Brush : DependencyObject { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush() { }
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class ImageSource : DependencyObject { }

    public class VideoBrush : Brush { }

    public enum Stretch { None, Fill, Uniform, UniformToFill }
    public enum TextWrapping { NoWrap, Wrap }

    public class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }
        public string Source { get; private set; }
    }

    public class PointCollection : Collection<Point> { }

    public class Transform : DependencyObject { }

    public class TranslateTransform : Transform
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public class RotateTransform : Transform
    {
        public double Angle { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public class CompositeTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double TranslateX { get; set; }
        public double TranslateY { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    [ContentProperty("Children")]
    public class TransformGroup : Transform
    {
        public Collection<Transform> Children { get; } = new Collection<Transform>();
    }
}

namespace System.Windows.Media.Animation
{
    public struct RepeatBehavior
    {
        private bool forever;
        public static RepeatBehavior Forever { get { return new RepeatBehavior { forever = true }; } }
    }

    public class Timeline : DependencyObject
    {
        public bool AutoReverse { get; set; }
        public TimeSpan Duration { get; set; }
    }

    public class DoubleAnimation : Timeline
    {
        public double? From { get; set; }
        public double To { get; set; }
    }

    public class DiscreteObjectKeyFrame : DependencyObject
    {
        public object Value { get; set; }
        public TimeSpan KeyTime { get; set; }
    }

    [ContentProperty("KeyFrames")]
    public class ObjectAnimationUsingKeyFrames : Timeline
    {
        public Collection<DiscreteObjectKeyFrame> KeyFrames { get; } = new Collection<DiscreteObjectKeyFrame>();
    }

    // no animation: Begin sets the animations' last values at once (unless it repeats forever); one that
    // reverses holds its value over the set one until its time is up, then the start value; Completed is raised
    // from the dispatcher
    [ContentProperty("Children")]
    public class Storyboard : Timeline
    {
        internal Dictionary<string, object> scope;
        public Collection<Timeline> Children { get; } = new Collection<Timeline>();

        public static void SetTargetName(Timeline element, string name) { element.Set("Storyboard.TargetName", name); }
        public static void SetTargetProperty(Timeline element, PropertyPath path) { element.Set("Storyboard.TargetProperty", path); }
        private bool running;
        public RepeatBehavior RepeatBehavior { get; set; }
        public event EventHandler Completed;

        private readonly List<System.Windows.Threading.DispatcherTimer> reversing = new List<System.Windows.Threading.DispatcherTimer>();

        // beginning again starts over: the last run's timers no longer set the start value
        public void Begin()
        {
            running = true;
            reversing.ForEach(b => b.Stop());
            reversing.Clear();
            if (RepeatBehavior.Equals(RepeatBehavior.Forever)) return;
            foreach (Timeline t in Children)
            {
                object target;
                PropertyPath path = t.Get<PropertyPath>("Storyboard.TargetProperty");
                if (scope == null || path == null || !scope.TryGetValue(t.Get<string>("Storyboard.TargetName") ?? "", out target)) continue;
                System.Reflection.PropertyInfo p = target.GetType().GetProperty(path.Path);
                object value = t is DoubleAnimation ? ((DoubleAnimation)t).To : ((ObjectAnimationUsingKeyFrames)t).KeyFrames.Last().Value;
                if (p == null || value == null) continue;
                if (!AutoReverse)
                {
                    p.SetValue(target, Xaml.Convert(value, p.PropertyType));
                    continue;
                }
                object start = t is DoubleAnimation && ((DoubleAnimation)t).From != null ? ((DoubleAnimation)t).From : p.GetValue(target);
                DependencyObject animated = (DependencyObject)target;
                animated.animated[path.Path] = Xaml.Convert(value, p.PropertyType);
                System.Windows.Threading.DispatcherTimer back = new System.Windows.Threading.DispatcherTimer { Interval = t.Duration + t.Duration };
                back.Tick += (s, e) => { back.Stop(); animated.animated.Remove(path.Path); p.SetValue(target, start); };
                back.Start();
                reversing.Add(back);
            }
            // Completed comes at the dispatcher's next turn, not when the story ends as on the
            // phone; an auto-reversing story thus completes before its timers put back the start
            // values, which takes twice Duration (1 s for a Duration of 0.5 s).
            Deployment.Current.Dispatcher.BeginInvoke(() => { if (running && Completed != null) Completed(this, EventArgs.Empty); });
        }
        public void Stop() { running = false; }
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

        // the phone reads the picture from where the stream stands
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

        internal SKBitmap ToSkia(SKAlphaType alpha = SKAlphaType.Premul)
        {
            SKBitmap b = new SKBitmap(new SKImageInfo(PixelWidth, PixelHeight, SKColorType.Bgra8888, alpha));
            System.Runtime.InteropServices.Marshal.Copy(pixels, 0, b.GetPixels(), pixels.Length);
            return b;
        }
    }

    public class BitmapImage : BitmapSource
    {
        public BitmapImage() { }
        /// <summary>
        /// The picture is read and decoded at once, and the image stays empty with no error when
        /// there is no such resource or it cannot be decoded; the phone loads it later and reports
        /// failure through ImageFailed, which this stub lacks.
        /// </summary>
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

        // the element drawn at its size
        public WriteableBitmap(UIElement element, Transform transform)
        {
            Size size = Renderer.SizeOf(element);
            PixelWidth = (int)size.Width;
            PixelHeight = (int)size.Height;
            pixels = new int[PixelWidth * PixelHeight];
            Render(element, transform);
        }

        public int[] Pixels { get { return pixels; } }
        /// <summary>
        /// Does nothing in this stub, whereas on the phone Invalidate asks for the bitmap to be
        /// redrawn after Pixels changes; here Pixels is the very array ToSkia copies from, so a
        /// change shows at the next draw anyway.
        /// </summary>
        public void Invalidate() { }

        public void Render(UIElement element, Transform transform)
        {
            using (SKBitmap b = ToSkia())
            {
                using (SKCanvas c = new SKCanvas(b))
                {
                    c.SetMatrix(Renderer.Matrix(transform));
                    Renderer.Draw(c, element, 1);
                }
                FromSkia(b);
            }
        }
    }

    // draws Image, TextBlock, shapes and panels' children with their margins and transforms
    internal static class Renderer
    {
        internal static Size SizeOf(UIElement e)
        {
            FrameworkElement f = e as FrameworkElement;
            double w = f == null ? 0 : f.Width, h = f == null ? 0 : f.Height;
            BitmapSource source = e is System.Windows.Controls.Image ? ((System.Windows.Controls.Image)e).Source as BitmapSource : null;
            if (double.IsNaN(w)) w = source != null ? source.PixelWidth : f.ActualWidth;
            if (double.IsNaN(h)) h = source != null ? source.PixelHeight : f.ActualHeight;
            return new Size(Math.Max(1, Math.Round(w)), Math.Max(1, Math.Round(h)));
        }

        internal static SKMatrix Matrix(Transform t)
        {
            if (t is TranslateTransform) return SKMatrix.CreateTranslation((float)((TranslateTransform)t).X, (float)((TranslateTransform)t).Y);
            if (t is ScaleTransform)
            {
                ScaleTransform s = (ScaleTransform)t;
                return SKMatrix.CreateScale((float)s.ScaleX, (float)s.ScaleY, (float)s.CenterX, (float)s.CenterY);
            }
            if (t is RotateTransform)
            {
                RotateTransform r = (RotateTransform)t;
                return SKMatrix.CreateRotationDegrees((float)r.Angle, (float)r.CenterX, (float)r.CenterY);
            }
            if (t is CompositeTransform)
            {
                CompositeTransform c = (CompositeTransform)t;
                return SKMatrix.CreateScale((float)c.ScaleX, (float)c.ScaleY, (float)c.CenterX, (float)c.CenterY)
                    .PostConcat(SKMatrix.CreateTranslation((float)c.TranslateX, (float)c.TranslateY));
            }
            SKMatrix m = SKMatrix.Identity;
            if (t is TransformGroup) foreach (Transform child in ((TransformGroup)t).Children) m = m.PostConcat(Matrix(child));
            return m;
        }

        private static SKPaint Paint(Brush brush, double opacity)
        {
            // Any brush other than SolidColorBrush paints nothing here, as transparent, whereas
            // the phone draws gradient and image brushes.
            Color c = brush is SolidColorBrush ? ((SolidColorBrush)brush).Color : Colors.Transparent;
            return new SKPaint { Color = new SKColor(c.R, c.G, c.B, (byte)(c.A * opacity)), IsAntialias = true };
        }

        internal static void Draw(SKCanvas c, UIElement e, double opacity)
        {
            if (e == null || e.Visibility == Visibility.Collapsed) return;
            opacity *= e.Opacity;
            FrameworkElement f = e as FrameworkElement;
            c.Save();
            if (f != null) c.Translate((float)(f.Margin.Left + System.Windows.Controls.Canvas.GetLeft(f)), (float)(f.Margin.Top + System.Windows.Controls.Canvas.GetTop(f)));
            if (e.RenderTransform != null) c.Concat(Matrix(e.RenderTransform));
            Size size = SizeOf(e);
            SKRect rect = new SKRect(0, 0, (float)size.Width, (float)size.Height);
            if (e is System.Windows.Controls.Image && ((System.Windows.Controls.Image)e).Source is BitmapSource && ((BitmapSource)((System.Windows.Controls.Image)e).Source).PixelWidth > 0)
            {
                using (SKBitmap b = ((BitmapSource)((System.Windows.Controls.Image)e).Source).ToSkia())
                using (SKPaint p = new SKPaint { Color = new SKColor(255, 255, 255, (byte)(255 * opacity)) })
                    c.DrawBitmap(b, rect, p);
            }
            else if (e is System.Windows.Controls.TextBlock)
            {
                System.Windows.Controls.TextBlock t = (System.Windows.Controls.TextBlock)e;
                // Text goes on one line with its baseline one FontSize down, without the wrapping
                // and alignment the phone applies.
                using (SKPaint p = Paint(t.Foreground ?? new SolidColorBrush(Colors.White), opacity))
                using (SKFont font = new SKFont(SKTypeface.FromFamilyName(t.FontFamily == null ? null : t.FontFamily.Source), (float)t.FontSize))
                    c.DrawText(t.Text, 0, (float)t.FontSize, font, p);
            }
            else if (e is System.Windows.Shapes.Shape)
            {
                System.Windows.Shapes.Shape s = (System.Windows.Shapes.Shape)e;
                // Each shape fills its whole box as a rectangle and only Fill is drawn; the phone
                // draws an ellipse, line or polygon by its own geometry, with its stroke.
                if (s.Fill != null)
                    using (SKPaint p = Paint(s.Fill, opacity))
                        c.DrawRect(rect, p);
            }
            else
            {
                Brush background = e is System.Windows.Controls.Panel ? ((System.Windows.Controls.Panel)e).Background
                    : e is System.Windows.Controls.Border ? ((System.Windows.Controls.Border)e).Background : null;
                if (background != null) using (SKPaint p = Paint(background, opacity)) c.DrawRect(rect, p);
                if (f != null) foreach (FrameworkElement child in Xaml.Children(f)) Draw(c, child, opacity);
            }
            c.Restore();
        }
    }

    public static class Extensions
    {
        public static void SaveJpeg(this WriteableBitmap wbmp, Stream targetStream, int targetWidth, int targetHeight, int orientation, int quality)
        {
            // a JPEG has no alpha: the pixels count as opaque
            using (SKBitmap b = wbmp.ToSkia(SKAlphaType.Opaque))
            using (SKBitmap r = targetWidth == b.Width && targetHeight == b.Height ? null : b.Resize(new SKImageInfo(targetWidth, targetHeight), SKSamplingOptions.Default))
            using (SKData d = (r ?? b).Encode(SKEncodedImageFormat.Jpeg, quality < 0 ? 100 : quality))
                d.SaveTo(targetStream);
        }

        public static void LoadJpeg(this WriteableBitmap wbmp, Stream sourceStream)
        {
            // Takes any format SkiaSharp can decode, not only JPEG as on the phone.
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
