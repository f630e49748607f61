/*
 * Translates values between the Sprout domain model and the native data layer reached through the
 * Bk, Xyz, Xr, Xa2, Xab2, Xg3, Ula, Sv and Svr accessors. Most members are switch tables that turn
 * one enum or raw integer into its counterpart, with a fallback value so an unlisted input never
 * throws. The Read methods take a native pointer, query it through those accessors and build a
 * domain object. The Write methods fill a caller-supplied native structure, and the bool-returning
 * ones give false for a null domain object. Several pairs must stay mirror images: the stroke and
 * shading pattern tables, the point-role encoders against ReadPointRole, and the TPS setup-method
 * codes. No method here keeps or frees a pointer it receives, so the caller owns each native
 * structure for the whole call.
 */
using System;
using System.Runtime.InteropServices;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Util;
using Expression = Alrinor.Sprout.Dom.Coding.Expression;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom.Imaging;
using MathUnits = Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Data.Native;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Annotations;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Averaging;

namespace Converters
{
    internal static unsafe partial class ValueConverters
    {
        /// <summary>
        /// Shared NLog logger named after this class. Only ReadVariantValue and
        /// FromNativeCustomizedProjectionKind write to it, at Error level, when they meet a value
        /// with no mapping, and both still return a fallback afterwards.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Classifies a native variant type for code attributes. Every integral kind, T_BOOL and
        /// T_ENUM included, counts as Integer; both floating types count as Real; T_CHAR and
        /// T_STRING count as String. This grouping matches the boxed values ReadVariantValue
        /// produces, where a T_ENUM is also returned as an int. Any other tag yields Undefined
        /// rather than throwing.
        /// </summary>
        internal static CodeAttributeType ToCodeAttributeType(NativeVariant.VariantType type)
        {
            switch (type)
            {
                case NativeVariant.VariantType.T_BOOL:
                case NativeVariant.VariantType.T_INT8:
                case NativeVariant.VariantType.T_UINT8:
                case NativeVariant.VariantType.T_INT16:
                case NativeVariant.VariantType.T_UINT16:
                case NativeVariant.VariantType.T_INT32:
                case NativeVariant.VariantType.T_ENUM:
                    return CodeAttributeType.Integer;
                case NativeVariant.VariantType.T_FLOAT:
                case NativeVariant.VariantType.T_DOUBLE:
                    return CodeAttributeType.Real;
                case NativeVariant.VariantType.T_CHAR:
                case NativeVariant.VariantType.T_STRING:
                    return CodeAttributeType.String;
                default:
                    return CodeAttributeType.Undefined;
            }
        }

        /// <summary>
        /// Native-to-domain half of a one-to-one table whose reverse is ToNativePhysicalQuantity.
        /// Both directions fall back to Blank, so an unknown native value comes back as BLANK after
        /// a round trip. Keep the two switches in step when a quantity is added.
        /// </summary>
        internal static CodeAttributePhysicalQuantity ToCodeAttributePhysicalQuantity(NativeVariant.NativePhysicalQuantity physicalQuantity)
        {
            switch (physicalQuantity)
            {
                case NativeVariant.NativePhysicalQuantity.BLANK:
                    return CodeAttributePhysicalQuantity.Blank;
                case NativeVariant.NativePhysicalQuantity.ANGLE:
                    return CodeAttributePhysicalQuantity.Angle;
                case NativeVariant.NativePhysicalQuantity.AREA:
                    return CodeAttributePhysicalQuantity.Area;
                case NativeVariant.NativePhysicalQuantity.COORD:
                    return CodeAttributePhysicalQuantity.Coordinate;
                case NativeVariant.NativePhysicalQuantity.LAT:
                    return CodeAttributePhysicalQuantity.Latitude;
                case NativeVariant.NativePhysicalQuantity.LONG:
                    return CodeAttributePhysicalQuantity.Longitude;
                case NativeVariant.NativePhysicalQuantity.LENGTH:
                    return CodeAttributePhysicalQuantity.Length;
                case NativeVariant.NativePhysicalQuantity.NONE:
                    return CodeAttributePhysicalQuantity.None;
                case NativeVariant.NativePhysicalQuantity.PERCENT:
                    return CodeAttributePhysicalQuantity.Percentage;
                case NativeVariant.NativePhysicalQuantity.SLOPE_ABS:
                    return CodeAttributePhysicalQuantity.SlopeAbsolute;
                case NativeVariant.NativePhysicalQuantity.SLOPE_PERCENT:
                    return CodeAttributePhysicalQuantity.SlopePercentage;
                case NativeVariant.NativePhysicalQuantity.TEMP:
                    return CodeAttributePhysicalQuantity.Temperature;
                default:
                    return CodeAttributePhysicalQuantity.Blank;
            }
        }

        /// <summary>
        /// Decodes the stored height-calculation code 0 to 3. An out-of-range value such as 7 reads
        /// as AtBaseAbove, the same result as code 0, so the original code cannot be recovered from
        /// the result.
        /// </summary>
        internal static CogoHeightCalculationKind ToCogoHeightCalculationKind(uint val)
        {
            switch (val)
            {
                case 0: return CogoHeightCalculationKind.AtBaseAbove;
                case 1: return CogoHeightCalculationKind.AtBaseBelow;
                case 2: return CogoHeightCalculationKind.AtResult;
                case 3: return CogoHeightCalculationKind.AtTrack;
                default: return CogoHeightCalculationKind.AtBaseAbove;
            }
        }

        /// <summary>
        /// Only 0 and 1 are named. Every other code, 2 included, becomes Closest, so a stored 5
        /// reads as Closest rather than as an error.
        /// </summary>
        internal static CogoResultSelectionMethod ToCogoResultSelectionMethod(uint val)
        {
            switch (val)
            {
                case 0: return CogoResultSelectionMethod.Shortest;
                case 1: return CogoResultSelectionMethod.MinNorth;
                default: return CogoResultSelectionMethod.Closest;
            }
        }

        /// <summary>
        /// Reads a native attribute's value as a boxed object whose CLR type follows the native
        /// type tag: bool, the matching integer type, float, double or string. The tag is fetched
        /// once, and only the accessor for that tag is called. Callers must unbox to exactly the
        /// type the matching accessor returns.
        /// </summary>
        internal static object ReadVariantValue(NativeVariant* bkAttribute)
        {
            switch (Bk.bkAttributeGetType(bkAttribute))
            {
                case NativeVariant.VariantType.T_BOOL:
                    return Bk.bkAttributeGetBool(bkAttribute);
                case NativeVariant.VariantType.T_INT8:
                    return Bk.bkAttributeGetInt8(bkAttribute);
                case NativeVariant.VariantType.T_UINT8:
                    return Bk.bkAttributeGetUInt8(bkAttribute);
                case NativeVariant.VariantType.T_INT16:
                    return Bk.bkAttributeGetInt16(bkAttribute);
                case NativeVariant.VariantType.T_UINT16:
                    return Bk.bkAttributeGetUInt16(bkAttribute);
                case NativeVariant.VariantType.T_INT32:
                    return Bk.bkAttributeGetInt32(bkAttribute);
                case NativeVariant.VariantType.T_ENUM:
                    // Enum values are widened to int so every enum attribute boxes to the same
                    // type. This is in line with ToCodeAttributeType classing T_ENUM as Integer.
                    return (int)Bk.bkAttributeGetEnum(bkAttribute);
                case NativeVariant.VariantType.T_FLOAT:
                    return Bk.bkAttributeGetFloat(bkAttribute);
                case NativeVariant.VariantType.T_DOUBLE:
                    return Bk.bkAttributeGetDouble(bkAttribute);
                case NativeVariant.VariantType.T_CHAR:
                    unsafe
                    {
                        // T_CHAR reads a pointer to 16-bit characters, and new string(char*)
                        // copies up to the first null character. A null pointer gives a null
                        // string, not an empty one.
                        char* sptr = Bk.bkAttributeGetCharPtr(bkAttribute, 0);
                        return sptr == null ? null : new string(sptr);
                    }
                case NativeVariant.VariantType.T_STRING:
                    unsafe
                    {
                        // T_STRING reads a byte pointer instead. new string(sbyte*) copies bytes
                        // up to the first zero byte and decodes them, and again a null pointer
                        // yields null.
                        sbyte* csptr = Bk.bkAttributeGetStringPtr(bkAttribute, 0);
                        return csptr == null ? null : new string(csptr);
                    }
                default:
                    // An unrecognised tag is logged and then falls through to the final return.
                    // The caller receives null, exactly as for a null string pointer, and cannot
                    // tell the two cases apart from the result alone.
                    ValueConverters._logger.Error(string.Format("Undefined variant value type. ({0}, {1})", 244, "Alrinor::Sprout::Data::Dbx::DbxConversion::ToObject"));
                    break;
            }
            return null;
        }

        /// <summary>
        /// The U1 attribute matters only when the method is called through marshaling, where the
        /// bool travels as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool WriteCoordinateSystem(IPosition position, XYZ* xyz)
        {
            // default(IPosition) is null for an interface type, so a missing position returns
            // false and leaves xyz untouched.
            if (position == default(IPosition)) return false;
            // ReadOrthogonalCoordinate writes into xyz from the position's CRS. Its result decides
            // both the return value and whether the overrides below run, so nothing is patched
            // after a failed CRS write.
            var result = ReadOrthogonalCoordinate(position.CRS, xyz);
            if (result)
            {
                // A position without horizontal coordinates is tagged LOCAL_DATUM, and one without
                // height gets an UNDEFINED height system. These calls run after the CRS write, so
                // they have the last word on those two fields.
                if (!position.HasXY()) Xyz.xyzSetCoordinateRefSystem(xyz, CoordinateRefSystem.LOCAL_DATUM);
                if (!position.HasZ()) Xyz.xyzSetHeightRefSystem(xyz, HeightRefSys.UNDEFINED);
            }
            return result;
        }

        /// <summary>
        /// Domain-to-native coordinate system kind. FromNativeCoordinateSystemKind inverts it for
        /// the five listed kinds, and both map anything else to the undefined member, so every
        /// listed kind survives a round trip unchanged.
        /// </summary>
        internal static CoordinateRefSystem ToNativeCoordinateSystemKind(CoordinateSystemKind kind)
        {
            switch (kind)
            {
                case CoordinateSystemKind.Undefined: return CoordinateRefSystem.UNDEFINED;
                case CoordinateSystemKind.Geodetic: return CoordinateRefSystem.GEODETIC;
                case CoordinateSystemKind.SpatialReference: return CoordinateRefSystem.SPATIAL_REFERENCE;
                case CoordinateSystemKind.LocalGrid: return CoordinateRefSystem.LOCAL_GRID;
                case CoordinateSystemKind.LocalDatum: return CoordinateRefSystem.LOCAL_DATUM;
                default: return CoordinateRefSystem.UNDEFINED;
            }
        }

        internal static CoordinateSystemKind FromNativeCoordinateSystemKind(CoordinateRefSystem csType)
        {
            switch (csType)
            {
                case CoordinateRefSystem.UNDEFINED: return CoordinateSystemKind.Undefined;
                case CoordinateRefSystem.GEODETIC: return CoordinateSystemKind.Geodetic;
                case CoordinateRefSystem.SPATIAL_REFERENCE: return CoordinateSystemKind.SpatialReference;
                case CoordinateRefSystem.LOCAL_GRID: return CoordinateSystemKind.LocalGrid;
                case CoordinateRefSystem.LOCAL_DATUM: return CoordinateSystemKind.LocalDatum;
                default: return CoordinateSystemKind.Undefined;
            }
        }

        /// <summary>
        /// An unlisted domain kind, GeodeticDatumKind.Undefined among them, is written as
        /// GEOCENTRIC. FromNativeGeodeticDatumKind reads that back as Geocentric, so Undefined does
        /// not survive a round trip.
        /// </summary>
        internal static GeodeticDatumRefSystem ToNativeGeodeticDatumKind(GeodeticDatumKind kind)
        {
            switch (kind)
            {
                case GeodeticDatumKind.Geodetic: return GeodeticDatumRefSystem.GEODETIC;
                case GeodeticDatumKind.Geocentric: return GeodeticDatumRefSystem.GEOCENTRIC;
                case GeodeticDatumKind.Orthometric: return GeodeticDatumRefSystem.ORTHOMETRIC;
                default: return GeodeticDatumRefSystem.GEOCENTRIC;
            }
        }

        /// <summary>
        /// Inverse of ToNativeGeodeticDatumKind for the three listed values. Any other native value
        /// yields Undefined.
        /// </summary>
        internal static GeodeticDatumKind FromNativeGeodeticDatumKind(GeodeticDatumRefSystem datumType)
        {
            switch (datumType)
            {
                case GeodeticDatumRefSystem.GEODETIC: return GeodeticDatumKind.Geodetic;
                case GeodeticDatumRefSystem.GEOCENTRIC: return GeodeticDatumKind.Geocentric;
                case GeodeticDatumRefSystem.ORTHOMETRIC: return GeodeticDatumKind.Orthometric;
                default: return GeodeticDatumKind.Undefined;
            }
        }

