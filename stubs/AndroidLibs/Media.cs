// Stands in for Plugin.Media (Xam.Plugin.Media): the camera gives the picture the host was handed
// (AndroidHost.CameraPicture), stored where the options ask, sized and compressed as they ask.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Host;
using Plugin.Media.Abstractions;
using SD = System.Drawing;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new MediaImplementation();
    }

    sealed class MediaImplementation : IMedia
    {
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.Run(() =>
        {
            string picture = AndroidHost.CameraPicture;
            if (picture == null || !File.Exists(picture))
                return null;
            string name = string.IsNullOrEmpty(options.Name) ? "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") : options.Name;
            if (!Path.HasExtension(name))
                name += ".jpg";
            string folder = Path.Combine(AndroidHost.StorageFolder, "Android", "Pictures", options.Directory ?? string.Empty);
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);

            using (var image = new SD.Bitmap(new MemoryStream(File.ReadAllBytes(picture))))
            {
                Upright(image);
                // Small, Medium and Large are saved at full size here, while the plugin scales
                // them to a quarter, a half and three quarters.
                int max = options.PhotoSize == PhotoSize.MaxWidthHeight && options.MaxWidthHeight.HasValue ? options.MaxWidthHeight.Value : int.MaxValue;
                float scale = Math.Min(1f, (float)max / Math.Max(image.Width, image.Height));
                if (options.PhotoSize == PhotoSize.Custom)
                    scale = options.CustomPhotoSize / 100f;
                var bytes = Save(image);
                var bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                if (scale < 1f)
                    bitmap = Bitmap.CreateScaledBitmap(bitmap, (int)(bitmap.Width * scale), (int)(bitmap.Height * scale), true);
                using (var file = File.Create(path))
                    bitmap.Compress(Bitmap.CompressFormat.Jpeg, options.CompressionQuality, file);
            }
            return new MediaFile(path);
        });

        // The camera app turns the picture by its EXIF orientation, as the plugin does by default.
        static void Upright(SD.Bitmap image)
        {
            if (Array.IndexOf(image.PropertyIdList, 0x0112) < 0)
                return;
            switch (BitConverter.ToUInt16(image.GetPropertyItem(0x0112).Value, 0))
            {
                case 3: image.RotateFlip(SD.RotateFlipType.Rotate180FlipNone); break;
                case 6: image.RotateFlip(SD.RotateFlipType.Rotate90FlipNone); break;
                case 8: image.RotateFlip(SD.RotateFlipType.Rotate270FlipNone); break;
            }
            image.RemovePropertyItem(0x0112);
        }

        static byte[] Save(SD.Bitmap image)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, SD.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
    }

    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }

    public enum CameraDevice { Rear, Front }

    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
        public int CompressionQuality { get; set; } = 100;
        public int CustomPhotoSize { get; set; } = 100;
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int? MaxWidthHeight { get; set; }
        /// <summary>
        /// DefaultCamera is never read, since the picture comes from the host rather than from a
        /// camera.
        /// </summary>
        public CameraDevice DefaultCamera { get; set; }
    }

    public sealed class MediaFile : IDisposable
    {
        public MediaFile(string path) { Path = path; }
        public string Path { get; }
        public Stream GetStream() => File.OpenRead(Path);
        public void Dispose() { }
    }
}
