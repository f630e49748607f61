// Stand-in for ExifLib's tag list (ExifLib is not served by NuGet here): the tags the callers
// read, valued by their EXIF tag numbers.
namespace ExifLib
{
    public enum ExifTags : ushort
    {
        ImageWidth = 0x0100,
        ImageLength = 0x0101,
        Model = 0x0110,
        ExposureTime = 0x829A,
        ISOSpeed = 0x8833,
        DateTimeDigitized = 0x9004,
        FocalLength = 0x920A,
        DigitalZoomRatio = 0xA404,
        BodySerialNumber = 0xA431,
        LensModel = 0xA434,
        LensSerialNumber = 0xA435,
    }
}