        /// <summary>
        /// Height kind pair with FromNativeHeightKind. The three listed values round-trip, and
        /// anything else becomes the undefined member on both sides.
        /// </summary>
        internal static HeightRefSys ToNativeHeightKind(HeightKind kind)
        {
            switch (kind)
            {
                case HeightKind.Undefined: return HeightRefSys.UNDEFINED;
                case HeightKind.Local: return HeightRefSys.LOCAL;
                case HeightKind.Height: return HeightRefSys.HEIGHT;
                default: return HeightRefSys.UNDEFINED;
            }
        }

        internal static HeightKind FromNativeHeightKind(HeightRefSys heightType)
        {
            switch (heightType)
            {
                case HeightRefSys.UNDEFINED: return HeightKind.Undefined;
                case HeightRefSys.LOCAL: return HeightKind.Local;
                case HeightRefSys.HEIGHT: return HeightKind.Height;
                default: return HeightKind.Undefined;
            }
        }

        /// <summary>
        /// Derives a detailed point role in three passes over the extra-properties block. First the
        /// stored role is translated as in ToPointRole; then the measurement source refines
        /// Measured and Primary into sensor-specific roles; finally any stakeout quality type
        /// forces Estimated. Later passes overwrite earlier ones, so the order of the three
        /// switches decides the result. Example: role MEASURED with source GNSS_FLOAT gives
        /// GnssFloatMeasured, but type STAKEOUT_RESULT then turns it into Estimated.
        /// </summary>
        internal static unsafe PointRole ReadPointRole(NativeBlock93* extraProps) 
        {
            PointRole pointRole;

            switch (Xyz.xyzExtraPropsGetRole(extraProps))
            {
                case NativeBlock93.xyzQualityInfoPointRole.CONTROL: pointRole = PointRole.Control; break;
                case NativeBlock93.xyzQualityInfoPointRole.ADJUSTED: pointRole = PointRole.Adjusted; break;
                // REFERENCE is read as Primary here. The source pass below relies on that value
                // when it picks PrimaryTotal, PrimaryGnss or PrimaryLevelling.
                case NativeBlock93.xyzQualityInfoPointRole.REFERENCE: pointRole = PointRole.Primary; break;
                case NativeBlock93.xyzQualityInfoPointRole.AVERAGED: pointRole = PointRole.Averaged; break;
                case NativeBlock93.xyzQualityInfoPointRole.MEASURED: pointRole = PointRole.Measured; break;
                case NativeBlock93.xyzQualityInfoPointRole.NAVIGATED: pointRole = PointRole.Navigated; break;
                case NativeBlock93.xyzQualityInfoPointRole.ESTIMATED: pointRole = PointRole.Estimated; break;
                default: pointRole = PointRole.Undefined; break;
            }

            // For most sources only Measured and Primary are refined, and roles such as Control or
            // Adjusted pass through unchanged. Example: REFERENCE with source TPS becomes
            // PrimaryTotal, while CONTROL with source TPS stays Control.
            switch (Xyz.xyzExtraPropsGetSource(extraProps))
            {
                case NativeBlock93.xyzQualityInfoSource.TPS:
                    if (pointRole == PointRole.Measured)
                        pointRole = PointRole.Total;
                    else if (pointRole == PointRole.Primary)
                        pointRole = PointRole.PrimaryTotal;
                    break;
                // The DGPS, fixed and float sources keep distinct measured roles but share
                // PrimaryGnss for reference points. A primary point therefore no longer shows
                // which of the three produced it.
                case NativeBlock93.xyzQualityInfoSource.GNSS_DGPS:
                    if (pointRole == PointRole.Measured)
                        pointRole = PointRole.GnssDgpsMeasured;
                    else if (pointRole == PointRole.Primary)
                        pointRole = PointRole.PrimaryGnss;
                    break;
                case NativeBlock93.xyzQualityInfoSource.GNSS_FIXED:
                    if (pointRole == PointRole.Measured)
                        pointRole = PointRole.GnssFixedMeasured;
                    else if (pointRole == PointRole.Primary)
                        pointRole = PointRole.PrimaryGnss;
                    break;
                case NativeBlock93.xyzQualityInfoSource.GNSS_FLOAT:
                    if (pointRole == PointRole.Measured)
                        pointRole = PointRole.GnssFloatMeasured;
                    else if (pointRole == PointRole.Primary)
                        pointRole = PointRole.PrimaryGnss;
                    break;
                case NativeBlock93.xyzQualityInfoSource.LEVELLING:
                    if (pointRole == PointRole.Measured)
                        pointRole = PointRole.Levelling;
                    else if (pointRole == PointRole.Primary)
                        pointRole = PointRole.PrimaryLevelling;
                    break;
                // A manual source overrides every role, Control and Primary included, with
                // Estimated. It is the only source case that ignores the role read in the first
                // pass.
                case NativeBlock93.xyzQualityInfoSource.MANUAL:
                    pointRole = PointRole.Estimated;
                    break;
                // The single-point, PPP and SBAS sources upgrade Navigated as well as Measured,
                // and they leave Primary untouched. Example: NAVIGATED with source GNSS_PPP gives
                // GnssPppMeasured.
                case NativeBlock93.xyzQualityInfoSource.GNSS_SINGLE_POINT:
                    if (pointRole == PointRole.Measured || pointRole == PointRole.Navigated)
                        pointRole = PointRole.GnssSinglePointMeasured;
                    break;
                case NativeBlock93.xyzQualityInfoSource.GNSS_PPP:
                    if (pointRole == PointRole.Measured || pointRole == PointRole.Navigated)
                        pointRole = PointRole.GnssPppMeasured;
                    break;
                case NativeBlock93.xyzQualityInfoSource.GNSS_SBAS:
                    if (pointRole == PointRole.Measured || pointRole == PointRole.Navigated)
                        pointRole = PointRole.GnssSbasMeasured;
                    break;
                // An unlisted source keeps the role from the first pass.
                default:
                    break;
            }

            // The quality type is read last because its stakeout check must win over both earlier
            // passes.
            NativeBlock93.xyzQualityInfoType type = Xyz.xyzExtraPropsGetType(extraProps);

            switch (type)
            {
                // Every stakeout result or tracking type, forward or back, marks the point
                // Estimated whatever its role and source were. Non-stakeout types leave the role
                // alone.
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_TEMP:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_RESULT:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_TRACKED:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_LINE_RESULT:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_LINE_RESULT_BACK:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_ARC_RESULT:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_ARC_RESULT_BACK:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_DTM_RESULT:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_DTM_RESULT_BACK:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_ROAD_RESULT:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_ROAD_RESULT_BACK:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_SLOPE_RESULT:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_SLOPE_RESULT_BACK:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_GRID_RESULT:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_POLYLINE_RESULT:
                case NativeBlock93.xyzQualityInfoType.STAKEOUT_POLYLINE_RESULT_BACK:
                    pointRole = PointRole.Estimated;
                    break;
                default: break;
            }

            return pointRole;
        }

        /// <summary>
        /// Plain one-to-one role translation without the source and type refinement that
        /// ReadPointRole adds, so the two can disagree for the same block. For example, MEASURED
        /// with a TPS source is Measured here but Total there.
        /// </summary>
        internal static PointRole ToPointRole(NativeBlock93.xyzQualityInfoPointRole qualityInfoPointRole)
        {
            switch (qualityInfoPointRole)
            {
                case NativeBlock93.xyzQualityInfoPointRole.CONTROL: return PointRole.Control;
                case NativeBlock93.xyzQualityInfoPointRole.ADJUSTED: return PointRole.Adjusted;
                case NativeBlock93.xyzQualityInfoPointRole.REFERENCE: return PointRole.Primary;
                case NativeBlock93.xyzQualityInfoPointRole.AVERAGED: return PointRole.Averaged;
                case NativeBlock93.xyzQualityInfoPointRole.MEASURED: return PointRole.Measured;
                case NativeBlock93.xyzQualityInfoPointRole.NAVIGATED: return PointRole.Navigated;
                case NativeBlock93.xyzQualityInfoPointRole.ESTIMATED: return PointRole.Estimated;
                default: return PointRole.Undefined;
            }
        }

        /// <summary>
        /// Unpacks a version stored in one 32-bit word. Major comes from bits 26 to 31, Minor from
        /// bits 19 to 25, Patch from bits 16 to 18 and Revision from bits 0 to 11. Example:
        /// 0x0C2A0007 gives Major 3, Minor 5, Patch 2 and Revision 7.
        /// </summary>
        internal static VersionInfo DecodeVersionInfo(uint kbversion)
        {
            VersionInfo versionInfo = new VersionInfo();
            versionInfo.Major = (int)(kbversion >> 26);
            // Shift binds tighter than &, so the mask is Byte.MaxValue >> 1, which is 127, and
            // seven bits are kept after the shift. For 0x0C2A0007 the shift gives 0x185, and the
            // mask leaves 5.
            versionInfo.Minor = (int)(kbversion >> 19) & Byte.MaxValue >> 1;
            // 4095 keeps the low twelve bits, so Revision ranges from 0 to 4095.
            versionInfo.Revision = (int)(kbversion & 4095);
            // Three bits after the shift leave Patch in 0 to 7. For 0x0C2A0007 the shift gives
            // 0xC2A, and masking with 7 leaves 2.
            versionInfo.Patch = (int)(kbversion >> 16) & 0x07;
            return versionInfo;
        }

        /// <summary>
        /// Fills the same four fields as DecodeVersionInfo, but from a block header through
        /// separate accessors instead of a packed word.
        /// </summary>
        internal static unsafe VersionInfo ReadVersionInfo(BkHeader* bk)
        {
            VersionInfo versionInfo = new VersionInfo();
            versionInfo.Major = Bk.bkGetVersionMajor(bk);
            versionInfo.Minor = Bk.bkGetVersionMinor(bk);
            versionInfo.Revision = Bk.bkGetRevisionNumber(bk);
            versionInfo.Patch = Bk.bkGetPatchNumber(bk);
            return versionInfo;
        }

        /// <summary>
        /// Decodes the stored setup-method byte, and several codes collapse onto one method. Codes
        /// 6, 7 and any unknown code read as Known, and 9 reads as Resection just like 1.
        /// ToNativeTpsSetupMethod writes only 0 to 5 and 8, so a station stored with 9 is written
        /// back as 1 and one stored with 0xA as 0.
        /// </summary>
        internal static TPSSetupMethod ToTpsSetupMethod(byte val)
        {
            switch (val)
            {   
                case 0: return TPSSetupMethod.Known;
                case 1: return TPSSetupMethod.Resection;
                case 2: return TPSSetupMethod.Orientation;
                case 3: return TPSSetupMethod.FreeStationHeightWeighting;
                case 4: return TPSSetupMethod.FreeStationSolution;
                case 5: return TPSSetupMethod.QuickStart;
                case 6: return TPSSetupMethod.Known;
                case 7: return TPSSetupMethod.Known;
                case 8: return TPSSetupMethod.ResectDistanceElevationMeasurement;
                case 9: return TPSSetupMethod.Resection;
                case 0xA: return TPSSetupMethod.ResectionNoReferenceAzimuthMeasurement;
                default: return TPSSetupMethod.Known;
            }
        }

        /// <summary>
        /// EDM kinds carry straight across, and anything unlisted becomes Undefined.
        /// </summary>
        internal static EDMKind ToTpsEdmKind(Ta_EDMType edmType)
        {
            switch (edmType)
            {
                case Ta_EDMType.Undefined: return EDMKind.Undefined;
                case Ta_EDMType.Rl: return EDMKind.Rl;
                case Ta_EDMType.Staradint: return EDMKind.Staradint;
                case Ta_EDMType.Au: return EDMKind.Au;
                case Ta_EDMType.Usb: return EDMKind.Usb;
                default: return EDMKind.Undefined;
            }
        }

        /// <summary>
        /// An unknown native mode falls back to ImplicitMeasurementSilent, the same result as
        /// IMPLICIT_MEAS_SILENT, so the two cannot be told apart afterwards.
        /// </summary>
        internal static EDMMode ToTpsEdmMode(Tm_EDMMode edmMode)
        {
            switch (edmMode)
            {
                case Tm_EDMMode.IMPLICIT_MEAS_SILENT: return EDMMode.ImplicitMeasurementSilent;
                case Tm_EDMMode.EXPLICIT_MEAS_SILENT: return EDMMode.ExplicitMeasurementSilent;
                case Tm_EDMMode.EXPLICIT_MEAS_STANDARD: return EDMMode.ExplicitMeasurementStandard;
                case Tm_EDMMode.IMPLICIT_MEAS_STANDARD: return EDMMode.ImplicitMeasurementStandard;
                case Tm_EDMMode.IMPLICIT_MEAS_FAST: return EDMMode.ImplicitMeasurementFast;
                case Tm_EDMMode.EXPLICIT_MEAS_FAST: return EDMMode.ExplicitMeasurementFast;
                case Tm_EDMMode.TRACKING: return EDMMode.Tracking;
                case Tm_EDMMode.RAPID_TRACKING: return EDMMode.RapidTracking;
                default: return EDMMode.ImplicitMeasurementSilent;
            }
        }

