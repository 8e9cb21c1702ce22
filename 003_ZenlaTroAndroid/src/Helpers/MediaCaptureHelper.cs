/*
 * Takes a photo with the rear camera through the Media plugin and returns it as a MediaParams
 * holding base64 image data, a name stamped from the current time, and the caller's category and
 * question index. DisplayCaptureDialog asks ImageProcessingHelper for a rotation angle.
 * GetImageBase64String then reads the saved file, rotates and re-encodes it when that angle is
 * positive, base64-encodes the bytes and deletes the file. A capture that yields no MediaFile
 * returns null.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Provider;
using Android.Util;
using ZenlaTro.Android.Models;
using ZenlaTro.Core;
using ZenlaTro.Core.Helpers;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.IO;
using System.Threading.Tasks;

namespace ZenlaTro.Android.Helpers
{
	public class MediaCaptureHelper
	{
		enum Category
		{
			Domestic = 1,
			Estates = 2,
			Nursing = 3,
			Environmental = 4,
			Porters = 5,
			Beds = 6
		}

		public event EventHandler<MediaParams> ImageCaptureFinished = delegate { };

		public async Task<MediaParams> DisplayCaptureDialog(Activity Controller, int CategoryId, int QuestionIndex)
		{
			var _now = DateTime.Now;
			// Slashes, colons and the space become underscores, giving a name shaped like
			// d_M_yyyy_HH_mm_ss that is used both as the stored file name and as ImageName.
			string strDate = string.Format("{0:d/M/yyyy HH:mm:ss}", _now);
			strDate = strDate.Replace("/", "_");
			strDate = strDate.Replace(":", "_");
			strDate = strDate.Replace(" ", "_");

			var media = CrossMedia.Current;
			MediaFile CapturedImage = await media.TakePhotoAsync(new StoreCameraMediaOptions
			{
				CompressionQuality = 50,
				CustomPhotoSize = 50,
				PhotoSize = PhotoSize.MaxWidthHeight,
				MaxWidthHeight = 720,
				DefaultCamera = CameraDevice.Rear,
				Name = strDate
			}
			);

			if (CapturedImage != null)
			{
				// The angle comes from the captured stream before any decoding, so the rotation
				// can be applied to the file's bytes.
				float RotationNeeded = ImageProcessingHelper.RotationNeeded90Degree(CapturedImage.GetStream());
				return new MediaParams
				{
					CategoryId = CategoryId,
					QuestionIndex = QuestionIndex,
					ImageData_Base64 = GetImageBase64String(CapturedImage, RotationNeeded),
					ImageName = strDate
				};
			}
			else
			{
				return null;
			}

		}

		private string GetImageBase64String(MediaFile CapturedImage, float RotationNeeded)
		{
			byte[] ImageArray = LoadLocalFile(CapturedImage.Path);
			if (RotationNeeded > 0)
			{
				try
				{
					var image = BitmapFactory.DecodeByteArray(ImageArray, 0, ImageArray.Length);
					Bitmap bMap = this.RotateImage(image, RotationNeeded);
					using (MemoryStream ms = new MemoryStream())
					{
						// The rotated bitmap is re-encoded as JPEG at quality 100, so it adds no
						// loss beyond the plugin's 50% compression.
						bMap.Compress(Bitmap.CompressFormat.Jpeg, 100, ms);
						ImageArray = ms.ToArray();
					}

				}
				catch (Exception ex)
				{
					// On failure the error is logged and ImageArray keeps the unrotated file
					// bytes, so a photo is still returned.
					DataManager.Instance.saveErrorLog(ex.Message + "\n" + "\n" + ex.StackTrace);
				}
			}

			string Image_Base64String = global::Android.Util.Base64.EncodeToString(ImageArray, Base64Flags.Default);

			// The temporary camera file is removed once its bytes are in the string, so each
			// capture leaves nothing on disk.
			File.Delete(CapturedImage.Path);
			CapturedImage = null;
			return Image_Base64String;
		}

		private Bitmap RotateImage(Bitmap src, float degrees)
		{
			Matrix matrix = new Matrix();
			matrix.PostRotate(degrees);
			return Bitmap.CreateBitmap(src, 0, 0, src.Width, src.Height, matrix, true);
		}

		/// <summary>
		/// Returns the whole file, or null when no file exists at the path.
		/// </summary>
		public byte[] LoadLocalFile(string filePath)
		{
			if (System.IO.File.Exists(filePath))
				return System.IO.File.ReadAllBytes(filePath);
			return null;
		}
	}
}
