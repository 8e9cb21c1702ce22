using System;
using Android.Graphics;
using ZenlaTro.Core;
using Java.Security;
using Java.Security.Cert;

namespace ZenlaTro.Android
{
	public class ImageConversion : IImageConversion
	{
		public ImageConversion()
		{

		}

		/// <summary>
		/// Returns the photo as a Base64 string of a JPEG at quality 40, or null if anything fails
		/// after the error is logged and reported.
		/// </summary>
		public string ToByteArray(string imagePath)
        {
            try
            {
                Java.IO.File imagesDir = new Java.IO.File(global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryPictures), "ZenlaTro");

                // Accepts either a full path or a bare file name; a name that is not an existing
                // file is resolved inside the "ZenlaTro" pictures folder.
                if(!System.IO.File.Exists(imagePath))
                    imagePath = System.IO.Path.Combine(imagesDir.Path, imagePath); //Full path wasn't there, add it first

                Bitmap bm = global::Android.Graphics.BitmapFactory.DecodeFile(imagePath);
                var stream = new System.IO.MemoryStream();
                // Re-encoding at quality 40 shrinks the text sent on, whatever format the source
                // file had.
                bm.Compress(Bitmap.CompressFormat.Jpeg, 40, stream);
                bm.Recycle();
                bm.Dispose();
                var byteArrayImage = stream.ToArray();

                var result = Convert.ToBase64String(byteArrayImage);
                return result;
            }
            catch(Exception ex)
            {
                DataManager.Instance.saveErrorLog(ex.Message + ex.StackTrace);
                DataManager.Instance.ReportInsights(ex);
                return null;
            }
        }
    }
}
