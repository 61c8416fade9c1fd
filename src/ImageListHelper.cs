/*
 * Builds an ImageList whose square images scale with the control's horizontal DPI. CreateScaled
 * measures the DPI and picks the pixel size, and RenderIcon draws each icon into a new bitmap of
 * that size that the list then holds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    static class ImageListHelper
    {
        public static ImageList CreateScaled(Control control, int baseSize, Icon[] icons)
        {
            float scale;
            using (var graphics = control.CreateGraphics())
                scale = graphics.DpiX / 96f;

            // 96 DPI means a scale of 1, so at 144 DPI a base size of 16 becomes 24.
            int size = (int)Math.Round(baseSize * scale);

            var imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(size, size);
            for (int i = 0; i < icons.Length; i++)
            {
                imageList.Images.Add(RenderIcon(icons[i], size));
            }
            return imageList;
        }

        private static Bitmap RenderIcon(Icon icon, int size)
        {
            var result = new Bitmap(size, size);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                // Asking for the icon at the target size lets the closest embedded image be chosen
                // before the bicubic draw stretches it.
                using (var resized = new Icon(icon, size, size))
                using (var bitmap = resized.ToBitmap())
                {
                    graphics.DrawImage(bitmap, 0, 0, size, size);
                }
            }
            return result;
        }
    }
}
