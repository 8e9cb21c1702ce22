/*
 * Turns an image file path into a string, not bytes.
 */
namespace ZenlaTro.Core
{
    public interface IImageConversion
    {
        string ToByteArray(string imagePath);
    }
}