        /// <summary>
        /// Any mode other than the three listed reads as None.
        /// </summary>
        internal static ATRMode ToTpsAtrMode(Ta_ATRMode atrMode)
        {
            switch (atrMode)
            {
                case Ta_ATRMode.POINTING: return ATRMode.Pointing;
                case Ta_ATRMode.TRACKING: return ATRMode.Tracking;
                case Ta_ATRMode.SEARCH: return ATRMode.Search;
                default: return ATRMode.None;
            }
        }

        /// <summary>
        /// Unlisted face values read as Both, the same as Ta_Face.Both.
        /// </summary>
        internal static FaceKind ToTpsFaceKind(Ta_Face face)
        {
            switch (face)
            {
                case Ta_Face.Both: return FaceKind.Both;
                case Ta_Face.OneToTwo: return FaceKind.OneToTwo;
                case Ta_Face.Right: return FaceKind.Right;
                case Ta_Face.Left: return FaceKind.Left;
                default: return FaceKind.Both;
            }
        }

        /// <summary>
        /// ToNativeCodeKind inverts this for the seven listed kinds. SPECIAL and None are each
        /// other's fallback, so unknown values on either side settle on that pair.
        /// </summary>
        internal static CodeKind ToCodeKind(kbCodeType codeType)
        {
            switch (codeType)
            {
                case kbCodeType.SPECIAL: return CodeKind.None;
                case kbCodeType.MSR90_TYPE: return CodeKind.ReflectorlessMeas;
                case kbCodeType.MSR30_TYPE: return CodeKind.TraverseMeas;
                case kbCodeType.SS_TYPE: return CodeKind.StationSetup;
                case kbCodeType.ELEVATION_TYPE: return CodeKind.ElevationMeas;
                case kbCodeType.GNSS_TYPE: return CodeKind.StaticGnssMeas;
                case kbCodeType.GNSS_TYPE_ALIGN_START_STOP: return CodeKind.AlignmentGnssMeas;
                default: return CodeKind.None;
            }
        }

        internal static kbCodeType ToNativeCodeKind(CodeKind kind)
        {
            switch (kind)
            {
                case CodeKind.None: return kbCodeType.SPECIAL;
                case CodeKind.ReflectorlessMeas: return kbCodeType.MSR90_TYPE;
                case CodeKind.TraverseMeas: return kbCodeType.MSR30_TYPE;
                case CodeKind.StationSetup: return kbCodeType.SS_TYPE;
                case CodeKind.ElevationMeas: return kbCodeType.ELEVATION_TYPE;
                case CodeKind.StaticGnssMeas: return kbCodeType.GNSS_TYPE;
                case CodeKind.AlignmentGnssMeas: return kbCodeType.GNSS_TYPE_ALIGN_START_STOP;
                default: return kbCodeType.SPECIAL;
            }
        }

        /// <summary>
        /// Writes a stringable code as 1 for Broken, 2 for Incomplete and 0 for anything else, None
        /// included.
        /// </summary>
        internal static ushort ToStringableCodeValue(StringableCode code)
        {
            switch (code)
            {
                case StringableCode.Broken: return 1;
                case StringableCode.Incomplete: return 2;
                default: return 0;
            }
        }

        /// <summary>
        /// Only the broken and incomplete handles are recognised. Every other handle becomes None,
        /// which ToStringableCodeValue writes as 0.
        /// </summary>
        internal static StringableCode ToStringableCode(kbCodeStringHandle handle)
        {
            switch (handle)
            {
                case kbCodeStringHandle.kbCSH_BROKEN: return StringableCode.Broken;
                case kbCodeStringHandle.kbCSH_INCOMPLETE: return StringableCode.Incomplete;
                default: return StringableCode.None;
            }
        }

        /// <summary>
        /// Unknown weighting values fall back to Constant.
        /// </summary>
        internal static FreeStationHeightWeightingKind ToFreeStationHeightWeightingKind(Tm_HeightWeighting heightWeighting)
        {
            switch (heightWeighting)
            {
                case Tm_HeightWeighting.CONSTANT_HEIGHTS: return FreeStationHeightWeightingKind.Constant;
                case Tm_HeightWeighting.DISTANCE_HEIGHTS: return FreeStationHeightWeightingKind.Distance;
                default: return FreeStationHeightWeightingKind.Constant;
            }
        }

        /// <summary>
        /// Tm_Usage and Gm_Usage share member names, and this method and ToFreeStationTargetUsage
        /// map them identically. Unlisted values become None in both, so keep the two in step.
        /// </summary>
        internal static FreeStationTargetUsage ToFreeStationTargetUsageLegacy(Tm_Usage usage)
        {
            switch (usage)
            {
                case Tm_Usage.FS_3D: return FreeStationTargetUsage.ThreeD;
                case Tm_Usage.FS_2D_ALL: return FreeStationTargetUsage.TwoD;
                case Tm_Usage.FS_NOT_USED: return FreeStationTargetUsage.None;
                case Tm_Usage.FS_STAND_POINT: return FreeStationTargetUsage.Standpoint;
                default: return FreeStationTargetUsage.None;
            }
        }

        internal static FreeStationTargetUsage ToFreeStationTargetUsage(Gm_Usage usage)
        {
            switch (usage)
            {
                case Gm_Usage.FS_3D: return FreeStationTargetUsage.ThreeD;
                case Gm_Usage.FS_2D_ALL: return FreeStationTargetUsage.TwoD;
                case Gm_Usage.FS_NOT_USED: return FreeStationTargetUsage.None;
                case Gm_Usage.FS_STAND_POINT: return FreeStationTargetUsage.Standpoint;
                default: return FreeStationTargetUsage.None;
            }
        }

        /// <summary>
        /// Unknown solution values read as Quick.
        /// </summary>
        internal static FreeStationSolutionKind ToFreeStationSolutionKind(Tm_Solution solution)
        {
            switch (solution)
            {
                case Tm_Solution.Quick: return FreeStationSolutionKind.Quick;
                case Tm_Solution.Detailed: return FreeStationSolutionKind.Detailed;
                default: return FreeStationSolutionKind.Quick;
            }
        }

        /// <summary>
        /// Transformation model pair with ToNativeTransformationModelKind. Both directions fall
        /// back to translation.
        /// </summary>
        internal static TransformationModelKind ToTransformationModelKind(Ca_TransformationModel tModel)
        {
            switch (tModel)
            {
                case Ca_TransformationModel.TRANSLATION: return TransformationModelKind.Translation;
                case Ca_TransformationModel.ROTATION: return TransformationModelKind.Rotation;
                case Ca_TransformationModel.SIMILARITY: return TransformationModelKind.Similarity;
                default: return TransformationModelKind.Translation;
            }
        }

        internal static Ca_TransformationModel ToNativeTransformationModelKind(TransformationModelKind kind)
        {
            switch (kind)
            {
                case TransformationModelKind.Translation: return Ca_TransformationModel.TRANSLATION;
                case TransformationModelKind.Rotation: return Ca_TransformationModel.ROTATION;
                case TransformationModelKind.Similarity: return Ca_TransformationModel.SIMILARITY;
                default: return Ca_TransformationModel.TRANSLATION;
            }
        }

        /// <summary>
        /// Undefined and None are both written as UNDEFINED, and FromNativeTransformationSetKind
        /// reads UNDEFINED back as None, so Undefined becomes None after a round trip.
        /// CustomTransformation is written as UDEFINED. That member is a distinct value from
        /// UNDEFINED, since both appear as separate case labels below, and it reads back as
        /// CustomTransformation.
        /// </summary>
        internal static Ca_TransformationSetKind ToNativeTransformationSetKind(TransformationSetKind kind)
        {
            switch (kind)
            {
                case TransformationSetKind.Undefined: return Ca_TransformationSetKind.UNDEFINED;
                case TransformationSetKind.None: return Ca_TransformationSetKind.UNDEFINED;
                case TransformationSetKind.Transformation: return Ca_TransformationSetKind.NORTHING_EASTING;
                case TransformationSetKind.CustomTransformation: return Ca_TransformationSetKind.UDEFINED;
                case TransformationSetKind.VerticalCorrectionGrid: return Ca_TransformationSetKind.VERT_COR_GRID;
                case TransformationSetKind.HorizontalCorrectionGrid: return Ca_TransformationSetKind.HORI_COR_GRID;
                case TransformationSetKind.GeoidModel: return Ca_TransformationSetKind.GEOID_MODEL;
                case TransformationSetKind.WorldToLevelingScaleCorrection: return Ca_TransformationSetKind.WORLD_TO_LEVELING_SCALE_CORRECTION;
                case TransformationSetKind.WorldToProjectionScaleCorrection: return Ca_TransformationSetKind.WORLD_TO_PROJECTION_SCALE_CORRECTION;
                case TransformationSetKind.GECO: return Ca_TransformationSetKind.GECO;
                case TransformationSetKind.GFF: return Ca_TransformationSetKind.GFF;
                default: return Ca_TransformationSetKind.UNDEFINED;
            }
        }

        /// <summary>
        /// Undefined is produced only for a native value outside the listed members. The native
        /// UNDEFINED itself yields None.
        /// </summary>
        internal static TransformationSetKind FromNativeTransformationSetKind(Ca_TransformationSetKind kind)
        {
            switch (kind)
            {
                case Ca_TransformationSetKind.UNDEFINED: return TransformationSetKind.None;
                case Ca_TransformationSetKind.NORTHING_EASTING: return TransformationSetKind.Transformation;
                case Ca_TransformationSetKind.VERT_COR_GRID: return TransformationSetKind.VerticalCorrectionGrid;
                case Ca_TransformationSetKind.HORI_COR_GRID: return TransformationSetKind.HorizontalCorrectionGrid;
                case Ca_TransformationSetKind.GEOID_MODEL: return TransformationSetKind.GeoidModel;
                case Ca_TransformationSetKind.WORLD_TO_LEVELING_SCALE_CORRECTION: return TransformationSetKind.WorldToLevelingScaleCorrection;
                case Ca_TransformationSetKind.WORLD_TO_PROJECTION_SCALE_CORRECTION: return TransformationSetKind.WorldToProjectionScaleCorrection;
                case Ca_TransformationSetKind.GECO: return TransformationSetKind.GECO;
                case Ca_TransformationSetKind.GFF: return TransformationSetKind.GFF;
                case Ca_TransformationSetKind.UDEFINED: return TransformationSetKind.CustomTransformation;
                default: return TransformationSetKind.Undefined;
            }
        }

        /// <summary>
        /// Residual distribution pair with FromNativeResidualDistributionKind. None and RDM_NULL
        /// are each other's fallback.
        /// </summary>
        internal static Cg_ResidualDistributionKind ToNativeResidualDistributionKind(ResidualDistributionKind kind)
        {
            switch (kind)
            {
                case ResidualDistributionKind.None: return Cg_ResidualDistributionKind.RDM_NULL;
                case ResidualDistributionKind.Bilinear: return Cg_ResidualDistributionKind.RDM_BILINEAR;
                case ResidualDistributionKind.Biquadratic: return Cg_ResidualDistributionKind.RDM_BIQUADRATIC;
                case ResidualDistributionKind.IterativeInterative: return Cg_ResidualDistributionKind.RDM_ITERATIV;
                case ResidualDistributionKind.IterativeRadial: return Cg_ResidualDistributionKind.RDM_ITERATIV_RADIUS;
                default: return Cg_ResidualDistributionKind.RDM_NULL;
            }
        }

        internal static ResidualDistributionKind FromNativeResidualDistributionKind(Cg_ResidualDistributionKind kind)
        {
            switch (kind)
            {
                case Cg_ResidualDistributionKind.RDM_NULL: return ResidualDistributionKind.None;
                case Cg_ResidualDistributionKind.RDM_BILINEAR: return ResidualDistributionKind.Bilinear;
                case Cg_ResidualDistributionKind.RDM_BIQUADRATIC: return ResidualDistributionKind.Biquadratic;
                case Cg_ResidualDistributionKind.RDM_ITERATIV: return ResidualDistributionKind.IterativeInterative;
                case Cg_ResidualDistributionKind.RDM_ITERATIV_RADIUS: return ResidualDistributionKind.IterativeRadial;
                default:
                    return ResidualDistributionKind.None;
            }
        }

        /// <summary>
        /// Writes the usage as 0 to 3. The value 3 for HorizontalAndVertical equals the Horizontal
        /// and Vertical values OR-ed together, and unlisted kinds become 0 like None.
        /// </summary>
        internal static byte ToControlPointUsageValue(ControlPointUsage kind)
        {
            switch (kind)
            {
                case ControlPointUsage.None: return 0;
                case ControlPointUsage.Horizontal: return 1;
                case ControlPointUsage.Vertical: return 2;
                case ControlPointUsage.HorizontalAndVertical: return 3;
                default: return 0;
            }
        }

