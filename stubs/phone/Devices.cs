// Stand-in for the phone's devices (Microsoft.Devices: camera, shutter key, vibration), the media library
// (Microsoft.Xna.Framework.Media) and ExifLib: the camera and the photo chooser return the picture file that
// the host was given; saved pictures go into a folder. Called members only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Microsoft.Devices
{
    public enum CameraType { Primary, FrontFacing }
    public enum FlashMode { On = 1, Off = 2, Auto = 3, RedEyeReduction = 4 }

    public class CameraOperationCompletedEventArgs : EventArgs
    {
        public CameraOperationCompletedEventArgs(bool succeeded, Exception exception) { Succeeded = succeeded; Exception = exception; }
        public bool Succeeded { get; private set; }
        public Exception Exception { get; private set; }
    }

    public sealed class ContentReadyEventArgs : EventArgs
    {
        internal ContentReadyEventArgs(Stream stream) { ImageStream = stream; }
        public Stream ImageStream { get; private set; }
    }

    // the picture the host was given stands for what the lens sees
    public class PhotoCamera : IDisposable
    {
        internal static string picture;
        internal static PhotoCamera waiting;
        private Size resolution;

        public PhotoCamera(CameraType type)
        {
            CameraType = type;
            resolution = AvailableResolutions is List<Size> ? ((List<Size>)AvailableResolutions)[0] : new Size(640, 480);
        }

        public CameraType CameraType { get; private set; }
        public FlashMode FlashMode { get; set; } = FlashMode.Auto;
        /// <summary>
        /// The list is the same six sizes for either camera type, whereas the real PhotoCamera
        /// reports the sizes that the device's sensor supports.
        /// </summary>
        public IEnumerable<Size> AvailableResolutions { get; } = new List<Size> {
            new Size(640, 480), new Size(1024, 768), new Size(1280, 960), new Size(1600, 1200), new Size(2048, 1536), new Size(2592, 1944) };
        public Size Resolution
        {
            get { return resolution; }
            set { resolution = value; Console.WriteLine("[camera] resolution " + value.Width + "x" + value.Height); }
        }
        public Size PreviewResolution { get { return new Size(640, 480); } }

        public event EventHandler<CameraOperationCompletedEventArgs> Initialized;
        public event EventHandler<CameraOperationCompletedEventArgs> AutoFocusCompleted;
        public event EventHandler<ContentReadyEventArgs> CaptureImageAvailable;

        /// <summary>
        /// This returns true for any mode, whereas the device answers according to its flash
        /// hardware.
        /// </summary>
        public bool IsFlashModeSupported(FlashMode mode) { return true; }

        // the viewfinder shows the camera: it is ready
        internal void Start()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(s => { if (Initialized != null) Initialized(this, new CameraOperationCompletedEventArgs(true, null)); });
        }

        public void Focus()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(s => { if (AutoFocusCompleted != null) AutoFocusCompleted(this, new CameraOperationCompletedEventArgs(true, null)); });
        }

        public void CancelFocus() { }

        public void CaptureImage()
        {
            if (picture == null)
            {
                waiting = this;
                Console.WriteLine("[camera] the shot waits for a picture: picture FILE");
                return;
            }
            waiting = null;
            Console.WriteLine("[camera] captured " + picture + " with flash " + FlashMode.ToString().ToLower());
            // The shot is the file's bytes unchanged: neither Resolution nor FlashMode has any
            // effect on it, unlike a real capture.
            MemoryStream shot = new MemoryStream(File.ReadAllBytes(picture));
            System.Threading.ThreadPool.QueueUserWorkItem(s =>
            {
                if (CaptureImageAvailable != null) CaptureImageAvailable(this, new ContentReadyEventArgs(shot));
            });
        }

        // the preview: the picture at the preview resolution, two frames a second
        public void GetPreviewBufferArgb32(int[] pixelData)
        {
            System.Threading.Thread.Sleep(500);
            if (picture == null) return;
            using (FileStream f = File.OpenRead(picture))
            {
                WriteableBitmap w = Microsoft.Phone.PictureDecoder.DecodeJpeg(f, (int)PreviewResolution.Width, (int)PreviewResolution.Height);
                Array.Copy(w.Pixels, pixelData, Math.Min(w.Pixels.Length, pixelData.Length));
            }
        }

        public void Dispose() { }
    }

    public static class CameraButtons
    {
        public static event EventHandler ShutterKeyHalfPressed;
        public static event EventHandler ShutterKeyPressed;
        public static event EventHandler ShutterKeyReleased;

        // pressed down at once, without stopping half-way to focus
        internal static void Press()
        {
            if (ShutterKeyPressed != null) ShutterKeyPressed(null, EventArgs.Empty);
            if (ShutterKeyReleased != null) ShutterKeyReleased(null, EventArgs.Empty);
        }
    }

    public sealed class VibrateController
    {
        public static VibrateController Default { get; } = new VibrateController();
        /// <summary>
        /// This does nothing, whereas the phone vibrates for the given duration.
        /// </summary>
        public void Start(TimeSpan duration) { }
    }
}

