// Stand-in for Android (Xamarin.Android): Android.Graphics, handing on to Mono's System.Drawing. Not the real API.
using System;
using System.Drawing.Imaging;
using System.IO;
using Android.Runtime;
using SD = System.Drawing;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb) { A = (byte)(argb >> 24); R = (byte)(argb >> 16); G = (byte)(argb >> 8); B = (byte)argb; }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }

        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Gray => new Color(128, 128, 128);
        public static Color Red => new Color(255, 0, 0);
        public static Color Transparent => new Color(0, 0, 0, 0);

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        /// <summary>"#RRGGBB", "#AARRGGBB" or a colour name.</summary>
        public static Color ParseColor(string colorString)
        {
            if (colorString != null && colorString.StartsWith("#"))
            {
                var hex = colorString.Substring(1);
                if (hex.Length != 6 && hex.Length != 8)
                    throw new ArgumentException("Unknown color");
                uint v = Convert.ToUInt32(hex, 16);
                return new Color((int)(hex.Length == 6 ? v | 0xFF000000 : v));
            }
            // Names go through System.Drawing's known colours, so this stub accepts far more names
            // than Android's short list, and a shared name can give another value: Android's
            // "gray" is 0xFF888888 and "green" 0xFF00FF00, while System.Drawing gives 128 per
            // channel for gray and 0,128,0 for green.
            var named = SD.Color.FromName(colorString ?? "");
            if (!named.IsKnownColor)
                throw new ArgumentException("Unknown color");
            return new Color(named.ToArgb());
        }

        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;
        public static implicit operator int(Color color) => color.ToArgb();
        internal SD.Color ToDrawing() => SD.Color.FromArgb(A, R, G, B);
        public override string ToString() => "#" + ToArgb().ToString("X8");
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public class Typeface : Java.Lang.Object { }

    public class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            Mode(string name) { Name = name; }
            public string Name { get; }
            public static Mode SrcIn { get; } = new Mode("SRC_IN");
            public static Mode SrcOver { get; } = new Mode("SRC_OVER");
            public static Mode Multiply { get; } = new Mode("MULTIPLY");
        }
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        internal SD.Bitmap Image { get; }
        internal Bitmap(SD.Bitmap image) { Image = image; }

        public int Width => Image.Width;
        public int Height => Image.Height;

        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat(ImageFormat format) { Format = format; }
            internal ImageFormat Format { get; }
            public static CompressFormat Jpeg { get; } = new CompressFormat(ImageFormat.Jpeg);
            public static CompressFormat Png { get; } = new CompressFormat(ImageFormat.Png);
        }

        public sealed class Config : Java.Lang.Object
        {
            Config(PixelFormat format) { Format = format; }
            internal PixelFormat Format { get; }
            public static Config Argb8888 { get; } = new Config(PixelFormat.Format32bppArgb);
            /// <summary>
            /// Android's RGB_565 stores 16 bits per pixel, but this stub keeps 32 bits per pixel
            /// with no alpha.
            /// </summary>
            public static Config Rgb565 { get; } = new Config(PixelFormat.Format32bppRgb);
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Jpeg)
            {
                var codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                using (var ps = new EncoderParameters(1))
                {
                    ps.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                    Image.Save(stream, codec, ps);
                }
            }
            else
                Image.Save(stream, format.Format);
            return true;
        }

        /// <summary>Frees the pixels; the bitmap is not to be drawn or read after this.</summary>
        public void Recycle() => Image.Dispose();

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(new SD.Bitmap(width, height, config.Format));

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var corners = new[] { new SD.PointF(0, 0), new SD.PointF(width, 0), new SD.PointF(0, height), new SD.PointF(width, height) };
            var transform = m?.Value.Clone() ?? new SD.Drawing2D.Matrix();
            transform.TransformPoints(corners);
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (var p in corners)
            {
                minX = Math.Min(minX, p.X); minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X); maxY = Math.Max(maxY, p.Y);
            }
            var result = new SD.Bitmap((int)Math.Round(maxX - minX), (int)Math.Round(maxY - minY), SD.Imaging.PixelFormat.Format32bppArgb);
            using (var g = SD.Graphics.FromImage(result))
            {
                g.TranslateTransform(-minX, -minY);
                g.MultiplyTransform(transform);
                g.DrawImage(source.Image, new SD.Rectangle(0, 0, width, height), new SD.Rectangle(x, y, width, height), SD.GraphicsUnit.Pixel);
            }
            return new Bitmap(result);
        }

        /// <summary>
        /// Android throws for a width or height of zero or less, but this stub clamps them to 1;
        /// the filter flag is ignored here, as in the other CreateBitmap.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) =>
            new Bitmap(new SD.Bitmap(src.Image, new SD.Size(Math.Max(1, dstWidth), Math.Max(1, dstHeight))));
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            try
            {
                using (var ms = new MemoryStream(data, offset, length))
                    return new Bitmap(new SD.Bitmap(ms));
            }
            catch (ArgumentException) { return null; }
        }

        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

        /// <summary>Null when the file is missing or no picture; with InJustDecodeBounds only the size is set.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName))
                return null;
            SD.Bitmap image;
            try { image = new SD.Bitmap(new MemoryStream(File.ReadAllBytes(pathName))); }
            catch (ArgumentException) { return null; }
            if (opts != null)
            {
                // Android reports the size after InSampleSize is applied, but this stub always
                // reports the undivided size.
                opts.OutWidth = image.Width;
                opts.OutHeight = image.Height;
                if (opts.InJustDecodeBounds)
                    return null;
                if (opts.InSampleSize > 1)
                    image = new SD.Bitmap(image, new SD.Size(Math.Max(1, image.Width / opts.InSampleSize), Math.Max(1, image.Height / opts.InSampleSize)));
            }
            return new Bitmap(image);
        }

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            // The Resources argument is ignored and no density scaling happens, unlike Android,
            // which scales drawables to the screen density.
            string file = AppResources.ImageFile(id);
            return file == null ? null : DecodeFile(file);
        }
    }

    public class Matrix : Java.Lang.Object
    {
        internal SD.Drawing2D.Matrix Value { get; } = new SD.Drawing2D.Matrix();
        public bool PostRotate(float degrees)
        {
            Value.Rotate(degrees, SD.Drawing2D.MatrixOrder.Append);
            return true;
        }
    }

    public class ColorFilter : Java.Lang.Object { }

    public class ColorMatrix : Java.Lang.Object
    {
        public ColorMatrix(float[] src) { Array = (float[])src.Clone(); }
        internal float[] Array { get; }
    }

    public class ColorMatrixColorFilter : ColorFilter
    {
        public ColorMatrixColorFilter(ColorMatrix matrix) { Matrix = matrix; }
        internal ColorMatrix Matrix { get; }
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; } = Color.Black;
        public float StrokeWidth { get; set; }
        internal ColorFilter Filter { get; private set; }
        public ColorFilter SetColorFilter(ColorFilter filter) { Filter = filter; return filter; }
    }

    public class Canvas : Java.Lang.Object
    {
        readonly Bitmap bitmap;
        public Canvas(Bitmap bitmap) { this.bitmap = bitmap; }

        public void DrawRGB(int r, int g, int b)
        {
            using (var gr = SD.Graphics.FromImage(bitmap.Image))
                gr.Clear(SD.Color.FromArgb(r, g, b));
        }

        public void DrawColor(Color color)
        {
            // Clear replaces every pixel, so a translucent colour is not blended over the old
            // contents as with Android's default SRC_OVER mode.
            using (var gr = SD.Graphics.FromImage(bitmap.Image))
                gr.Clear(color.ToDrawing());
        }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
            // Caps are always round and the line always anti-aliased, whatever the paint holds;
            // Android's default cap is butt.
            using (var gr = SD.Graphics.FromImage(bitmap.Image))
            using (var pen = new SD.Pen(paint.Color.ToDrawing(), Math.Max(1f, paint.StrokeWidth)) { StartCap = SD.Drawing2D.LineCap.Round, EndCap = SD.Drawing2D.LineCap.Round })
            {
                gr.SmoothingMode = SD.Drawing2D.SmoothingMode.AntiAlias;
                gr.DrawLine(pen, startX, startY, stopX, stopY);
            }
        }

        /// <summary>Draws the bitmap at (left, top); a ColorMatrixColorFilter on the paint is applied (Android's 4x5 matrix, offsets 0..255).</summary>
        public void DrawBitmap(Bitmap source, float left, float top, Paint paint)
        {
            using (var gr = SD.Graphics.FromImage(bitmap.Image))
            using (var attributes = new ImageAttributes())
            {
                if (paint?.Filter is ColorMatrixColorFilter cm)
                {
                    var a = cm.Matrix.Array;
                    var m = new float[5][];
                    for (int i = 0; i < 5; i++)
                        m[i] = new float[5];
                    // System.Drawing's matrix is the transpose of Android's, with offsets in 0..1.
                    for (int row = 0; row < 4; row++)
                    {
                        for (int col = 0; col < 4; col++)
                            m[col][row] = a[row * 5 + col];
                        m[4][row] = a[row * 5 + 4] / 255f;
                    }
                    m[4][4] = 1;
                    attributes.SetColorMatrix(new SD.Imaging.ColorMatrix(m));
                }
                gr.DrawImage(source.Image, new SD.Rectangle((int)left, (int)top, source.Width, source.Height), 0, 0, source.Width, source.Height, SD.GraphicsUnit.Pixel, attributes);
            }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Drawable() { }
        protected Drawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>The drawable resource it was made from (0 if none).</summary>
        internal int ResourceId { get; set; }
    }

    public class LayerDrawable : Drawable
    {
        public LayerDrawable(Drawable[] layers) { Layers = layers; }
        protected LayerDrawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal Drawable[] Layers { get; }
    }
}