        /// <summary>
        /// Unknown native values become Undefined here. ToNativeHemisphere writes Undefined as
        /// NORTH, however, so an undefined hemisphere reads back as North.
        /// </summary>
        internal static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere FromNativeHemisphere(Xl_HemiSphere hemi)
        {
            switch (hemi)
            {
                case Xl_HemiSphere.NORTH: return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.North;
                case Xl_HemiSphere.SOUTH: return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.South;
                default: return Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.Undefined;
            }
        }

        internal static Xl_HemiSphere ToNativeHemisphere(Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere hemi)
        {
            switch (hemi)
            {
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.North: return Xl_HemiSphere.NORTH;
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere.South: return Xl_HemiSphere.SOUTH;
                default: return Xl_HemiSphere.NORTH;
            }
        }

        /// <summary>
        /// FromNativeCustomizedProjectionKind inverts all eighteen listed kinds. Unknown domain
        /// kinds are written as NULL, which reads back as None.
        /// </summary>
        internal static Xl_CustomizedProjectionKind ToNativeCustomizedProjectionKind(CustomizedProjectionKind projectionKind)
        {
            switch (projectionKind)
            {
                case CustomizedProjectionKind.None: return Xl_CustomizedProjectionKind.NULL;
                case CustomizedProjectionKind.TransverseMercator: return Xl_CustomizedProjectionKind.TM;
                case CustomizedProjectionKind.Lambert: return Xl_CustomizedProjectionKind.LM;
                case CustomizedProjectionKind.ObliqueMercator: return Xl_CustomizedProjectionKind.OM;
                case CustomizedProjectionKind.CassiniSoldner: return Xl_CustomizedProjectionKind.CS;
                case CustomizedProjectionKind.Albers: return Xl_CustomizedProjectionKind.LM_ALBERS;
                case CustomizedProjectionKind.Krovak: return Xl_CustomizedProjectionKind.KROVAK;
                case CustomizedProjectionKind.EquatorialStereographic: return Xl_CustomizedProjectionKind.ESTEREO;
                case CustomizedProjectionKind.ObliqueStereographic: return Xl_CustomizedProjectionKind.OSTEREO;
                case CustomizedProjectionKind.CartographicAzimuthal: return Xl_CustomizedProjectionKind.CARAZIM;
                case CustomizedProjectionKind.Vandergrinten: return Xl_CustomizedProjectionKind.VANDER;
                case CustomizedProjectionKind.Mercator: return Xl_CustomizedProjectionKind.MERCATOR;
                case CustomizedProjectionKind.LimitedAreaTransverseMercator: return Xl_CustomizedProjectionKind.LA_TM;
                case CustomizedProjectionKind.LimitedAreaLambert: return Xl_CustomizedProjectionKind.LA_LM;
                case CustomizedProjectionKind.LimitedAreaMercator: return Xl_CustomizedProjectionKind.LA_MERCATOR;
                case CustomizedProjectionKind.MapExchange: return Xl_CustomizedProjectionKind.MEPROJ;
                case CustomizedProjectionKind.Utm: return Xl_CustomizedProjectionKind.UTM;
                case CustomizedProjectionKind.Sinusoidal: return Xl_CustomizedProjectionKind.SIN;
                default: return Xl_CustomizedProjectionKind.NULL;
            }
        }

        internal static CustomizedProjectionKind FromNativeCustomizedProjectionKind(Xl_CustomizedProjectionKind kbProjectionKind)
        {
            switch (kbProjectionKind)
            {
                case Xl_CustomizedProjectionKind.NULL: return CustomizedProjectionKind.None;
                case Xl_CustomizedProjectionKind.TM: return CustomizedProjectionKind.TransverseMercator;
                case Xl_CustomizedProjectionKind.LM: return CustomizedProjectionKind.Lambert;
                case Xl_CustomizedProjectionKind.OM: return CustomizedProjectionKind.ObliqueMercator;
                case Xl_CustomizedProjectionKind.CS: return CustomizedProjectionKind.CassiniSoldner;
                case Xl_CustomizedProjectionKind.LM_ALBERS: return CustomizedProjectionKind.Albers;
                case Xl_CustomizedProjectionKind.KROVAK: return CustomizedProjectionKind.Krovak;
                case Xl_CustomizedProjectionKind.ESTEREO: return CustomizedProjectionKind.EquatorialStereographic;
                case Xl_CustomizedProjectionKind.OSTEREO: return CustomizedProjectionKind.ObliqueStereographic;
                case Xl_CustomizedProjectionKind.CARAZIM: return CustomizedProjectionKind.CartographicAzimuthal;
                case Xl_CustomizedProjectionKind.VANDER: return CustomizedProjectionKind.Vandergrinten;
                case Xl_CustomizedProjectionKind.MERCATOR: return CustomizedProjectionKind.Mercator;
                case Xl_CustomizedProjectionKind.LA_TM: return CustomizedProjectionKind.LimitedAreaTransverseMercator;
                case Xl_CustomizedProjectionKind.LA_LM: return CustomizedProjectionKind.LimitedAreaLambert;
                case Xl_CustomizedProjectionKind.LA_MERCATOR: return CustomizedProjectionKind.LimitedAreaMercator;
                case Xl_CustomizedProjectionKind.MEPROJ: return CustomizedProjectionKind.MapExchange;
                case Xl_CustomizedProjectionKind.UTM: return CustomizedProjectionKind.Utm;
                case Xl_CustomizedProjectionKind.SIN: return CustomizedProjectionKind.Sinusoidal;
                default:
                    // Unlike most tables here, an unknown native projection is logged at Error
                    // level before None is returned. Unexpected data therefore shows up in the log
                    // instead of silently becoming None.
                    ValueConverters._logger.Error(string.Format("Unknown customized projection kind. ({0}, {1})", 1331, "Alrinor::Sprout::Data::Dbx::DbxConversion::ToCustomizedProjectionKind"));
                    return CustomizedProjectionKind.None;
            }
        }

        /// <summary>
        /// Builds a display name for a projection kind. NULL gives "Undefined" while a value
        /// outside the table gives "Unknown", so the two cases stay distinguishable in text.
        /// </summary>
        internal static string GetProjectionTypeName(T_ProjectionKind projectionKind)
        {
            switch (projectionKind)
            {
                case T_ProjectionKind.NULL: return "Undefined";
                case T_ProjectionKind.TM: return "Transverse Mercator";
                case T_ProjectionKind.UTM: return "UTM";
                case T_ProjectionKind.LM: return "Lambert";
                case T_ProjectionKind.CONF_CUSTOMIZED_PROJECTION: return "Customized";
                case T_ProjectionKind.OM: return "Oblique Mercator";
                case T_ProjectionKind.CS: return "Cassini Soldner";
                case T_ProjectionKind.MERCATOR: return "Mercator";
                case T_ProjectionKind.LM_GK_LIKE: return "Lambert2";
                case T_ProjectionKind.PST: return "Polar Stereographic";
                case T_ProjectionKind.RSO: return "Rectified Skewed Orthometric";
                case T_ProjectionKind.DST: return "Double Stereographic";
                case T_ProjectionKind.TMSRS: return "Traverse Mercator SRS";
                default: return "Unknown";
            }
        }

        /// <summary>
        /// Only degree and degree-minute-second are listed. Every other Xf_AngleKind value,
        /// including an unknown one, is treated as Gon.
        /// </summary>
        internal static AngleKind ToAngleKind(Xf_AngleKind angleKind)
        {
            switch (angleKind)
            {
                case Xf_AngleKind.DEG: return AngleKind.Degree;
                case Xf_AngleKind.DEG_MS: return AngleKind.DegreeMinSec;
                default: return AngleKind.Gon;
            }
        }

        /// <summary>
        /// Applies the same rule as ToAngleKind to the Xs_AngleKind enum: everything except the two
        /// degree kinds is Gon.
        /// </summary>
        internal static AngleKind ToAngleKindFromFlag(Xs_AngleKind angleKind)
        {
            switch (angleKind)
            {
                case Xs_AngleKind.DEG: return AngleKind.Degree;
                case Xs_AngleKind.DEG_MS: return AngleKind.DegreeMinSec;
                default: return AngleKind.Gon;
            }
        }

        /// <summary>
        /// The four named models are written as their seven-parameter native members.
        /// FromNativeCscsModelKind inverts them, and both directions fall back to the undefined
        /// member.
        /// </summary>
        internal static Xx_CscsModelKind ToNativeCscsModelKind(CscsModelKind kind)
        {
            switch (kind)
            {
                case CscsModelKind.Undefined: return Xx_CscsModelKind.UNDEFINED;
                case CscsModelKind.Bursa: return Xx_CscsModelKind.BURSA_7P;
                case CscsModelKind.Helmert: return Xx_CscsModelKind.HELMERT_7P;
                case CscsModelKind.Molodensky: return Xx_CscsModelKind.MOLODENSKY_7P;
                case CscsModelKind.ModifiedMolodensky: return Xx_CscsModelKind.MODIFIED_MOLODENSKY_7P;
                default: return Xx_CscsModelKind.UNDEFINED;
            }
        }

        internal static CscsModelKind FromNativeCscsModelKind(Xx_CscsModelKind kind)
        {
            switch (kind)
            {
                case Xx_CscsModelKind.UNDEFINED: return CscsModelKind.Undefined;
                case Xx_CscsModelKind.BURSA_7P: return CscsModelKind.Bursa;
                case Xx_CscsModelKind.HELMERT_7P: return CscsModelKind.Helmert;
                case Xx_CscsModelKind.MOLODENSKY_7P: return CscsModelKind.Molodensky;
                case Xx_CscsModelKind.MODIFIED_MOLODENSKY_7P: return CscsModelKind.ModifiedMolodensky;
                default: return CscsModelKind.Undefined;
            }
        }

        /// <summary>
        /// Unknown adjustment methods become None, which is distinct from the explicit Off.
        /// </summary>
        internal static TPSTraverseAdjustmentMethod ToTpsTraverseAdjustmentMethod(T_TraverseAdjustmentMethod traverseAdjustmentMethod)
        {
            switch (traverseAdjustmentMethod)
            {
                case T_TraverseAdjustmentMethod.OFF: return TPSTraverseAdjustmentMethod.Off;
                case T_TraverseAdjustmentMethod.NEW_POINT: return TPSTraverseAdjustmentMethod.NewPoints;
                case T_TraverseAdjustmentMethod.HERE_STATION: return TPSTraverseAdjustmentMethod.Here;
                case T_TraverseAdjustmentMethod.SET_UP_STATION: return TPSTraverseAdjustmentMethod.Setup;
                default: return TPSTraverseAdjustmentMethod.None;
            }
        }

        /// <summary>
        /// Unknown weighting estimations map to Off. ToTpsTraverseBalanceMethodFromCode uses the
        /// same fallback for the domain enum.
        /// </summary>
        internal static TPSTraverseBalanceMethod ToTpsTraverseBalanceMethod(Cg_TravWeightingEstimation traverseAdjustmentWeightingEstimation)
        {
            switch (traverseAdjustmentWeightingEstimation)
            {
                case Cg_TravWeightingEstimation.TRAV_WEIGHTING_ESTIMATION_QUALITY_INDICATORS: return TPSTraverseBalanceMethod.QualityIndicators;
                case Cg_TravWeightingEstimation.TRAV_WEIGHTING_ESTIMATION_DISTANCES: return TPSTraverseBalanceMethod.Distances;
                case Cg_TravWeightingEstimation.TRAV_WEIGHTING_ESTIMATION_UNIFORM: return TPSTraverseBalanceMethod.Uniform;
                default: return TPSTraverseBalanceMethod.Off;
            }
        }

        internal static TPSTraverseBalanceMethod ToTpsTraverseBalanceMethodFromCode(TraverseAdjustmentWeightingEstimation traverseAdjustmentWeightingEstimation)
        {
            switch (traverseAdjustmentWeightingEstimation)
            {
                case TraverseAdjustmentWeightingEstimation.QualityIndicators: return TPSTraverseBalanceMethod.QualityIndicators;
                case TraverseAdjustmentWeightingEstimation.Distances: return TPSTraverseBalanceMethod.Distances;
                case TraverseAdjustmentWeightingEstimation.Uniform: return TPSTraverseBalanceMethod.Uniform;
                default: return TPSTraverseBalanceMethod.Off;
            }
        }

