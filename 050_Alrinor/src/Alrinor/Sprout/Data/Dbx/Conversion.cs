/*
 * Converts values between the domain model and the native interop structures reached through
 * NativeApi, in both directions. Most members are switch tables between a domain enum and its
 * native counterpart, each with its own fallback for values outside the table. The Write methods
 * and the ToNative*Param builders push domain objects into native memory; the Read and From
 * methods pull native values back into new domain objects. ToNativeTransformationParam and
 * ToNativeProjectionParam allocate native objects and return them to the caller without freeing
 * them on success. Across these methods the shared state is a single static logger, used by the
 * error branches.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Native.CopyHandles;
using NLog;

namespace Alrinor.Sprout.Data.Dbx
{
    public static partial class Conversion
    {
        #region Coding Attributes

        /// <summary>
        /// Folds the many native attribute units into three coarse domain types. Integer, Double,
        /// Ppm, Ratio, ReflectorAdditiveConstant, Humidity and DateTime all become Numeric.
        /// PhysicalQuantity and LinearQuantity become Dimensionless, and Bool and Latin both become
        /// CharArray. For example, Humidity gives Numeric and Bool gives CharArray. The mapping
        /// loses information, so the original unit cannot be recovered from the result.
        /// </summary>
        internal static CodeAttributeType ToCodeAttributeType(NativeVariant.NativeAttributeUnit value)
        {
            switch (value)
            {
                case NativeVariant.NativeAttributeUnit.Integer:
                case NativeVariant.NativeAttributeUnit.Double:
                case NativeVariant.NativeAttributeUnit.Ppm:
                case NativeVariant.NativeAttributeUnit.Ratio:
                case NativeVariant.NativeAttributeUnit.ReflectorAdditiveConstant:
                case NativeVariant.NativeAttributeUnit.Humidity:
                case NativeVariant.NativeAttributeUnit.DateTime: return CodeAttributeType.Numeric;
                case NativeVariant.NativeAttributeUnit.PhysicalQuantity:
                case NativeVariant.NativeAttributeUnit.LinearQuantity: return CodeAttributeType.Dimensionless;
                case NativeVariant.NativeAttributeUnit.Bool:
                case NativeVariant.NativeAttributeUnit.Latin: return CodeAttributeType.CharArray;
                // Any unit not listed above, including an out-of-range cast value, gives
                // CodeAttributeType.None rather than throwing.
                default: return CodeAttributeType.None;
            }
        }

        /// <summary>
        /// Maps the thirteen native physical quantities name for name; ToNativePhysicalQuantity
        /// further down is its exact inverse over the same thirteen pairs. An unlisted value falls
        /// back to None, so None on the domain side can mean either a real None or an unrecognised
        /// native value.
        /// </summary>
        internal static CodeAttributePhysicalQuantity ToCodeAttributePhysicalQuantity(NativeVariant.NativePhysicalQuantity value)
        {
            switch (value)
            {
                case NativeVariant.NativePhysicalQuantity.None: return CodeAttributePhysicalQuantity.None;
                case NativeVariant.NativePhysicalQuantity.Angle: return CodeAttributePhysicalQuantity.Angle;
                case NativeVariant.NativePhysicalQuantity.Length: return CodeAttributePhysicalQuantity.Length;
                case NativeVariant.NativePhysicalQuantity.Ratio: return CodeAttributePhysicalQuantity.Ratio;
                case NativeVariant.NativePhysicalQuantity.Area: return CodeAttributePhysicalQuantity.Area;
                case NativeVariant.NativePhysicalQuantity.Pressure: return CodeAttributePhysicalQuantity.Pressure;
                case NativeVariant.NativePhysicalQuantity.Temperature: return CodeAttributePhysicalQuantity.Temperature;
                case NativeVariant.NativePhysicalQuantity.HumidityPpm: return CodeAttributePhysicalQuantity.HumidityPpm;
                case NativeVariant.NativePhysicalQuantity.HumidityPercent: return CodeAttributePhysicalQuantity.HumidityPercent;
                case NativeVariant.NativePhysicalQuantity.TemperatureGradient: return CodeAttributePhysicalQuantity.TemperatureGradient;
                case NativeVariant.NativePhysicalQuantity.PressureGradient: return CodeAttributePhysicalQuantity.PressureGradient;
                case NativeVariant.NativePhysicalQuantity.DeltaPressure: return CodeAttributePhysicalQuantity.DeltaPressure;
                case NativeVariant.NativePhysicalQuantity.DeltaTemperature: return CodeAttributePhysicalQuantity.DeltaTemperature;
                default: return CodeAttributePhysicalQuantity.None;
            }
        }

        /// <summary>
        /// Reads the kind tag of a native variant and then calls the matching typed getter, so the
        /// kind must be read first to pick a getter that fits the stored data. The result comes
        /// back boxed as object, and callers must type-test it. For example, an Int32 variant
        /// returns a boxed value from GetVariantInt32, and a Guid variant a boxed value from
        /// GetVariantGuid.
        /// </summary>
        unsafe internal static object ToVariantValue(NativeVariant* value)
        {
            switch (NativeApi.GetVariantKind(value))
            {
                case NativeVariant.NativeVariantKind.Bool: return NativeApi.GetVariantBool(value);
                case NativeVariant.NativeVariantKind.Char: return NativeApi.GetVariantChar(value);
                case NativeVariant.NativeVariantKind.Int16: return NativeApi.GetVariantInt16(value);
                case NativeVariant.NativeVariantKind.Int32: return NativeApi.GetVariantInt32(value);
                case NativeVariant.NativeVariantKind.Int64: return NativeApi.GetVariantInt64(value);
                case NativeVariant.NativeVariantKind.Float: return NativeApi.GetVariantFloat(value);
                case NativeVariant.NativeVariantKind.Double: return NativeApi.GetVariantDouble(value);
                case NativeVariant.NativeVariantKind.DateTime: return NativeApi.GetVariantDateTime(value);
                case NativeVariant.NativeVariantKind.WideString:
                {
                    // The String(char*) constructor copies characters up to the terminating null
                    // into a new managed string, so the result stays valid after the native
                    // variant is released. A null native pointer yields a null string instead of
                    // an exception.
                    char* text = NativeApi.GetVariantWideString(value, 0);
                    return null != text ? new String(text) : null;
                }
                case NativeVariant.NativeVariantKind.AnsiString:
                {
                    // Same pattern for narrow text: String(sbyte*) copies the null-terminated
                    // bytes into a managed string, and a null pointer gives null.
                    sbyte* text = NativeApi.GetVariantAnsiString(value, 0);
                    return null != text ? new String(text) : null;
                }
                case NativeVariant.NativeVariantKind.Guid: return NativeApi.GetVariantGuid(value);
                // An unrecognised kind is logged as an error and returns null. A null result is
                // therefore ambiguous: it can mean a null string or an unknown variant kind.
                default: Conversion.Logger.Error(String.Format("Undefined variant value type. ({0}, {1})", 208,  "Alrinor::Sprout::Data::Dbx::Conversion::ToObject"));
                          return null;
            }
        }

        #endregion

        #region Position

        /// <summary>
        /// Writes the coordinate reference system of a position into the native copy handle and
        /// reports whether one was written. A null position writes nothing and returns false. The
        /// Boolean from WriteCoordinateReferenceSystem becomes the result unchanged; this method
        /// only adds the HeightOnly adjustment on top of it.
        /// </summary>
        unsafe internal static Boolean TryWritePositionCoordinateSystem(IPosition value, NativeCopyHandle* dbxValue)
        {
            if (null == value)
                return false;

            // The CRS is written first, and the kind override below comes after it. That way the
            // HeightOnly kind is the last value set on the handle and is not replaced by anything
            // the CRS write sets.
            var hasCrs = WriteCoordinateReferenceSystem(value.CRS, dbxValue);
            // A position that has a CRS but no XY component is marked HeightOnly. When no CRS was
            // written, the kind is left untouched even for height-only positions.
            if (hasCrs && !value.HasXY())
                NativeApi.SetCoordinateSystemKind(dbxValue, NativeCopyHandle.NativeCoordinateSystemKind.HeightOnly);

            return hasCrs;
        }

        /// <summary>
        /// Maps the five coordinate system kinds name for name; FromNativeCoordinateSystemKind is
        /// the exact inverse. Both directions fall back to Undefined, so unknown values on either
        /// side round-trip to Undefined.
        /// </summary>
        internal static NativeCopyHandle.NativeCoordinateSystemKind ToNativeCoordinateSystemKind(CoordinateSystemKind value)
        {
            switch (value)
            {
                case CoordinateSystemKind.Undefined: return NativeCopyHandle.NativeCoordinateSystemKind.Undefined;
                case CoordinateSystemKind.Local: return NativeCopyHandle.NativeCoordinateSystemKind.Local;
                case CoordinateSystemKind.Cscs: return NativeCopyHandle.NativeCoordinateSystemKind.Cscs;
                case CoordinateSystemKind.Transformed: return NativeCopyHandle.NativeCoordinateSystemKind.Transformed;
                case CoordinateSystemKind.HeightOnly: return NativeCopyHandle.NativeCoordinateSystemKind.HeightOnly;
                default: return NativeCopyHandle.NativeCoordinateSystemKind.Undefined;
            }
        }

        /// <summary>
        /// Inverse of ToNativeCoordinateSystemKind. Out-of-range native values become Undefined
        /// instead of throwing.
        /// </summary>
        internal static CoordinateSystemKind FromNativeCoordinateSystemKind(NativeCopyHandle.NativeCoordinateSystemKind value)
        {
            switch (value)
            {
                case NativeCopyHandle.NativeCoordinateSystemKind.Undefined: return CoordinateSystemKind.Undefined;
                case NativeCopyHandle.NativeCoordinateSystemKind.Local: return CoordinateSystemKind.Local;
                case NativeCopyHandle.NativeCoordinateSystemKind.Cscs: return CoordinateSystemKind.Cscs;
                case NativeCopyHandle.NativeCoordinateSystemKind.Transformed: return CoordinateSystemKind.Transformed;
                case NativeCopyHandle.NativeCoordinateSystemKind.HeightOnly: return CoordinateSystemKind.HeightOnly;
                default: return CoordinateSystemKind.Undefined;
            }
        }

        /// <summary>
        /// The three known datums map directly. Any other domain value, including Undefined, is
        /// written as Wgs84, so writing Undefined and reading it back through FromNativeDatumKind
        /// yields Wgs84, not Undefined.
        /// </summary>
        internal static NativeCopyHandle.NativeDatumKind ToNativeDatumKind(GeodeticDatumKind value)
        {
            switch (value)
            {
                case GeodeticDatumKind.LocalEllipsoid: return NativeCopyHandle.NativeDatumKind.LocalEllipsoid;
                case GeodeticDatumKind.Wgs84: return NativeCopyHandle.NativeDatumKind.Wgs84;
                case GeodeticDatumKind.Itrs: return NativeCopyHandle.NativeDatumKind.Itrs;
                default: return NativeCopyHandle.NativeDatumKind.Wgs84;
            }
        }

        /// <summary>
        /// Reverse of ToNativeDatumKind, but its fallback is Undefined rather than Wgs84. Only the
        /// three listed native datums produce a concrete domain datum.
        /// </summary>
        internal static GeodeticDatumKind FromNativeDatumKind(NativeCopyHandle.NativeDatumKind value)
        {
            switch (value)
            {
                case NativeCopyHandle.NativeDatumKind.LocalEllipsoid: return GeodeticDatumKind.LocalEllipsoid;
                case NativeCopyHandle.NativeDatumKind.Wgs84: return GeodeticDatumKind.Wgs84;
                case NativeCopyHandle.NativeDatumKind.Itrs: return GeodeticDatumKind.Itrs;
                default: return GeodeticDatumKind.Undefined;
            }
        }

        /// <summary>
        /// Both height-kind directions map Ignored, Geodetic and Orthometric one to one and fall
        /// back to Ignored. An unrecognised value is therefore treated as if no height kind were
        /// set.
        /// </summary>
        internal static NativeCopyHandle.NativeHeightKind ToNativeHeightKind(HeightKind value)
        {
            switch (value)
            {
                case HeightKind.Ignored: return NativeCopyHandle.NativeHeightKind.Ignored;
                case HeightKind.Geodetic: return NativeCopyHandle.NativeHeightKind.Geodetic;
                case HeightKind.Orthometric: return NativeCopyHandle.NativeHeightKind.Orthometric;
                default: return NativeCopyHandle.NativeHeightKind.Ignored;
            }
        }

        /// <summary>
        /// Inverse of ToNativeHeightKind with the same Ignored fallback.
        /// </summary>
        internal static HeightKind FromNativeHeightKind(NativeCopyHandle.NativeHeightKind value)
        {
            switch (value)
            {
                case NativeCopyHandle.NativeHeightKind.Ignored: return HeightKind.Ignored;
                case NativeCopyHandle.NativeHeightKind.Geodetic: return HeightKind.Geodetic;
                case NativeCopyHandle.NativeHeightKind.Orthometric: return HeightKind.Orthometric;
                default: return HeightKind.Ignored;
            }
        }

        #endregion

        #region Point Role

        /// <summary>
        /// Builds a detailed point role from two native fields: the coarse role, then the position
        /// kind that refines it. For example, role Reference with position kind GnssFloat becomes
        /// ReferenceGnss, and role Measured with kind Tps becomes MeasuredTps. After that, a point
        /// code from 30 through 45 inclusive overrides everything and gives Estimated. So Reference
        /// plus GnssFloat with code 31 returns Estimated.
        /// </summary>
        unsafe internal static PointRole ToPointRoleFromNativeCode(NativePointTypes* value)
        {
            var role = ToPointRoleFromNativeRole(NativeApi.GetPointRole(value));

            // Each refining case changes only Measured and Reference and keeps every other base
            // role (Control, Adjusted, Averaged and so on) unchanged. Gnss and Navigated are the
            // exceptions handled below. A position kind not listed here leaves the base role as it
            // is.
            switch (NativeApi.GetPositionKind(value))
            {
                case NativePointTypes.NativePositionKind.Cogo:
                    if (role == PointRole.Measured)
                        role = PointRole.MeasuredCogo;
                    else if (role == PointRole.Reference)
                        role = PointRole.ReferenceCogo;
                    break;
                // All three GNSS solution kinds refine Reference to the same ReferenceGnss, so the
                // fixed, float and code distinction survives only for measured points.
                case NativePointTypes.NativePositionKind.GnssFixed:
                    if (role == PointRole.Measured)
                        role = PointRole.MeasuredGnssFixed;
                    else if (role == PointRole.Reference)
                        role = PointRole.ReferenceGnss;
                    break;
                case NativePointTypes.NativePositionKind.GnssFloat:
                    if (role == PointRole.Measured)
                        role = PointRole.MeasuredGnssFloat;
                    else if (role == PointRole.Reference)
                        role = PointRole.ReferenceGnss;
                    break;
                case NativePointTypes.NativePositionKind.GnssCode:
                    if (role == PointRole.Measured)
                        role = PointRole.MeasuredGnssCode;
                    else if (role == PointRole.Reference)
                        role = PointRole.ReferenceGnss;
                    break;
                case NativePointTypes.NativePositionKind.Tps:
                    if (role == PointRole.Measured)
                        role = PointRole.MeasuredTps;
                    else if (role == PointRole.Reference)
                        role = PointRole.ReferenceTps;
                    break;
                // Unlike the other cases, Gnss replaces the role unconditionally, so even a
                // Control or Reference point with this position kind comes back as MeasuredGnss.
                case NativePointTypes.NativePositionKind.Gnss:
                    role = PointRole.MeasuredGnss;
                    break;
                // A Navigated position refines both Measured and Navigated base roles to
                // MeasuredGnssNavigated; other roles pass through unchanged.
                case NativePointTypes.NativePositionKind.Navigated:
                    if (role == PointRole.Measured || role == PointRole.Navigated)
                        role = PointRole.MeasuredGnssNavigated;
                    break;
            }

            // The point code is checked last, so the 30 to 45 range wins over every role and
            // position-kind combination above. Codes outside the range, including negatives after
            // the cast to Int32, leave the role as computed.
            var pointCode = (Int32)NativeApi.GetPointCode(value);
            if (pointCode >= 30 && pointCode <= 45)
                role = PointRole.Estimated;

            return role;
        }

        /// <summary>
        /// Maps the native point roles one to one; an unlisted value gives None, the same as an
        /// explicit None. ToPointRoleFromNativeCode builds on this result.
        /// </summary>
        internal static PointRole ToPointRoleFromNativeRole(NativePointTypes.NativePointRole value)
        {
            switch (value)
            {
                case NativePointTypes.NativePointRole.Control: return PointRole.Control;
                case NativePointTypes.NativePointRole.Adjusted: return PointRole.Adjusted;
                case NativePointTypes.NativePointRole.Reference: return PointRole.Reference;
                case NativePointTypes.NativePointRole.Averaged: return PointRole.Averaged;
                case NativePointTypes.NativePointRole.Measured: return PointRole.Measured;
                case NativePointTypes.NativePointRole.Navigated: return PointRole.Navigated;
                case NativePointTypes.NativePointRole.Estimated: return PointRole.Estimated;
                case NativePointTypes.NativePointRole.None: return PointRole.None;
                default: return PointRole.None;
            }
        }

        #endregion

        #region Version

        /// <summary>
        /// Passes the four version parts to the native setter, with zero as the final argument.
        /// Revision and Patch are Int32 in VersionInfo but are narrowed to UInt16, so values above
        /// 65535 keep only their low 16 bits.
        /// </summary>
        unsafe internal static void WriteVersionInfo(VersionInfo value, NativeVersionInfo* dbxValue)
        {
            NativeApi.SetSourceVersion(dbxValue, value.Major, value.Minor, (UInt16)value.Revision, (UInt16)value.Patch, 0);
        }

        /// <summary>
        /// Decodes a version packed into one 32-bit word. Major sits in bits 26 to 31, Minor in
        /// bits 19 to 25, Patch in bits 16 to 18 and Revision in bits 0 to 11; bits 12 to 15 are
        /// not read. Example: 0x0C2A0064 gives Major 3 (0x0C2A0064 &gt;&gt; 26 = 3), Minor 5, Patch
        /// 2 and Revision 100.
        /// </summary>
        internal static VersionInfo UnpackVersionInfo(UInt32 value)
        {
            VersionInfo dbxValue = new VersionInfo();

            // The masks match the field widths: 0x3F keeps six bits for Major (0 to 63) and 0x7F
            // keeps seven bits for Minor (0 to 127), so both fit the Byte casts without overflow.
            dbxValue.Major = (Byte)((value >> 26) & 0x3F);
            dbxValue.Minor = (Byte)((value >> 19) & 0x7F);
            // Revision keeps only the low twelve bits, so it ranges from 0 to 4095 whatever sits
            // above them.
            dbxValue.Revision = (Int32)(value & 0x00000FFF);
            // The cast to Int32 is applied before the mask, so the mask limits Patch to three bits
            // (0 to 7).
            dbxValue.Patch = (Int32)(value >> 16) & 0x00000007;

            return dbxValue;
        }

        /// <summary>
        /// Reads the version through separate native accessors instead of unpacking bits. Major and
        /// Minor are narrowed to Byte, and the native Build value is stored as Patch, mirroring how
        /// WriteVersionInfo writes Patch into the fourth slot.
        /// </summary>
        unsafe internal static VersionInfo ReadVersionInfo(NativeVersionInfo* dbxValue)
        {
            var value = new VersionInfo();

            value.Major = (Byte)NativeApi.GetSourceVersionMajor(dbxValue);
            value.Minor = (Byte)NativeApi.GetSourceVersionMinor(dbxValue);

            value.Revision = NativeApi.GetSourceVersionRevision(dbxValue);
            value.Patch = NativeApi.GetSourceVersionBuild(dbxValue);

            return value;
        }

        #endregion

        #region Tps Enums

        /// <summary>
        /// Decodes a raw setup-method byte. Values 0 to 5 and 8 are the inverse of
        /// ToNativeSetupMethod. The extra codes 6 and 7 read as FreeStation and 9 reads as
        /// Backsighting, although the writer never produces them. Any other byte also falls back to
        /// FreeStation, so FreeStation cannot be told apart from an unknown code.
        /// </summary>
        internal static TPSSetupMethod ToTpsSetupMethod(byte value)
        {
            switch (value)
            {
                case 0: return TPSSetupMethod.FreeStation;
                case 1: return TPSSetupMethod.Backsighting;
                case 2: return TPSSetupMethod.Setovers;
                case 3: return TPSSetupMethod.Resection;
                case 4: return TPSSetupMethod.PreAnalysis;
                case 5: return TPSSetupMethod.Traversing;
                case 6: return TPSSetupMethod.FreeStation;
                case 7: return TPSSetupMethod.FreeStation;
                case 8: return TPSSetupMethod.DotCross;
                case 9: return TPSSetupMethod.Backsighting;
                default: return TPSSetupMethod.FreeStation;
            }
        }

        /// <summary>
        /// Name-for-name mapping of the native EDM kinds; unlisted values become EDMKind.None.
        /// </summary>
        internal static EDMKind ToEdmKind(NativeTpsTypes.NativeEdmKind value)
        {
            switch (value)
            {
                case NativeTpsTypes.NativeEdmKind.None: return EDMKind.None;
                case NativeTpsTypes.NativeEdmKind.Far: return EDMKind.FAR;
                case NativeTpsTypes.NativeEdmKind.Velta: return EDMKind.Velta;
                case NativeTpsTypes.NativeEdmKind.Egl: return EDMKind.EGL;
                case NativeTpsTypes.NativeEdmKind.AtrGsi: return EDMKind.ATRGSI;
                default: return EDMKind.None;
            }
        }

        /// <summary>
        /// Maps the eight native EDM measuring modes to the domain constants. An unrecognised mode
        /// falls back to RAPID_DIST rather than to a neutral value, so it cannot be told apart from
        /// a genuine rapid-distance mode.
        /// </summary>
        internal static EDMMode ToEdmMode(NativeTpsTypes.NativeEdmMode value)
        {
            switch (value)
            {
                case NativeTpsTypes.NativeEdmMode.RapidDistance: return EDMMode.RAPID_DIST;
                case NativeTpsTypes.NativeEdmMode.RapidSigma: return EDMMode.RAPID_SIGMA;
                case NativeTpsTypes.NativeEdmMode.RedDistance: return EDMMode.RED_DIST;
                case NativeTpsTypes.NativeEdmMode.RedSigma: return EDMMode.RED_SIGMA;
                case NativeTpsTypes.NativeEdmMode.TofDistance: return EDMMode.TOF_DIST;
                case NativeTpsTypes.NativeEdmMode.TofSigma: return EDMMode.TOF_SIGMA;
                case NativeTpsTypes.NativeEdmMode.Tracking: return EDMMode.TRK;
                case NativeTpsTypes.NativeEdmMode.TargetQuickCheck: return EDMMode.TARGETQUICKCHECK;
                default: return EDMMode.RAPID_DIST;
            }
        }

        /// <summary>
        /// Only Fine, Fast and UnlockFine are mapped. Every other native value, including any
        /// native None, becomes ATRMode.None.
        /// </summary>
        internal static ATRMode ToAtrMode(NativeTpsTypes.NativeAtrMode value)
        {
            switch (value)
            {
                case NativeTpsTypes.NativeAtrMode.Fine: return ATRMode.Fine;
                case NativeTpsTypes.NativeAtrMode.Fast: return ATRMode.Fast;
                case NativeTpsTypes.NativeAtrMode.UnlockFine: return ATRMode.UnlockFine;
                default: return ATRMode.None;
            }
        }

        /// <summary>
        /// Maps face left, face right and averaged faces; None and any unlisted value give
        /// FaceKind.None.
        /// </summary>
        internal static FaceKind ToFaceKind(NativeTpsTypes.NativeFaceKind value)
        {
            switch (value)
            {
                case NativeTpsTypes.NativeFaceKind.None: return FaceKind.None;
                case NativeTpsTypes.NativeFaceKind.FaceLeft: return FaceKind.FaceLeft;
                case NativeTpsTypes.NativeFaceKind.FaceRight: return FaceKind.FaceRight;
                case NativeTpsTypes.NativeFaceKind.Average: return FaceKind.Average;
                default: return FaceKind.None;
            }
        }

        /// <summary>
        /// Maps the seven native code kinds one to one; ToNativeCodeKind is the reverse. Both fall
        /// back to Empty.
        /// </summary>
        internal static CodeKind ToCodeKind(NativeCodingTypes.NativeCodeKind value)
        {
            switch (value)
            {
                case NativeCodingTypes.NativeCodeKind.Empty: return CodeKind.Empty;
                case NativeCodingTypes.NativeCodeKind.Controller: return CodeKind.Controller;
                case NativeCodingTypes.NativeCodeKind.Content: return CodeKind.Content;
                case NativeCodingTypes.NativeCodeKind.MovingType: return CodeKind.MovingType;
                case NativeCodingTypes.NativeCodeKind.MovingNumber: return CodeKind.MovingNumber;
                case NativeCodingTypes.NativeCodeKind.MovingText: return CodeKind.MovingText;
                case NativeCodingTypes.NativeCodeKind.Environmental: return CodeKind.Environmental;
                default: return CodeKind.Empty;
            }
        }

        /// <summary>
        /// Encodes the stringable code setting as a small integer: ThreeDigitCode gives 1,
        /// FourDigitCode gives 2, and everything else, including Ignored, gives 0.
        /// </summary>
        internal static UInt16 ToStringableCodeValue(StringableCode value)
        {
            switch (value)
            {
                case StringableCode.ThreeDigitCode: return 1;
                case StringableCode.FourDigitCode: return 2;
                default: return 0;
            }
        }

        /// <summary>
        /// Reads the stringable code setting back from the native enum. Any value other than the
        /// two digit-code kinds becomes Ignored.
        /// </summary>
        internal static StringableCode ToStringableCode(NativeCodingTypes.NativeStringableCode value)
        {
            switch (value)
            {
                case NativeCodingTypes.NativeStringableCode.ThreeDigitCode: return StringableCode.ThreeDigitCode;
                case NativeCodingTypes.NativeStringableCode.FourDigitCode: return StringableCode.FourDigitCode;
                default: return StringableCode.Ignored;
            }
        }

        #endregion

        #region Free Station

        /// <summary>
        /// Any weighting other than WeightedWithReferenceSd is treated as Independent.
        /// </summary>
        internal static FreeStationHeightWeightingKind ToFreeStationHeightWeightingKind(NativeFreeStationTypes.NativeFreeStationHeightWeighting value)
        {
            switch (value)
            {
                case NativeFreeStationTypes.NativeFreeStationHeightWeighting.Independent: return FreeStationHeightWeightingKind.Independent;
                case NativeFreeStationTypes.NativeFreeStationHeightWeighting.WeightedWithReferenceSd: return FreeStationHeightWeightingKind.WeightedWithReferenceSd;
                default: return FreeStationHeightWeightingKind.Independent;
            }
        }

        /// <summary>
        /// Maps the target-usage enum nested in the native free-station result. Unlisted values
        /// become Unobserved.
        /// </summary>
        internal static FreeStationTargetUsage ToFreeStationTargetUsage(NativeFreeStationResult.NativeFreeStationTargetUsage value)
        {
            switch (value)
            {
                case NativeFreeStationResult.NativeFreeStationTargetUsage.Used: return FreeStationTargetUsage.Used;
                case NativeFreeStationResult.NativeFreeStationTargetUsage.HeightNotObserved: return FreeStationTargetUsage.HeightNotObserved;
                case NativeFreeStationResult.NativeFreeStationTargetUsage.Unobserved: return FreeStationTargetUsage.Unobserved;
                case NativeFreeStationResult.NativeFreeStationTargetUsage.HorizontalAngleNotObserved: return FreeStationTargetUsage.HorizontalAngleNotObserved;
                default: return FreeStationTargetUsage.Unobserved;
            }
        }

        /// <summary>
        /// Same mapping as ToFreeStationTargetUsage but for the separate native enum in
        /// NativeFreeStationTypes; both collapse unknown values to Unobserved, so callers get one
        /// domain enum from either source.
        /// </summary>
        internal static FreeStationTargetUsage ToFreeStationTargetUsageAlt(NativeFreeStationTypes.NativeFreeStationTargetUsageAlt value)
        {
            switch (value)
            {
                case NativeFreeStationTypes.NativeFreeStationTargetUsageAlt.Used: return FreeStationTargetUsage.Used;
                case NativeFreeStationTypes.NativeFreeStationTargetUsageAlt.HeightNotObserved: return FreeStationTargetUsage.HeightNotObserved;
                case NativeFreeStationTypes.NativeFreeStationTargetUsageAlt.Unobserved: return FreeStationTargetUsage.Unobserved;
                case NativeFreeStationTypes.NativeFreeStationTargetUsageAlt.HorizontalAngleNotObserved: return FreeStationTargetUsage.HorizontalAngleNotObserved;
                default: return FreeStationTargetUsage.Unobserved;
            }
        }

        /// <summary>
        /// Only Mdm is distinguished; every other native solution kind is read as BestFit.
        /// </summary>
        internal static FreeStationSolutionKind ToFreeStationSolutionKind(NativeFreeStationTypes.NativeFreeStationSolutionKind value)
        {
            switch (value)
            {
                case NativeFreeStationTypes.NativeFreeStationSolutionKind.BestFit: return FreeStationSolutionKind.BestFit;
                case NativeFreeStationTypes.NativeFreeStationSolutionKind.Mdm: return FreeStationSolutionKind.Mdm;
                default: return FreeStationSolutionKind.BestFit;
            }
        }

        #endregion

        #region Transformations

        /// <summary>
        /// Builds a native transformation-parameter object from a domain transformation and returns
        /// it through the common base pointer. A null argument returns a null pointer without
        /// allocating. Each recognised type allocates native storage, initialises it in place,
        /// copies the parameters across and returns it. Any other non-null type produces an
        /// initialised null transformation. The method does not free the returned object on
        /// success, so the caller owns it.
        /// </summary>
        unsafe internal static NativeTransformationParam* ToNativeTransformationParam(ITransformationParam transformationParam)
        {
            if (null == transformationParam)
                return null;

            Affine2D affine2D;
            Helmert2D helmert2D;
            Approx1D approx1D;
            AffineCollocation3D affineCollocation3D;
            Helmert3D helmert3D;
            Hybrid3D hybrid3D;

            // The type tests use as in a fixed order, so an object matching more than one type,
            // such as an instance of a subclass, is handled by the first branch that matches.
            // Reordering the branches can change which native type is built.
            if (null != (affine2D = transformationParam as Affine2D))
            {
                // Allocation and initialisation are separate steps. New supplies raw storage and
                // InitAffine2D constructs the native object in it; the cast gives the storage a
                // typed pointer before construction.
                var dbxTransformation = (NativeAffine2D*)NativeApi.New(8u);
                NativeAffine2D* dbxParam;

                try
                {
                    // When allocation returns null, initialisation is skipped and dbxParam stays
                    // null.
                    dbxParam = null != dbxTransformation ? NativeApi.InitAffine2D(dbxTransformation) : null;
                }
                catch
                {
                    // If initialisation throws, the raw storage is released here before the
                    // exception continues. A bare throw rethrows the original exception with its
                    // stack trace intact.
                    NativeApi.Delete((void*)dbxTransformation);
                    throw; // rethrow
                }

                // The affine coefficients are stored as two domain vectors. The X, Y and Z
                // components of A become native A0, A1 and A2, and those of B become B0, B1 and
                // B2.
                NativeApi.SetAffine2DA0(dbxParam, affine2D.A.X);
                NativeApi.SetAffine2DA1(dbxParam, affine2D.A.Y);
                NativeApi.SetAffine2DA2(dbxParam, affine2D.A.Z);
                NativeApi.SetAffine2DB0(dbxParam, affine2D.B.X);
                NativeApi.SetAffine2DB1(dbxParam, affine2D.B.Y);
                NativeApi.SetAffine2DB2(dbxParam, affine2D.B.Z);
                NativeApi.SetAffine2DBarycentreX(dbxParam, affine2D.Barycentre.X);
                NativeApi.SetAffine2DBarycentreY(dbxParam, affine2D.Barycentre.Y);

                // The specific native type is cast up to the shared NativeTransformationParam
                // pointer; this cast is how every branch returns its result.
                return (NativeTransformationParam*)dbxParam;
            }
            else if (null != (helmert2D = transformationParam as Helmert2D))
            {
                var dbxTransformation = (NativeHelmert2D*)NativeApi.New(8u);
                NativeHelmert2D* dbxParam;

                try
                {
                    dbxParam = null != dbxTransformation ? NativeApi.InitHelmert2D(dbxTransformation) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbxTransformation);
                    throw; // rethrow
                }

                NativeApi.SetHelmert2DRotation(dbxParam, helmert2D.Rotation);
                NativeApi.SetHelmert2DRotationOriginX(dbxParam, helmert2D.RotationOrigin.X);
                NativeApi.SetHelmert2DRotationOriginY(dbxParam, helmert2D.RotationOrigin.Y);
                NativeApi.SetHelmert2DScale(dbxParam, helmert2D.Scale);
                NativeApi.SetHelmert2DShiftX(dbxParam, helmert2D.Shift.X);
                NativeApi.SetHelmert2DShiftY(dbxParam, helmert2D.Shift.Y);
                // The model kind is converted through ToNativeTransformationModelKind rather than
                // cast directly, so the native value comes from that mapping.
                NativeApi.SetHelmert2DModelKind(dbxParam, ToNativeTransformationModelKind(helmert2D.ModelKind));

                return (NativeTransformationParam*)dbxParam;
            }
            else if (null != (helmert3D = transformationParam as Helmert3D))
            {
                var dbxTransformation = (NativeHelmert3D*)NativeApi.New(8u);
                NativeHelmert3D* dbxParam;

                try
                {
                    dbxParam = null != dbxTransformation ? NativeApi.InitHelmert3D(dbxTransformation) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbxTransformation);
                    throw; // rethrow
                }

                NativeApi.SetHelmert3DRotationX(dbxParam, helmert3D.Rotation.X);
                NativeApi.SetHelmert3DRotationY(dbxParam, helmert3D.Rotation.Y);
                NativeApi.SetHelmert3DRotationZ(dbxParam, helmert3D.Rotation.Z);
                NativeApi.SetHelmert3DRotationOriginX(dbxParam, helmert3D.RotationOrigin.X);
                NativeApi.SetHelmert3DRotationOriginY(dbxParam, helmert3D.RotationOrigin.Y);
                NativeApi.SetHelmert3DRotationOriginZ(dbxParam, helmert3D.RotationOrigin.Z);
                NativeApi.SetHelmert3DScale(dbxParam, helmert3D.Scale);
                NativeApi.SetHelmert3DShiftX(dbxParam, helmert3D.Shift.X);
                NativeApi.SetHelmert3DShiftY(dbxParam, helmert3D.Shift.Y);
                NativeApi.SetHelmert3DShiftZ(dbxParam, helmert3D.Shift.Z);
                NativeApi.SetHelmert3DModelKind(dbxParam, ToNativeTransformationModelKind(helmert3D.ModelKind));
                // Helmert3D writes a height kind in addition to rotation, origin, scale, shift and
                // model kind. Unrecognised height kinds are written as Ignored by
                // ToNativeHeightKind.
                NativeApi.SetHelmert3DHeightKind(dbxParam, ToNativeHeightKind(helmert3D.HeightKind));

                return (NativeTransformationParam*)dbxParam;
            }
            else if (null != (approx1D = transformationParam as Approx1D))
            {
                var dbxTransformation = (NativeApprox1D*)NativeApi.New(8u);
                NativeApprox1D* dbxParam;

                try
                {
                    dbxParam = null != dbxTransformation ? NativeApi.InitApprox1D(dbxTransformation) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbxTransformation);
                    throw; // rethrow
                }

                // The one-dimensional approximation carries three coefficients, a two-dimensional
                // barycentre and a height kind, and has no model kind.
                NativeApi.SetApprox1DA(dbxParam, approx1D.A);
                NativeApi.SetApprox1DB(dbxParam, approx1D.B);
                NativeApi.SetApprox1DC(dbxParam, approx1D.C);
                NativeApi.SetApprox1DBarycentreX(dbxParam, approx1D.Barycentre.X);
                NativeApi.SetApprox1DBarycentreY(dbxParam, approx1D.Barycentre.Y);
                NativeApi.SetApprox1DHeightKind(dbxParam, ToNativeHeightKind(approx1D.HeightKind));

                return (NativeTransformationParam*)dbxParam;
            }
            else if (null != (affineCollocation3D = transformationParam as AffineCollocation3D))
            {
                var dbxTransformation = (NativeAffineCollocation3D*)NativeApi.New(8u);
                NativeAffineCollocation3D* dbxParam;

                try
                {
                    dbxParam = null != dbxTransformation ? NativeApi.InitAffineCollocation3D(dbxTransformation) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbxTransformation);
                    throw; // rethrow
                }

                NativeApi.SetAffineCollocation3DTranslationX(dbxParam, affineCollocation3D.Translation.X);
                NativeApi.SetAffineCollocation3DTranslationY(dbxParam, affineCollocation3D.Translation.Y);
                NativeApi.SetAffineCollocation3DTranslationZ(dbxParam, affineCollocation3D.Translation.Z);
                // Only six entries of the domain matrix A are transferred, rows one to three by
                // columns one and two; no third-column entries are written.
                NativeApi.SetAffineCollocation3DAx11(dbxParam, affineCollocation3D.A.M11);
                NativeApi.SetAffineCollocation3DAx12(dbxParam, affineCollocation3D.A.M12);
                NativeApi.SetAffineCollocation3DAx21(dbxParam, affineCollocation3D.A.M21);
                NativeApi.SetAffineCollocation3DAx22(dbxParam, affineCollocation3D.A.M22);
                NativeApi.SetAffineCollocation3DAx31(dbxParam, affineCollocation3D.A.M31);
                NativeApi.SetAffineCollocation3DAx32(dbxParam, affineCollocation3D.A.M32);
                NativeApi.SetAffineCollocation3DPhi0(dbxParam, affineCollocation3D.Phi0);
                NativeApi.SetAffineCollocation3DLambda0(dbxParam, affineCollocation3D.Lambda0);
                NativeApi.SetAffineCollocation3DSigPosition(dbxParam, affineCollocation3D.SigPosition);
                NativeApi.SetAffineCollocation3DSigHeight(dbxParam, affineCollocation3D.SigHeight);
                NativeApi.SetAffineCollocation3DCharacteristicDistance(dbxParam, affineCollocation3D.CharacteristicDistance);
                // Both counts are converted to UInt32 with an unchecked cast, so a negative count
                // arrives as a very large unsigned value.
                NativeApi.SetAffineCollocation3DObservationCount(dbxParam, (UInt32)affineCollocation3D.ObservationCount);
                NativeApi.SetAffineCollocation3DPositionCount(dbxParam, (UInt32)affineCollocation3D.PositionCount);
                NativeApi.SetAffineCollocation3DHeightKind(dbxParam, ToNativeHeightKind(affineCollocation3D.HeightKind));

                return (NativeTransformationParam*)dbxParam;
            }
            else if (null != (hybrid3D = transformationParam as Hybrid3D))
            {
                var dbxTransformation = (NativeHybrid3D*)NativeApi.New(8u);
                NativeHybrid3D* dbxParam;

                try
                {
                    dbxParam = null != dbxTransformation ? NativeApi.InitHybrid3D(dbxTransformation) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbxTransformation);
                    throw; // rethrow
                }

                // For Hybrid3D the height kind is the only parameter copied; the initialised
                // native object supplies everything else.
                NativeApi.SetHybrid3DHeightKind(dbxParam, ToNativeHeightKind(hybrid3D.HeightKind));

                return (NativeTransformationParam*)dbxParam;
            }

            // Reached only for a non-null transformation of a type not matched above. Such a value
            // produces an initialised null transformation, so callers get a valid pointer rather
            // than null.
            var dbxNullTransformation = (NativeNullTransformation*)NativeApi.New(8u);
            NativeNullTransformation* dbxNullParam;

            try
            {
                dbxNullParam = null != dbxNullTransformation ? NativeApi.InitNullTransformation(dbxNullTransformation) : null;
            }
            catch
            {
                NativeApi.Delete((void*)dbxNullTransformation);
                throw; // rethrow
            }

            return (NativeTransformationParam*)dbxNullParam;
        }

        /// <summary>
        /// Both All and Undefined are written as the native None, so neither survives a round trip:
        /// FromNativeTransformationSetKind reads None back as Undefined. Any other unlisted value
        /// is also written as None.
        /// </summary>
        internal static NativeTransformationEnums.NativeTransformationSetKind ToNativeTransformationSetKind(TransformationSetKind value)
        {
            switch (value)
            {
                case TransformationSetKind.All: return NativeTransformationEnums.NativeTransformationSetKind.None;
                case TransformationSetKind.Undefined: return NativeTransformationEnums.NativeTransformationSetKind.None;
                case TransformationSetKind.Cscs3D: return NativeTransformationEnums.NativeTransformationSetKind.Cscs3D;
                case TransformationSetKind.HybridIn: return NativeTransformationEnums.NativeTransformationSetKind.HybridIn;
                case TransformationSetKind.HybridOut: return NativeTransformationEnums.NativeTransformationSetKind.HybridOut;
                case TransformationSetKind.PreCscsIn: return NativeTransformationEnums.NativeTransformationSetKind.PreCscsIn;
                case TransformationSetKind.PreCscsOut: return NativeTransformationEnums.NativeTransformationSetKind.PreCscsOut;
                case TransformationSetKind.Cscs2DIn: return NativeTransformationEnums.NativeTransformationSetKind.Cscs2DIn;
                case TransformationSetKind.Cscs2DOut: return NativeTransformationEnums.NativeTransformationSetKind.Cscs2DOut;
                case TransformationSetKind.Cscs1D: return NativeTransformationEnums.NativeTransformationSetKind.Cscs1D;
                case TransformationSetKind.HostedCscs3D: return NativeTransformationEnums.NativeTransformationSetKind.HostedCscs3D;
                default: return NativeTransformationEnums.NativeTransformationSetKind.None;
            }
        }

        /// <summary>
        /// Inverse of ToNativeTransformationSetKind for the named kinds, with native None becoming
        /// Undefined. An unrecognised native value falls back to All, which the writer itself never
        /// emits.
        /// </summary>
        internal static TransformationSetKind FromNativeTransformationSetKind(NativeTransformationEnums.NativeTransformationSetKind value)
        {
            switch (value)
            {
                case NativeTransformationEnums.NativeTransformationSetKind.None: return TransformationSetKind.Undefined;
                case NativeTransformationEnums.NativeTransformationSetKind.HybridOut: return TransformationSetKind.HybridOut;
                case NativeTransformationEnums.NativeTransformationSetKind.PreCscsIn: return TransformationSetKind.PreCscsIn;
                case NativeTransformationEnums.NativeTransformationSetKind.PreCscsOut: return TransformationSetKind.PreCscsOut;
                case NativeTransformationEnums.NativeTransformationSetKind.Cscs2DIn: return TransformationSetKind.Cscs2DIn;
                case NativeTransformationEnums.NativeTransformationSetKind.Cscs2DOut: return TransformationSetKind.Cscs2DOut;
                case NativeTransformationEnums.NativeTransformationSetKind.Cscs1D: return TransformationSetKind.Cscs1D;
                case NativeTransformationEnums.NativeTransformationSetKind.HostedCscs3D: return TransformationSetKind.HostedCscs3D;
                case NativeTransformationEnums.NativeTransformationSetKind.Cscs3D: return TransformationSetKind.Cscs3D;
                case NativeTransformationEnums.NativeTransformationSetKind.HybridIn: return TransformationSetKind.HybridIn;
                default: return TransformationSetKind.All;
            }
        }

        /// <summary>
        /// Maps the five residual distribution methods name for name.
        /// FromNativeResidualDistributionKind is the inverse, and both fall back to ManualSpread.
        /// </summary>
        internal static NativeTransformationEnums.NativeResidualDistributionKind ToNativeResidualDistributionKind(ResidualDistributionKind value)
        {
            switch (value)
            {
                case ResidualDistributionKind.ManualSpread: return NativeTransformationEnums.NativeResidualDistributionKind.ManualSpread;
                case ResidualDistributionKind.LinkApproximation: return NativeTransformationEnums.NativeResidualDistributionKind.LinkApproximation;
                case ResidualDistributionKind.LinkWeightening: return NativeTransformationEnums.NativeResidualDistributionKind.LinkWeightening;
                case ResidualDistributionKind.OutlierOptimisation: return NativeTransformationEnums.NativeResidualDistributionKind.OutlierOptimisation;
                case ResidualDistributionKind.TriangulationSpread: return NativeTransformationEnums.NativeResidualDistributionKind.TriangulationSpread;
                default: return NativeTransformationEnums.NativeResidualDistributionKind.ManualSpread;
            }
        }

        /// <summary>
        /// Inverse of ToNativeResidualDistributionKind with the same ManualSpread fallback.
        /// </summary>
        internal static ResidualDistributionKind FromNativeResidualDistributionKind(NativeTransformationEnums.NativeResidualDistributionKind value)
        {
            switch (value)
            {
                case NativeTransformationEnums.NativeResidualDistributionKind.ManualSpread: return ResidualDistributionKind.ManualSpread;
                case NativeTransformationEnums.NativeResidualDistributionKind.LinkApproximation: return ResidualDistributionKind.LinkApproximation;
                case NativeTransformationEnums.NativeResidualDistributionKind.LinkWeightening: return ResidualDistributionKind.LinkWeightening;
                case NativeTransformationEnums.NativeResidualDistributionKind.OutlierOptimisation: return ResidualDistributionKind.OutlierOptimisation;
                case NativeTransformationEnums.NativeResidualDistributionKind.TriangulationSpread: return ResidualDistributionKind.TriangulationSpread;
                default: return ResidualDistributionKind.ManualSpread;
            }
        }

        /// <summary>
        /// Encodes control-point usage as a byte from 0 to 3 in declaration order OutOfMethod,
        /// OutOfSet, NonInfluential, Influential. An unlisted value shares the byte 0 of
        /// OutOfMethod.
        /// </summary>
        internal static Byte ToNativeControlPointUsage(ControlPointUsage value)
        {
            switch (value)
            {
                case ControlPointUsage.OutOfMethod: return (Byte)0;
                case ControlPointUsage.OutOfSet: return (Byte)1;
                case ControlPointUsage.NonInfluential: return (Byte)2;
                case ControlPointUsage.Influential: return (Byte)3;
                default: return (Byte)0;
            }
        }

        #endregion

        #region Projections

        /// <summary>
        /// Builds a native projection-parameter object from a domain projection using the same
        /// allocate, initialise, then fill pattern as ToNativeTransformationParam. A null argument
        /// returns null without allocating. Any unrecognised type falls through to a parameterless
        /// generic projection. Each branch stores its typed pointer in dbxProjection, which is
        /// returned once at the end. The caller owns the returned object.
        /// </summary>
        unsafe internal static NativeProjectionParam* ToNativeProjectionParam(IProjectionParam projectionParam)
        {
            if (null == projectionParam)
                return null;

            NativeProjectionParam* dbxProjection;
            TransverseMercator transverseMercator;
            Utm utm;
            RectifiedSkewedOrthometric rectifiedSkewedOrthometric;
            TransverseMercatorSRS tMSRS;
            ObliqueMercator obliqueMercator;
            CassiniSoldner cassiniSoldner;
            Mercator mercator;
            Lambert2 lambert2;
            Lambert lambert;
            PolarStereographic polarStereographic;
            DoubleStereographic doubleStereographic;
            Customized customizedProjectionParam;

            // The as tests run in the listed order, and the first match wins. An object matching
            // several types, such as TransverseMercator and TransverseMercatorSRS if one derives
            // from the other, is built by the earliest matching branch.
            if (null != (transverseMercator = projectionParam as TransverseMercator))
            {
                var dbx = (NativeTransverseMercator*)NativeApi.New(8u);
                NativeTransverseMercator* dbxParam;

                try
                {
                    // A null allocation skips initialisation and leaves dbxParam null.
                    dbxParam = null != dbx ? NativeApi.InitTransverseMercator(dbx) : null;
                }
                catch
                {
                    // Releases the raw allocation if native initialisation throws, then rethrows
                    // the original exception unchanged.
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                NativeApi.SetTransverseMercatorFalseE(dbxParam, transverseMercator.FalseE);
                NativeApi.SetTransverseMercatorFalseN(dbxParam, transverseMercator.FalseN);
                NativeApi.SetTransverseMercatorPhi0(dbxParam, transverseMercator.Phi0);
                NativeApi.SetTransverseMercatorLambda0(dbxParam, transverseMercator.Lambda0);
                NativeApi.SetTransverseMercatorScale(dbxParam, transverseMercator.Scale);
                NativeApi.SetTransverseMercatorZoneWidth(dbxParam, transverseMercator.ZoneWidth);
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (utm = projectionParam as Utm))
            {
                var dbx = (NativeUtm*)NativeApi.New(8u);
                NativeUtm* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitUtm(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                // UTM needs only a hemisphere and a zone; an unknown hemisphere is written as
                // North by ToNativeHemisphere. The zone number is narrowed to UInt16 with an
                // unchecked cast.
                NativeApi.SetUtmHemisphere(dbxParam, ToNativeHemisphere(utm.Hemisphere));
                NativeApi.SetUtmZoneNumber(dbxParam, (UInt16)utm.ZoneNumber);
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (lambert = projectionParam as Lambert))
            {
                var dbx = (NativeLambert*)NativeApi.New(8u);
                NativeLambert* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitLambert(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                NativeApi.SetLambertFalseE(dbxParam, lambert.FalseE);
                NativeApi.SetLambertFalseN(dbxParam, lambert.FalseN);
                NativeApi.SetLambertPhi0(dbxParam, lambert.Phi0);
                NativeApi.SetLambertPhi(dbxParam, lambert.Phi);
                NativeApi.SetLambertLambda0(dbxParam, lambert.Lambda0);
                NativeApi.SetLambertScale(dbxParam, lambert.Scale);
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (customizedProjectionParam = projectionParam as Customized))
            {
                var dbx = (NativeCustomizedProjection*)NativeApi.New(8u);
                NativeCustomizedProjection* dbxParam;

                try
                {
                    // The customized projection needs a kind at construction time, so it is
                    // initialised with Lambert2hpCH and then given the real kind by the setter
                    // below. The initial kind therefore does not depend on the input.
                    dbxParam = null != dbx ? NativeApi.InitCustomizedProjection(dbx, NativeCustomizedProjection.NativeCustomizedProjectionKind.Lambert2hpCH) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                // This overwrite is the step that makes the native kind match the domain object;
                // without it every customized projection would stay Lambert2hpCH.
                NativeApi.SetCustomizedProjectionKind(dbxParam, ToNativeCustomizedProjectionKind(customizedProjectionParam.ProjectionKind));
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (obliqueMercator = projectionParam as ObliqueMercator))
            {
                var dbx = (NativeObliqueMercator*)NativeApi.New(8u);
                NativeObliqueMercator* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitObliqueMercator(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                NativeApi.SetObliqueMercatorFalseE(dbxParam, obliqueMercator.FalseE);
                NativeApi.SetObliqueMercatorFalseN(dbxParam, obliqueMercator.FalseN);
                NativeApi.SetObliqueMercatorPhi0(dbxParam, obliqueMercator.Phi0);
                NativeApi.SetObliqueMercatorLambda0(dbxParam, obliqueMercator.Lambda0);
                NativeApi.SetObliqueMercatorAngle(dbxParam, obliqueMercator.Angle);
                NativeApi.SetObliqueMercatorScale(dbxParam, obliqueMercator.Scale);
                // The angle-kind helper takes the whole ObliqueMercator object rather than a
                // single field, so it can use any of the projection's properties to decide the
                // native value.
                NativeApi.SetObliqueMercatorAngleKind(dbxParam, ToNativeObliqueMercatorAngleKind(obliqueMercator));
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (cassiniSoldner = projectionParam as CassiniSoldner))
            {
                var dbx = (NativeCassiniSoldner*)NativeApi.New(8u);
                NativeCassiniSoldner* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitCassiniSoldner(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                NativeApi.SetCassiniSoldnerFalseE(dbxParam, cassiniSoldner.FalseE);
                NativeApi.SetCassiniSoldnerFalseN(dbxParam, cassiniSoldner.FalseN);
                NativeApi.SetCassiniSoldnerPhi0(dbxParam, cassiniSoldner.Phi0);
                NativeApi.SetCassiniSoldnerLambda0(dbxParam, cassiniSoldner.Lambda0);
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (mercator = projectionParam as Mercator))
            {
                var dbx = (NativeMercator*)NativeApi.New(8u);
                NativeMercator* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitMercator(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                NativeApi.SetMercatorFalseE(dbxParam, mercator.FalseE);
                NativeApi.SetMercatorFalseN(dbxParam, mercator.FalseN);
                NativeApi.SetMercatorLambda0(dbxParam, mercator.Lambda0);
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (lambert2 = projectionParam as Lambert2))
            {
                var dbx = (NativeLambert2*)NativeApi.New(8u);
                NativeLambert2* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitLambert2(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                NativeApi.SetLambert2FalseE(dbxParam, lambert2.FalseE);
                NativeApi.SetLambert2FalseN(dbxParam, lambert2.FalseN);
                NativeApi.SetLambert2Phi0(dbxParam, lambert2.Phi0);
                NativeApi.SetLambert2Lambda0(dbxParam, lambert2.Lambda0);
                NativeApi.SetLambert2Phi1(dbxParam, lambert2.Phi1);
                NativeApi.SetLambert2Phi2(dbxParam, lambert2.Phi2);
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (polarStereographic = projectionParam as PolarStereographic))
            {
                var dbx = (NativePolarStereographic*)NativeApi.New(8u);
                NativePolarStereographic* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitPolarStereographic(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                NativeApi.SetPolarStereographicFalseE(dbxParam, polarStereographic.FalseE);
                NativeApi.SetPolarStereographicFalseN(dbxParam, polarStereographic.FalseN);
                NativeApi.SetPolarStereographicPhi0(dbxParam, polarStereographic.Phi0);
                NativeApi.SetPolarStereographicLambda0(dbxParam, polarStereographic.Lambda0);
                NativeApi.SetPolarStereographicScale(dbxParam, polarStereographic.Scale);
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (rectifiedSkewedOrthometric = projectionParam as RectifiedSkewedOrthometric))
            {
                var dbx = (NativeRectifiedSkewedOrthometric*)NativeApi.New(8u);
                NativeRectifiedSkewedOrthometric* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitRectifiedSkewedOrthometric(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                NativeApi.SetRectifiedSkewedOrthometricFalseE(dbxParam, rectifiedSkewedOrthometric.FalseE);
                NativeApi.SetRectifiedSkewedOrthometricFalseN(dbxParam, rectifiedSkewedOrthometric.FalseN);
                NativeApi.SetRectifiedSkewedOrthometricPhi0(dbxParam, rectifiedSkewedOrthometric.Phi0);
                NativeApi.SetRectifiedSkewedOrthometricLambda0(dbxParam, rectifiedSkewedOrthometric.Lambda0);
                NativeApi.SetRectifiedSkewedOrthometricAngle(dbxParam, rectifiedSkewedOrthometric.Angle);
                NativeApi.SetRectifiedSkewedOrthometricScale(dbxParam, rectifiedSkewedOrthometric.Scale);
                NativeApi.SetRectifiedSkewedOrthometricAngleKind(dbxParam, ToNativeRectifiedSkewedOrthometricAngleKind(rectifiedSkewedOrthometric));
                // Besides the shared angle-kind helper, rectified skew orthometric projections
                // also carry the Rectify setting, which oblique Mercator does not write.
                NativeApi.SetRectifiedSkewedOrthometricRectify(dbxParam, rectifiedSkewedOrthometric.Rectify);
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (doubleStereographic = projectionParam as DoubleStereographic))
            {
                var dbx = (NativeDoubleStereographic*)NativeApi.New(8u);
                NativeDoubleStereographic* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitDoubleStereographic(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                NativeApi.SetDoubleStereographicFalseE(dbxParam, doubleStereographic.FalseE);
                NativeApi.SetDoubleStereographicFalseN(dbxParam, doubleStereographic.FalseN);
                NativeApi.SetDoubleStereographicPhi0(dbxParam, doubleStereographic.Phi0);
                NativeApi.SetDoubleStereographicLambda0(dbxParam, doubleStereographic.Lambda0);
                NativeApi.SetDoubleStereographicScale(dbxParam, doubleStereographic.Scale);
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else if (null != (tMSRS = projectionParam as TransverseMercatorSRS))
            {
                var dbx = (NativeTransverseMercatorSRS*)NativeApi.New(8u);
                NativeTransverseMercatorSRS* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitTransverseMercatorSRS(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                NativeApi.SetTransverseMercatorSRSFalseE(dbxParam, tMSRS.FalseE);
                NativeApi.SetTransverseMercatorSRSFalseN(dbxParam, tMSRS.FalseN);
                NativeApi.SetTransverseMercatorSRSPhi0(dbxParam, tMSRS.Phi0);
                NativeApi.SetTransverseMercatorSRSLambda0(dbxParam, tMSRS.Lambda0);
                NativeApi.SetTransverseMercatorSRSScale(dbxParam, tMSRS.Scale);
                NativeApi.SetTransverseMercatorSRSZoneWidth(dbxParam, tMSRS.ZoneWidth);
                // When the shift-rotate-scale part is present its values are copied. Otherwise
                // neutral values are written: rotation 0, scale 1 and both shifts 0, so the native
                // side sees an identity adjustment instead of uninitialised fields.
                if (null != tMSRS.ShiftRotateScale)
                {
                    NativeApi.SetTransverseMercatorSRSRotation(dbxParam, tMSRS.ShiftRotateScale.Rotation);
                    NativeApi.SetTransverseMercatorSRSRotationScale(dbxParam, tMSRS.ShiftRotateScale.Scale);
                    NativeApi.SetTransverseMercatorSRSShiftX(dbxParam, tMSRS.ShiftRotateScale.Shift.X);
                    NativeApi.SetTransverseMercatorSRSShiftY(dbxParam, tMSRS.ShiftRotateScale.Shift.Y);
                }
                else
                {
                    NativeApi.SetTransverseMercatorSRSRotation(dbxParam, 0.0);
                    NativeApi.SetTransverseMercatorSRSRotationScale(dbxParam, 1.0);
                    NativeApi.SetTransverseMercatorSRSShiftX(dbxParam, 0.0);
                    NativeApi.SetTransverseMercatorSRSShiftY(dbxParam, 0.0);
                }
                dbxProjection = (NativeProjectionParam*)dbxParam;
            }
            else
            {
                // Fallback for a non-null projection of an unmatched type. It builds an
                // initialised generic projection and copies no parameters into it.
                var dbx = (NativeGenericProjection*)NativeApi.New(8u);
                NativeGenericProjection* dbxParam;

                try
                {
                    dbxParam = null != dbx ? NativeApi.InitGenericProjection(dbx) : null;
                }
                catch
                {
                    NativeApi.Delete((void*)dbx);
                    throw; // rethrow
                }

                dbxProjection = (NativeProjectionParam*)dbxParam;
            }

            return dbxProjection;
        }

        /// <summary>
        /// Only South is written as South; North, Unknown and any other value are written as North.
        /// </summary>
        internal static NativeUtm.NativeHemisphere ToNativeHemisphere(Hemisphere value)
        {
            switch (value)
            {
                case Hemisphere.North: return NativeUtm.NativeHemisphere.North;
                case Hemisphere.South: return NativeUtm.NativeHemisphere.South;
                default: return NativeUtm.NativeHemisphere.North;
            }
        }

        /// <summary>
        /// Reading back is not symmetric with ToNativeHemisphere: an unrecognised native value
        /// becomes Unknown, not North.
        /// </summary>
        internal static Hemisphere FromNativeHemisphere(NativeUtm.NativeHemisphere value)
        {
            switch (value)
            {
                case NativeUtm.NativeHemisphere.North: return Hemisphere.North;
                case NativeUtm.NativeHemisphere.South: return Hemisphere.South;
                default: return Hemisphere.Unknown;
            }
        }

        /// <summary>
        /// Maps eighteen domain customized-projection kinds to their native identifiers. The
        /// pairing is not always by similar name; TransverseMercatorSRS, for instance, maps to
        /// TMAlberta3DegreeTMStatePlane. An unlisted kind falls back to Lambert2hpCH, the same
        /// value used when the customized projection is first initialised.
        /// </summary>
        internal static NativeCustomizedProjection.NativeCustomizedProjectionKind ToNativeCustomizedProjectionKind(CustomizedProjectionKind value)
        {
            switch (value)
            {
                case CustomizedProjectionKind.Lambert2hp: return NativeCustomizedProjection.NativeCustomizedProjectionKind.Lambert2hpCH;
                case CustomizedProjectionKind.TransverseMercatorSRS: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMAlberta3DegreeTMStatePlane;
                case CustomizedProjectionKind.BelgianTransverseMercator: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMBelgium;
                case CustomizedProjectionKind.ColombianTransverseMercator: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMColombia;
                case CustomizedProjectionKind.GlobalTransverseMercator: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMGlobal;
                case CustomizedProjectionKind.OstschweizLambertCH: return NativeCustomizedProjection.NativeCustomizedProjectionKind.LambertOstschweizCH;
                case CustomizedProjectionKind.MexicanTransverseMercator: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMMexico3Degree;
                case CustomizedProjectionKind.PeruTransverseMercatorSAD69: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMPeruSAD69;
                case CustomizedProjectionKind.PuertoRicoTransverseMercator: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMPuertoRico;
                case CustomizedProjectionKind.SwedishTransverseMercator: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMSweden;
                case CustomizedProjectionKind.SwissLambertCH: return NativeCustomizedProjection.NativeCustomizedProjectionKind.LambertCH;
                case CustomizedProjectionKind.VenezuelanTransverseMercator: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMVenezuela;
                case CustomizedProjectionKind.LambertAEKS96: return NativeCustomizedProjection.NativeCustomizedProjectionKind.LambertAmtlicheVermessungKS96;
                case CustomizedProjectionKind.LGO84Lambert: return NativeCustomizedProjection.NativeCustomizedProjectionKind.LambertLGO84;
                case CustomizedProjectionKind.FinlandTransverseMercator: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMFinland;
                case CustomizedProjectionKind.SpanishTransverseMercator: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMSpain;
                case CustomizedProjectionKind.SloveniaTransverseMercator: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMSlovenia;
                case CustomizedProjectionKind.SwedishTransverseMercatorSRS: return NativeCustomizedProjection.NativeCustomizedProjectionKind.TMSwedenSRS;
                default: return NativeCustomizedProjection.NativeCustomizedProjectionKind.Lambert2hpCH;
            }
        }

        /// <summary>
        /// Exact inverse of ToNativeCustomizedProjectionKind over the same eighteen pairs. Adding a
        /// kind means updating both switches, or round trips will hit the defaults.
        /// </summary>
        internal static CustomizedProjectionKind FromNativeCustomizedProjectionKind(NativeCustomizedProjection.NativeCustomizedProjectionKind value)
        {
            switch (value)
            {
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.Lambert2hpCH: return CustomizedProjectionKind.Lambert2hp;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMAlberta3DegreeTMStatePlane: return CustomizedProjectionKind.TransverseMercatorSRS;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMBelgium: return CustomizedProjectionKind.BelgianTransverseMercator;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMColombia: return CustomizedProjectionKind.ColombianTransverseMercator;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMGlobal: return CustomizedProjectionKind.GlobalTransverseMercator;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.LambertOstschweizCH: return CustomizedProjectionKind.OstschweizLambertCH;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMMexico3Degree: return CustomizedProjectionKind.MexicanTransverseMercator;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMPeruSAD69: return CustomizedProjectionKind.PeruTransverseMercatorSAD69;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMPuertoRico: return CustomizedProjectionKind.PuertoRicoTransverseMercator;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMSweden: return CustomizedProjectionKind.SwedishTransverseMercator;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.LambertCH: return CustomizedProjectionKind.SwissLambertCH;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMVenezuela: return CustomizedProjectionKind.VenezuelanTransverseMercator;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.LambertAmtlicheVermessungKS96: return CustomizedProjectionKind.LambertAEKS96;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.LambertLGO84: return CustomizedProjectionKind.LGO84Lambert;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMFinland: return CustomizedProjectionKind.FinlandTransverseMercator;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMSpain: return CustomizedProjectionKind.SpanishTransverseMercator;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMSlovenia: return CustomizedProjectionKind.SloveniaTransverseMercator;
                case NativeCustomizedProjection.NativeCustomizedProjectionKind.TMSwedenSRS: return CustomizedProjectionKind.SwedishTransverseMercatorSRS;
                default:
                    // An unrecognised native kind is logged as an error and then treated as
                    // Lambert2hp, so reading continues instead of throwing.
                    Conversion.Logger.Error(String.Format("Unknown customized projection kind. ({0}, {1})", 1245, "Alrinor::Sprout::Data::Dbx::Conversion::ToCustomizedProjectionKind"));
                    return CustomizedProjectionKind.Lambert2hp;
            }
        }

        /// <summary>
        /// Produces a display name for each native projection kind, mostly by spacing the
        /// identifier. Values not listed, as opposed to the explicit Undefined, produce "Unknown".
        /// </summary>
        internal static String ProjectionKindName(NativeProjectionKindName value)
        {
            switch (value)
            {
                case NativeProjectionKindName.Undefined: return "Undefined";
                case NativeProjectionKindName.TransverseMercator: return "Transverse Mercator";
                case NativeProjectionKindName.Utm: return "UTM";
                case NativeProjectionKindName.Lambert: return "Lambert";
                case NativeProjectionKindName.Customized: return "Customized";
                case NativeProjectionKindName.ObliqueMercator: return "Oblique Mercator";
                case NativeProjectionKindName.CassiniSoldner: return "Cassini Soldner";
                case NativeProjectionKindName.Mercator: return "Mercator";
                case NativeProjectionKindName.Lambert2: return "Lambert2";
                case NativeProjectionKindName.PolarStereographic: return "Polar Stereographic";
                case NativeProjectionKindName.RectifiedSkewedOrthometric: return "Rectified Skewed Orthometric";
                case NativeProjectionKindName.DoubleStereographic: return "Double Stereographic";
                case NativeProjectionKindName.TransverseMercatorSrs: return "Traverse Mercator SRS";
                default: return "Unknown";
            }
        }

        /// <summary>
        /// The native image-handedness values map to domain rotation senses: RightHandImage gives
        /// RightHandCCW and LeftHandImage gives LeftHandCW. Every other value defaults to
        /// RightHandCW.
        /// </summary>
        internal static AngleKind ToAngleKind(NativeRectifiedSkewedOrthometric.NativeAngleKind value)
        {
            switch (value)
            {
                case NativeRectifiedSkewedOrthometric.NativeAngleKind.RightHandImage: return AngleKind.RightHandCCW;
                case NativeRectifiedSkewedOrthometric.NativeAngleKind.LeftHandImage: return AngleKind.LeftHandCW;
                default: return AngleKind.RightHandCW;
            }
        }

        /// <summary>
        /// Same mapping as ToAngleKind for the separate oblique Mercator native enum, with the same
        /// RightHandCW fallback.
        /// </summary>
        internal static AngleKind ToAngleKindAlt(NativeObliqueMercator.NativeAngleKind value)
        {
            switch (value)
            {
                case NativeObliqueMercator.NativeAngleKind.RightHandImage: return AngleKind.RightHandCCW;
                case NativeObliqueMercator.NativeAngleKind.LeftHandImage: return AngleKind.LeftHandCW;
                default: return AngleKind.RightHandCW;
            }
        }

        #endregion

        #region CSCS

        /// <summary>
        /// Maps the five CSCS model kinds name for name; FromNativeCscsModelKind is the inverse.
        /// Both fall back to Unknown.
        /// </summary>
        internal static NativeCoordinateSystemRecord.NativeCscsModelKind ToNativeCscsModelKind(CscsModelKind value)
        {
            switch (value)
            {
                case CscsModelKind.Unknown: return NativeCoordinateSystemRecord.NativeCscsModelKind.Unknown;
                case CscsModelKind.Statistics: return NativeCoordinateSystemRecord.NativeCscsModelKind.Statistics;
                case CscsModelKind.RadiusScaledV0: return NativeCoordinateSystemRecord.NativeCscsModelKind.RadiusScaledV0;
                case CscsModelKind.RadiusScaledLegacy: return NativeCoordinateSystemRecord.NativeCscsModelKind.RadiusScaledLegacy;
                case CscsModelKind.TransversalMercatorApproximation: return NativeCoordinateSystemRecord.NativeCscsModelKind.TransversalMercatorApproximation;
                default: return NativeCoordinateSystemRecord.NativeCscsModelKind.Unknown;
            }
        }

        /// <summary>
        /// Inverse of ToNativeCscsModelKind with the same Unknown fallback.
        /// </summary>
        internal static CscsModelKind FromNativeCscsModelKind(NativeCoordinateSystemRecord.NativeCscsModelKind value)
        {
            switch (value)
            {
                case NativeCoordinateSystemRecord.NativeCscsModelKind.Unknown: return CscsModelKind.Unknown;
                case NativeCoordinateSystemRecord.NativeCscsModelKind.Statistics: return CscsModelKind.Statistics;
                case NativeCoordinateSystemRecord.NativeCscsModelKind.RadiusScaledV0: return CscsModelKind.RadiusScaledV0;
                case NativeCoordinateSystemRecord.NativeCscsModelKind.RadiusScaledLegacy: return CscsModelKind.RadiusScaledLegacy;
                case NativeCoordinateSystemRecord.NativeCscsModelKind.TransversalMercatorApproximation: return CscsModelKind.TransversalMercatorApproximation;
                default: return CscsModelKind.Unknown;
            }
        }

        #endregion

        #region TPS

        /// <summary>
        /// BowditchOnBearings maps to the domain Bowditch; LeastSquares and Floating map by name.
        /// Any other value gives Unknown.
        /// </summary>
        internal static TPSTraverseBalanceMethod ToTraverseBalanceMethod(NativeTraverseBalanceMethod value)
        {
            switch (value)
            {
                case NativeTraverseBalanceMethod.LeastSquares: return TPSTraverseBalanceMethod.LeastSquares;
                case NativeTraverseBalanceMethod.Floating: return TPSTraverseBalanceMethod.Floating;
                case NativeTraverseBalanceMethod.BowditchOnBearings: return TPSTraverseBalanceMethod.Bowditch;
                default: return TPSTraverseBalanceMethod.Unknown;
            }
        }

        /// <summary>
        /// Identical mapping for the alternative native enum, so both native sources produce the
        /// same domain balance methods.
        /// </summary>
        internal static TPSTraverseBalanceMethod ToTraverseBalanceMethodAlt(NativeTraverseBalanceMethodAlt value)
        {
            switch (value)
            {
                case NativeTraverseBalanceMethodAlt.LeastSquares: return TPSTraverseBalanceMethod.LeastSquares;
                case NativeTraverseBalanceMethodAlt.Floating: return TPSTraverseBalanceMethod.Floating;
                case NativeTraverseBalanceMethodAlt.BowditchOnBearings: return TPSTraverseBalanceMethod.Bowditch;
                default: return TPSTraverseBalanceMethod.Unknown;
            }
        }

        #endregion

        #region Feature

        /// <summary>
        /// Reads a native line-style record into a domain style. It returns null when stroke color,
        /// stroke thickness and shading color are all zero, so callers must handle null as "no
        /// style". Colors are decoded the same way for stroke and shading, and black is replaced
        /// with white in both. The stroke pattern code is expanded into a 16-bit dash mask.
        /// </summary>
        unsafe internal static FeatureStyle ReadFeatureStyle(NativeFeatureStyle* lineStyleRecord)
        {
            FeatureStyle style = null;

            // Any single non-zero value among the three fields is enough to create a style. A
            // record with only a stroke pattern set still reads as null.
            if (0 != NativeApi.GetStrokeColor(lineStyleRecord)
                || 0 != NativeApi.GetStrokeThickness(lineStyleRecord)
                || 0 != NativeApi.GetShadingColor(lineStyleRecord))
            {
                style = new FeatureStyle();

                UInt32 shading;
                // A non-zero top byte is read as a colour that carries alpha and goes through
                // FromArgb; a zero top byte goes through FromRgb. Example: 0xFF0000FF takes the
                // ARGB path and 0x000000FF the RGB path. Colors written by ToColorValue always
                // have a zero top byte.
                Color color = (0xFF000000 & NativeApi.GetStrokeColor(lineStyleRecord)) != 0 ? Color.FromArgb(NativeApi.GetStrokeColor(lineStyleRecord)) : Color.FromRgb(NativeApi.GetStrokeColor(lineStyleRecord));
                // Black is stored as white. A style whose stroke was black comes back white, so
                // black is never read from this record.
                style.StrokeColor = (color == Color.Black) ? Color.White : color;
                style.SetStrokeThickness7200Dpi((Int32)NativeApi.GetStrokeThickness(lineStyleRecord));
                shading = NativeApi.GetShadingColor(lineStyleRecord);
                // A zero shading value leaves ShadingColor at the FeatureStyle default. This
                // matches WriteFeatureStyle, which writes 0 for a transparent shading.
                if (shading != 0)
                {
                    Color color2 = (0xFF000000 & shading) != 0 ? Color.FromArgb(shading) : Color.FromRgb(shading);
                    style.ShadingColor = (color2 == Color.Black) ? Color.White : color2;
                }
                // Pattern codes 0 to 4 become the same masks that ToStrokePatternValue returns.
                // Example: code 2 gives 0xAAAA. Any other code gives 0, the same as code 0.
                switch (NativeApi.GetStrokePattern(lineStyleRecord))
                {
                    case 0: style.StrokePattern = 0; break;
                    case 1: style.StrokePattern = unchecked((Int32)0xF0F0); break;
                    case 2: style.StrokePattern = unchecked((Int32)0xAAAA); break;
                    case 3: style.StrokePattern = unchecked((Int32)0xF2F2); break;
                    case 4: style.StrokePattern = unchecked((Int32)0xFAFA); break;
                    default: style.StrokePattern = 0; break;
                }
            }

            return style;
        }

        #endregion

        #region Scanning

        /// <summary>
        /// Maps the six native scan kinds; an unrecognised value falls back to Regular.
        /// </summary>
        internal static ScanKind ToScanKind(NativeScan.NativeScanKind value)
        {
            switch (value)
            {
                case NativeScan.NativeScanKind.Regular: return ScanKind.Regular;
                case NativeScan.NativeScanKind.Limit: return ScanKind.Limit;
                case NativeScan.NativeScanKind.XArea: return ScanKind.XArea;
                case NativeScan.NativeScanKind.Area: return ScanKind.Area;
                case NativeScan.NativeScanKind.QuickXArea: return ScanKind.QuickXArea;
                case NativeScan.NativeScanKind.QuickArea: return ScanKind.QuickArea;
                default: return ScanKind.Regular;
            }
        }

        /// <summary>
        /// Only BottomToTop and TopToBottom are mapped by name; every other native direction,
        /// including any left-to-right value, becomes LeftToRight.
        /// </summary>
        internal static ScanDirection ToScanDirection(NativeScanSettings.NativeScanDirection value)
        {
            switch (value)
            {
                case NativeScanSettings.NativeScanDirection.BottomToTop: return ScanDirection.BottomToTop;
                case NativeScanSettings.NativeScanDirection.TopToBottom: return ScanDirection.TopToBottom;
                default: return ScanDirection.LeftToRight;
            }
        }

        /// <summary>
        /// Maps the four native distance filter kinds by name; unrecognised values become Unknown.
        /// </summary>
        internal static ScanDistanceFilterKind ToScanDistanceFilterKind(NativeScan.NativeScanDistanceFilterKind value)
        {
            switch (value)
            {
                case NativeScan.NativeScanDistanceFilterKind.Unknown: return ScanDistanceFilterKind.Unknown;
                case NativeScan.NativeScanDistanceFilterKind.Bypass: return ScanDistanceFilterKind.Bypass;
                case NativeScan.NativeScanDistanceFilterKind.Interpolation: return ScanDistanceFilterKind.Interpolation;
                case NativeScan.NativeScanDistanceFilterKind.Referencing: return ScanDistanceFilterKind.Referencing;
                default: return ScanDistanceFilterKind.Unknown;
            }
        }

        /// <summary>
        /// Rates 0 to 4 map directly; anything else becomes Invalid so an out-of-range rate is
        /// visible to callers.
        /// </summary>
        internal static ScanRate ToScanRate(NativeScan.NativeScanRate value)
        {
            switch (value)
            {
                case NativeScan.NativeScanRate.Rate0: return ScanRate.Rate0;
                case NativeScan.NativeScanRate.Rate1: return ScanRate.Rate1;
                case NativeScan.NativeScanRate.Rate2: return ScanRate.Rate2;
                case NativeScan.NativeScanRate.Rate3: return ScanRate.Rate3;
                case NativeScan.NativeScanRate.Rate4: return ScanRate.Rate4;
                default: return ScanRate.Invalid;
            }
        }

        /// <summary>
        /// The two vertical modes are tested explicitly; every other value, including unrecognised
        /// ones, becomes HorizonByHorizon.
        /// </summary>
        internal static ScanMode ToScanMode(NativeScanSettings.NativeScanMode value)
        {
            return value == NativeScanSettings.NativeScanMode.VerticalUpDown ? ScanMode.VerticalUpDown :
                   ( value == NativeScanSettings.NativeScanMode.VerticalLeftRight ? ScanMode.VerticalLeftRight : ScanMode.HorizonByHorizon);
        }

        #endregion

        #region Orientation

        /// <summary>
        /// Copies an exterior orientation into native fields, skipping every NaN value. A skipped
        /// field keeps whatever the native structure already held, so NaN means "leave unchanged"
        /// rather than "clear".
        /// </summary>
        unsafe internal static void WriteExteriorOrientation(IExteriorOrientation value, NativeExteriorOrientation* dbxValue)
        {
            // When the principal point as a whole reports IsNaN, none of its components is
            // written. Otherwise each component is still checked on its own, so a point with only
            // Z set as NaN writes X and Y.
            if (!value.PrincipalPoint.IsNaN)
            {
                if (!Double.IsNaN(value.PrincipalPoint.X))
                    NativeApi.SetPrincipalPointX(dbxValue, value.PrincipalPoint.X);
                if (!Double.IsNaN(value.PrincipalPoint.Y))
                    NativeApi.SetPrincipalPointY(dbxValue, value.PrincipalPoint.Y);
                if (!Double.IsNaN(value.PrincipalPoint.Z))
                    NativeApi.SetPrincipalPointZ(dbxValue, value.PrincipalPoint.Z);
            }

            // Each angle is tested and written on its own, so a NaN angle does not stop the other
            // two being written.
            if (!Double.IsNaN(value.Phi))
                NativeApi.SetOrientationPhi(dbxValue, value.Phi);
            if (!Double.IsNaN(value.Theta))
                NativeApi.SetOrientationTheta(dbxValue, value.Theta);
            if (!Double.IsNaN(value.Kappa))
                NativeApi.SetOrientationKappa(dbxValue, value.Kappa);
        }

        /// <summary>
        /// Reads every orientation field without filtering, so values the writer skipped come back
        /// as whatever the native structure holds. No value is turned into NaN here.
        /// </summary>
        unsafe internal static ExteriorOrientation ReadExteriorOrientation(NativeExteriorOrientation* dbxValue)
        {
            var value = new ExteriorOrientation();

            var principalPoint = new Vector3D(NativeApi.GetPrincipalPointX(dbxValue), NativeApi.GetPrincipalPointY(dbxValue), NativeApi.GetPrincipalPointZ(dbxValue));

            value.PrincipalPoint = principalPoint;

            value.Phi = NativeApi.GetOrientationPhi(dbxValue);
            value.Theta = NativeApi.GetOrientationTheta(dbxValue);
            value.Kappa = NativeApi.GetOrientationKappa(dbxValue);

            return value;
        }

        #endregion

        #region Imaging

        /// <summary>
        /// Maps the four image formats; an unrecognised domain kind is written as Jpeg.
        /// </summary>
        internal static NativeImage.NativeImageKind ToNativeImageKind(ImageKind value)
        {
            switch (value)
            {
                case ImageKind.Jpeg: return NativeImage.NativeImageKind.Jpeg;
                case ImageKind.Jpeg2000: return NativeImage.NativeImageKind.Jpeg2000;
                case ImageKind.Tiff: return NativeImage.NativeImageKind.Tiff;
                case ImageKind.Bitmap: return NativeImage.NativeImageKind.Bitmap;
                default: return NativeImage.NativeImageKind.Jpeg;
            }
        }

        /// <summary>
        /// Reading is not symmetric with ToNativeImageKind: an unrecognised native value becomes
        /// Unknown, not Jpeg.
        /// </summary>
        internal static ImageKind FromNativeImageKind(NativeImage.NativeImageKind value)
        {
            switch (value)
            {
                case NativeImage.NativeImageKind.Jpeg: return ImageKind.Jpeg;
                case NativeImage.NativeImageKind.Jpeg2000: return ImageKind.Jpeg2000;
                case NativeImage.NativeImageKind.Tiff: return ImageKind.Tiff;
                case NativeImage.NativeImageKind.Bitmap: return ImageKind.Bitmap;
                default: return ImageKind.Unknown;
            }
        }

        /// <summary>
        /// Maps the four camera kinds; an unrecognised domain kind is written as Frame.
        /// </summary>
        internal static NativeImage.NativeCameraKind ToNativeCameraKind(CameraKind value)
        {
            switch (value)
            {
                case CameraKind.Frame: return NativeImage.NativeCameraKind.Frame;
                case CameraKind.Pushbroom: return NativeImage.NativeCameraKind.Pushbroom;
                case CameraKind.LineCcd: return NativeImage.NativeCameraKind.LineCcd;
                case CameraKind.LineTdi: return NativeImage.NativeCameraKind.LineTdi;
                default: return NativeImage.NativeCameraKind.Frame;
            }
        }

        /// <summary>
        /// Inverse of ToNativeCameraKind, but an unrecognised native value becomes Unknown rather
        /// than Frame.
        /// </summary>
        internal static CameraKind FromNativeCameraKind(NativeImage.NativeCameraKind value)
        {
            switch (value)
            {
                case NativeImage.NativeCameraKind.Frame: return CameraKind.Frame;
                case NativeImage.NativeCameraKind.Pushbroom: return CameraKind.Pushbroom;
                case NativeImage.NativeCameraKind.LineTdi: return CameraKind.LineTdi;
                case NativeImage.NativeCameraKind.LineCcd: return CameraKind.LineCcd;
                default: return CameraKind.Unknown;
            }
        }

        #endregion

        #region ReflectorExtensions

        /// <summary>
        /// Returns the Name of the matching predefined TPSReflector for a native reflector kind. An
        /// unlisted kind returns String.Empty rather than null, so callers should test for an empty
        /// name.
        /// </summary>
        internal static String GetReflectorName(NativeTpsTypes.NativeReflectorKind value)
        {
            switch (value)
            {
                case NativeTpsTypes.NativeReflectorKind.Reflectorless : return TPSReflector.Reflectorless.Name;
                case NativeTpsTypes.NativeReflectorKind.Circular : return TPSReflector.AlrinorCircPrism.Name;
                case NativeTpsTypes.NativeReflectorKind.Cpr105 : return TPSReflector.Alrinor360Prism.Name;
                case NativeTpsTypes.NativeReflectorKind.Cpr106 : return TPSReflector.AlrinorMiniPrism.Name;
                case NativeTpsTypes.NativeReflectorKind.Cpr111 : return TPSReflector.AlrinorMini0.Name;
                case NativeTpsTypes.NativeReflectorKind.Cpr112 : return TPSReflector.AlrinorMini360.Name;
                case NativeTpsTypes.NativeReflectorKind.Gzm4TpHalf : return TPSReflector.AlrinorReflTape.Name;
                case NativeTpsTypes.NativeReflectorKind.HdsTarget : return TPSReflector.AlrinorHDSTarget.Name;
                case NativeTpsTypes.NativeReflectorKind.Mpr122 : return TPSReflector.MPR122.Name;
                default : return String.Empty;
            }
        }

        #endregion

        #region Averaging and Patterns

        /// <summary>
        /// Decodes two flag bits, with bit value 2 taking precedence over bit value 1. Examples: 3
        /// gives Forced, 2 gives Forced, 1 gives Used, and 0 or 4 give Unused. Higher bits are
        /// ignored.
        /// </summary>
        internal static AveragingUsage ToAveragingUsage(UInt16 value)
        {
            return (0 < (2 & value)) ? AveragingUsage.Forced :
                   (0 < (1 & value)) ? AveragingUsage.Used : AveragingUsage.Unused;
        }

        /// <summary>
        /// Expands a stroke pattern code into its 16-bit dash mask, the same table used inline by
        /// ReadFeatureStyle. ToStrokePatternCode is the inverse for codes 0 to 4; any other code
        /// gives mask 0.
        /// </summary>
        internal static Int32 ToStrokePatternValue(UInt16 value)
        {
            switch (value)
            {
                case 0: return 0x00000000;
                case 1: return 0x0000F0F0;
                case 2: return 0x0000AAAA;
                case 3: return 0x0000F2F2;
                case 4: return 0x0000FAFA;
                default: return 0x00000000;
            }
        }

        /// <summary>
        /// Codes 0 to 5 map to solid, the four hatch directions and cross hatching. Any other code,
        /// including the 16 that ToNativeShadingPattern writes for Hollow, comes back as
        /// ShadingPattern.None, so Hollow does not survive a round trip.
        /// </summary>
        internal static ShadingPattern ToShadingPattern(UInt16 value)
        {
            switch (value)
            {
                case 0: return ShadingPattern.Solid;
                case 1: return ShadingPattern.ForwardSlash;
                case 2: return ShadingPattern.BackSlash;
                case 3: return ShadingPattern.Vertical;
                case 4: return ShadingPattern.Horizontal;
                case 5: return ShadingPattern.Cross;
                default: return ShadingPattern.None;
            }
        }

        #endregion

        #region Gnss

        /// <summary>
        /// The static-off test is checked first and wins. A baseline with static turned off reads
        /// as Continuous whatever its ROR flag is; otherwise the ROR flag chooses between
        /// RorTurnedOff and RorTurnedOn.
        /// </summary>
        unsafe internal static OccupationKind ToOccupationKind(NativeGnssBaseline* value)
        {
            return NativeApi.IsStaticTurnedOff(value) ? OccupationKind.Continuous :
                   NativeApi.IsRorTurnedOff(value) ? OccupationKind.RorTurnedOff : OccupationKind.RorTurnedOn;
        }

        /// <summary>
        /// Collects four independent native baseline conditions into one bit-flag value by OR-ing a
        /// flag for each condition that is true. Example: time tag on and truncated gives TimeTagOn
        /// | Truncated. When none is true the result is None.
        /// </summary>
        unsafe internal static GNSSBaselineFlags ToGnssBaselineFlags(NativeGnssBaseline* value)
        {
            var flags = GNSSBaselineFlags.None;

            if (NativeApi.IsTimeTagTurnedOn(value))
                flags = flags | GNSSBaselineFlags.TimeTagOn;
            if (NativeApi.IsTruncated(value))
                flags = flags | GNSSBaselineFlags.Truncated;
            if (NativeApi.IsCutOffAngleTriggered(value))
                flags = flags | GNSSBaselineFlags.CutOffAngleTriggered;
            if (NativeApi.IsSatelliteCountTriggered(value))
                flags = flags | GNSSBaselineFlags.SatelliteCountTriggered;

            return flags;
        }

        /// <summary>
        /// Maps the three native reference directions; any other value becomes Undefined.
        /// </summary>
        internal static PositionReferenceKind ToPositionReferenceKind(NativeGnssReference.NativePositionReferenceKind value)
        {
            switch (value)
            {
                case NativeGnssReference.NativePositionReferenceKind.From : return PositionReferenceKind.From;
                case NativeGnssReference.NativePositionReferenceKind.To : return PositionReferenceKind.To;
                case NativeGnssReference.NativePositionReferenceKind.FromTo : return PositionReferenceKind.FromTo;
                default : return PositionReferenceKind.Undefined;
            }
        }

        /// <summary>
        /// Byte form of the same reference directions: 0 gives From, 1 gives To, 2 gives FromTo,
        /// and any other byte gives Undefined.
        /// </summary>
        internal static PositionReferenceKind ToPositionReferenceKindFromByte(Byte value)
        {
            switch (value)
            {
                case 0 :return PositionReferenceKind.From;
                case 1 :return PositionReferenceKind.To;
                case 2 :return PositionReferenceKind.FromTo;
                default :return PositionReferenceKind.Undefined;
            }
        }

        /// <summary>
        /// Only the three GNSS solution kinds produce a domain position kind: GnssFixed gives
        /// Fixed, GnssFloat gives Floated and GnssCode gives DGps. Tps, Cogo and every other kind
        /// give Undefined.
        /// </summary>
        internal static PositionKind ToPositionKind(NativePointTypes.NativePositionKind value)
        {
            switch (value)
            {
                case NativePointTypes.NativePositionKind.GnssFixed : return PositionKind.Fixed;
                case NativePointTypes.NativePositionKind.GnssFloat : return PositionKind.Floated;
                case NativePointTypes.NativePositionKind.GnssCode : return PositionKind.DGps;
                default : return PositionKind.Undefined;
            }
        }

        /// <summary>
        /// Maps the five native network kinds by name; anything else becomes None.
        /// </summary>
        internal static NetworkKind ToNetworkKind(NativeGnssBaseline.NativeNetworkKind value)
        {
            switch (value)
            {
                case NativeGnssBaseline.NativeNetworkKind.Virtual : return NetworkKind.Virtual;
                case NativeGnssBaseline.NativeNetworkKind.Real : return NetworkKind.Real;
                case NativeGnssBaseline.NativeNetworkKind.StatAc2 : return NetworkKind.StatAc2;
                case NativeGnssBaseline.NativeNetworkKind.Osn4Post : return NetworkKind.Osn4Post;
                case NativeGnssBaseline.NativeNetworkKind.ArpMedium : return NetworkKind.ArpMedium;
                default : return NetworkKind.None;
            }
        }

        /// <summary>
        /// Maps the nine native RTK correction formats by name; anything else becomes Unknown.
        /// </summary>
        internal static RtkDataFormat ToRtkDataFormat(NativeGnssBaseline.NativeRtkDataFormat value)
        {
            switch (value)
            {
                case NativeGnssBaseline.NativeRtkDataFormat.Rtcm : return RtkDataFormat.Rtcm;
                case NativeGnssBaseline.NativeRtkDataFormat.Cmr : return RtkDataFormat.Cmr;
                case NativeGnssBaseline.NativeRtkDataFormat.DgpsE : return RtkDataFormat.DgpsE;
                case NativeGnssBaseline.NativeRtkDataFormat.RtcmGeoSat : return RtkDataFormat.RtcmGeoSat;
                case NativeGnssBaseline.NativeRtkDataFormat.CmrX : return RtkDataFormat.CmrX;
                case NativeGnssBaseline.NativeRtkDataFormat.NetRs : return RtkDataFormat.NetRs;
                case NativeGnssBaseline.NativeRtkDataFormat.Atom : return RtkDataFormat.Atom;
                case NativeGnssBaseline.NativeRtkDataFormat.Cpmr : return RtkDataFormat.Cpmr;
                case NativeGnssBaseline.NativeRtkDataFormat.RtcmRaw : return RtkDataFormat.RtcmRaw;
                default : return RtkDataFormat.Unknown;
            }
        }

        /// <summary>
        /// Copies the five dilution-of-precision values into a new GNSSDOP. A native value of
        /// exactly -1.0 is treated as "not set" and leaves that property at its GNSSDOP default.
        /// Any other value, including 0 or other negatives, is copied as is.
        /// </summary>
        unsafe internal static IGNSSDOP ToGnssDop(NativeGnssDop* dbxValue)
        {
            IGNSSDOP gnssDOP = new GNSSDOP();

            Double value;

            // The assignment inside the condition reads each value once and reuses it; the
            // comparison with -1.0 is exact, so a value of -0.999 would still be copied.
            if (-1.0 != (value = NativeApi.GetHdop(dbxValue)))
                gnssDOP.HDOP = value;
            if (-1.0 != (value = NativeApi.GetVdop(dbxValue)))
                gnssDOP.VDOP = value;
            if (-1.0 != (value = NativeApi.GetTdop(dbxValue)))
                gnssDOP.TDOP = value;
            if (-1.0 != (value = NativeApi.GetPdop(dbxValue)))
                gnssDOP.PDOP = value;
            if (-1.0 != (value = NativeApi.GetGdop(dbxValue)))
                gnssDOP.GDOP = value;

            return gnssDOP;
        }

        /// <summary>
        /// Treats the native velocity structure as three consecutive doubles and passes them in
        /// order to the GNSSVelocity constructor. This depends on the native layout starting with
        /// exactly those three double fields; any other layout gives wrong components.
        /// </summary>
        unsafe internal static IGNSSVelocity ToGnssVelocity(NativeGnssVelocity* value)
        {
            var components = (Double*)value;

            return new GNSSVelocity(components[0], components[1], components[2]);
        }

        #endregion

        #region Points

        /// <summary>
        /// Writes a position's X, Y and Z into a native 3D point and returns true. A null position
        /// writes nothing and returns false.
        /// </summary>
        unsafe internal static Boolean WritePoint3D(IPosition value, NativePoint3D* dbxValue)
        {
            if (null == value)
                return false;

            // The position is cast to IPoint2 and IPoint3. A value that does not implement both
            // makes the cast throw InvalidCastException after the earlier coordinates have already
            // been written.
            NativeApi.SetPoint3DX(dbxValue, ((IPoint2)value).GetX());
            NativeApi.SetPoint3DY(dbxValue, ((IPoint2)value).GetY());
            NativeApi.SetPoint3DZ(dbxValue, ((IPoint3)value).GetZ());

            return true;
        }

        /// <summary>
        /// Collapses the detailed domain point roles into the coarse native role. Every measured
        /// variant becomes Measured, the averaged, adjusted, reference and control families become
        /// their family role, and both Unknown and Estimated become Estimated. ToNativePositionKind
        /// and ToNativePointCategory supply the detail this loses, and ToPointRoleFromNativeCode
        /// reverses the combination.
        /// </summary>
        internal static NativePointTypes.NativePointRole ToNativePointRole(PointRole value)
        {
            switch (value)
            {
                case PointRole.None:
                    return NativePointTypes.NativePointRole.None;
                case PointRole.Unknown:
                case PointRole.Estimated:
                    return NativePointTypes.NativePointRole.Estimated;
                case PointRole.Navigated:
                    return NativePointTypes.NativePointRole.Navigated;
                case PointRole.Measured:
                case PointRole.MeasuredTps:
                case PointRole.MeasuredCogo:
                case PointRole.MeasuredCogoIntersection:
                case PointRole.MeasuredCogoTraverse:
                case PointRole.MeasuredGnss:
                case PointRole.MeasuredGnssSingle:
                case PointRole.MeasuredGnssNavigated:
                case PointRole.MeasuredGnssFixedPostProcessed:
                case PointRole.MeasuredGnssFixed:
                case PointRole.MeasuredGnssFloatPostProcessed:
                case PointRole.MeasuredGnssFloat:
                case PointRole.MeasuredGnssCodePostProcessed:
                case PointRole.MeasuredGnssCode:
                    return NativePointTypes.NativePointRole.Measured;
                case PointRole.AveragedCogo:
                case PointRole.Averaged:
                    return NativePointTypes.NativePointRole.Averaged;
                case PointRole.Adjusted:
                case PointRole.AdjustedPosition:
                case PointRole.AdjustedHeight:
                    return NativePointTypes.NativePointRole.Adjusted;
                case PointRole.Reference:
                case PointRole.ReferenceTps:
                case PointRole.ReferenceCogo:
                case PointRole.ReferenceGnss:
                    return NativePointTypes.NativePointRole.Reference;
                case PointRole.Control:
                case PointRole.ControlPosition:
                case PointRole.ControlHeight:
                case PointRole.ControlPositionAndHeight:
                    return NativePointTypes.NativePointRole.Control;
                default:
                    return NativePointTypes.NativePointRole.None;
            }
        }

        /// <summary>
        /// Supplies the position kind that ToPointRoleFromNativeCode uses to refine the coarse
        /// role. Example: MeasuredGnssFixedPostProcessed writes role Measured and kind GnssFixed,
        /// which reads back as MeasuredGnssFixed. Roles not listed, including Unknown, Navigated
        /// and plain Measured, give None.
        /// </summary>
        internal static NativePointTypes.NativePositionKind ToNativePositionKind(PointRole value)
        {
            switch (value)
            {
                case PointRole.Estimated:
                    return NativePointTypes.NativePositionKind.Estimated;
                case PointRole.MeasuredTps:
                    return NativePointTypes.NativePositionKind.Tps;
                case PointRole.MeasuredCogo:
                case PointRole.MeasuredCogoIntersection:
                case PointRole.MeasuredCogoTraverse:
                case PointRole.ReferenceCogo:
                    return NativePointTypes.NativePositionKind.Cogo;
                case PointRole.MeasuredGnssFixedPostProcessed:
                case PointRole.MeasuredGnssFixed:
                    return NativePointTypes.NativePositionKind.GnssFixed;
                case PointRole.MeasuredGnssFloatPostProcessed:
                case PointRole.MeasuredGnssFloat:
                    return NativePointTypes.NativePositionKind.GnssFloat;
                case PointRole.MeasuredGnssCodePostProcessed:
                case PointRole.MeasuredGnssCode:
                    return NativePointTypes.NativePositionKind.GnssCode;
                // Plain Control is written with the ControlPositionAndHeight kind, so it shares
                // its native encoding with the explicit ControlPositionAndHeight role.
                case PointRole.Control:
                case PointRole.ControlPositionAndHeight:
                    return NativePointTypes.NativePositionKind.ControlPositionAndHeight;
                case PointRole.ControlPosition:
                    return NativePointTypes.NativePositionKind.ControlPosition;
                case PointRole.ControlHeight:
                    return NativePointTypes.NativePositionKind.ControlHeight;
                default:
                    return NativePointTypes.NativePositionKind.None;
            }
        }

        /// <summary>
        /// Groups roles into the native measurement category. Navigated and all GNSS-measured roles
        /// give Gnss, MeasuredTps gives Tps, and the three COGO-measured roles give Cogo. None
        /// stays None, and every other role, including Control, Reference and ReferenceCogo, gives
        /// Other.
        /// </summary>
        internal static NativePointTypes.NativePointCategory ToNativePointCategory(PointRole value)
        {
            switch (value)
            {
                case PointRole.None:
                    return NativePointTypes.NativePointCategory.None;
                case PointRole.Navigated:
                case PointRole.MeasuredGnss:
                case PointRole.MeasuredGnssSingle:
                case PointRole.MeasuredGnssNavigated:
                case PointRole.MeasuredGnssFixedPostProcessed:
                case PointRole.MeasuredGnssFixed:
                case PointRole.MeasuredGnssFloatPostProcessed:
                case PointRole.MeasuredGnssFloat:
                case PointRole.MeasuredGnssCodePostProcessed:
                case PointRole.MeasuredGnssCode:
                    return NativePointTypes.NativePointCategory.Gnss;
                case PointRole.MeasuredTps:
                    return NativePointTypes.NativePointCategory.Tps;
                case PointRole.MeasuredCogo:
                case PointRole.MeasuredCogoIntersection:
                case PointRole.MeasuredCogoTraverse:
                    return NativePointTypes.NativePointCategory.Cogo;
                default:
                    return NativePointTypes.NativePointCategory.Other;
            }
        }

        /// <summary>
        /// Inverse of ToCodeKind over the same seven kinds, falling back to Empty.
        /// </summary>
        internal static NativeCodingTypes.NativeCodeKind ToNativeCodeKind(CodeKind value)
        {
            switch (value)
            {
                case CodeKind.Empty: return NativeCodingTypes.NativeCodeKind.Empty;
                case CodeKind.Content: return NativeCodingTypes.NativeCodeKind.Content;
                case CodeKind.Controller: return NativeCodingTypes.NativeCodeKind.Controller;
                case CodeKind.Environmental: return NativeCodingTypes.NativeCodeKind.Environmental;
                case CodeKind.MovingType: return NativeCodingTypes.NativeCodeKind.MovingType;
                case CodeKind.MovingNumber: return NativeCodingTypes.NativeCodeKind.MovingNumber;
                case CodeKind.MovingText: return NativeCodingTypes.NativeCodeKind.MovingText;
                default: return NativeCodingTypes.NativeCodeKind.Empty;
            }
        }

        #endregion

        #region Feature Writing

        /// <summary>
        /// Writes a domain feature style into a native style record and returns true; a null style
        /// writes nothing and returns false. Colours go through ToColorValue, and the stroke
        /// pattern mask is reduced to its code with ToStrokePatternCode. The shading pattern is set
        /// to Hollow whatever the style holds.
        /// </summary>
        unsafe internal static Boolean WriteFeatureStyle(IFeatureStyle value, NativeFeatureStyle* dbxValue)
        {
            if (null == value)
                return false;

            NativeApi.SetStrokeColor(dbxValue, ToColorValue(value.StrokeColor));
            // A transparent shading is written as 0, which ReadFeatureStyle treats as "no shading
            // colour" when reading back.
            NativeApi.SetShadingColor(dbxValue, (value.ShadingColor == Color.Transparent) ? 0u : ToColorValue(value.ShadingColor));
            // The thickness conversion needs the concrete FeatureStyle, so value must be that type
            // or the cast throws InvalidCastException. The converted thickness is narrowed to
            // UInt16 with an unchecked cast.
            NativeApi.SetStrokeThickness(dbxValue, (UInt16)((FeatureStyle)value).GetStrokeThicknessFrom7200Dpi());
            // Masks outside the five known patterns are written as code 0, so a custom dash mask
            // is stored as a solid stroke.
            NativeApi.SetStrokePattern(dbxValue, ToStrokePatternCode(value.StrokePattern));
            // The shading pattern is fixed to Hollow, written as 16. Reading it back with
            // ToShadingPattern yields ShadingPattern.None.
            NativeApi.SetShadingPattern(dbxValue, ToNativeShadingPattern(ShadingPattern.Hollow));

            return true;
        }

        /// <summary>
        /// Inverse of ToCodeAttributePhysicalQuantity over the same thirteen pairs, with None as
        /// the fallback.
        /// </summary>
        internal static NativeVariant.NativePhysicalQuantity ToNativePhysicalQuantity(CodeAttributePhysicalQuantity value)
        {
            switch (value)
            {
                case CodeAttributePhysicalQuantity.None: return NativeVariant.NativePhysicalQuantity.None;
                case CodeAttributePhysicalQuantity.Angle: return NativeVariant.NativePhysicalQuantity.Angle;
                case CodeAttributePhysicalQuantity.Length: return NativeVariant.NativePhysicalQuantity.Length;
                case CodeAttributePhysicalQuantity.Ratio: return NativeVariant.NativePhysicalQuantity.Ratio;
                case CodeAttributePhysicalQuantity.Area: return NativeVariant.NativePhysicalQuantity.Area;
                case CodeAttributePhysicalQuantity.Pressure: return NativeVariant.NativePhysicalQuantity.Pressure;
                case CodeAttributePhysicalQuantity.Temperature: return NativeVariant.NativePhysicalQuantity.Temperature;
                case CodeAttributePhysicalQuantity.HumidityPpm: return NativeVariant.NativePhysicalQuantity.HumidityPpm;
                case CodeAttributePhysicalQuantity.HumidityPercent: return NativeVariant.NativePhysicalQuantity.HumidityPercent;
                case CodeAttributePhysicalQuantity.TemperatureGradient: return NativeVariant.NativePhysicalQuantity.TemperatureGradient;
                case CodeAttributePhysicalQuantity.PressureGradient: return NativeVariant.NativePhysicalQuantity.PressureGradient;
                case CodeAttributePhysicalQuantity.DeltaPressure: return NativeVariant.NativePhysicalQuantity.DeltaPressure;
                case CodeAttributePhysicalQuantity.DeltaTemperature: return NativeVariant.NativePhysicalQuantity.DeltaTemperature;
                default: return NativeVariant.NativePhysicalQuantity.None;
            }
        }

        /// <summary>
        /// Encodes the attribute kind as a plain number: Mandatory gives 4, Fixed gives 16, and
        /// every other kind gives 0.
        /// </summary>
        internal static UInt16 ToNativeCodeAttributeKind(CodeAttributeKind value)
        {
            switch (value)
            {
                case CodeAttributeKind.Mandatory: return 4;
                case CodeAttributeKind.Fixed: return 16;
                default: return 0;
            }
        }

        /// <summary>
        /// Reduces a 16-bit dash mask to its pattern code, the reverse of ToStrokePatternValue.
        /// Example: 0xF2F2 gives 3. Any mask outside the five known values gives 0, the solid
        /// pattern.
        /// </summary>
        internal static UInt16 ToStrokePatternCode(Int32 value)
        {
            switch (value)
            {
                case 0x00000000: return 0;
                case 0x0000F0F0: return 1;
                case 0x0000AAAA: return 2;
                case 0x0000F2F2: return 3;
                case 0x0000FAFA: return 4;
                default: return 0;
            }
        }

        /// <summary>
        /// Encodes the shading pattern as a native code. Solid through Cross give 0 to 5, matching
        /// what ToShadingPattern reads. Hollow and any unlisted pattern give 16.
        /// </summary>
        internal static UInt16 ToNativeShadingPattern(ShadingPattern value)
        {
            switch (value)
            {
                case ShadingPattern.Hollow: return 16;
                case ShadingPattern.Solid: return 0;
                case ShadingPattern.ForwardSlash: return 1;
                case ShadingPattern.BackSlash: return 2;
                case ShadingPattern.Vertical: return 3;
                case ShadingPattern.Horizontal: return 4;
                case ShadingPattern.Cross: return 5;
                default: return 16;
            }
        }

        #endregion

        #region Setup Writing

        /// <summary>
        /// Writes a TPS instrument setup into the native setup record and returns true; a null
        /// setup writes nothing and returns false. Corrections are reset to zero, optional numeric
        /// values are written only when they are not NaN, and the setup method defaults to 0 when
        /// there is no setup application.
        /// </summary>
        unsafe internal static Boolean WriteTpsInstrumentSetup(ITPSInstrumentSetup value, NativeTpsSetup* dbxValue)
        {
            if (null == value)
                return false;

            var dateTime = ((ISetup)value).DateTime;
            // The setup time is stored as a Modified Julian Date computed by the shared units
            // conversion, not as a DateTime.
            NativeApi.SetTpsSetupModifiedJulianDate(dbxValue, Alrinor.Sprout.Math.Units.Conversion.DateTimeToModifiedJulianDate(dateTime));
            // Both corrections are set to zero explicitly, so any correction already in the native
            // record is cleared on every write.
            NativeApi.SetTpsSetupOrientationCorrection(dbxValue, 0.0);
            NativeApi.SetTpsSetupHeightCorrection(dbxValue, 0.0);

            // NaN means "not available". Skipped fields keep their previous native values instead
            // of being cleared.
            if (!Double.IsNaN(value.OrientationAzimuth))
                NativeApi.SetTpsSetupOrientationAzimuth(dbxValue, value.OrientationAzimuth);
            if (!Double.IsNaN(value.SdOrientationAzimuth))
                NativeApi.SetTpsSetupSdOrientationAzimuth(dbxValue, value.SdOrientationAzimuth);
            // The instrument height is narrowed from Double to Single, so it loses precision
            // beyond single-precision range.
            if (!Double.IsNaN(value.InstrumentHeight))
                NativeApi.SetTpsSetupInstrumentHeight(dbxValue, (Single)value.InstrumentHeight);
            // Writing a centering accuracy also sets a setup flag: 1u for the position accuracy
            // and 2u for the height accuracy. A NaN accuracy sets neither the value nor its flag.
            if (!Double.IsNaN(value.CenteringPositionAccuracy))
            {
                NativeApi.SetTpsSetupCenteringPositionAccuracy(dbxValue, (Single)value.CenteringPositionAccuracy);
                NativeApi.SetTpsSetupFlag(dbxValue, 1u, 0u);
            }
            if (!Double.IsNaN(value.CenteringHeightAccuracy))
            {
                NativeApi.SetTpsSetupCenteringHeightAccuracy(dbxValue, (Single)value.CenteringHeightAccuracy);
                NativeApi.SetTpsSetupFlag(dbxValue, 2u, 0u);
            }

            // Without a setup application the method is written as 0, which ToTpsSetupMethod reads
            // back as FreeStation.
            if (null != value.SetupApplication)
                NativeApi.SetTpsSetupMethod(dbxValue, ToNativeSetupMethod(value.SetupApplication.SetupMethod));
            else
                NativeApi.SetTpsSetupMethod(dbxValue, 0);

            return true;
        }

        /// <summary>
        /// Inverse of ToTpsSetupMethod for the named methods, using codes 0 to 5 and 8. An unlisted
        /// method is written as 0 and reads back as FreeStation.
        /// </summary>
        internal static Byte ToNativeSetupMethod(TPSSetupMethod value)
        {
            switch (value)
            {
                case TPSSetupMethod.FreeStation: return 0;
                case TPSSetupMethod.Backsighting: return 1;
                case TPSSetupMethod.Setovers: return 2;
                case TPSSetupMethod.Resection: return 3;
                case TPSSetupMethod.PreAnalysis: return 4;
                case TPSSetupMethod.Traversing: return 5;
                case TPSSetupMethod.DotCross: return 8;
                default: return 0;
            }
        }

        #endregion

        #region Colors

        /// <summary>
        /// Packs a colour into a 32-bit value with blue in bits 16 to 23, green in bits 8 to 15 and
        /// red in the low byte. The top byte stays zero, so alpha is dropped. Example: R 0x12, G
        /// 0x34, B 0x56 gives 0x00563412.
        /// </summary>
        internal static UInt32 ToColorValue(Color value)
        {
            return ((UInt32)value.B << 16) | ((UInt32)value.G << 8) | value.R;
        }

        /// <summary>
        /// Applies the same black-to-white substitution that ReadFeatureStyle performs inline:
        /// black becomes white and every other colour passes through.
        /// </summary>
        internal static Color ReplaceBlackWithWhite(Color value)
        {
            return (value == Color.Black) ? Color.White : value;
        }

        /// <summary>
        /// Same rule as ReplaceBlackWithWhite, applied the same way.
        /// </summary>
        internal static Color ReplaceBlackWithWhiteAlternate(Color value)
        {
            return (value == Color.Black) ? Color.White : value;
        }

        #endregion

        #region Units

        /// <summary>
        /// These unit helpers forward unchanged to the shared unit extension methods, so the
        /// conversion behaviour lives in Alrinor.Sprout.Math.Units.Extensions.
        /// </summary>
        internal static Double ToAngleValue(Double value, AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.Extensions.ToAngle(value, unit);
        }

        internal static Double ToDistanceValue(Double value, LinearUnit unit)
        {
            return Alrinor.Sprout.Math.Units.Extensions.ToDistance(value, unit);
        }

        internal static Double ToPressureValue(Double value, PressureUnit unit)
        {
            return Alrinor.Sprout.Math.Units.Extensions.ToPressure(value, unit);
        }

        internal static Double ToTemperatureValue(Double value, TemperatureUnit unit)
        {
            return Alrinor.Sprout.Math.Units.Extensions.ToTemperature(value, unit);
        }

        internal static Double ToLatitudeValue(Double value, AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.Extensions.ToLatitude(value, unit);
        }

        internal static Double ToLongitudeValue(Double value, AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.Extensions.ToLongitude(value, unit);
        }

        internal static Double ToPressureInUnitValue(Double value, PressureUnit unit)
        {
            return Alrinor.Sprout.Math.Units.Extensions.ToPressureInUnit(value, unit);
        }

        internal static Double ToTemperatureInUnitValue(Double value, TemperatureUnit unit)
        {
            return Alrinor.Sprout.Math.Units.Extensions.ToTemperatureInUnit(value, unit);
        }

        #endregion

        /// <summary>
        /// A static NLog logger named after this class through GetCurrentClassLogger. It is shared
        /// by all the conversion methods and used by the error branches for unknown variant kinds
        /// and unknown customized projection kinds.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
