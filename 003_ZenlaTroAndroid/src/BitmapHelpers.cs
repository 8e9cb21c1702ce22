using Android.Content;
using Android.Graphics;
using Android.Media;
using Java.IO;
using Android.Widget;

namespace ZenlaTro.Android
{
    public static class BitmapHelpers
    {
        /// <summary>
        /// Decodes in two passes: the first reads only the dimensions, the second decodes
        /// subsampled. This avoids loading the full-size image into memory.
        /// </summary>
        public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
        {
            // First we get the the dimensions of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            // With InJustDecodeBounds set, this returns no bitmap and only fills OutWidth and
            // OutHeight.
            BitmapFactory.DecodeFile(fileName, options);

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            if (outHeight > height || outWidth > width)
            {
                // For example, a 4000x3000 file requested at 800x600 is landscape, so 3000 / 600 =
                // 5. If the smaller side already fits, integer division can give 0, which
                // BitmapFactory treats as 1.
                inSampleSize = outWidth > outHeight
                                   ? outHeight / height
                                   : outWidth / width;
            }

            // Now we will load the image and have BitmapFactory resize it for us.
            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;
            // Returns null if the file cannot be decoded.
            Bitmap resizedBitmap = BitmapFactory.DecodeFile(fileName, options);

            return resizedBitmap;
        }
    }


}
