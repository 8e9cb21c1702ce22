/*
 * Reads the EXIF orientation tag from an image stream and turns it into a rotation in degrees, or
 * 0 when it cannot.
 */
using System;
using System.IO;
using ExifLib;

namespace ZenlaTro.Core.Helpers
{
    public class ImageProcessingHelper
    {
        public static int RotationNeeded90Degree(Stream TheStream)
        {
            ushort OrientationValue = 0;

            try
            {
                using (ExifReader reader = new ExifReader(TheStream))
                {
                    // Only orientation 3 gives 180 and 8 gives 270; other values, a missing tag or
                    // a read error return 0.
                    if (reader.GetTagValue(ExifTags.Orientation, out OrientationValue))
                        switch (OrientationValue)
                        {
                            case 3:
                                return 180;
                            case 8:
                                return 270;
                        }
                }
            }
            catch (Exception)
            {

            }

            return 0;
        }
    }
}