        /// <summary>
        /// Builds a feature style from native display attributes, or returns null when color,
        /// thickness and fill color are all zero, so an unstyled record gives no style object. A
        /// color with a nonzero top byte is read with alpha through FromArgb, otherwise through
        /// FromRgb. Example: a stroke value 0x00563412 has a zero top byte and goes through
        /// FromRgb. The line-style code is expanded through the table that ToStrokePatternCode
        /// reverses.
        /// </summary>
        internal static unsafe Alrinor.Sprout.Dom.Features.FeatureStyle ReadFeatureStyle(XR_DspAtts* dspAtts)
        {
            Alrinor.Sprout.Dom.Features.FeatureStyle style = null;

            if (Xr.xrDspAttsGetColor(dspAtts) != 0 || Xr.xrDspAttsGetThickness(dspAtts) != 0 || Xr.xrDspAttsGetFillColor(dspAtts) != 0)
            {
                style = new Alrinor.Sprout.Dom.Features.FeatureStyle();
                if ((Xr.xrDspAttsGetColor(dspAtts) & 0xFF000000) != 0)
                {
                    style.StrokeColor = Alrinor.Sprout.Media.Color.FromArgb(Xr.xrDspAttsGetColor(dspAtts));
                }
                else
                {
                    style.StrokeColor = Alrinor.Sprout.Media.Color.FromRgb(Xr.xrDspAttsGetColor(dspAtts));
                }
                // The raw thickness goes through SetStrokeThickness7200Dpi, the counterpart of the
                // GetStrokeThickness7200Dpi call in WriteFeatureStyle.
                style.SetStrokeThickness7200Dpi(Xr.xrDspAttsGetThickness(dspAtts));

                unchecked
                {
                    // The fill color is taken as uint so the alpha test below works on unsigned
                    // bits. A zero fill leaves ShadingColor unset.
                    uint infillColor = (uint)Xr.xrDspAttsGetFillColor(dspAtts);
                    if (infillColor != 0)
                    {
                        if ((infillColor & 0xFF000000) != 0)
                            style.ShadingColor = Alrinor.Sprout.Media.Color.FromArgb(infillColor);
                        else
                            style.ShadingColor = Alrinor.Sprout.Media.Color.FromRgb(infillColor);
                    }
                }

                // Native line-style codes 0 to 4 become the pattern values that
                // ToStrokePatternCode maps back to the same codes, and any other code is treated
                // as 0. Keep this switch, ToStrokePatternCode and ToShadingPatternCode in step.
                switch (Xr.xrDspAttsGetLineStyle(dspAtts))
                {
                    case 0:
                        style.StrokePattern = 0;
                        break;
                    case 1:
                        style.StrokePattern = 0xF0F0;
                        break;
                    case 2:
                        style.StrokePattern = 0xAAAA;
                        break;
                    case 3:
                        style.StrokePattern = 0xF2F2;
                        break;
                    case 4:
                        style.StrokePattern = 0xFA7A;
                        break;
                    default:
                        style.StrokePattern = 0;
                        break;
                }
            }

            return style;
        }

        /// <summary>
        /// Unknown scan kinds become VerticalLine, the same as VERTICAL_LINE.
        /// </summary>
        internal static ScanKind ToScanKind(Xa2_ScanKind kind)
        {
            switch (kind)
            {
                case Xa2_ScanKind.VERTICAL_LINE: return ScanKind.VerticalLine;
                case Xa2_ScanKind.HORIZONTAL_LINE: return ScanKind.HorizontalLine;
                case Xa2_ScanKind.STOP_AND_GO: return ScanKind.StopAndGo;
                case Xa2_ScanKind.AREA: return ScanKind.Area;
                case Xa2_ScanKind.AREA_ALIGN: return ScanKind.AreaAlign;
                case Xa2_ScanKind.ALIGNMENT: return ScanKind.Alignment;
                default: return ScanKind.VerticalLine;
            }
        }

        /// <summary>
        /// Only UP_DOWN and UP are named, so DOWN and any unknown direction both read as Down.
        /// </summary>
        internal static ScanDirection ToScanDirection(Xa2_ScanDirection direction)
        {
            switch (direction)
            {
                case Xa2_ScanDirection.UP_DOWN: return ScanDirection.UpAndDown;
                case Xa2_ScanDirection.UP: return ScanDirection.Up;
                default: return ScanDirection.Down;
            }
        }

        /// <summary>
        /// Unknown filters read as Off.
        /// </summary>
        internal static ScanDistanceFilterKind ToScanDistanceFilterKind(Xa2_DistanceFilter filter)
        {
            switch (filter)
            {
                case Xa2_DistanceFilter.OFF: return ScanDistanceFilterKind.Off;
                case Xa2_DistanceFilter.LOW: return ScanDistanceFilterKind.Low;
                case Xa2_DistanceFilter.HIGH: return ScanDistanceFilterKind.High;
                case Xa2_DistanceFilter.PRECISION: return ScanDistanceFilterKind.Precision;
                default: return ScanDistanceFilterKind.Off;
            }
        }

        /// <summary>
        /// Compares the native rate against four reference rates in order and returns the first
        /// match. A rate equal to none of them is Undefined. Each reference pointer is
        /// dereferenced, so the comparison receives the reference rate by value.
        /// </summary>
        internal static unsafe ScanRate ReadScanRate(Xa2_ScanRate* scanRate)
        {
            if (Xa2.xa2ScanRateIsScanRate(scanRate, *Xa2.xa2ScanRateVeryLow()))
                return ScanRate.VeryLow;
            if (Xa2.xa2ScanRateIsScanRate(scanRate, *Xa2.xa2ScanRateLow()))
                return ScanRate.Low;
            if (Xa2.xa2ScanRateIsScanRate(scanRate, *Xa2.xa2ScanRateMedium()))
                return ScanRate.Medium;
            if (Xa2.xa2ScanRateIsScanRate(scanRate, *Xa2.xa2ScanRateHigh()))
                return ScanRate.High;
            return ScanRate.Undefined;
        }

        /// <summary>
        /// Only UNDISTORT and FAST are named, and every other mode reads as Normal.
        /// </summary>
        internal static ScanMode ToScanMode(Xa2_ScanMode mode)
        {
            switch (mode)
            {
                case Xa2_ScanMode.UNDISTORT: return ScanMode.Undistort;
                case Xa2_ScanMode.FAST: return ScanMode.Fast;
                default: return ScanMode.Normal;
            }
        }

        /// <summary>
        /// Copies an exterior orientation into a native photo-coordinate block, skipping every NaN
        /// component so the matching native field keeps what it held. eo must not be null, because
        /// it is dereferenced without a check. Theta is stored in the Omega slot, and
        /// ReadExteriorOrientation reads Omega back into Theta, so the pair stays symmetric.
        /// </summary>
        internal static unsafe void WriteExteriorOrientation(IExteriorOrientation eo, Xab2_Photo2Coor* photoCoords)
        {
            unchecked
            {
                // The whole principal point is skipped when its own IsNaN reports true. Otherwise
                // each coordinate is still checked and written separately.
                if (!eo.PrincipalPoint.IsNaN)
                {
                    if (!double.IsNaN(eo.PrincipalPoint.X))
                        Xab2.xab2Photo2CoorSetX(photoCoords, eo.PrincipalPoint.X);
                    if (!double.IsNaN(eo.PrincipalPoint.Y))
                        Xab2.xab2Photo2CoorSetY(photoCoords, eo.PrincipalPoint.Y);
                    if (!double.IsNaN(eo.PrincipalPoint.Z))
                        Xab2.xab2Photo2CoorSetZ(photoCoords, eo.PrincipalPoint.Z);
                }
                if (!double.IsNaN(eo.Phi))
                    Xab2.xab2Photo2CoorSetPhi(photoCoords, eo.Phi);
                if (!double.IsNaN(eo.Theta))
                    Xab2.xab2Photo2CoorSetOmega(photoCoords, eo.Theta);
                if (!double.IsNaN(eo.Kappa))
                    Xab2.xab2Photo2CoorSetKappa(photoCoords, eo.Kappa);
            }
        }

        /// <summary>
        /// Reads every field unconditionally, so whatever the native block holds comes through as
        /// it is. Nothing here mirrors the NaN skipping in WriteExteriorOrientation.
        /// </summary>
        internal static unsafe ExteriorOrientation ReadExteriorOrientation(Xab2_Photo2Coor* photoCoords)
        {
            ExteriorOrientation result = new ExteriorOrientation();
            Vector3D vec = new Vector3D(Xab2.xab2Photo2CoorGetX(photoCoords), Xab2.xab2Photo2CoorGetY(photoCoords), Xab2.xab2Photo2CoorGetZ(photoCoords));
            result.PrincipalPoint = vec;

            result.Phi = Xab2.xab2Photo2CoorGetPhi(photoCoords);
            result.Theta = Xab2.xab2Photo2CoorGetOmega(photoCoords);
            result.Kappa = Xab2.xab2Photo2CoorGetKappa(photoCoords);

            return result;
        }

        /// <summary>
        /// Unknown domain kinds are written as BASE. FromNativeImageKind produces Unknown and
        /// Undefined, but neither has a case here, so both are written back as BASE.
        /// </summary>
        internal static Xj_ImageKind ToNativeImageKind(ImageKind kind)
        {
            switch (kind)
            {
                case ImageKind.Base: return Xj_ImageKind.BASE;
                case ImageKind.Sub: return Xj_ImageKind.SUB;
                case ImageKind.Texture: return Xj_ImageKind.TEXTURE;
                case ImageKind.Zoom: return Xj_ImageKind.ZOOM;
                default: return Xj_ImageKind.BASE;
            }
        }

        /// <summary>
        /// UNKNOWN is kept apart from an unlisted native value: the first gives Unknown, the second
        /// Undefined.
        /// </summary>
        internal static ImageKind FromNativeImageKind(Xj_ImageKind kind)
        {
            switch (kind)
            {
                case Xj_ImageKind.BASE: return ImageKind.Base;
                case Xj_ImageKind.SUB: return ImageKind.Sub;
                case Xj_ImageKind.TEXTURE: return ImageKind.Texture;
                case Xj_ImageKind.ZOOM: return ImageKind.Zoom;
                case Xj_ImageKind.UNKNOWN: return ImageKind.Unknown;
                default: return ImageKind.Undefined;
            }
        }

        /// <summary>
        /// Unknown observation types become Undefined.
        /// </summary>
        internal static ImageObservationKind ToImageObservationKind(Xi_ImageObservationType type)
        {
            switch (type)
            {
                case Xi_ImageObservationType.POINT_OBS: return ImageObservationKind.Point;
                case Xi_ImageObservationType.ZERO_SEP_OBS: return ImageObservationKind.ZeroSep;
                case Xi_ImageObservationType.LINE_OBS: return ImageObservationKind.Line;
                default: return ImageObservationKind.Undefined;
            }
        }

        /// <summary>
        /// As with image kinds, CameraKind.Unknown and Undefined have no native case. Both are
        /// written as NINE_INCH and read back as NineInch.
        /// </summary>
        internal static Xj_CameraKind ToNativeCameraKind(CameraKind kind)
        {
            switch (kind)
            {
                case CameraKind.NineInch: return Xj_CameraKind.NINE_INCH;
                case CameraKind.StandardFormat: return Xj_CameraKind.STANDARD_FORMAT;
                case CameraKind.SevenInch: return Xj_CameraKind.SEVEN_INCH;
                case CameraKind.NineInchSquare: return Xj_CameraKind.NINE_INCH_SQUARED;
                default: return Xj_CameraKind.NINE_INCH;
            }
        }

        /// <summary>
        /// The native UNKNOWN gives Unknown, while any value outside the table gives Undefined.
        /// </summary>
        internal static CameraKind FromNativeCameraKind(Xj_CameraKind kind)
        {
            switch (kind)
            {
                case Xj_CameraKind.NINE_INCH: return CameraKind.NineInch;
                case Xj_CameraKind.STANDARD_FORMAT: return CameraKind.StandardFormat;
                case Xj_CameraKind.NINE_INCH_SQUARED: return CameraKind.NineInchSquare;
                case Xj_CameraKind.SEVEN_INCH: return CameraKind.SevenInch;
                case Xj_CameraKind.UNKNOWN: return CameraKind.Unknown;
                default: return CameraKind.Undefined;
            }
        }

        /// <summary>
        /// Returns the Name of the predefined reflector that matches the native reflector type.
        /// </summary>
        internal static string GetReflectorName(Tm_ReflectorType tmReflectorType)
        {
            switch (tmReflectorType)
            {
                case Tm_ReflectorType.REFLECTORLESS:
                    return TPSReflector.Reflectorless.Name;
                case Tm_ReflectorType.ALRINOR_CIRC_PRISM: 
                    return TPSReflector.AlrinorCircPrism.Name;
                case Tm_ReflectorType.ALRINOR_360_PRISM:
                    return TPSReflector.Alrinor360Prism.Name;
                case Tm_ReflectorType.ALRINOR_MINI_PRISM:
                    return TPSReflector.AlrinorMiniPrism.Name;
                case Tm_ReflectorType.ALRINOR_MINI0:
                    return TPSReflector.AlrinorMini0.Name;
                case Tm_ReflectorType.ALRINOR_MINI360:
                    return TPSReflector.AlrinorMini360.Name;
                case Tm_ReflectorType.ALRINOR_REFLTAPE:
                    return TPSReflector.AlrinorReflTape.Name;
                case Tm_ReflectorType.ALRINOR_HDS_TARGET:
                    return TPSReflector.AlrinorHDSTarget.Name;
                case Tm_ReflectorType.MPR122:
                    return TPSReflector.MPR122.Name;
                default:
                    return string.Empty; // do not throw exception
            }
        }

