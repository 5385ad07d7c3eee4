using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Solvetor.Azure.Storage.Utils.Image
{
    /// <summary>
    /// Resizes images with System.Drawing and returns JPEG output.
    /// </summary>
    public class ImageUtils
    {
        /// <summary>
        /// Resize the image so that its longer side has the specified size.
        /// </summary>
        /// <param name="input">The stream which to resize.</param>
        /// <param name="sizeInPx">Size of the longer side in pixels.</param>
        /// <returns>The resized image.</returns>
        public static Stream CreateThumbnail(Stream input, int sizeInPx = 128)
        {
            Bitmap img = new Bitmap(input);
            // Reading the image moved the input on; an image kept as it is must be read from its start.
            input.Seek(0, SeekOrigin.Begin);

            int thumbnailWidth = 1, thumbnailHeight = 1;

            if (img.Width > img.Height)
            {

                // An image smaller than the target is returned as the input stream itself, not
                // re-encoded; a side equal to the target is still redrawn.
                if (img.Width < sizeInPx)
                    { img.Dispose(); return input; }

                thumbnailWidth = sizeInPx;
                // Integer division keeps the aspect ratio, rounding down: 1600x1200 at 800 gives
                // 800x600. A very thin image keeps at least 1 px.
                thumbnailHeight = System.Math.Max(1, (sizeInPx * img.Height) / img.Width);
            }
            else
            {
                if (img.Height < sizeInPx)
                    { img.Dispose(); return input; }

                thumbnailHeight = sizeInPx;
                thumbnailWidth = System.Math.Max(1, (sizeInPx * img.Width) / img.Height);
            }

            Bitmap newImage = new Bitmap(thumbnailWidth, thumbnailHeight);
            Graphics graphic = Graphics.FromImage(newImage);

            try
            {
                graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphic.SmoothingMode = SmoothingMode.AntiAlias;
                graphic.PixelOffsetMode = PixelOffsetMode.HighQuality;

                graphic.DrawImage(img, 0, 0, thumbnailWidth, thumbnailHeight);

                MemoryStream ms = new MemoryStream();
                // The output is always JPEG, whatever the input format was.
                newImage.Save(ms, ImageFormat.Jpeg);
                ms.Seek(0, SeekOrigin.Begin);
                return ms;
            }
            finally
            {
                if (graphic != null) graphic.Dispose();
                newImage.Dispose();
                img.Dispose();
            }
        }
    }
}
