// The editor's perspective warp: it sets the picture with setImage(bitmap), then warp(topLeft, topRight, bottomLeft,
// bottomRight, w, h) gives the quadrilateral of the picture made straight into a w x h picture.
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace handScan
{
    internal sealed class perspective
    {
        /// <summary>
        /// Stays null until setImage is called; warp throws until then.
        /// </summary>
        private WriteableBitmap source;

        public void setImage(WriteableBitmap bitmap)
        {
            source = bitmap;
        }

        public WriteableBitmap warp(Point topLeft, Point topRight, Point bottomLeft, Point bottomRight, int width, int height)
        {
            if (source == null)
            {
                throw new InvalidOperationException("No picture.");
            }
            if (width < 1 || height < 1)
            {
                throw new ArgumentException("The size must be positive.");
            }
            // Corners of the output rectangle are paired with the chosen corners in the source, so
            // h maps each output pixel back to a source position.
            double[] h = Solve(new double[,]
            {
                { 0, 0, topLeft.X, topLeft.Y },
                { width, 0, topRight.X, topRight.Y },
                { 0, height, bottomLeft.X, bottomLeft.Y },
                { width, height, bottomRight.X, bottomRight.Y }
            });
            int sourceWidth = source.PixelWidth;
            int sourceHeight = source.PixelHeight;
            // ARGB ints in row order; a pixel at (x, y) sits at x + y * width, in both source and
            // result.
            int[] pixels = source.Pixels;
            WriteableBitmap result = new WriteableBitmap(width, height);
            int[] target = result.Pixels;
            for (int v = 0; v < height; v++)
            {
                // Pixel centres are sampled, so row v is mapped at v + 0.5.
                double y = v + 0.5;
                for (int u = 0; u < width; u++)
                {
                    double x = u + 0.5;
                    double w = h[6] * x + h[7] * y + 1;
                    // A zero or negative denominator means the point maps through or beyond the
                    // horizon of the projection.
                    if (w <= 0)
                    {
                        throw new InvalidOperationException("The corners do not form a convex area.");
                    }
                    // Subtracting 0.5 turns centre coordinates back into pixel indices. With
                    // corners exactly at the source's own edges and the same size, h is the
                    // identity: u = 3 gives x = 3.5 and sx = 3, so pixel 3 is copied unchanged.
                    double sx = (h[0] * x + h[1] * y + h[2]) / w - 0.5;
                    double sy = (h[3] * x + h[4] * y + h[5]) / w - 0.5;
                    target[u + v * width] = Sample(pixels, sourceWidth, sourceHeight, sx, sy);
                }
            }
            // Tells the bitmap its Pixels array changed so the new content is shown.
            result.Invalidate();
            return result;
        }

        // Solves the homography (h33 = 1) that sends each (u, v) of the four rows to its (x, y).
        private static double[] Solve(double[,] pairs)
        {
            // An 8 x 9 augmented system with two rows per corner, from x = (h0 u + h1 v + h2) /
            // (h6 u + h7 v + 1) and the same for y, each multiplied out.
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
            // Gauss-Jordan elimination with partial pivoting: each column's largest entry is
            // swapped up, then cleared from every other row, leaving the matrix diagonal.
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
                // A near-zero pivot means the system has no single solution, for example when
                // three corners lie on one line or two coincide.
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
                        // Starts at col because the pivot row is already zero in the columns
                        // before it.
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
                // With only the diagonal left, each unknown is its right-hand side divided by its
                // pivot.
                h[i] = m[i, 8] / m[i, i];
            }
            return h;
        }

        // Bilinear sample of the (premultiplied) ARGB pixels at pixel coordinates (x, y), the edges held.
        private static int Sample(int[] pixels, int width, int height, double x, double y)
        {
            // Positions outside the picture are clamped, so the border pixels repeat.
            x = Math.Max(0, Math.Min(width - 1, x));
            y = Math.Max(0, Math.Min(height - 1, y));
            int x0 = (int)x;
            int y0 = (int)y;
            // On the last column or row, x1 or y1 falls back to the same pixel, and the blend
            // reduces to that pixel.
            int x1 = Math.Min(x0 + 1, width - 1);
            int y1 = Math.Min(y0 + 1, height - 1);
            double fx = x - x0;
            double fy = y - y0;
            int p00 = pixels[x0 + y0 * width];
            int p10 = pixels[x1 + y0 * width];
            int p01 = pixels[x0 + y1 * width];
            int p11 = pixels[x1 + y1 * width];
            int result = 0;
            // Blends each of the four 8-bit channels on its own; for example, fx = 0.25 between
            // 100 and 200 gives 125.
            for (int shift = 0; shift < 32; shift += 8)
            {
                double top = ((p00 >> shift) & 255) * (1 - fx) + ((p10 >> shift) & 255) * fx;
                double bottom = ((p01 >> shift) & 255) * (1 - fx) + ((p11 >> shift) & 255) * fx;
                int channel = (int)(top * (1 - fy) + bottom * fy + 0.5);
                // The Min keeps the value within one byte. At shift 24 an alpha of 255 sets the
                // sign bit, which is still the correct ARGB int.
                result |= Math.Min(255, channel) << shift;
            }
            return result;
        }
    }
}
