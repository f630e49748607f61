/*
 * Converts between native coordinate structures, reached only through pointers and NativeAccessors
 * getters and setters, and the managed position, ellipsoid, projection and transformation types.
 * Most methods are one-to-one enum mappings in both directions, and each sends unlisted values to
 * a fixed fallback. Where both directions exist the fallbacks differ, so a value can change on a
 * round trip. The pointer-based readers build or fill managed objects field by field. The position
 * writers mirror the readers' slot layout: managed X sits in the native Z slot and managed Z in
 * the native X slot, so both sides must change together.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
   /// <summary>
   /// Provides conversion services that convert between the
   /// C structures based on the NativeCoordinateTypes interface, and the 
   /// corresponding geom concept-based interfaces.
   /// </summary>
   public static partial class Conversion
   {
      #region Internal/Unsafe
      /// <summary>
      /// Builds a managed ellipsoid from a native one and returns null when the pointer is null.
      /// The native struct holds both axes, but the managed object keeps the semi-major axis and
      /// the flattening derived from them.
      /// </summary>
      internal static unsafe IEllipsoid ToEllipsoid(NativeCoordinateTypes.EllipsoidC* cvtEllipsoid)
      {
         // Stays null unless the pointer is valid, so a null input gives a null result and not an
         // empty ellipsoid.
         Ellipsoid result = null;
         if (cvtEllipsoid != null)
         {
            result = new Ellipsoid();
            char* str = NativeAccessors.GetEllipsoidName(cvtEllipsoid);
            // The first test rejects a null pointer, and the second reads the first UTF-16 code
            // unit so that an empty native string leaves Name unset instead of setting it to an
            // empty string.
            if (str != (char*)0 && *(ushort*)(str) != 0)
            {
               result.Name = new string(str);
            }
            // Flattening is (a - b) / a. For a = 6378137 and b = 6356752.314 it gives 21384.686 /
            // 6378137, about 0.0033528. A semi-major axis of zero divides by zero in double
            // arithmetic and yields NaN or an infinity instead of throwing.
            double semiMajorAxis = NativeAccessors.GetEllipsoidSemiMajorAxis(cvtEllipsoid);
            double semiMinorAxis = NativeAccessors.GetEllipsoidSemiMinorAxis(cvtEllipsoid);
            result.SemiMajorAxis = semiMajorAxis;
            result.Flattening = (semiMajorAxis - semiMinorAxis) / semiMajorAxis;
         }
         return result;
      }

      /// <summary>
      /// Fills an existing control point in place instead of creating one. A null control point
      /// leaves it all untouched. The point id is copied only when the native name is non-empty.
      /// </summary>
      internal static unsafe void ToControlPoint(NativeCoordinateTypes.TransformationControlPointC* transControlPointN,
         IControlPoint controlPoint)
      {
         if (controlPoint != null)
         {
            char* pointIdN = NativeAccessors.GetTransformationControlPointName(transControlPointN);
            // Same null-or-empty test as the ellipsoid name: a native string whose first code unit
            // is zero keeps the current PointId.
            if (pointIdN != (char*)0 && *(ushort*)(pointIdN) != 0)
            {
               controlPoint.PointId = new string(pointIdN);
            }
            // The position is filled in place through the control point's existing Position
            // object. When that object is null, no coordinates are transferred, and the id alone
            // may have been copied.
            if (controlPoint.Position != null)
            {
               Conversion.ToPosition(transControlPointN, controlPoint.Position);
            }
         }
      }

      /// <summary>
      /// Writes a managed position's coordinates into a native coordinate point. It returns false
      /// only for a null position. The attribute marshals the bool as a single byte.
      /// </summary>
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      internal static unsafe bool ToCoordinatePoint(IPosition position,
         NativeSproutStructs.CoordinatePointC* coordinatePointN)
      {
         // Returns before touching the native pointer, so a null position leaves the native point
         // unchanged.
         if (position == null)
         {
            return false;
         }

         // If the position has X and Y values, add them.
         if (position.HasXY())
         {
            // Managed X goes into the native Z slot and Y into the Y slot. ToPosition reads them
            // back the same way, so this layout holds only as long as both directions change
            // together.
            NativeAccessors.SetCoordinatePointZ(coordinatePointN, position.GetX());
            NativeAccessors.SetCoordinatePointY(coordinatePointN, position.GetY());
         }

         // If the position has a Z value, add it.
         if (position.HasZ())
         {
            // Managed Z goes into the native X slot, mirroring the reads in both ToPosition
            // overloads. A position with neither XY nor Z writes nothing, yet still returns true.
            NativeAccessors.SetCoordinatePointX(coordinatePointN, position.GetZ());
         }

         // True means only that a position was supplied. It does not mean any coordinate was
         // written.
         return true;
      }

      /// <summary>
      /// Writes a position's CRS into a native reference-system struct through the overload that
      /// takes a CRS. A null position gives false with nothing written.
      /// </summary>
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      internal static unsafe bool ToCoordinateReferenceSystem(IPosition position,
         NativeSproutStructs.CoordinateReferenceSystemC* crsN)
      {
         if (position == null)
         {
            return false;
         }
         // The result is whatever the CRS overload reports for position.CRS.
         return ToCoordinateReferenceSystem(position.CRS, crsN);
      }

      /// <summary>
      /// Fills an existing managed Position from a native one and returns false only when the
      /// managed target is null. Dimension, CRS, coordinates, undulation and quality are all
      /// overwritten or set from the native data.
      /// </summary>
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      internal static unsafe bool ToPosition(NativeSproutStructs.PositionC* positionN,
         Position position)
      {
         // Returns before reading any native field, so a null target never causes the native
         // pointer to be touched.
         if (position == null)
         {
            return false;
         }
         // Now the CRS independent items

         NativeSproutStructs.CoordinateReferenceSystemC* crsN = NativeAccessors.GetPositionReferenceSystem(positionN);
         // Dimension and CRS are assigned before the HasXY and HasZ checks below, and those checks
         // then run against this freshly set state.
         position.Dimension = ToDimensionKind(crsN);
         position.CRS = ToCoordinateReferenceSystem(crsN);

         NativeSproutStructs.CoordinatePointC* coordinateN = NativeAccessors.GetPositionCoordinatePoint(positionN);

         // If the position has X and Y values, add them.
         if (position.HasXY())
         {
            // Reads X from the native Z slot and Y from the Y slot, the inverse of
            // ToCoordinatePoint's writes.
            position.X = NativeAccessors.GetCoordinatePointZ(coordinateN);
            position.Y = NativeAccessors.GetCoordinatePointY(coordinateN);
         }

         // If the position has a Z value, add it.
         if (position.HasZ())
         {
            // Z comes from the native X slot. When neither check passes, X, Y and Z keep whatever
            // values the object already had.
            position.Z = NativeAccessors.GetCoordinatePointX(coordinateN);
         }

         NativeSproutStructs.UndulationMementoC* undulationMementoN = NativeAccessors.GetPositionUndulationMemento(positionN);
         // Undulation is copied only when the native memento reports it as valid. Otherwise the
         // position keeps its prior Undulation value.
         if (NativeAccessors.IsUndulationValid(undulationMementoN))
         {
            position.Undulation = NativeAccessors.GetUndulationValue(undulationMementoN);
         }

         // Quality is always replaced, through ToQuality, whatever the dimension.
         position.Quality = ToQuality(NativeAccessors.GetPositionQuality(positionN));
         return true;
      }

      /// <summary>
      /// Creates a new Position from a native one. Unlike the filling overload, it picks which
      /// coordinates to read directly from the dimension derived from the CRS, not from the
      /// position's own HasXY and HasZ.
      /// </summary>
      internal static unsafe IPosition ToPosition(NativeSproutStructs.PositionC* positionN)
      {
         // The native CRS is read first because both the dimension and the CRS of the result come
         // from it.
         NativeSproutStructs.CoordinateReferenceSystemC* crsN = NativeAccessors.GetPositionReferenceSystem(positionN);
         Position result = new Position();
         // Now the CRS independent items
         DimensionKind dimensionKind = ToDimensionKind(crsN);
         result.Dimension = dimensionKind;
         result.CRS = ToCoordinateReferenceSystem(crsN);
         NativeSproutStructs.CoordinatePointC* coordinateN = NativeAccessors.GetPositionCoordinatePoint(positionN);

         // The first switch decides on X and Y, the second on Z. HeightXY and XYZ appear in both,
         // so they read all three values. Example: a geocentric CRS gives XYZ and reads X, Y and
         // Z. A CRS of kind None with a height kind gives Height and reads only Z. A CRS of kind
         // None with no height gives None, and no coordinate is read.
         switch (dimensionKind)
         {
            case DimensionKind.HeightXY:
            case DimensionKind.XY:
            case DimensionKind.XYZ:
            {
               result.X = NativeAccessors.GetCoordinatePointZ(coordinateN);
               result.Y = NativeAccessors.GetCoordinatePointY(coordinateN);

               break;
            }
         }
         // Z again comes from the native X slot, matching the writer's layout.
         switch (dimensionKind)
         {
            case DimensionKind.Height:
            case DimensionKind.HeightXY:
            case DimensionKind.XYZ:
            {
               result.Z = NativeAccessors.GetCoordinatePointX(coordinateN);

               break;
            }
         }

         // As in the filling overload, undulation is set only when the memento is valid, so a new
         // Position keeps its default undulation otherwise.
         NativeSproutStructs.UndulationMementoC* undulationMementoN = NativeAccessors.GetPositionUndulationMemento(positionN);
         if (NativeAccessors.IsUndulationValid(undulationMementoN))
         {
            result.Undulation = NativeAccessors.GetUndulationValue(undulationMementoN);
         }

         result.Quality = ToQuality(NativeAccessors.GetPositionQuality(positionN));

         return result;
      }

      /// <summary>
      /// A geographic system is handled like a projection or grid. Any other kind not listed here
      /// falls to the default and yields None, so no coordinates are read for it in the position
      /// conversions.
      /// </summary>
      internal static unsafe DimensionKind ToDimensionKind(NativeSproutStructs.CoordinateReferenceSystemC* crsN)
      {
         // The dimension rests on two native fields: the coordinate-system kind picks the family,
         // and the height kind decides whether a height axis is added.
         switch (NativeAccessors.GetReferenceSystemCoordSystemKind(crsN))
         {
            case NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geocentric:
            {
               return DimensionKind.XYZ;
            }
            case NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geographic:
            case NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Projection:
            case NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Grid:
            {
               // A geographic, projection or grid system becomes HeightXY only when a height kind is specified;
               // otherwise it is planar XY.
               if (NativeAccessors.GetReferenceSystemHeightKind(crsN) == NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT.HeightKind_Unspecified)
               {
                  return DimensionKind.XY;
               }
               return DimensionKind.HeightXY;
            }
            // A system with no horizontal kind is height-only when a height kind is set, and has
            // no dimension at all when it is not.
            case NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_None:
            {
               if (NativeAccessors.GetReferenceSystemHeightKind(crsN) == NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT.HeightKind_Unspecified)
               {
                  return DimensionKind.None;
               }
               return DimensionKind.Height;
            }
            // Covers native kinds not listed above, which are treated exactly like a None system
            // without height.
            default:
            {
               return DimensionKind.None;
            }
         }
      }

      /// <summary>
      /// Maps the managed hemisphere to the native UTM hemisphere. Any value other than Northern or
      /// Southern is treated as North.
      /// </summary>
      internal static NativeCoordinateTypes.UtmPrjParamC.HemisphereT ToHemisphere(Hemisphere hemisphere)
      {
         switch (hemisphere)
         {
            case Hemisphere.Northern:
            {
               return NativeCoordinateTypes.UtmPrjParamC.HemisphereT.Hemi_North;
            }
            case Hemisphere.Southern:
            {
               return NativeCoordinateTypes.UtmPrjParamC.HemisphereT.Hemi_South;
            }
            default:
            {
               // The fallback makes an unset or unknown hemisphere indistinguishable, on the
               // native side, from an explicit Northern one.
               NativeCoordinateTypes.UtmPrjParamC.HemisphereT result = NativeCoordinateTypes.UtmPrjParamC.HemisphereT.Hemi_North;
               return result;
            }
         }
      }

      /// <summary>
      /// One-to-one map from each managed customized projection kind to its native counterpart.
      /// Unlisted values become the native unknown kind and not some real projection.
      /// </summary>
      internal static NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT ToCustomizedProjectionKind(CustomizedProjectionKind projectionKind)
      {
         switch (projectionKind)
         {
            case CustomizedProjectionKind.FlatEarth:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_FLATEARTH_PRJ;
            }
            case CustomizedProjectionKind.Lambert2SP:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_LAMBERT2SP_PRJ;
            }
            case CustomizedProjectionKind.Mercator:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_MERCATOR_PRJ;
            }
            case CustomizedProjectionKind.PolarStereographic:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_POLARSTEREO_PRJ;
            }
            case CustomizedProjectionKind.SwissOblique:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_SWISSOBLIQUE_PRJ;
            }
            case CustomizedProjectionKind.Malaysia1SP:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_MALAYSIA1SP_PRJ;
            }
            case CustomizedProjectionKind.Malaysia3SP:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_MALAYSIA3SP_PRJ;
            }
            case CustomizedProjectionKind.Malaysia5SP:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_MALAYSIA5SP_PRJ;
            }
            case CustomizedProjectionKind.FinlandYKJ:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_FINLANDYKJ_PRJ;
            }
            case CustomizedProjectionKind.ObliqueStereographic:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_OBLIQUE_STEREO_PRJ;
            }
            case CustomizedProjectionKind.NSWLambert:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_LAMBERT_NSW_PRJ;
            }
            case CustomizedProjectionKind.ColombiaTransverseMercator:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_COLOMBIATM_PRJ;
            }
            case CustomizedProjectionKind.CedecMercator:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_CEDECMERCATOR_PRJ;
            }
            case CustomizedProjectionKind.CedecMalaysia1SP:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_CEDECMALAYSIA1SP_PRJ;
            }
            case CustomizedProjectionKind.CedecMalaysia3SP:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_CEDECMALAYSIA3SP_PRJ;
            }
            case CustomizedProjectionKind.CedecMalaysia5SP:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_CEDECMALAYSIA5SP_PRJ;
            }
            case CustomizedProjectionKind.LambertConformalConic:
            {
               return NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_LAMBERTCONFORMALCONIC_PRJ;
            }
            // Unknown is the only fallback here that does not pick a concrete kind, so native code
            // can tell an unmapped projection apart.
            default:
            {
               NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT result = NativeCoordinateTypes.CustomizedPrjParamC.CustomizedPrjKindT.Customized_UNKNOWN_PRJ;
               return result;
            }
         }
      }

      /// <summary>
      /// Maps the three managed transformation model kinds to native ones. An unknown value becomes
      /// Helmert2d, the same fallback used by ToTransformationModelKind in the other direction.
      /// </summary>
      internal static NativeCoordinateTypes.TransformationModelKindT ToModelKind(TransformationModelKind transformationModelKind)
      {
         switch (transformationModelKind)
         {
            case TransformationModelKind.Helmert2d:
            {
               return NativeCoordinateTypes.TransformationModelKindT.ModelKind_Helmert2d;
            }
            case TransformationModelKind.Helmert3d:
            {
               return NativeCoordinateTypes.TransformationModelKindT.ModelKind_Helmert3d;
            }
            case TransformationModelKind.Approx1d:
            {
               return NativeCoordinateTypes.TransformationModelKindT.ModelKind_Approx1d;
            }
            default:
            {
               NativeCoordinateTypes.TransformationModelKindT result = NativeCoordinateTypes.TransformationModelKindT.ModelKind_Helmert2d;
               return result;
            }
         }
      }

      /// <summary>
      /// Maps a managed point role to the native coordinate class. Unlisted roles become
      /// CoordinateClass_None, the same as an explicit None.
      /// </summary>
      internal static NativeSproutStructs.PositionC.CoordinateClassEnumT ToCoordinateClass(PointRole pointRole)
      {
         switch (pointRole)
         {
            case PointRole.None:
            {
               return NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_None;
            }
            case PointRole.Navigated:
            {
               return NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Navigated;
            }
            case PointRole.Estimated:
            {
               return NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Estimated;
            }
            case PointRole.Measured:
            {
               return NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Measured;
            }
            case PointRole.Averaged:
            {
               return NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Averaged;
            }
            case PointRole.Adjusted:
            {
               return NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Adjusted;
            }
            // The managed ReferenceDerived role maps to the native Reference class. Reading that
            // class back through ToPointRole yields PointRole.Reference.
            case PointRole.ReferenceDerived:
            {
               return NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Reference;
            }
            case PointRole.Control:
            {
               return NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Control;
            }
            default:
            {
               return NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_None;
            }
         }
      }

      /// <summary>
      /// Decodes a native bit field into a system kind. Bit 1 outranks bit 2. Examples: 1 or 3
      /// gives Projection, 2 gives Grid, and 0 or any value with neither bit gives Geographic. This
      /// overload never returns Geocentric or None.
      /// </summary>
      internal static CoordinateSystemKind ToSystemKind(uint cvtCoordinateType)
      {
         if ((cvtCoordinateType & 1u) != 0u)
         {
            return CoordinateSystemKind.Projection;
         }
         // Higher bits are ignored, so a value such as 4 falls through to Geographic.
         return (cvtCoordinateType & 2u) != 0u ? CoordinateSystemKind.Grid : CoordinateSystemKind.Geographic;
      }

      /// <summary>
      /// Maps every named native system kind to its managed counterpart.
      /// </summary>
      internal static CoordinateSystemKind ToSystemKind(NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT systemKindN)
      {
         switch (systemKindN)
         {
            case NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geographic:
            {
               return CoordinateSystemKind.Geographic;
            }
            case NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Projection:
            {
               return CoordinateSystemKind.Projection;
            }
            case NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Grid:
            {
               return CoordinateSystemKind.Grid;
            }
            case NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geocentric:
            {
               return CoordinateSystemKind.Geocentric;
            }
            case NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_None:
            {
               return CoordinateSystemKind.None;
            }
            // An unrecognized native kind is read as Geographic and not None, so it is treated
            // like a horizontal system with coordinates.
            default:
            {
               return CoordinateSystemKind.Geographic;
            }
         }
      }

      /// <summary>
      /// Reverse of the overload above. Unknown managed kinds also become Geographic, so the two
      /// directions agree on their fallback.
      /// </summary>
      internal static NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT ToSystemKind(CoordinateSystemKind systemKind)
      {
         switch (systemKind)
         {
            case CoordinateSystemKind.Geographic:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geographic;
            }
            case CoordinateSystemKind.Projection:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Projection;
            }
            case CoordinateSystemKind.Grid:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Grid;
            }
            case CoordinateSystemKind.Geocentric:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geocentric;
            }
            case CoordinateSystemKind.None:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_None;
            }
            default:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.CoordSystemKindT.CoordSystemKind_Geographic;
            }
         }
      }

      /// <summary>
      /// Only WGS84, NAD83 and ITRF2000 are recognized. Every other native datum reads back as
      /// Unknown.
      /// </summary>
      internal static GeodeticDatumKind ToDatumKind(NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT datumKindN)
      {
         switch (datumKindN)
         {
            case NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_WGS84:
            {
               return GeodeticDatumKind.WGS84;
            }
            case NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_NAD83:
            {
               return GeodeticDatumKind.NAD83;
            }
            case NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_ITRF2000:
            {
               return GeodeticDatumKind.ITRF2000;
            }
            default:
            {
               return GeodeticDatumKind.Unknown;
            }
         }
      }

      /// <summary>
      /// The fallback differs from the native-to-managed direction: Unknown or any unlisted datum
      /// is written as NAD83, so an Unknown datum comes back as NAD83 after a round trip.
      /// </summary>
      internal static NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT ToDatumKind(GeodeticDatumKind datumKind)
      {
         switch (datumKind)
         {
            case GeodeticDatumKind.WGS84:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_WGS84;
            }
            case GeodeticDatumKind.NAD83:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_NAD83;
            }
            case GeodeticDatumKind.ITRF2000:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_ITRF2000;
            }
            default:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.GeodeticDatumKindT.GeodeticDatumKind_NAD83;
            }
         }
      }

      /// <summary>
      /// Maps the native height kind to the managed one. Both Unspecified and any unrecognized
      /// value give Unspecified.
      /// </summary>
      internal static HeightKind ToHeightKind(NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT heightKindN)
      {
         switch (heightKindN)
         {
            case NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT.HeightKind_Ellipsoidal:
            {
               return HeightKind.Ellipsoidal;
            }
            case NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT.HeightKind_Orthometric:
            {
               return HeightKind.Orthometric;
            }
            case NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT.HeightKind_Unspecified:
            {
               return HeightKind.Unspecified;
            }
            default:
            {
               return HeightKind.Unspecified;
            }
         }
      }

      /// <summary>
      /// Reverse of the overload above, with the same Unspecified fallback. The result feeds the
      /// height-kind test that ToDimensionKind uses to choose between XY and HeightXY.
      /// </summary>
      internal static NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT ToHeightKind(HeightKind heightKind)
      {
         switch (heightKind)
         {
            case HeightKind.Ellipsoidal:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT.HeightKind_Ellipsoidal;
            }
            case HeightKind.Orthometric:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT.HeightKind_Orthometric;
            }
            case HeightKind.Unspecified:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT.HeightKind_Unspecified;
            }
            default:
            {
               return NativeSproutStructs.CoordinateReferenceSystemC.HeightKindT.HeightKind_Unspecified;
            }
         }
      }

      /// <summary>
      /// Maps the managed control-point usage to the native pair status. Any unlisted usage is
      /// treated as an ordinary transform point.
      /// </summary>
      internal static NativeCoordinateTypes.ControlPointPairC.StatusT ToControlPointUsage(ControlPointUsage controlPointUsage)
      {
         switch (controlPointUsage)
         {
            case ControlPointUsage.TransformPoint:
            {
               return NativeCoordinateTypes.ControlPointPairC.StatusT.CONTROLPOINTUSAGE_TransformPoint;
            }
            case ControlPointUsage.HeightOnly:
            {
               return NativeCoordinateTypes.ControlPointPairC.StatusT.CONTROLPOINTUSAGE_HeightOnlyPoint;
            }
            case ControlPointUsage.FitToCentroid:
            {
               return NativeCoordinateTypes.ControlPointPairC.StatusT.CONTROLPOINTUSAGE_FitToCentroidPoint;
            }
            case ControlPointUsage.ErrorPoint:
            {
               return NativeCoordinateTypes.ControlPointPairC.StatusT.CONTROLPOINTUSAGE_ErrorPoint;
            }
            default:
            {
               return NativeCoordinateTypes.ControlPointPairC.StatusT.CONTROLPOINTUSAGE_TransformPoint;
            }
         }
      }

      /// <summary>
      /// Maps the managed transformation-set kind to the native one. Several names differ between
      /// the two sides, for example StandardV1 maps to TRFKIND_Standard and Local7Param to
      /// TRFKIND_Local. Unlisted kinds become PlanarAffine.
      /// </summary>
      internal static NativeCoordinateTypes.TransformationSetC.KindT ToTransformationSetKind(TransformationSetKind transformationSetKind)
      {
         switch (transformationSetKind)
         {
            case TransformationSetKind.PlanarAffine:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_PlanarAffine;
            }
            case TransformationSetKind.StandardV1:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_Standard;
            }
            case TransformationSetKind.GIM:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_GIM;
            }
            case TransformationSetKind.Alrinor_A:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_Alrinor_A;
            }
            case TransformationSetKind.Local7Param:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_Local;
            }
            case TransformationSetKind.StatePlaneCoefficient:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_StatePlaneCoeff;
            }
            case TransformationSetKind.MolodenskyBadekas:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_MolodenskyBadekas;
            }
            case TransformationSetKind.NonLinear:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_NonLinear;
            }
            case TransformationSetKind.Intergraph:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_IGaudit;
            }
            case TransformationSetKind.LocalWithPreference:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_LocalWithPreference;
            }
            case TransformationSetKind.Interpolation:
            {
               return NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_Interpolation;
            }
            default:
            {
               NativeCoordinateTypes.TransformationSetC.KindT result = NativeCoordinateTypes.TransformationSetC.KindT.TRFKIND_PlanarAffine;
               return result;
            }
         }
      }

      /// <summary>
      /// Maps the native residual distribution kind to the managed one. Unrecognized values become
      /// Default, not None.
      /// </summary>
      internal static ResidualDistributionKind ToResidualDistributionKind(NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT residualDistributionKindN)
      {
         switch (residualDistributionKindN)
         {
            case NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_Default:
            {
               return ResidualDistributionKind.Default;
            }
            case NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_Equator:
            {
               return ResidualDistributionKind.Equator;
            }
            case NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_Local:
            {
               return ResidualDistributionKind.Local;
            }
            case NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_InvLocal:
            {
               return ResidualDistributionKind.InvLocal;
            }
            case NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_None:
            {
               return ResidualDistributionKind.None;
            }
            default:
            {
               return ResidualDistributionKind.Default;
            }
         }
      }

      /// <summary>
      /// Reverse of the overload above, also falling back to Default, so the two directions agree
      /// on their fallback.
      /// </summary>
      internal static NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT ToResidualDistributionKind(ResidualDistributionKind residualDistributionKind)
      {
         switch (residualDistributionKind)
         {
            case ResidualDistributionKind.Default:
            {
               return NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_Default;
            }
            case ResidualDistributionKind.Equator:
            {
               return NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_Equator;
            }
            case ResidualDistributionKind.Local:
            {
               return NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_Local;
            }
            case ResidualDistributionKind.InvLocal:
            {
               return NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_InvLocal;
            }
            case ResidualDistributionKind.None:
            {
               return NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_None;
            }
            default:
            {
               return NativeCoordinateTypes.TransformationSetC.ResidualDistributionKindT.ResidualDistributionKind_Default;
            }
         }
      }

      /// <summary>
      /// Decodes the native CSCS method byte by testing bits in a fixed order: Geocentric, then
      /// Parametric, then LocalEllipsoidal, and the first one set wins. A byte with both the
      /// Parametric and LocalEllipsoidal bits yields Parametric.
      /// </summary>
      internal static CscsModelKind ToCscsModelKind(byte cvtCscsMethod)
      {
         if ((cvtCscsMethod & (byte)NativeCoordinateTypes.Cscs_MethodT.Cscs_Geocentric) != 0)
         {
            return CscsModelKind.Geocentric;
         }
         if ((cvtCscsMethod & (byte)NativeCoordinateTypes.Cscs_MethodT.Cscs_Parametric) != 0)
         {
            return CscsModelKind.Parametric;
         }
         if ((cvtCscsMethod & (byte)NativeCoordinateTypes.Cscs_MethodT.Cscs_LocalEllipsoidal) != 0)
         {
            return CscsModelKind.LocalEllipsoidal;
         }
         // When none of the three bits is set, the byte is shifted right by one, masked with the
         // LocalEllipsoidal bit value, and the resulting number is cast directly to CscsModelKind.
         return (CscsModelKind)((cvtCscsMethod >> 1) & (int)(NativeCoordinateTypes.Cscs_MethodT.Cscs_LocalEllipsoidal));
      }

      /// <summary>
      /// Maps the managed CSCS model kind to the native model enum. ParametricLocalEllipsoidal
      /// becomes the combined native kind, and anything unlisted becomes CSCSModel_None.
      /// </summary>
      internal static NativeCoordinateTypes.CSCSModelC.CSCSModelKindT ToCscsModelKind(CscsModelKind cscsModelKind)
      {
         switch (cscsModelKind)
         {
            case CscsModelKind.Parametric:
            {
               return NativeCoordinateTypes.CSCSModelC.CSCSModelKindT.CSCSModel_Parametric;
            }
            case CscsModelKind.LocalEllipsoidal:
            {
               return NativeCoordinateTypes.CSCSModelC.CSCSModelKindT.CSCSModel_LocalEllipsoidal;
            }
            case CscsModelKind.Geocentric:
            {
               return NativeCoordinateTypes.CSCSModelC.CSCSModelKindT.CSCSModel_Geocentric;
            }
            case CscsModelKind.ParametricLocalEllipsoidal:
            {
               return NativeCoordinateTypes.CSCSModelC.CSCSModelKindT.CSCSModel_Both;
            }
            default:
            {
               return NativeCoordinateTypes.CSCSModelC.CSCSModelKindT.CSCSModel_None;
            }
         }
      }

      /// <summary>
      /// Decodes the geoid interpolation from a native byte. A set nearest-value bit takes priority
      /// and gives None, whatever other bits are present.
      /// </summary>
      internal static GeoidInterpolationKind ToGeoidInterpolationKind(byte cvtCoordinateType)
      {
         if ((cvtCoordinateType & (byte)NativeCoordinateTypes.Cscs_InterpolationMethodT.Grid_NearestValue) != 0)
         {
            return GeoidInterpolationKind.None;
         }
         // The Bicubic bits of the byte are kept, the Bilinear bits are always ORed in, and the
         // combined value shifted right by five is cast to the managed kind. A byte with no
         // interpolation bits therefore still decodes to whatever value Bilinear alone produces
         // after the shift.
         return (GeoidInterpolationKind)(((cvtCoordinateType & (int)NativeCoordinateTypes.Cscs_InterpolationMethodT.Grid_Bicubic) | (int)NativeCoordinateTypes.Cscs_InterpolationMethodT.Grid_Bilinear) >> 5);
      }

      /// <summary>
      /// Encodes a managed geoid interpolation kind as the single matching native flag byte.
      /// </summary>
      internal static byte ToGeoidInterpolationType(GeoidInterpolationKind interpolationKind)
      {
         switch (interpolationKind)
         {
            case GeoidInterpolationKind.None:
            {
               return (byte)NativeCoordinateTypes.Cscs_InterpolationMethodT.Grid_NearestValue;
            }
            case GeoidInterpolationKind.Bilinear:
            {
               return (byte)NativeCoordinateTypes.Cscs_InterpolationMethodT.Grid_Bilinear;
            }
            case GeoidInterpolationKind.Bicubic:
            {
               return (byte)NativeCoordinateTypes.Cscs_InterpolationMethodT.Grid_Bicubic;
            }
            // Unlisted kinds give 0, which sets no interpolation flag at all, not even nearest
            // value.
            default:
            {
               return 0;
            }
         }
      }

      /// <summary>
      /// Decodes the CSCS interpolation from native flags. The NEU and XYZ variants of each method
      /// map to the same managed kind, so the coordinate frame is dropped. Linear outranks Cubic,
      /// which outranks Quintic, when several bits are set.
      /// </summary>
      internal static CscsInterpolationKind ToCscsInterpolationKind(uint interpolationType)
      {
         if ((interpolationType & (uint)(NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBilinearOnNEU | NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBilinearOnXYZ)) != 0)
         {
            return CscsInterpolationKind.Linear;
         }
         if ((interpolationType & (uint)(NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBicubicOnNEU | NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBicubicOnXYZ)) != 0)
         {
            return CscsInterpolationKind.Cubic;
         }
         // With no linear, cubic or quintic bit set, the result is None, so 0 decodes to None.
         return (interpolationType & (uint)(NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBiquinticOnNEU | NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBiquinticOnXYZ)) == 0 ? CscsInterpolationKind.None : CscsInterpolationKind.Quintic;
      }

      /// <summary>
      /// Encodes the interpolation as a single native flag. The model kind picks the frame:
      /// Geocentric uses the XYZ variant, and every other model, ParametricLocalEllipsoidal
      /// included, uses NEU.
      /// </summary>
      internal static uint ToCscsInterpolationType(CscsModelKind modelKind, CscsInterpolationKind interpolationKind)
      {
         switch (interpolationKind)
         {
            case CscsInterpolationKind.Linear:
            {
               // Example: Linear with a Geocentric model gives Cscs_GridBilinearOnXYZ, and Linear
               // with a Parametric model gives Cscs_GridBilinearOnNEU. Both decode back to Linear
               // through ToCscsInterpolationKind.
               NativeCoordinateTypes.Cscs_InterpolationMethodT interpolationMethod = (modelKind == CscsModelKind.Geocentric) ? NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBilinearOnXYZ : NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBilinearOnNEU;
               return (uint)interpolationMethod;
            }
            case CscsInterpolationKind.Cubic:
            {
               NativeCoordinateTypes.Cscs_InterpolationMethodT interpolationMethod = (modelKind == CscsModelKind.Geocentric) ? NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBicubicOnXYZ : NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBicubicOnNEU;
               return (uint)interpolationMethod;
            }
            case CscsInterpolationKind.Quintic:
            {
               NativeCoordinateTypes.Cscs_InterpolationMethodT interpolationMethod = (modelKind == CscsModelKind.Geocentric) ? NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBiquinticOnXYZ : NativeCoordinateTypes.Cscs_InterpolationMethodT.Cscs_GridBiquinticOnNEU;
               return (uint)interpolationMethod;
            }
            default:
            {
               // Kind None and unlisted kinds give 0, which ToCscsInterpolationKind reads back as
               // None.
               return 0u;
            }
         }
      }

      /// <summary>
      /// Decodes a country from a bit field, where the lowest set bit among the nine checked wins.
      /// Examples: 12, which is 4 | 8, gives Germany. 256 gives UnitedStates. 0, or a value whose
      /// set bits are all above 256, gives Undefined.
      /// </summary>
      internal static CscsCountryKind ToCscsCountryKind(uint countryType)
      {
         if ((countryType & 1u) != 0u)
         {
            return CscsCountryKind.Austria;
         }
         if ((countryType & 2u) != 0u)
         {
            return CscsCountryKind.Belgium;
         }
         if ((countryType & 4u) != 0u)
         {
            return CscsCountryKind.Germany;
         }
         if ((countryType & 8u) != 0u)
         {
            return CscsCountryKind.France;
         }
         if ((countryType & 16u) != 0u)
         {
            return CscsCountryKind.Netherlands;
         }
         if ((countryType & 32u) != 0u)
         {
            return CscsCountryKind.Norway;
         }
         if ((countryType & 64u) != 0u)
         {
            return CscsCountryKind.Spain;
         }
         if ((countryType & 128u) != 0u)
         {
            return CscsCountryKind.Switzerland;
         }
         return (countryType & 256u) != 0u ? CscsCountryKind.UnitedStates : CscsCountryKind.Undefined;
      }

      /// <summary>
      /// Maps the native coordinate class to a managed point role. Unrecognized classes read as
      /// None, like CoordinateClass_None itself.
      /// </summary>
      internal static PointRole ToPointRole(NativeSproutStructs.PositionC.CoordinateClassEnumT coordinateClassN)
      {
         switch (coordinateClassN)
         {
            case NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Control:
            {
               return PointRole.Control;
            }
            case NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Adjusted:
            {
               return PointRole.Adjusted;
            }
            // Native Reference becomes PointRole.Reference, while writing uses
            // PointRole.ReferenceDerived for this class.
            case NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Reference:
            {
               return PointRole.Reference;
            }
            case NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Averaged:
            {
               return PointRole.Averaged;
            }
            case NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Measured:
            {
               return PointRole.Measured;
            }
            case NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Navigated:
            {
               return PointRole.Navigated;
            }
            case NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_Estimated:
            {
               return PointRole.Estimated;
            }
            case NativeSproutStructs.PositionC.CoordinateClassEnumT.CoordinateClass_None:
            {
               return PointRole.None;
            }
            default:
            {
               return PointRole.None;
            }
         }
      }

      /// <summary>
      /// Builds the native Helmert 3D flag set with inverted logic: each TRF_TransReadN flag is set
      /// when the matching option bit is clear. The order is dXdY for 0, dYPrime for 1, dZ for 2,
      /// RotX, RotY and RotZ for 3 to 5, and Scale for 6.
      /// </summary>
      internal static NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT ToHelmert3DReadOnlyFlags(TransformationCalculationOptions transformationCalculationOptions)
      {
         // Starts from no flags, so options that include all seven bits give TRF_None, and options
         // of 0 give all seven read flags.
         NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT result = NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT.TRF_None;
         // The ternary does the same as the if blocks below: when the dXdY option is present it
         // ORs in nothing, otherwise TRF_TransRead0.
         result |= (TransformationCalculationOptions.CheckdXdYReadOnly & transformationCalculationOptions) != 0 ? NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT.TRF_None : NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT.TRF_TransRead0;
         if ((transformationCalculationOptions & TransformationCalculationOptions.CheckdYPrimeReadOnly) == 0)
         {
            result |= NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT.TRF_TransRead1;
         }
         if ((transformationCalculationOptions & TransformationCalculationOptions.CheckdZReadOnly) == 0)
         {
            result |= NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT.TRF_TransRead2;
         }
         if ((transformationCalculationOptions & TransformationCalculationOptions.CheckRotXReadOnly) == 0)
         {
            result |= NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT.TRF_TransRead3;
         }
         if ((transformationCalculationOptions & TransformationCalculationOptions.CheckRotYReadOnly) == 0)
         {
            result |= NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT.TRF_TransRead4;
         }
         if ((transformationCalculationOptions & TransformationCalculationOptions.CheckRotZReadOnly) == 0)
         {
            result |= NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT.TRF_TransRead5;
         }
         // Example: options of CheckRotZReadOnly | ScaleReadOnly leave bits 5 and 6 clear in the
         // result and set TRF_TransRead0 through TRF_TransRead4.
         if ((transformationCalculationOptions & TransformationCalculationOptions.ScaleReadOnly) == 0)
         {
            result |= NativeCoordinateTypes.Helmert3dTrfParamC.FlagsT.TRF_TransRead6;
         }
         return result;
      }

      /// <summary>
      /// Same inverted scheme for the 2D Helmert flags, with only four parameters: dXdY for 0,
      /// dYPrime for 1, RotZ for 2 and Scale for 3. The dZ, RotX and RotY options have no effect
      /// here.
      /// </summary>
      internal static NativeCoordinateTypes.Helmert2dTrfParamC.FlagsT ToHelmert2DReadOnlyFlags(TransformationCalculationOptions transformationCalculationOptions)
      {
         NativeCoordinateTypes.Helmert2dTrfParamC.FlagsT result = NativeCoordinateTypes.Helmert2dTrfParamC.FlagsT.TRF_None;
         result |= (TransformationCalculationOptions.CheckdXdYReadOnly & transformationCalculationOptions) != 0 ? NativeCoordinateTypes.Helmert2dTrfParamC.FlagsT.TRF_None : NativeCoordinateTypes.Helmert2dTrfParamC.FlagsT.TRF_TransRead0;
         if ((transformationCalculationOptions & TransformationCalculationOptions.CheckdYPrimeReadOnly) == 0)
         {
            result |= NativeCoordinateTypes.Helmert2dTrfParamC.FlagsT.TRF_TransRead1;
         }
         // The RotZ option maps to TRF_TransRead2 here, though it drives TRF_TransRead5 in the 3D
         // version, so the flag indices are not shared between the two.
         if ((transformationCalculationOptions & TransformationCalculationOptions.CheckRotZReadOnly) == 0)
         {
            result |= NativeCoordinateTypes.Helmert2dTrfParamC.FlagsT.TRF_TransRead2;
         }
         if ((transformationCalculationOptions & TransformationCalculationOptions.ScaleReadOnly) == 0)
         {
            result |= NativeCoordinateTypes.Helmert2dTrfParamC.FlagsT.TRF_TransRead3;
         }
         return result;
      }

      /// <summary>
      /// Builds the native flags for a 1D approximation. The parameter attribute marshals the bool
      /// as a single byte.
      /// </summary>
      internal static NativeCoordinateTypes.Approx1dTrfParamC.FlagsT ToApprox1DReadOnlyFlags([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean isAveragePlane)
      {
         NativeCoordinateTypes.Approx1dTrfParamC.FlagsT result = NativeCoordinateTypes.Approx1dTrfParamC.FlagsT.TRF_None;
         // An average plane sets no flags. Otherwise both unknown-plane read flags are set
         // together, never only one of them.
         result |= isAveragePlane ? NativeCoordinateTypes.Approx1dTrfParamC.FlagsT.TRF_None : (NativeCoordinateTypes.Approx1dTrfParamC.FlagsT.TRF_UnknownPlaneRead0 | NativeCoordinateTypes.Approx1dTrfParamC.FlagsT.TRF_UnknownPlaneRead1);
         return result;
      }

      /// <summary>
      /// Maps the native transformation model kind back to the managed one. The Helmert2d fallback
      /// matches ToModelKind, so an unknown kind round-trips as Helmert2d.
      /// </summary>
      internal static TransformationModelKind ToTransformationModelKind(NativeCoordinateTypes.TransformationModelKindT transModelKindN)
      {
         switch (transModelKindN)
         {
            case NativeCoordinateTypes.TransformationModelKindT.ModelKind_Helmert2d:
            {
               return TransformationModelKind.Helmert2d;
            }
            case NativeCoordinateTypes.TransformationModelKindT.ModelKind_Helmert3d:
            {
               return TransformationModelKind.Helmert3d;
            }
            case NativeCoordinateTypes.TransformationModelKindT.ModelKind_Approx1d:
            {
               return TransformationModelKind.Approx1d;
            }
            default:
            {
               return TransformationModelKind.Helmert2d;
            }
         }
      }

      /// <summary>
      /// Copies the native transverse Mercator parameters onto a managed projection object. It
      /// returns false, writing nothing, when either argument is null, and true after all six
      /// values are set.
      /// </summary>
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      internal static unsafe bool ToTransverseMercator(ITransverseMercator transverseMercator,
         NativeCoordinateTypes.TransverseMercatorPrjParamC* cvtTransverseMercatorPrjParamC)
      {
         if (transverseMercator == null)
         {
            return false;
         }

         // Both null checks come before any write, so a false result never leaves the managed
         // object partly filled.
         if (cvtTransverseMercatorPrjParamC == null)
         {
            return false;
         }

         transverseMercator.FalseE = NativeAccessors.GetTransverseMercatorFalseEasting(cvtTransverseMercatorPrjParamC);
         transverseMercator.FalseN = NativeAccessors.GetTransverseMercatorFalseNorthing(cvtTransverseMercatorPrjParamC);
         transverseMercator.Phi0 = NativeAccessors.GetTransverseMercatorLatitudeOfOrigin(cvtTransverseMercatorPrjParamC);
         transverseMercator.Lambda0 = NativeAccessors.GetTransverseMercatorCentralMeridian(cvtTransverseMercatorPrjParamC);
         transverseMercator.Scale = NativeAccessors.GetTransverseMercatorScaleFactor(cvtTransverseMercatorPrjParamC);
         // ZoneWidth is taken from the native generic parameter value and not from a field of its
         // own.
         transverseMercator.ZoneWidth = NativeAccessors.GetTransverseMercatorParameterValue(cvtTransverseMercatorPrjParamC);

         return true;
      }
      #endregion Internal/Unsafe

      /// <summary>
      /// Reads which axes the source position carries and passes those two flags to the
      /// three-argument overload, which works on the target.
      /// </summary>
      internal static void MaintainDimension(IPosition sourcePosition, ref IPosition targetPosition)
      {
         bool hasXY = sourcePosition.HasXY();
         bool hasZ = sourcePosition.HasZ();

         // The target goes by ref, so that overload may assign a different instance to the
         // caller's variable and not only change the existing one.
         MaintainDimension(ref targetPosition, hasXY, hasZ);
      }
   }
}
