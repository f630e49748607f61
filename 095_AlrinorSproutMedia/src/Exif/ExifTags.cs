namespace Alrinor.Sprout.Media.Exif
{
    /// <summary>
    /// The Exif tags read or updated by the callers; the value is the tag id, the attribute the
    /// directory the tag is stored in.
    /// </summary>
    public enum ExifTags
    {
        [IFD(IFD.IFD0)] ImageWidth = 0x0100,
        [IFD(IFD.IFD0)] ImageLength = 0x0101,
        [IFD(IFD.IFD0)] Model = 0x0110,
        [IFD(IFD.IFD0)] XResolution = 0x011A,
        [IFD(IFD.IFD0)] YResolution = 0x011B,
        [IFD(IFD.IFD0)] DateTime = 0x0132,
        [IFD(IFD.EXIF)] ExposureTime = 0x829A,
        [IFD(IFD.EXIF)] ISOSpeed = 0x8827,
        [IFD(IFD.EXIF)] DateTimeDigitized = 0x9004,
        [IFD(IFD.EXIF)] FocalLength = 0x920A,
        [IFD(IFD.EXIF)] DigitalZoomRatio = 0xA404,
        [IFD(IFD.EXIF)] FocalLengthIn35mmFormat = 0xA405,
        [IFD(IFD.EXIF)] BodySerialNumber = 0xA431,
        [IFD(IFD.EXIF)] LensModel = 0xA434,
        [IFD(IFD.EXIF)] LensSerialNumber = 0xA435,
        [IFD(IFD.GPS)] GPSLatitudeRef = 0x0001,
        [IFD(IFD.GPS)] GPSLatitude = 0x0002,
        [IFD(IFD.GPS)] GPSLongitudeRef = 0x0003,
        [IFD(IFD.GPS)] GPSLongitude = 0x0004,
        [IFD(IFD.GPS)] GPSAltitudeRef = 0x0005,
        [IFD(IFD.GPS)] GPSAltitude = 0x0006,
    }
}
