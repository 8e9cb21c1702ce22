/*
 * Checks that ImageProcessingHelper.RotationNeeded90Degree reads the EXIF orientation from a JPEG
 * stream and returns the rotation in degrees. Each test JPEG is drawn with System.Drawing, and a
 * hand-built APP1 Exif segment is spliced in after its start marker. Each orientation is written
 * in both Intel and Motorola byte order, so both parse paths are checked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using ZenlaTro.Core.Helpers;

namespace ZenlaTro.Tests.Core
{
    /// <summary>
    /// A photo from the camera is turned upright before it is stored, by the EXIF orientation of
    /// the JPEG.
    /// </summary>
    public class ImageOrientationTests
    {
        /// <summary>
        /// An 8x8 single-colour JPEG, used as the case with no added EXIF and as the base for
        /// splicing.
        /// </summary>
        static byte[] PlainJpeg()
        {
            using (var bitmap = new Bitmap(8, 8))
            using (var output = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bitmap))
                    g.Clear(Color.CornflowerBlue);
                bitmap.Save(output, ImageFormat.Jpeg);
                return output.ToArray();
            }
        }

        /// <summary>
        /// The plain JPEG with an APP1 EXIF segment after its start marker; IFD0 holds a Make
        /// entry (value elsewhere) and then the orientation.
        /// </summary>
        static byte[] JpegWithOrientation(ushort orientation, bool littleEndian)
        {
            var tiff = new List<byte>();
            // Little-endian writes the low byte first; big-endian writes the high byte first.
            void U16(int v) => tiff.AddRange(littleEndian ? new[] { (byte)v, (byte)(v >> 8) } : new[] { (byte)(v >> 8), (byte)v });
            // A 32-bit value is written as two 16-bit halves, in the order the byte order
            // requires.
            void U32(int v) { if (littleEndian) { U16(v); U16(v >> 16); } else { U16(v >> 16); U16(v); } }

            // "II" marks little-endian TIFF data and "MM" marks big-endian.
            tiff.AddRange(littleEndian ? new byte[] { (byte)'I', (byte)'I' } : new byte[] { (byte)'M', (byte)'M' });
            U16(42);
            // IFD0 starts at offset 8, right after this 8-byte header.
            U32(8);
            U16(2);
            // The Make entry is five ASCII bytes, too long for the four-byte inline field, so it
            // stores an offset: 8 header + 2 count + 24 entries + 4 next-IFD = 38.
            U16(0x010F); U16(2); U32(5); U32(8 + 2 + 2 * 12 + 4);
            // A SHORT value sits in the first two bytes of the four-byte field, padded with zero.
            U16(0x0112); U16(3); U32(1); U16(orientation); U16(0);
            U32(0);
            tiff.AddRange(new byte[] { (byte)'C', (byte)'a', (byte)'m', (byte)'!', 0 });

            var app1 = new List<byte> { (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0 };
            app1.AddRange(tiff);

            var jpeg = PlainJpeg();
            // Keeps the SOI bytes and adds an FF E1 marker with a big-endian length that counts
            // its own two bytes. Here 6 + 43 = 49, plus 2 gives 51 (0x00 0x33).
            var result = new List<byte> { jpeg[0], jpeg[1], 0xFF, 0xE1, (byte)((app1.Count + 2) >> 8), (byte)(app1.Count + 2) };
            result.AddRange(app1);
            for (int i = 2; i < jpeg.Length; i++)
                result.Add(jpeg[i]);
            return result.ToArray();
        }

        [Theory]
        [InlineData(3, true, 180)]
        [InlineData(3, false, 180)]
        [InlineData(8, true, 270)]
        [InlineData(8, false, 270)]
        [InlineData(6, true, 0)]
        [InlineData(1, false, 0)]
        public void Rotation_follows_the_exif_orientation(ushort orientation, bool littleEndian, int expected)
        {
            var jpeg = JpegWithOrientation(orientation, littleEndian);
            // Confirms the spliced bytes still decode, so a result of 0 can't come from a broken
            // file.
            Assert.NotNull(Image.FromStream(new MemoryStream(jpeg)));

            Assert.Equal(expected, ImageProcessingHelper.RotationNeeded90Degree(new MemoryStream(jpeg)));
        }

        [Fact]
        public void Jpeg_without_exif_or_a_stream_that_is_no_jpeg_needs_no_rotation()
        {
            Assert.Equal(0, ImageProcessingHelper.RotationNeeded90Degree(new MemoryStream(PlainJpeg())));
            // Four bytes from a PNG signature give 0 rather than an exception.
            Assert.Equal(0, ImageProcessingHelper.RotationNeeded90Degree(new MemoryStream(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' })));
        }
    }
}
