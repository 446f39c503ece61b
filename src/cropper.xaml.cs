/*
 * Draws an adjustable crop frame over the control: four draggable corner handles and four shade
 * polygons (top, bottom, left and right bands) surround a crop area held in offsetLeft, offsetTop,
 * winWidth and winHeight. calibrate builds the area from an initial rectangle, places the handles
 * through their TranslateTransforms and redraws the bands; reset clears the transforms and calls
 * it again. Each handle's ManipulationDelta handler rejects out-of-bounds steps, updates the
 * shared area fields, falls back to reset when the area gets too small, then moves neighbouring
 * handles and band vertices. In polygon mode each corner moves on its own, and points reports the
 * four corners.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace handScan
{
    public sealed partial class cropper : UserControl
    {
        /// <summary>
        /// A drag that leaves either side of the area at or below 120 triggers reset instead of
        /// moving the handle.
        /// </summary>
        const int rectSize = 120;// размер граней
        /// <summary>
        /// These defaults are replaced by the control's Width and Height at each calibrate.
        /// </summary>
        private double winWidth = 480.0;
        private double winHeight = 800.0;
        /// <summary>
        /// The constructor pairs these crosswise: t3 moves c4 (bottom-right) and t4 moves c3
        /// (bottom-left).
        /// </summary>
        TranslateTransform t1, t2, t3, t4;

        /// <summary>
        /// Distance from the control's left and top edges to the crop area.
        /// </summary>
        double offsetLeft;
        double offsetTop;

        bool _prop;
        /// <summary>
        /// When true, drags keep the width-to-height ratio in kpropporce. Turning it on rebuilds
        /// the frame through reset, which needs kpropporce from an earlier calibrate.
        /// </summary>
        public bool prop
        {
            get
            {
                return _prop;
            }
            set
            {
                _prop = value;
                if (value)
                    reset();
            }
        }

        /// <summary>
        /// Width-to-height ratio of the crop area, recorded at the end of calibrate and used to
        /// lock drags and to size reset.
        /// </summary>
        double kpropporce;
        /// <summary>
        /// Switches between a rectangular frame and a free quadrilateral with rounded handles; the
        /// change takes effect on the next calibrate.
        /// </summary>
        public bool polygon = false;

        public cropper()
        {
            InitializeComponent();
            t1 = new TranslateTransform();
            t2 = new TranslateTransform();
            t3 = new TranslateTransform();
            t4 = new TranslateTransform();

            // The handlers rely on this crosswise pairing of c4 with t3 and c3 with t4.
            c1.RenderTransform = t1;
            c2.RenderTransform = t2;
            c4.RenderTransform = t3;
            c3.RenderTransform = t4;

            c1.ManipulationDelta += new EventHandler<ManipulationDeltaEventArgs>(c1_ManipulationDelta);
            c2.ManipulationDelta += new EventHandler<ManipulationDeltaEventArgs>(c2_ManipulationDelta);
            c4.ManipulationDelta += new EventHandler<ManipulationDeltaEventArgs>(c4_ManipulationDelta);
            c3.ManipulationDelta += new EventHandler<ManipulationDeltaEventArgs>(c3_ManipulationDelta);

        }

        /// <summary>
        /// Places the crop area 10% inside the given rectangle on each side. Transforms are added
        /// to, not set, so they must start at zero, as reset ensures. Example with a 480x800
        /// control and calibrate(0, 0, 480, 640): the left inset round(48) gives offsetLeft 48,
        /// then round(432 - 480) = -48 trims the right, so winWidth is 384; the top is 64 and
        /// round(576 - 800) = -224 trims the bottom, so winHeight is 512.
        /// </summary>
        public void calibrate(double initialX, double initialY, double initialW, double initialH)
        {
            winWidth = Width;
            winHeight = Height;

            offsetLeft = 0;
            offsetTop = 0;

            // Polygon mode rounds the handles and shifts each one outward by 32 on its two corner
            // sides.
            c1.RadiusX = c1.RadiusY = polygon ? 32 : 0;
            c2.RadiusX = c2.RadiusY = polygon ? 32 : 0;
            c4.RadiusX = c4.RadiusY = polygon ? 32 : 0;
            c3.RadiusX = c3.RadiusY = polygon ? 32 : 0;

            c1.Margin = new Thickness(polygon ? -32 : 0, polygon ? -32 : 0, 0, 0);
            c2.Margin = new Thickness(0, polygon ? -32 : 0, polygon ? -32 : 0, 0);
            c3.Margin = new Thickness(polygon ? -32 : 0, 0, 0, polygon ? -32 : 0);
            c4.Margin = new Thickness(0, 0, polygon ? -32 : 0, polygon ? -32 : 0);

            double delta = Math.Round(initialX + initialW * 0.1);
            double delta2 = Math.Round(initialY + initialH * 0.1);

            winWidth -= delta;
            offsetLeft += delta;
            offsetTop += delta2;
            winHeight -= delta2;

            t1.X += delta;
            t1.Y += delta2;
            t2.Y = offsetTop;
            t4.X = offsetLeft;

            // The second pass measures the 90% point against the control's far edge. The result is
            // usually negative and pulls the right and bottom handles inward.
            delta = Math.Round(initialX + initialW * 0.9 - Width);
            delta2 = Math.Round(initialY + initialH * 0.9 - Height);

            winWidth += delta;
            winHeight += delta2;

            t3.X += delta;
            t3.Y += delta2;
            t2.X += delta;
            t4.Y += delta2;

            // In polygon mode the top and bottom bands need six vertices, so their inner edge can
            // follow two handle corners independently. Leaving polygon mode trims them back to
            // four.
            if (polygon)
            {
                if (p1.Points.Count == 4)
                {
                    p1.Points.Add(new Point(0, 0));
                    p1.Points.Add(new Point(0, 0));
                    p2.Points.Add(new Point(0, 0));
                    p2.Points.Add(new Point(0, 0));
                }
            }
            else
            {
                if (p1.Points.Count > 4)
                {
                    p1.Points.RemoveAt(4);
                    p1.Points.RemoveAt(4);
                    p2.Points.RemoveAt(4);
                    p2.Points.RemoveAt(4);
                }
            }



            // The left and right bands fill the strip between the top and bottom bands.
            p3.Points[0] = new Point(0, offsetTop);
            p3.Points[1] = new Point(offsetLeft, offsetTop);
            p3.Points[2] = new Point(offsetLeft, offsetTop + winHeight);
            p3.Points[3] = new Point(0, offsetTop + winHeight);


            p4.Points[0] = new Point(winWidth + offsetLeft, offsetTop);
            p4.Points[1] = new Point(Width, offsetTop);
            p4.Points[2] = new Point(Width, offsetTop + winHeight);
            p4.Points[3] = new Point(winWidth + offsetLeft, offsetTop + winHeight);




            p1.Points[0] = new Point(0, 0);
            p1.Points[1] = new Point(Width, 0);
            p1.Points[2] = new Point(Width, offsetTop);


            p2.Points[0] = new Point(0, offsetTop + winHeight);
            if (polygon)
            {
                p1.Points[3] = new Point(offsetLeft + winWidth, offsetTop);
                p1.Points[4] = new Point(offsetLeft, offsetTop);
                p1.Points[5] = new Point(0, offsetTop);

                p2.Points[1] = new Point(offsetLeft, offsetTop + winHeight);
                p2.Points[2] = new Point(offsetLeft + winWidth, offsetTop + winHeight);
                p2.Points[3] = new Point(Width, offsetTop + winHeight);
                p2.Points[4] = new Point(Width, Height);
                p2.Points[5] = new Point(0, Height);
            }
            else
            {
                p1.Points[3] = new Point(0, offsetTop);
                p2.Points[1] = new Point(Width, offsetTop + winHeight);
                p2.Points[2] = new Point(Width, Height);
                p2.Points[3] = new Point(0, Height);
            }
            kpropporce = winWidth / winHeight;
        }

        /// <summary>
        /// Zeroes all four transforms, then recalibrates over the full width with a height of Width
        /// / kpropporce, which keeps the current ratio. With Width 480 and ratio 0.75 the rectangle
        /// is 480x640, and the area ends up 384x512.
        /// </summary>
        public void reset()
        {
            t1.X -= t1.X;
            t1.Y -= t1.Y;
            t2.X -= t2.X;
            t2.Y -= t2.Y;
            t3.X -= t3.X;
            t3.Y -= t3.Y;
            t4.X -= t4.X;
            t4.Y -= t4.Y;
            calibrate(0, 0, Width, Math.Round(Width / kpropporce));
        }

        /// <summary>
        /// Handles drags of the bottom-left handle. With the ratio locked, moving left by x
        /// (negative) grows the width by |x| and the height by |x| / ratio, hence y = -x / ratio; x
        /// = -30 at 0.75 gives y = 40.
        /// </summary>
        void c3_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            e.Handled = true;
            double x = e.DeltaManipulation.Translation.X;
            double y = e.DeltaManipulation.Translation.Y;
            if (_prop)
                y = Math.Round(-x / kpropporce);

            // Drops the step if the bottom-left corner would reach the control's bottom or left
            // edge.
            if (p3.Points[2].Y + y >= Height || p3.Points[2].X + x <= 0) return;

            winWidth -= x;
            offsetLeft += x;
            winHeight += y;
            // The size test reads the band vertices, which still hold the previous position. When
            // it fails with the ratio locked, the ratio is inverted before reset, so a 0.75 frame
            // comes back at 1.33 (a 480x360 rectangle and a 384x288 area).
            if (p4.Points[3].X - p3.Points[2].X <= rectSize || p3.Points[2].Y - p3.Points[1].Y <= rectSize)
            {
                if (_prop) kpropporce = 1 / kpropporce;
                reset();
                return;
            }
            t4.X += x;
            t4.Y += y;
            // In rectangular mode the neighbours follow: t1 takes the new left edge, t3 takes the
            // new bottom, and the left, bottom and right bands are redrawn.
            if (!polygon)
            {
                t1.X = offsetLeft;
                t3.Y += y;
                p2.Points[0] = new Point(0, offsetTop + winHeight);
                p2.Points[1] = new Point(Width, offsetTop + winHeight);
                p4.Points[2] = new Point(Width, offsetTop + winHeight);
                p4.Points[3] = new Point(winWidth + offsetLeft, offsetTop + winHeight);

                p3.Points[2] = new Point(offsetLeft, offsetTop + winHeight);
                p3.Points[3] = new Point(0, offsetTop + winHeight);
                p3.Points[1] = new Point(offsetLeft, offsetTop);
            }
            else
            {
                // Only this corner moves. Its position is t4 measured from the control's
                // bottom-left, and it is written to the vertex shared by the left and bottom
                // bands.
                p3.Points[2] = p2.Points[1] = new Point(t4.X, Height + t4.Y);
                p3.Points[3] = p2.Points[0] = new Point(0, Height + t4.Y);
            }
        }

        /// <summary>
        /// Handles drags of the bottom-right handle, which changes width and height without moving
        /// the offsets. With the ratio locked, y = x / ratio, so x = 30 at 0.75 gives y = 40.
        /// </summary>
        void c4_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            e.Handled = true;
            double x = e.DeltaManipulation.Translation.X;
            double y = e.DeltaManipulation.Translation.Y;
            if (_prop)
                y = Math.Round(x / kpropporce);

            // Drops the step if the bottom-right corner would reach the control's bottom or right
            // edge.
            if (p4.Points[3].Y + y >= Height || p4.Points[3].X + x >= Width) return;

            winWidth += x;
            winHeight += y;

            // Uses the same size test and ratio inversion as the bottom-left handle.
            if (p4.Points[3].X - p3.Points[2].X <= rectSize || p4.Points[3].Y - p4.Points[0].Y <= rectSize)
            {
                if (_prop) kpropporce = 1 / kpropporce;
                reset();
                return;
            }

            t3.X += x;
            t3.Y += y;
            if (!polygon)
            {
                t2.X += x;
                t4.Y += y;
                p3.Points[2] = new Point(offsetLeft, offsetTop + winHeight);
                p3.Points[3] = new Point(0, offsetTop + winHeight);
                p4.Points[0] = new Point(offsetLeft + winWidth, offsetTop);

                p2.Points[0] = new Point(0, offsetTop + winHeight);
                p2.Points[1] = new Point(Width, offsetTop + winHeight);
                p4.Points[2] = new Point(Width, offsetTop + winHeight);
                p4.Points[3] = new Point(winWidth + offsetLeft, offsetTop + winHeight);

            }
            else
            {
                // The corner is t3 measured from the control's bottom-right.
                p2.Points[2] = p4.Points[3] = new Point(Width + t3.X, Height + t3.Y);
                p2.Points[3] = p4.Points[2] = new Point(Width, Height + t3.Y);

            }
        }

        /// <summary>
        /// Handles drags of the top-left handle, which moves both offsets and shrinks the size by
        /// the same amounts. With the ratio locked, y = x / ratio, because both sides shrink
        /// together.
        /// </summary>
        void c1_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            e.Handled = true;
            double x = e.DeltaManipulation.Translation.X;
            double y = e.DeltaManipulation.Translation.Y;
            if (_prop)
                y = Math.Round(x / kpropporce);

            // Drops the step if the top-left corner would reach the control's left or top edge.
            if (p3.Points[1].X + x <= 0 || p3.Points[1].Y + y <= 0) return;
            winWidth -= x;
            offsetLeft += x;
            offsetTop += y;
            winHeight -= y;
            if (p4.Points[0].X - p3.Points[1].X <= rectSize || p3.Points[2].Y - p3.Points[1].Y <= rectSize)
            {
                if (_prop) kpropporce = 1 / kpropporce;
                reset();
                return;
            }
            t1.X += x;
            t1.Y += y;
            if (!polygon)
            {
                // t2.Y and t4.X are set absolutely, matching the way calibrate places the
                // top-right and bottom-left handles.
                t2.Y = offsetTop;
                t4.X = offsetLeft;
                p3.Points[0] = new Point(0, offsetTop);
                p3.Points[1] = new Point(offsetLeft, offsetTop);
                p3.Points[2] = new Point(offsetLeft, offsetTop + winHeight);
                p3.Points[3] = new Point(0, offsetTop + winHeight);
                p4.Points[0] = new Point(winWidth + offsetLeft, offsetTop);
                p4.Points[1] = new Point(Width, offsetTop);
                p1.Points[2] = new Point(Width, offsetTop);
                p1.Points[3] = new Point(0, offsetTop);
            }
            else
            {
                // t1 is measured from the control's top-left, so its values are the corner itself.
                p1.Points[4] = p3.Points[1] = new Point(t1.X, t1.Y);
                p1.Points[5] = p3.Points[0] = new Point(0, t1.Y);
            }
        }

        /// <summary>
        /// Handles drags of the top-right handle. Widening to the right raises the top, so the
        /// locked y is -x / ratio.
        /// </summary>
        void c2_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            e.Handled = true;
            double x = e.DeltaManipulation.Translation.X;
            double y = e.DeltaManipulation.Translation.Y;
            if (_prop)
                y = Math.Round(-x / kpropporce);

            // Drops the step if the top-right corner would reach the control's right or top edge.
            if (p4.Points[0].X + x >= Width || p4.Points[0].Y + y <= 0) return;

            winWidth += x;
            offsetTop += y;
            winHeight -= y;
            if (p4.Points[0].X - p3.Points[1].X <= rectSize || p4.Points[3].Y - p4.Points[0].Y <= rectSize)
            {
                if (_prop) kpropporce = 1 / kpropporce;
                reset();
                return;
            }

            t2.X += x;
            t2.Y += y;
            if (!polygon)
            {
                t1.Y = offsetTop;
                t3.X += x;
                p4.Points[0] = new Point(offsetLeft + winWidth, offsetTop);
                p4.Points[1] = new Point(Width, offsetTop);
                p4.Points[2] = new Point(Width, offsetTop + winHeight);
                p4.Points[3] = new Point(winWidth + offsetLeft, offsetTop + winHeight);
                p3.Points[0] = new Point(0, offsetTop);
                p3.Points[1] = new Point(offsetLeft, offsetTop);
                p1.Points[3] = new Point(0, offsetTop);
                p1.Points[2] = new Point(Width, offsetTop);
            }
            else
            {
                // The corner is t2 measured from the control's top-right.
                p1.Points[3] = p4.Points[0] = new Point(Width + t2.X, t2.Y);
                p1.Points[2] = p4.Points[1] = new Point(Width, t2.Y);
            }
        }

        /// <summary>
        /// Reports the rectangle held in the shared fields; in polygon mode the corners can differ
        /// from it. The setter only stores the fields, so nothing on screen moves.
        /// </summary>
        public Rect area
        {
            get
            {
                return new Rect(offsetLeft, offsetTop, winWidth, winHeight);
            }
            set
            {
                offsetTop = value.Top;
                offsetLeft = value.Left;
                winWidth = value.Width;
                winHeight = value.Height;
            }
        }
        /// <summary>
        /// Corners are read from the left and right bands in the order top-left, top-right,
        /// bottom-left, bottom-right.
        /// </summary>
        public System.Windows.Point[] points
        {
            get
            {
                return new System.Windows.Point[] { p3.Points[1], p4.Points[0], p3.Points[2], p4.Points[3] };
            }
            set
            {
            }
        }
    }
}
