/*
 * Fills a native coordinate reference system structure from a managed one by setting its
 * coordinate system kind, geodetic datum kind and height kind through Module1 setters, each
 * converted first by a ToXxxKind helper.
 */
using System.Runtime.InteropServices;
using SDI;

namespace Alrinor.Sprout.Geomatics.Imaging
{
  static partial class Conversion
  {
    /// <summary>
    /// Converts a <see cref="Dom.ICoordinateReferenceSystem"/> instance to a <code>SDI::CoordinateReferenceSystemC</code> instance.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal unsafe bool ToCoordinateReferenceSystem(Dom.ICoordinateReferenceSystem crs, CoordinateReferenceSystemC* crsN)
    {
      // A null crs returns false before any setter runs, so crsN keeps whatever it held before the
      // call.
      if (crs == null) return false;

      Module1.SetCoordSystemKind(crsN, ToSystemKind(crs.CoordinateSystem));
      Module1.SetGeodeticDatumKind(crsN, ToDatumKind(crs.GeodeticDatum));
      Module1.SetHeightKind(crsN, ToHeightKind(crs.HeightKind));

      return true;
    }
  }
}
