/*
 * TIFF field types; implicit values 1 to 12 match TIFF type codes, and Unknown is 0.
 */
namespace Alrinor.Sprout.Media.Exif
{
  public enum TIFFDataType
  {
    Unknown,
    Byte,
    AsciiString,
    UShort,
    UInt,
    URational,
    SByte,
    Undefined,
    Short,
    Int,
    Rational,
    Single,
    Double,
  }
}
