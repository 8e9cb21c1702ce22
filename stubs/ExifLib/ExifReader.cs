// Stands in for the ExifLib package (not served here): ExifReader reads the tags of a JPEG's
// EXIF block (APP1, TIFF IFD0) in either byte order; only the members the core calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace ExifLib
{
    public enum ExifTags : ushort
    {
        Orientation = 0x0112
    }

    public class ExifReader : IDisposable
    {
        readonly Stream stream;
        readonly Dictionary<ushort, uint> tags = new Dictionary<ushort, uint>();

        /// <summary>
        /// Reads the IFD0 tags from the JPEG in the stream; the reader owns the stream and closes
        /// it when disposed. Throws if the stream is not a JPEG.
        /// </summary>
        public ExifReader(Stream stream)
        {
            this.stream = stream;
            var reader = new BinaryReader(stream);
            if (reader.ReadByte() != 0xFF || reader.ReadByte() != 0xD8)
                throw new InvalidDataException("Not a JPEG stream");

            while (true)
            {
                if (reader.ReadByte() != 0xFF)
                    throw new InvalidDataException("Bad JPEG marker");
                byte marker = reader.ReadByte();
                while (marker == 0xFF)
                    marker = reader.ReadByte();
                // Start of scan or end of image: no EXIF block before the picture data.
                if (marker == 0xDA || marker == 0xD9)
                    return;
                int length = (reader.ReadByte() << 8) | reader.ReadByte();
                byte[] segment = reader.ReadBytes(length - 2);
                if (marker == 0xE1 && segment.Length > 14 && segment[0] == 'E' && segment[1] == 'x'
                    && segment[2] == 'i' && segment[3] == 'f' && segment[4] == 0 && segment[5] == 0)
                {
                    ReadIfd0(segment, 6);
                    return;
                }
            }
        }

        void ReadIfd0(byte[] data, int tiff)
        {
            bool little = data[tiff] == 'I' && data[tiff + 1] == 'I';
            if (!little && !(data[tiff] == 'M' && data[tiff + 1] == 'M'))
                throw new InvalidDataException("Bad TIFF header");
            Func<int, ushort> u16 = at => little ? (ushort)(data[at] | data[at + 1] << 8) : (ushort)(data[at] << 8 | data[at + 1]);
            Func<int, uint> u32 = at => little
                ? (uint)(data[at] | data[at + 1] << 8 | data[at + 2] << 16 | data[at + 3] << 24)
                : (uint)(data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]);

            int ifd = tiff + (int)u32(tiff + 4);
            int count = u16(ifd);
            for (int i = 0; i < count; i++)
            {
                int entry = ifd + 2 + i * 12;
                if (entry + 12 > data.Length)
                    break;
                ushort tag = u16(entry);
                ushort type = u16(entry + 2);
                // Single values held in the entry itself: BYTE, SHORT, LONG.
                if (u32(entry + 4) != 1)
                    continue;
                if (type == 1)
                    tags[tag] = data[entry + 8];
                else if (type == 3)
                    tags[tag] = u16(entry + 8);
                else if (type == 4)
                    tags[tag] = u32(entry + 8);
            }
        }

        /// <summary>
        /// False when the tag is absent.
        /// </summary>
        public bool GetTagValue<T>(ExifTags tag, out T result)
        {
            uint value;
            if (!tags.TryGetValue((ushort)tag, out value))
            {
                result = default(T);
                return false;
            }
            result = (T)Convert.ChangeType(value, typeof(T));
            return true;
        }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