namespace Microsoft.Xna.Framework
{
    public struct Vector2 { public float X, Y; }
}

namespace Microsoft.Xna.Framework.Audio
{
    public enum SoundState { Playing, Paused, Stopped }
}

namespace Microsoft.Xna.Framework.Graphics
{
    public struct Viewport { public int Width, Height; }
}

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Picture
    {
        public string Name { get; internal set; }
    }

    // Pictures: a folder (HANDSCAN_PICTURES, or ./pictures-data)
    public sealed class MediaLibrary
    {
        public Picture SavePicture(string name, Stream source)
        {
            string folder = Environment.GetEnvironmentVariable("HANDSCAN_PICTURES") ?? "pictures-data";
            Directory.CreateDirectory(folder);
            // the library adds a picture on every save: one that has the name of another is kept under a free name
            string file = Path.Combine(folder, Path.GetFileName(name));
            for (int n = 1; File.Exists(file); n++) file = Path.Combine(folder, Path.GetFileNameWithoutExtension(name) + " (" + n + ")" + Path.GetExtension(name));
            using (FileStream f = File.Create(file)) source.CopyTo(f);
            Console.WriteLine("[pictures] saved " + Path.GetFileName(file));
            return new Picture { Name = name };
        }
    }
}

namespace ExifLib
{
    public enum ExifOrientation { Undefined = 0, TopLeft = 1, TopRight = 6, BottomRight = 3, BottomLeft = 8 }

    public class JpegInfo
    {
        public string FileName { get; set; }
        public ExifOrientation Orientation { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    // reads the orientation tag (0x0112) of a JPEG's EXIF block
    public static class ExifReader
    {
        /// <summary>
        /// Only the orientation tag is read here, so Width and Height are never set and stay 0.
        /// </summary>
        public static JpegInfo ReadJpeg(Stream stream, string fileName)
        {
            JpegInfo info = new JpegInfo { FileName = fileName };
            BinaryReader r = new BinaryReader(stream);
            if (stream.Length < 4 || r.ReadByte() != 0xFF || r.ReadByte() != 0xD8) return info;
            while (stream.Position + 4 < stream.Length)
            {
                if (r.ReadByte() != 0xFF) return info;
                byte marker = r.ReadByte();
                int length = r.ReadByte() << 8 | r.ReadByte();
                long next = stream.Position + length - 2;
                if (marker == 0xE1 && length > 14 && new string(r.ReadChars(4)) == "Exif")
                {
                    stream.Position += 2;
                    long tiff = stream.Position;
                    bool little = r.ReadByte() == 'I';
                    stream.Position = tiff + 4;
                    stream.Position = tiff + Read(r, 4, little);
                    int count = Read(r, 2, little);
                    for (int i = 0; i < count; i++)
                    {
                        int tag = Read(r, 2, little);
                        stream.Position += 6;
                        int value = Read(r, 2, little);
                        stream.Position += 2;
                        if (tag == 0x0112) info.Orientation = (ExifOrientation)value;
                    }
                    return info;
                }
                if (marker == 0xDA) return info;
                stream.Position = next;
            }
            return info;
        }

        private static int Read(BinaryReader r, int bytes, bool little)
        {
            int v = 0;
            for (int i = 0; i < bytes; i++)
            {
                int b = r.ReadByte();
                v = little ? v | b << (8 * i) : v << 8 | b;
            }
            return v;
        }
    }
}

namespace Microsoft.Devices
{
    public static class CameraVideoBrushExtensions
    {
        // the viewfinder shows the camera, which is then ready
        public static void SetSource(this System.Windows.Media.VideoBrush brush, PhotoCamera camera)
        {
            // The brush is ignored and shows nothing; the only effect is that the camera's
            // Initialized event is raised on a pool thread.
            camera.Start();
        }
    }
}
