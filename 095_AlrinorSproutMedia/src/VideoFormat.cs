/*
 * Names selectable video formats; Undefined is the zero, default value.
 */
namespace Alrinor.Sprout.Media
{
  public enum VideoFormat
  {
    Undefined,
    RGB32,
    H264,
    WMV1,
    WMV2,
    WMV3,
    WVC1,
    Full_HD,
  }
}
