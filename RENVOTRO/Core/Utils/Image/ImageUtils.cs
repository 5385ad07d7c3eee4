using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;

namespace RENVOTRO.Core.Utils.Image
{
    /// <summary>
    /// ImageUtils holds static methods for various graphic manipulations.
    /// </summary>
    public class ImageUtils
    {

        public static Stream CreateThumbnail(Stream input, int sizeInPx = 128)
        {
            //http://www.freevbcode.com/ShowCode.asp?ID=2749
            //http://stackoverflow.com/questions/254056/lockbits-unlockbits-c-reduce-memory-leaks

            Bitmap image = new Bitmap(input);
            // Reading the image moved the input on; an image kept as it is must be read from its start.
            input.Seek(0, SeekOrigin.Begin);
            int newWidth;
            int newHeight;

            // Get width, heigth or return, if the larger dimension is smaller than parameter value.
            if (image.Width <= image.Height)
            {
                // When the longer side is already under sizeInPx, the input is returned as it is,
                // without being scaled or re-encoded. Square images take this branch.
                if (image.Height < sizeInPx) { image.Dispose(); return input; }
                newHeight = sizeInPx;
                // Multiplying before dividing keeps integer precision. For example, 750x1000 at
                // 128 gives a width of 128*750/1000 = 96.
                newWidth = System.Math.Max(1, sizeInPx * image.Width / image.Height);
            }
            else
            {
                if (image.Width < sizeInPx) { image.Dispose(); return input; }
                newWidth = sizeInPx;
                // For example, 1000x750 at 128 gives a height of 96. The aspect ratio is kept and
                // the result is rounded down, to 1 px at the least.
                newHeight = System.Math.Max(1, sizeInPx * image.Height / image.Width);
            }


            // create the new image
            Bitmap newImage = new Bitmap(newWidth, newHeight);
            Graphics gr = Graphics.FromImage(newImage);

            try
            {
                // set the new image quality
                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gr.SmoothingMode = SmoothingMode.AntiAlias;
                gr.PixelOffsetMode = PixelOffsetMode.HighQuality;

                // draw the scaled image on the new image
                gr.DrawImage(image, 0, 0, newWidth, newHeight);

                MemoryStream ms = new MemoryStream();
                newImage.Save(ms, ImageFormat.Jpeg);
                // Rewind so the caller reads the JPEG from its first byte.
                ms.Seek(0, SeekOrigin.Begin);
                return ms;
           }
            finally
            {
                if (gr != null) gr.Dispose();
                newImage.Dispose();
                image.Dispose();
            }
        }
    }
}
