/*
 * RTK correction data formats as plain ordinal values, not flags; zero, Unknown, is the default.
 */
#pragma warning disable 3009

namespace Alrinor.Sprout.Dom.Gnss
{
  public enum RtkDataFormat
  {
    Unknown = 0,
    ALRINOR4G = 1,
    ALRINOR = 2,
    RTCM_V3 = 3,
    CMR = 4,
    RTCM_V2_1_2 = 5,
    RTCM_V2_9_2 = 6,
    RTCM_V2_18_19 = 7,
    RTCM_V2_20_21 = 8,
    SBAS = 9
  }
}
