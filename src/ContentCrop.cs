/*
 * Finds the part of a bitmap that differs from its background and returns that area widened by a
 * margin and clipped to the image. The background colour is taken from the top-left pixel, and a
 * pixel counts as background when each of its three colour channels is within BackgroundTolerance
 * of it. All pixels are copied out of a locked buffer in one block and scanned row by row, and the
 * lock is always released.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace checkCIF_DFT
{
    internal static class ContentCrop
    {
        /// <summary>
        /// Largest per-channel difference, on a 0 to 255 scale, still treated as background.
        /// </summary>
        private const int BackgroundTolerance = 8;

        internal static Rectangle FindBounds(Bitmap bitmap, int margin)
        {
            var fullBounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(
                fullBounds,
                ImageLockMode.ReadOnly,
                PixelFormat.Format32bppArgb);
            try
            {
                // Stride is the byte length of a row and may include padding, so rows are indexed
                // by stride/4 instead of by the bitmap width.
                int pixelCount = data.Stride / 4 * data.Height;
                int[] pixels = new int[pixelCount];
                Marshal.Copy(data.Scan0, pixels, 0, pixelCount);

                int pixelsPerRow = data.Stride / 4;
                // The top-left pixel defines the background; an image whose corner is part of the
                // content gets bounds measured against that colour.
                int background = pixels[0];
                int left = bitmap.Width;
                int top = bitmap.Height;
                int right = -1;
                int bottom = -1;

                // left and top start past the image and right and bottom at -1, so the first
                // content pixel sets all four.
                for (int y = 0; y < bitmap.Height; y++)
                {
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        if (IsBackground(pixels[y * pixelsPerRow + x], background))
                        {
                            continue;
                        }

                        left = Math.Min(left, x);
                        right = Math.Max(right, x);
                        top = Math.Min(top, y);
                        bottom = Math.Max(bottom, y);
                    }
                }

                // No pixel differed from the background, so the whole image is returned without
                // applying the margin.
                if (right < 0)
                {
                    return fullBounds;
                }

                // Right and bottom are the last content pixels, so one is added to make the edges
                // exclusive. Example: content at x 10..19 and y 5..9 with margin 4 gives
                // (10,5,10,5), inflated to (6,1,18,13) and then cut to the image.
                Rectangle cropBounds = Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
                cropBounds.Inflate(margin, margin);
                cropBounds.Intersect(fullBounds);
                return cropBounds;
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>
        /// Checks the blue, green and red bytes (shifts 0, 8, 16) and ignores alpha. Example:
        /// against white, a pixel with 0xF5 in each channel differs by 10, over 8, so it is
        /// content.
        /// </summary>
        private static bool IsBackground(int pixel, int background)
        {
            for (int shift = 0; shift < 24; shift += 8)
            {
                int difference = Math.Abs(((pixel >> shift) & 0xFF) - ((background >> shift) & 0xFF));
                if (difference > BackgroundTolerance)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