        /// <summary>
        /// Reads a face-usage bit field in which the bit with value 2 wins over the bit with value
        /// 1. Example: 3 gives FaceTwo and 1 gives FaceOne. Both 4 and 0 give None, because only
        /// the two lowest bits are tested.
        /// </summary>
        internal static AveragingUsage ToAveragingUsage(ushort val)
        {
            if ((val & 2) > 0)
                return AveragingUsage.FaceTwo;
            if ((val & 1) > 0)
                return AveragingUsage.FaceOne;
            return AveragingUsage.None;
        }

        /// <summary>
        /// Uses the same code-to-pattern table as the line-style switch in ReadFeatureStyle,
        /// returned as int. Codes outside 0 to 4 give 0.
        /// </summary>
        internal static int ToShadingPatternCode(ushort pattern)
        {
            switch (pattern)
            {
                case 0: return 0x0;
                case 1: return 0xF0F0;
                case 2: return 0xAAAA;
                case 3: return 0xF2F2;
                case 4: return 0xFA7A;
                default: return 0x0;
            }
        }

        /// <summary>
        /// Inverse of ToNativeShadingPattern: 0 to 5 name the hatch patterns and 16 is Solid. Codes
        /// 6 to 15 and anything above 16 also read as Solid, which includes the fill pattern 16
        /// that WriteFeatureStyle always writes.
        /// </summary>
        internal static ShadingPattern ToShadingPattern(ushort pattern)
        {
            switch (pattern)
            {
                case 0: return ShadingPattern.Vertical;
                case 1: return ShadingPattern.Cross;
                case 2: return ShadingPattern.BackDiagonal;
                case 3: return ShadingPattern.ForDiagonal;
                case 4: return ShadingPattern.Horizontal;
                case 5: return ShadingPattern.DiagonalCross;
                case 16: return ShadingPattern.Solid;
                default: return ShadingPattern.Solid;
            }
        }

        /// <summary>
        /// Copies only the DTM job and layer names from a status point into a new parameter object.
        /// </summary>
        internal static unsafe StakeoutPointParameter ReadStakeoutPointParameter(Sv_StatusPoint* statusPoint)
        {
            StakeoutPointParameter parameter = new StakeoutPointParameter();
            parameter.DTMJobName = new string(Sv.svStatusPointGetDtmJobNamePtr(statusPoint));
            parameter.DTMLayerName = new string(Sv.svStatusPointGetDtmLayerNamePtr(statusPoint));
            return parameter;
        }

        /// <summary>
        /// Builds a line-segment stakeout parameter. Start and end positions are tagged LocalGrid
        /// with DimensionKind.Two, even though each constructor also receives the stored Z.
        /// FeatureId comes from the job-name accessor, the same value
        /// ReadStakeoutReferenceFeatureParameter uses to find a feature.
        /// </summary>
        internal static unsafe StakeoutLineSegmentParameter ReadStakeoutLineSegmentParameter(Svr_RefSegmentAtts* attr)
        {
            StakeoutLineSegmentParameter parameter = new StakeoutLineSegmentParameter();
            parameter.FeatureId = new string(Svr.svrRefSegmentAttsGetJobNamePtr(attr));
            parameter.StartPointId = new string(Svr.svrRefSegmentAttsGetStartPointIDPtr(attr));
            parameter.StartPosition = new Position(CoordinateReferenceSystem.LocalGrid,
                Svr.svrRefSegmentAttsGetStartPointIDX(attr), Svr.svrRefSegmentAttsGetStartPointIDY(attr), Svr.svrRefSegmentAttsGetStartPointIDZ(attr), DimensionKind.Two);
            parameter.EndPointId = new string(Svr.svrRefSegmentAttsGetEndPointIDPtr(attr));
            parameter.EndPosition = new Position(CoordinateReferenceSystem.LocalGrid,
                Svr.svrRefSegmentAttsGetEndPointIDX(attr), Svr.svrRefSegmentAttsGetEndPointIDY(attr), Svr.svrRefSegmentAttsGetEndPointIDZ(attr), DimensionKind.Two);
            // Length, Azimuth, Grade, both offsets and Chainage are copied straight from the
            // accessors with no unit conversion here.
            parameter.Length = Svr.svrRefSegmentAttsGetLength(attr);
            parameter.Azimuth = Svr.svrRefSegmentAttsGetAzimuth(attr);
            parameter.Grade = Svr.svrRefSegmentAttsGetGrade(attr);
            parameter.Offset = Svr.svrRefSegmentAttsGetOffset(attr);
            parameter.HeightOffset = Svr.svrRefSegmentAttsGetHeightOffset(attr);
            parameter.Chainage = Svr.svrRefSegmentAttsGetChainage(attr);
            return parameter;
        }

        /// <summary>
        /// Arc counterpart of ReadStakeoutLineSegmentParameter. It uses the same job-name FeatureId
        /// and two-dimensional LocalGrid positions, but reads the arc start and end accessors, adds
        /// a mid point and Radius, and takes Length from the arc length accessor. Azimuth and Grade
        /// are not read.
        /// </summary>
        internal static unsafe StakeoutArcParameter ReadStakeoutArcParameter(Svr_RefSegmentAtts* attr)
        {
            StakeoutArcParameter parameter = new StakeoutArcParameter();
            parameter.FeatureId = new string(Svr.svrRefSegmentAttsGetJobNamePtr(attr));
            parameter.StartPointId = new string(Svr.svrRefSegmentAttsGetArcStartPointIDPtr(attr));
            parameter.StartPosition = new Position(CoordinateReferenceSystem.LocalGrid,
                Svr.svrRefSegmentAttsGetArcStartPointIDX(attr), Svr.svrRefSegmentAttsGetArcStartPointIDY(attr), Svr.svrRefSegmentAttsGetArcStartPointIDZ(attr), DimensionKind.Two);
            parameter.MidPointId = new string(Svr.svrRefSegmentAttsGetMidPointIDPtr(attr));
            parameter.MidPosition = new Position(CoordinateReferenceSystem.LocalGrid,
                Svr.svrRefSegmentAttsGetMidPointIDX(attr), Svr.svrRefSegmentAttsGetMidPointIDY(attr), Svr.svrRefSegmentAttsGetMidPointIDZ(attr), DimensionKind.Two);
            parameter.EndPointId = new string(Svr.svrRefSegmentAttsGetArcEndPointIDPtr(attr));
            parameter.EndPosition = new Position(CoordinateReferenceSystem.LocalGrid,
                Svr.svrRefSegmentAttsGetArcEndPointIDX(attr), Svr.svrRefSegmentAttsGetArcEndPointIDY(attr), Svr.svrRefSegmentAttsGetArcEndPointIDZ(attr), DimensionKind.Two);
            parameter.Length = Svr.svrRefSegmentAttsGetArcLength(attr);
            parameter.Radius = Svr.svrRefSegmentAttsGetRadius(attr);
            parameter.Offset = Svr.svrRefSegmentAttsGetOffset(attr);
            parameter.HeightOffset = Svr.svrRefSegmentAttsGetHeightOffset(attr);
            parameter.Chainage = Svr.svrRefSegmentAttsGetChainage(attr);
            return parameter;
        }

        /// <summary>
        /// Matches the segment's job name against the supplied features by ordinal, case-sensitive
        /// comparison. With a null list or no match, ReferenceFeature stays unset, and Offset,
        /// HeightOffset and Chainage are still read.
        /// </summary>
        internal static unsafe StakeoutReferenceFeatureParameter ReadStakeoutReferenceFeatureParameter(Svr_RefSegmentAtts* attr, IEnumerable<Alrinor.Sprout.Dom.Features.IFeature> referenceFeatures)
        {
            StakeoutReferenceFeatureParameter parameter = new StakeoutReferenceFeatureParameter();
            string jobName = new string(Svr.svrRefSegmentAttsGetJobNamePtr(attr));
            if (referenceFeatures != null)
            {
                // The loop stops at the first match, so when several features share the job name
                // the earliest in enumeration order wins.
                foreach (Alrinor.Sprout.Dom.Features.IFeature feature in referenceFeatures)
                {
                    if (string.Equals(jobName, feature.FeatureId))
                    {
                        parameter.ReferenceFeature = feature;
                        break;
                    }
                }
            }
            parameter.Offset = Svr.svrRefSegmentAttsGetOffset(attr);
            parameter.HeightOffset = Svr.svrRefSegmentAttsGetHeightOffset(attr);
            parameter.Chainage = Svr.svrRefSegmentAttsGetChainage(attr);
            return parameter;
        }

        /// <summary>
        /// Unknown segment types become Segment, the same as SEGMENT.
        /// </summary>
        internal static SegmentKind ToStakeoutSegmentKind(Sv_SegType segType)
        {
            switch (segType)
            {
                case Sv_SegType.SEGMENT: return SegmentKind.Segment;
                case Sv_SegType.TERMINAL: return SegmentKind.Terminal;
                case Sv_SegType.LEG: return SegmentKind.Leg;
                case Sv_SegType.TOP: return SegmentKind.TopPropertyLine;
                case Sv_SegType.HINGE: return SegmentKind.SideTenaceLine;
                case Sv_SegType.SLOPEP: return SegmentKind.SideSlopeLine;
                case Sv_SegType.SETBACK: return SegmentKind.SetbackLine;
                case Sv_SegType.CO_T2B: return SegmentKind.CuttLine;
                case Sv_SegType.CO_B2I: return SegmentKind.BuryLine;
                case Sv_SegType.STERRACE: return SegmentKind.RightSideOfTransition;
                case Sv_SegType.CRESTT: return SegmentKind.TopHedgeLine;
                case Sv_SegType.CRESTB: return SegmentKind.BottomHedgeLine;
                case Sv_SegType.EDGE: return SegmentKind.Edge;
                case Sv_SegType.CENTER: return SegmentKind.Center;
                case Sv_SegType.TRANSITION: return SegmentKind.Transition;
                default: return SegmentKind.Segment;
            }
        }

        /// <summary>
        /// Only 0 (Left) and 1 (Right) are recognised. Any other byte, for example 2 or 255, gives
        /// None.
        /// </summary>
        internal static OffsetDirectionKind ToOffsetDirectionKind(byte direction)
        {
            switch (direction)
            {
                case 0: return OffsetDirectionKind.Left;
                case 1: return OffsetDirectionKind.Right;
            }
            return OffsetDirectionKind.None;
        }

        /// <summary>
        /// Unknown grade types read as None.
        /// </summary>
        internal static SlopeAndDirectionKind ToSlopeAndDirectionKind(Xsr_GradeType gradeType)
        {
            switch (gradeType)
            {
                case Xsr_GradeType.SLOPE_DIRECTION_RESULT_APPEND: return SlopeAndDirectionKind.CurrentResult;
                case Xsr_GradeType.SLOPE_DIRECTION_RESULT_INSERT: return SlopeAndDirectionKind.CurrentResultInserted;
                case Xsr_GradeType.SLOPE_ANGLE_UP: return SlopeAndDirectionKind.From;
                case Xsr_GradeType.SLOPE_ANGLE_DOWN: return SlopeAndDirectionKind.To;
                default: return SlopeAndDirectionKind.None;
            }
        }

        /// <summary>
        /// Base is tested before rover, so a phase that reports both is Base. A phase that reports
        /// neither is None.
        /// </summary>
        internal static unsafe OccupationKind ReadGnssOccupationKind(Xg_Phase* phase)
        {
            if (Xg3.xg3PhaseIsBase(phase) == true)
                return OccupationKind.Base;
            if (Xg3.xg3PhaseIsRover(phase) == true)
                return OccupationKind.Rover;
            return OccupationKind.None;
        }

        /// <summary>
        /// Groups quality types into three occupation modes. Static and long occupation become
        /// Static; kinematic, stop-and-go and measure-and-move become Kinematic; RTK becomes Rtk.
        /// All other types, the stakeout ones included, give None.
        /// </summary>
        internal static OccupationMode ToGnssOccupationMode(NativeBlock93.xyzQualityInfoType mode)
        {
            switch (mode)
            {
                case NativeBlock93.xyzQualityInfoType.GNSS_STATIC:
                case NativeBlock93.xyzQualityInfoType.GNSS_LONG_OCCUPATION:
                    return OccupationMode.Static;
                case NativeBlock93.xyzQualityInfoType.GNSS_KINEMATIC:
                case NativeBlock93.xyzQualityInfoType.GNSS_STOP_AND_GO:
                case NativeBlock93.xyzQualityInfoType.GNSS_MEAS_AND_MOVE:
                    return OccupationMode.Kinematic;
                case NativeBlock93.xyzQualityInfoType.GNSS_RTK:
                    return OccupationMode.Rtk;
                default: return OccupationMode.None;
            }
        }

