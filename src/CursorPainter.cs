/*
 * Loads a cursor picture from a file and draws it onto bitmaps with its top-left corner at a given
 * point. When loaded, it also works out the smallest rectangle holding every pixel whose alpha is
 * not zero and exposes it as OpaqueBounds.
 */
using System.Drawing;
using System.IO;

namespace checkCIF_DFT
{
    internal sealed class CursorPainter
    {
        private readonly Image cursorImage;

        /// <summary>
        /// The file is checked first so a missing path gives FileNotFoundException naming the path;
        /// the image stays loaded for every later DrawArrow call.
        /// </summary>
        internal CursorPainter(string imagePath)
        {
            if (!File.Exists(imagePath))
            {
                throw new FileNotFoundException("Cursor image not found: " + imagePath, imagePath);
            }

            cursorImage = Image.FromFile(imagePath);
            OpaqueBounds = ComputeOpaqueBounds(cursorImage);
        }

        internal Rectangle OpaqueBounds { get; private set; }

        /// <summary>
        /// The image is drawn at its own pixel size, with no scaling, and its top-left corner is
        /// placed exactly at tip.
        /// </summary>
        internal void DrawArrow(Bitmap bitmap, Point tip)
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImageUnscaled(cursorImage, tip.X, tip.Y);
            }
        }

        /// <summary>
        /// Copies the image into a Bitmap so that GetPixel can be used. Any pixel with alpha above
        /// zero widens the box, and the right and bottom edges are made exclusive. When every pixel
        /// is transparent, right stays below left and the whole image size is returned.
        /// </summary>
        private static Rectangle ComputeOpaqueBounds(Image image)
        {
            using (var bitmap = new Bitmap(image))
            {
                int left = bitmap.Width;
                int top = bitmap.Height;
                int right = -1;
                int bottom = -1;
                for (int y = 0; y < bitmap.Height; y++)
                {
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        if (bitmap.GetPixel(x, y).A == 0)
                        {
                            continue;
                        }

                        if (x < left) left = x;
                        if (x > right) right = x;
                        if (y < top) top = y;
                        if (y > bottom) bottom = y;
                    }
                }

                return right < left
                    ? new Rectangle(Point.Empty, image.Size)
                    : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
            }
        }
    }
}
