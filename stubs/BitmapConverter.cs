// Stand-in for OpenCvSharp.Extensions.BitmapConverter (package OpenCvSharp4.Extensions),
// which no registry here serves: only the member that AgroTesterNdvi calls, handed on to OpenCvSharp4.
namespace OpenCvSharp.Extensions
{
    using System.Drawing;
    using System.IO;

    public static class BitmapConverter
    {
        /// <summary>
        /// Turns a BGR 8-bit Mat into a Bitmap
        /// </summary>
        /// <param name="src">Image to convert</param>
        /// <returns>New bitmap holding the same pixels</returns>
        public static Bitmap ToBitmap(Mat src)
        {
            using (MemoryStream cStream = new MemoryStream(src.ToBytes(".bmp")))
            using (Bitmap cBitmap = new Bitmap(cStream))
            {
                return new Bitmap(cBitmap);
            }
        }
    }
}
