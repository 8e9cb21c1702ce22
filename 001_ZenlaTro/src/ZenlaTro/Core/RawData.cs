/*
 * Pairs a block of raw bytes with a version number.
 */
namespace ZenlaTro.Core
{
    public class RawData
    {
        public byte[] Data { get; set; }
        public int VersionNumber { get; set; }
    }
}