        /// <summary>
        /// Starts at None and adds flags from four independent native tests, so several can be set
        /// at once. Example: a calculated, fixed baseline gives Calculated | HasFix.
        /// </summary>
        internal static unsafe GNSSBaselineFlags ReadGnssBaselineFlags(Xg_Phase* phase)
        {
            GNSSBaselineFlags baselineFlags = GNSSBaselineFlags.None;
            baselineFlags = (Xg3.xg3PhaseIsCalculatedBaseline(phase) != true
                ? baselineFlags
                : baselineFlags | GNSSBaselineFlags.Calculated);
            if (Xg3.xg3PhaseIsBaselineFixed(phase) == true)
                baselineFlags = baselineFlags | GNSSBaselineFlags.HasFix;
            if (Xg3.xg3PhaseIsMovement(phase) == true)
                baselineFlags = baselineFlags | GNSSBaselineFlags.IsMovement;
            if (Xg3.xg3PhaseIsOutlier(phase) == true)
                baselineFlags = baselineFlags | GNSSBaselineFlags.IsOutlier;
            return baselineFlags;
        }

        /// <summary>
        /// Unknown subclasses, including the non-GNSS ones, become None.
        /// </summary>
        internal static PositionKind ToGnssPositionKind(NativeBlock93.xyzQualityInfoSubClass subClass)
        {
            switch (subClass)
            {
                case NativeBlock93.xyzQualityInfoSubClass.GNSS_DGPS: return PositionKind.Dgps;
                case NativeBlock93.xyzQualityInfoSubClass.GNSS_FIXED: return PositionKind.Fixed;
                case NativeBlock93.xyzQualityInfoSubClass.GNSS_FLOAT: return PositionKind.Float;
                case NativeBlock93.xyzQualityInfoSubClass.GNSS_SINGLE_POINT: return PositionKind.SinglePoint;
                default: return PositionKind.None;
            }
        }

        /// <summary>
        /// Unknown correction subtypes read as None.
        /// </summary>
        internal static NetworkCorrectionKind ToNetworkCorrectionKind(Xf_CorrectionSubType correctionSubType)
        {
            switch (correctionSubType)
            {
                case Xf_CorrectionSubType.NET_RTK: return NetworkCorrectionKind.Net;
                case Xf_CorrectionSubType.RTCM_RTK: return NetworkCorrectionKind.Rtcm;
                case Xf_CorrectionSubType.OTHER_RTK: return NetworkCorrectionKind.Other;
                case Xf_CorrectionSubType.CMR_RTK: return NetworkCorrectionKind.Cmr;
                case Xf_CorrectionSubType.RTCA_RTK: return NetworkCorrectionKind.Rtca;
                default: return NetworkCorrectionKind.None;
            }
        }

        /// <summary>
        /// CODE becomes L1_Raw and VRS becomes VirtualReferenceStation. Unlisted correction types
        /// give None.
        /// </summary>
        internal static CorrectionMessageFormat ToCorrectionMessageFormat(Xf_CorrectionType correctionType)
        {
            switch (correctionType)
            {
                case Xf_CorrectionType.L1_24: return CorrectionMessageFormat.L1_24;
                case Xf_CorrectionType.L1: return CorrectionMessageFormat.L1_Delta;
                case Xf_CorrectionType.L2: return CorrectionMessageFormat.L2_Delta;
                case Xf_CorrectionType.L3: return CorrectionMessageFormat.L3_Delta;
                case Xf_CorrectionType.L1L2: return CorrectionMessageFormat.L1_L2_Delta;
                case Xf_CorrectionType.CODE: return CorrectionMessageFormat.L1_Raw;
                case Xf_CorrectionType.L1_RS3_ONLY: return CorrectionMessageFormat.L1_AtomicSeven_S3;
                case Xf_CorrectionType.L1L2_RS3_ONLY: return CorrectionMessageFormat.L1_L2_AtomicSeven_S3;
                case Xf_CorrectionType.VRS: return CorrectionMessageFormat.VirtualReferenceStation;
                default: return CorrectionMessageFormat.None;
            }
        }

        /// <summary>
        /// Starts from a fresh GNSSDOP and copies each dilution value only when the native value is
        /// not exactly -1. A -1 leaves that property at whatever GNSSDOP initialises it to.
        /// </summary>
        internal static unsafe IGNSSDOP ReadGnssDop(Xg_PhaseDop* dop)
        {
            IGNSSDOP gdop = new GNSSDOP();
            
            double val;
            val = Xg3.xg3DopGetHorizontal(dop);
            if (val != -1)
                gdop.HDOP = val;
            
            val = Xg3.xg3DopGetVertical(dop);
            if (val != -1)
                gdop.VDOP = val;
            
            val = Xg3.xg3DopGetTime(dop);
            if (val != -1)
                gdop.TDOP = val;
            
            val = Xg3.xg3DopGetPDOP(dop);
            if (val != -1)
                gdop.PDOP = val;
            
            val = Xg3.xg3DopGetGDOP(dop);
            if (val != -1)
                gdop.GDOP = val;

            return gdop;
        }

        internal static unsafe IGNSSVelocity ReadGnssVelocity(Xg_PhaseVelocity* vel)
        {
            // The velocity value accessor is called once per component, and each call reads the
            // same native velocity.
            IGNSSVelocity gvel = new GNSSVelocity(Xg3.xg3VectorGetX(Xg3.xg3PhaseVelocityGetValue(vel)), Xg3.xg3VectorGetY(Xg3.xg3PhaseVelocityGetValue(vel)), Xg3.xg3VectorGetZ(Xg3.xg3PhaseVelocityGetValue(vel)));
            
            // Quality is converted separately through ToQuality after the three components are
            // set.
            gvel.Quality = ToQuality(Xg3.xg3PhaseVelocityGetQuality(vel));

            return gvel;
        }

        /// <summary>
        /// Writes X, Y and Z from the position's getters into the native triple. A null position
        /// returns false and leaves hxyz untouched.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool WritePositionCoordinates(IPosition position, HxyzF8* hxyz)
        {
            if (position == null) return false;
            Hx.hxyzF8SetX(hxyz, position.GetX());
            Hx.hxyzF8SetY(hxyz, position.GetY());
            Hx.hxyzF8SetZ(hxyz, position.GetZ());
            return true;
        }

        /// <summary>
        /// Collapses a detailed domain role back to a native base role, reversing the first pass of
        /// ReadPointRole. Calculated joins Estimated, every Adjusted variant becomes ADJUSTED,
        /// every Primary variant REFERENCE, and the control variants CONTROL. All sensor-specific
        /// measured roles, Existing included, become MEASURED, and unlisted roles such as Undefined
        /// give NONE. Example: GnssFixedMeasured from ReadPointRole is written as MEASURED.
        /// </summary>
        internal static NativeBlock93.xyzQualityInfoPointRole ToPointRoleCode(PointRole val)
        {
            switch (val)
            {
                case PointRole.Calculated:
                case PointRole.Estimated:
                    return NativeBlock93.xyzQualityInfoPointRole.ESTIMATED;
                case PointRole.Navigated:
                    return NativeBlock93.xyzQualityInfoPointRole.NAVIGATED;
                case PointRole.TotalAveraged:
                case PointRole.Averaged:
                    return NativeBlock93.xyzQualityInfoPointRole.AVERAGED;
                case PointRole.Adjusted:
                case PointRole.AdjustedTotal:
                case PointRole.AdjustedLevelling:
                case PointRole.AdjustedGnss:
                case PointRole.AdjustedTraverse:
                case PointRole.AdjustedNetwork:
                case PointRole.AdjustedResection:
                case PointRole.AdjustedTransformation:
                    return NativeBlock93.xyzQualityInfoPointRole.ADJUSTED;
                case PointRole.Primary:
                case PointRole.PrimaryLevelling:
                case PointRole.PrimaryTotal:
                case PointRole.PrimaryGnss:
                    return NativeBlock93.xyzQualityInfoPointRole.REFERENCE;
                case PointRole.Control:
                case PointRole.GeodeticControl:
                case PointRole.HorizontalVerticalControl:
                case PointRole.LevellingControl:
                    return NativeBlock93.xyzQualityInfoPointRole.CONTROL;
                case PointRole.Existing:
                case PointRole.Measured:
                case PointRole.Levelling:
                case PointRole.LevellingCalculated:
                case PointRole.Total:
                case PointRole.TotalAngle:
                case PointRole.TotalDistance:
                case PointRole.Gnss:
                case PointRole.GnssBase:
                case PointRole.GnssRover:
                case PointRole.GnssDgps:
                case PointRole.GnssDgpsMeasured:
                case PointRole.GnssFixed:
                case PointRole.GnssFixedMeasured:
                case PointRole.GnssFloat:
                case PointRole.GnssFloatMeasured:
                case PointRole.GnssSinglePointMeasured:
                case PointRole.GnssPppMeasured:
                case PointRole.GnssSbasMeasured:
                case PointRole.GnssSinglePoint:
                    return NativeBlock93.xyzQualityInfoPointRole.MEASURED;
                default: return NativeBlock93.xyzQualityInfoPointRole.NONE;
            }
        }

        /// <summary>
        /// Gives the native subclass that records which sensor produced a role, and Control and
        /// LevellingControl share CONTROL_LEVELLING. Roles without a sensor, such as Measured,
        /// Primary or PrimaryGnss, get NONE. Example: GnssFixedMeasured gives GNSS_FIXED and
        /// PrimaryTotal gives TPS.
        /// </summary>
        internal static NativeBlock93.xyzQualityInfoSubClass ToPointRoleClass(PointRole val)
        {
            switch (val)
            {
                case PointRole.Estimated: return NativeBlock93.xyzQualityInfoSubClass.ESTIMATED;
                case PointRole.Levelling: return NativeBlock93.xyzQualityInfoSubClass.LEVELLING;
                case PointRole.Total:
                case PointRole.TotalAngle:
                case PointRole.TotalDistance:
                case PointRole.PrimaryTotal:
                    return NativeBlock93.xyzQualityInfoSubClass.TPS;
                case PointRole.GnssDgps:
                case PointRole.GnssDgpsMeasured:
                    return NativeBlock93.xyzQualityInfoSubClass.GNSS_DGPS;
                case PointRole.GnssFixed:
                case PointRole.GnssFixedMeasured:
                    return NativeBlock93.xyzQualityInfoSubClass.GNSS_FIXED;
                case PointRole.GnssFloat:
                case PointRole.GnssFloatMeasured:
                    return NativeBlock93.xyzQualityInfoSubClass.GNSS_FLOAT;
                case PointRole.GnssSinglePointMeasured:
                case PointRole.GnssSinglePoint:
                    return NativeBlock93.xyzQualityInfoSubClass.GNSS_SINGLE_POINT;
                case PointRole.Control:
                case PointRole.LevellingControl:
                    return NativeBlock93.xyzQualityInfoSubClass.CONTROL_LEVELLING;
                case PointRole.GeodeticControl: return NativeBlock93.xyzQualityInfoSubClass.CONTROL_GEODETIC;
                case PointRole.HorizontalVerticalControl: return NativeBlock93.xyzQualityInfoSubClass.CONTROL_HORIZ_VERT;
                case PointRole.GnssPppMeasured: return NativeBlock93.xyzQualityInfoSubClass.GNSS_PPP;
                case PointRole.GnssSbasMeasured: return NativeBlock93.xyzQualityInfoSubClass.GNSS_SBAS;
                default: return NativeBlock93.xyzQualityInfoSubClass.NONE;
            }
        }

        /// <summary>
        /// Sorts roles into broad families. All GNSS roles plus Navigated form GNSS, Levelling
        /// alone is LEVELLING, and the three Total roles are TPS. Undefined is NONE, and everything
        /// else, including PrimaryTotal and PrimaryLevelling, falls into OTHER.
        /// </summary>
        internal static NativeBlock93.xyzQualityInfoRoleGroup ToPointRoleGroup(PointRole val)
        {
            switch (val)
            {
                case PointRole.Undefined:
                    return NativeBlock93.xyzQualityInfoRoleGroup.NONE;
                case PointRole.Navigated:
                case PointRole.Gnss:
                case PointRole.GnssBase:
                case PointRole.GnssRover:
                case PointRole.GnssDgps:
                case PointRole.GnssDgpsMeasured:
                case PointRole.GnssFixed:
                case PointRole.GnssFixedMeasured:
                case PointRole.GnssFloat:
                case PointRole.GnssFloatMeasured:
                case PointRole.GnssSinglePointMeasured:
                case PointRole.GnssPppMeasured:
                case PointRole.GnssSbasMeasured:
                case PointRole.GnssSinglePoint:
                    return NativeBlock93.xyzQualityInfoRoleGroup.GNSS;
                case PointRole.Levelling:
                    return NativeBlock93.xyzQualityInfoRoleGroup.LEVELLING;
                case PointRole.Total:
                case PointRole.TotalAngle:
                case PointRole.TotalDistance:
                    return NativeBlock93.xyzQualityInfoRoleGroup.TPS;
                default:
                    return NativeBlock93.xyzQualityInfoRoleGroup.OTHER;
            }
        }

        /// <summary>
        /// Wraps a shape style in a new FeatureStyle and writes it through WriteFeatureStyle, so
        /// both share one encoding. A null style returns false before anything is written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool WriteShapeStyle(IShapeStyle style, bool omitStrokeColor, bool omitShadingColor, XR_DspAtts* dspAtts)
        {
            if (style == null)
                return false;
            return WriteFeatureStyle(new Alrinor.Sprout.Dom.Features.FeatureStyle(style), omitStrokeColor, omitShadingColor, dspAtts);
        }

        /// <summary>
        /// Writes a style into native display attributes. An omit flag writes 0 instead of a color,
        /// and ReadFeatureStyle treats 0 as absent; with thickness also 0, the record reads back as
        /// no style at all. The pattern passes through ToStrokePatternCode, so a pattern outside
        /// the five known values is stored as 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool WriteFeatureStyle(IFeatureStyle style, bool omitStrokeColor, bool omitShadingColor, XR_DspAtts* dspAtts)
        {
            if (style == null)
                return false;

            // ToRgbValue leaves the top byte zero, so ReadFeatureStyle reads colors written here
            // through FromRgb, not FromArgb.
            Xr.xrDspAttsSetColor(dspAtts, omitStrokeColor ? 0u : ToRgbValue(style.StrokeColor));
            Xr.xrDspAttsSetFillColor(dspAtts, omitShadingColor ? 0u : ToRgbValue(style.ShadingColor));
            Xr.xrDspAttsSetThickness(dspAtts, (ushort)style.GetStrokeThickness7200Dpi());
            Xr.xrDspAttsSetLineStyle(dspAtts, ToStrokePatternCode(style.StrokePattern));
            // Fill pattern 16 is written unconditionally, and ToShadingPattern reads 16 as Solid.
            Xr.xrDspAttsSetFillPattern(dspAtts, 16);
            return true;
        }

        /// <summary>
        /// Reverse of ToCodeAttributePhysicalQuantity. Unlisted quantities fall back to BLANK.
        /// </summary>
        internal static NativeVariant.NativePhysicalQuantity ToNativePhysicalQuantity(CodeAttributePhysicalQuantity physicalQuantity)
        {
            switch (physicalQuantity)
            {
                case CodeAttributePhysicalQuantity.Blank:
                    return NativeVariant.NativePhysicalQuantity.BLANK;
                case CodeAttributePhysicalQuantity.Angle:
                    return NativeVariant.NativePhysicalQuantity.ANGLE;
                case CodeAttributePhysicalQuantity.Area:
                    return NativeVariant.NativePhysicalQuantity.AREA;
                case CodeAttributePhysicalQuantity.Coordinate:
                    return NativeVariant.NativePhysicalQuantity.COORD;
                case CodeAttributePhysicalQuantity.Latitude:
                    return NativeVariant.NativePhysicalQuantity.LAT;
                case CodeAttributePhysicalQuantity.Longitude:
                    return NativeVariant.NativePhysicalQuantity.LONG;
                case CodeAttributePhysicalQuantity.Length:
                    return NativeVariant.NativePhysicalQuantity.LENGTH;
                case CodeAttributePhysicalQuantity.None:
                    return NativeVariant.NativePhysicalQuantity.NONE;
                case CodeAttributePhysicalQuantity.Percentage:
                    return NativeVariant.NativePhysicalQuantity.PERCENT;
                case CodeAttributePhysicalQuantity.SlopeAbsolute:
                    return NativeVariant.NativePhysicalQuantity.SLOPE_ABS;
                case CodeAttributePhysicalQuantity.SlopePercentage:
                    return NativeVariant.NativePhysicalQuantity.SLOPE_PERCENT;
                case CodeAttributePhysicalQuantity.Temperature:
                    return NativeVariant.NativePhysicalQuantity.TEMP;
                default:
                    return NativeVariant.NativePhysicalQuantity.BLANK;
            }
        }

        /// <summary>
        /// Only Mandatory (4) and Fixed (16) have codes, and every other kind is written as 0.
        /// </summary>
        internal static ushort ToCodeAttributeKindValue(CodeAttributeKind kind)
        {
            switch (kind)
            {
                case CodeAttributeKind.Mandatory: return 4;
                case CodeAttributeKind.Fixed: return 16;
                default: return 0;
            }
        }

        /// <summary>
        /// Reverses the line-style table in ReadFeatureStyle: each of the five known pattern values
        /// maps back to its code 0 to 4. Any other pattern, such as a custom 0x1234, becomes 0.
        /// </summary>
        internal static ushort ToStrokePatternCode(int pattern)
        {
            switch (pattern)
            {
                case 0x0: return 0;
                case 0xAAAA: return 2;
                case 0xF0F0: return 1;
                case 0xF2F2: return 3;
                case 0xFA7A: return 4;
                default: return 0;
            }
        }

        /// <summary>
        /// Reverse of ToShadingPattern. Solid and every unlisted pattern are written as 16.
        /// </summary>
        internal static ushort ToNativeShadingPattern(ShadingPattern pattern)
        {
            switch (pattern)
            {
                case ShadingPattern.Vertical: return 0;
                case ShadingPattern.Cross: return 1;
                case ShadingPattern.BackDiagonal: return 2;
                case ShadingPattern.ForDiagonal: return 3;
                case ShadingPattern.Horizontal: return 4;
                case ShadingPattern.DiagonalCross: return 5;
                default: return 16;
            }
        }

        /// <summary>
        /// Fills a native station record from an instrument setup. The date is stored as a Modified
        /// Julian Date, and both origins are reset to 0. Orientation, its standard deviation,
        /// instrument height and the two centering accuracies are written only when not NaN, so
        /// skipped fields keep their previous native values. The setup method is encoded as in
        /// ToNativeTpsSetupMethod, or as 0 when no setup application is present. A null setup
        /// returns false and writes nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool WriteTpsInstrumentSetup(ITPSInstrumentSetup setup, Ula_Station* station)
        {
            if (setup == null)
                return false;

            byte val;
            DateTime dt = setup.DateTime;

            // ToDateTimeFromModifiedJulianDate reads such dates back through
            // Conversion.ModifiedJulianDateToDateTime.
            Ula.ulaStationSetDate(station, Conversion.DateTimeToModifiedJulianDate(dt));
            Ula.ulaStationSetYOrigin(station, 0);
            Ula.ulaStationSetXOrigin(station, 0);

            if (!double.IsNaN(setup.OrientationAzimuth))
                Ula.ulaStationSetOrientation(station, setup.OrientationAzimuth);
            if (!double.IsNaN(setup.SdOrientationAzimuth))
                Ula.ulaStationSetOrientationSD(station, setup.SdOrientationAzimuth);
            // The height and the centering accuracies are narrowed to float, so they keep only
            // about seven significant digits.
            if (!double.IsNaN(setup.InstrumentHeight))
                Ula.ulaStationSetInstHeight(station, (float)setup.InstrumentHeight);
            if (!double.IsNaN(setup.CenteringPositionAccuracy))
            {
                Ula.ulaStationSetHVCentering(station, (float)setup.CenteringPositionAccuracy);
                // Each centering accuracy that is written is paired with a
                // ulaStationSetCenteringFlag call: 1u for the position value and 2u for the height
                // value. A NaN accuracy skips both the value and its flag.
                Ula.ulaStationSetCenteringFlag(station, 1u, 0u);
            }
            if (!double.IsNaN(setup.CenteringHeightAccuracy))
            {
                Ula.ulaStationSetZCentering(station, (float)setup.CenteringHeightAccuracy);
                Ula.ulaStationSetCenteringFlag(station, 2u, 0u);
            }
            if (setup.SetupApplication != null)
            {
                // This switch repeats the table in ToNativeTpsSetupMethod, so change both
                // together. ResectionNoReferenceAzimuthMeasurement has no case and is written as
                // 0.
                switch (setup.SetupApplication.SetupMethod)
                {
                    case TPSSetupMethod.Known:
                        val = 0;
                        break;
                    case TPSSetupMethod.Resection:
                        val = 1;
                        break;
                    case TPSSetupMethod.Orientation:
                        val = 2;
                        break;
                    case TPSSetupMethod.FreeStationHeightWeighting:
                        val = 3;
                        break;
                    case TPSSetupMethod.FreeStationSolution:
                        val = 4;
                        break;
                    case TPSSetupMethod.QuickStart:
                        val = 5;
                        break;
                    case TPSSetupMethod.ResectDistanceElevationMeasurement:
                        val = 8;
                        break;
                    default:
                        val = 0;
                        break;
                }
                Ula.ulaStationSetMethodType(station, val);
            }
            else
                Ula.ulaStationSetMethodType(station, 0);

            return true;
        }

        /// <summary>
        /// Encodes a setup method as its native byte. Methods without a code here, such as
        /// ResectionNoReferenceAzimuthMeasurement, become 0 and read back as Known through
        /// ToTpsSetupMethod.
        /// </summary>
        internal static byte ToNativeTpsSetupMethod(TPSSetupMethod val)
        {
            switch (val)
            {
                case TPSSetupMethod.Known:
                    return 0;
                case TPSSetupMethod.Resection:
                    return 1;
                case TPSSetupMethod.Orientation:
                    return 2;
                case TPSSetupMethod.FreeStationHeightWeighting:
                    return 3;
                case TPSSetupMethod.FreeStationSolution:
                    return 4;
                case TPSSetupMethod.QuickStart:
                    return 5;
                case TPSSetupMethod.ResectDistanceElevationMeasurement:
                    return 8;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Packs a color with blue in the high byte, green in the middle and red in the low byte,
        /// and drops alpha. Example: R 0x12, G 0x34, B 0x56 gives 0x563412. With each channel at
        /// most 255, the top byte stays zero.
        /// </summary>
        internal static uint ToRgbValue(Alrinor.Sprout.Media.Color color)
        {
            unchecked
            {
                uint result = (uint)(color.B << 8);
                result = ((result | color.G) << 8);
                return result | color.R;
            }
        }

        /// <summary>
        /// Identity conversion that returns the color unchanged, as does PassThroughColorValue
        /// below.
        /// </summary>
        internal static Alrinor.Sprout.Media.Color PassThroughColor(Alrinor.Sprout.Media.Color color)
        {
            return color;
        }

        internal static Alrinor.Sprout.Media.Color PassThroughColorValue(Alrinor.Sprout.Media.Color color)
        {
            return color;
        }

        /// <summary>
        /// Forwards to the ToAngle extension from the units library. Each Convert method below
        /// likewise forwards the value and unit to exactly one extension.
        /// </summary>
        internal static double ConvertToAngle(double value, AngularUnit unit)
        {
            return value.ToAngle(unit);
        }

        internal static double ConvertToDistance(double value, LinearUnit unit)
        {
            return value.ToDistance(unit);
        }

        internal static double ConvertToPressure(double value, PressureUnit unit)
        {
            return value.ToPressure(unit);
        }

        internal static double ConvertToTemperature(double value, TemperatureUnit unit)
        {
            return value.ToTemperature(unit);
        }

        internal static double ConvertToLatitude(double value, AngularUnit unit)
        {
            return value.ToLatitude(unit);
        }

        internal static double ConvertToLongitude(double value, AngularUnit unit)
        {
            return value.ToLongitude(unit);
        }

        internal static double ConvertToSlope(double value, MathUnits.SlopeUnit unit)
        {
            return value.ToSlope(unit);
        }

        /// <summary>
        /// ConvertToPressure and ConvertToPressureUnit call different extensions, ToPressure and
        /// ToPressureInUnit, so they are not interchangeable. The same holds for the two
        /// temperature methods.
        /// </summary>
        internal static double ConvertToPressureUnit(double value, PressureUnit unit)
        {
            return value.ToPressureInUnit(unit);
        }

        internal static double ConvertToTemperatureUnit(double value, TemperatureUnit unit)
        {
            return value.ToTemperatureInUnit(unit);
        }

        /// <summary>
        /// Converts a Modified Julian Date to a DateTime of the given kind. Negative, NaN or
        /// infinite input returns DateTime.MinValue without calling the converter, so -1 gives
        /// MinValue. An OverflowException from the conversion also yields MinValue, while any other
        /// exception propagates.
        /// </summary>
        internal static DateTime ToDateTimeFromModifiedJulianDate(double ds, DateTimeKind dateTimeKind)
        {
            if (ds < 0 || double.IsNaN(ds) || double.IsInfinity(ds)) return DateTime.MinValue;
            try
            {
                return Conversion.ModifiedJulianDateToDateTime(ds, dateTimeKind);
            }
            catch (OverflowException)
            {
                return DateTime.MinValue;
            }
        }
    }
}
