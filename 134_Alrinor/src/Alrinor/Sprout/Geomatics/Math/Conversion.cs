/*
 * Converts data between managed domain objects and native structures reached through pointers and
 * Module1 accessors: positions and coordinate points, reference-system enums, TPS instrument
 * setups, atmospheric and projection corrections, averaging flags and coordinate quality. Argument
 * order gives the direction: a method taking the managed object first writes into the native
 * pointer, and one taking the pointer first fills the managed object. The bool-returning
 * converters return false when the managed object is null and true once values are copied, so
 * callers can chain them with && and stop at the first null. Enum mappings send any value without
 * a counterpart to an Unknown, None or default member rather than throwing. Averaging converters
 * translate between the AveragingUsage and AveragingStatus flag sets and native uint or ushort bit
 * fields.
 */
using System;
using System.Collections.Generic;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using CVT;
using MAT;
using SDI;
using UnitConversion = Alrinor.Sprout.Math.Units.Conversion;

namespace Alrinor.Sprout.Geomatics.Math
{
    public static partial class Conversion
    {
        /// <summary>
        /// NLog logger named after this class; in this file it records when a quality object cannot
        /// be created for a position that is not a domain Position.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A null position yields false and leaves the native CRS untouched; otherwise the
        /// position's CRS is handed to the CRS overload, and its result is returned.
        /// </summary>
        internal static unsafe bool ToCoordinateReferenceSystem(IPosition position, CoordinateReferenceSystemC* crsN)
        {
            return position != null && ToCoordinateReferenceSystem(position.CRS, crsN);
        }

        /// <summary>
        /// Shorthand for the three-argument overload with AveragingUsage.None, so no averaging
        /// usage is passed along.
        /// </summary>
        internal static unsafe bool ToPosition(IPosition position, PositionC* positionN)
        {
            return ToPosition(position, positionN, AveragingUsage.None);
        }

        /// <summary>
        /// Fills a managed position from a native one and returns true, or returns false for a null
        /// target without reading the native data.
        /// </summary>
        internal static unsafe bool ToPosition(PositionC* positionN, IPosition position)
        {
            if (position == null)
            {
                return false;
            }

            // The CRS must be copied before any coordinate, because the IsVertical, IsCartesian
            // and HeightKind checks below read the freshly written CRS.
            ToCoordinateReferenceSystem(Module1.GetPositionCrs(positionN), position.CRS);

            CoordinatePointC* coordinatePointN = Module1.GetPositionCoordinates(positionN);

            // A vertical CRS carries no planar coordinates, so X and Y keep their old values; X is
            // read from the native point's Z accessor and Y from its Y accessor, the inverse of
            // the writes in ToCoordinatePoint.
            if (!position.CRS.IsVertical())
            {
                position.X = Module1.GetCoordinatePointZ(coordinatePointN);
                position.Y = Module1.GetCoordinatePointY(coordinatePointN);
            }

            // Height is taken only when the CRS is not Cartesian and has a known height kind;
            // otherwise Z is left as it was.
            if (!position.CRS.IsCartesian() && position.CRS.HeightKind != HeightKind.Unknown)
            {
                position.Z = Module1.GetCoordinatePointX(coordinatePointN);
            }

            UndulationMementoC* undulationMementoN = Module1.GetPositionUndulation(positionN);

            // An invalid undulation memento leaves position.Undulation unchanged instead of
            // overwriting it.
            if (Module1.IsUndulationValid(undulationMementoN))
            {
                position.Undulation = Module1.GetUndulationValue(undulationMementoN);
            }

            QualityC* coordinateQualityN = Module1.GetPositionQuality(positionN);

            // Quality counts as present only when its value's magnitude exceeds a tiny threshold,
            // so a zero or near-zero native value leaves the managed quality untouched.
            if (System.Math.Abs(Module1.GetQualityValue(coordinateQualityN)) > 1.1920928955078125e-07)
            {
                if (position.Quality == null)
                {
                    // Only the concrete Position type gets a new Quality; any other IPosition
                    // without one is logged and skipped, and the values below are then not copied.
                    if (position is Position)
                    {
                        position.Quality = new Quality();
                    }
                    else
                    {
                        Logger.Debug("Can not create the coordinate quality of a non domain object.");
                    }
                }

                if (position.Quality != null)
                {
                    ToQuality(coordinateQualityN, position.Quality);
                }
            }

            // Recomputed last so the dimension reflects whichever of X, Y and Z were actually
            // assigned above.
            position.Dimension = position.DimensionFromCoordinates();

            return true;
        }

        /// <summary>
        /// Writes a managed position into a native coordinate point; AveragingUsage flags suppress
        /// components, and NaN components are skipped so the native point keeps its prior value for
        /// them.
        /// </summary>
        internal static unsafe bool ToCoordinatePoint(IPosition position, CoordinatePointC* coordinatePointN, AveragingUsage averagingUsage)
        {
            if (position == null)
            {
                return false;
            }

            // NorthSouth set means the planar coordinates are averaged, so neither X nor Y is
            // written; for example AveragingUsage.NorthSouth alone writes only the height.
            if ((averagingUsage & AveragingUsage.NorthSouth) == 0)
            {
                // The NaN test reads the X property while the written value comes from GetX(); the
                // same pairing is used for Y and Z.
                if (!double.IsNaN(position.X))
                {
                    Module1.SetCoordinatePointZ(coordinatePointN, position.GetX());
                }

                if (!double.IsNaN(position.Y))
                {
                    Module1.SetCoordinatePointY(coordinatePointN, position.GetY());
                }
            }

            // Height set suppresses the Z write; with both NorthSouth and Height set nothing is
            // written, yet true is still returned.
            if ((averagingUsage & AveragingUsage.Height) == 0)
            {
                if (!double.IsNaN(position.Z))
                {
                    Module1.SetCoordinatePointX(coordinatePointN, position.GetZ());
                }
            }

            return true;
        }

        /// <summary>
        /// Shorthand with no averaging, so every non-NaN component is written.
        /// </summary>
        internal static unsafe bool ToCoordinatePoint(IPosition position, CoordinatePointC* coordinatePointN)
        {
            return ToCoordinatePoint(position, coordinatePointN, AveragingUsage.None);
        }

        /// <summary>
        /// Maps a point role to the native coordinate class; any role not listed, for example a
        /// newly added PointRole member, falls to Unknown.
        /// </summary>
        internal static PositionC.CoordinateClassEnumT ToCoordinateClass(PointRole pointRole)
        {
            switch (pointRole)
            {
                // C# evaluates cases regardless of where default appears, so listing default first
                // does not shadow the named cases below.
                default: return PositionC.CoordinateClassEnumT.Unknown;

                case PointRole.DependentMeasuredDirect:
                case PointRole.FaceIPointing:
                    return PositionC.CoordinateClassEnumT.DirectMeasured;

                case PointRole.Geoid:
                    return PositionC.CoordinateClassEnumT.Constant;

                case PointRole.HeightDifferenceProfile:
                    return PositionC.CoordinateClassEnumT.CheckPoint;

                case PointRole.TpsStation:
                case PointRole.ReferenceCommonPoint:
                case PointRole.ReferenceCommonPointGlobal:
                    return PositionC.CoordinateClassEnumT.Stationed;

                case PointRole.StationIIPointing:
                case PointRole.GyroSwingCenter:
                    return PositionC.CoordinateClassEnumT.Initial;

                case PointRole.OrientationPointTs:
                case PointRole.MeasuredNewPointMsp:
                case PointRole.MeasuredNewPointTps:
                case PointRole.MeasuredNewPoint:
                    return PositionC.CoordinateClassEnumT.Measured;

                case PointRole.ControlPoint:
                case PointRole.GeodeticNetworkPoint:
                case PointRole.GnssStationPoint:
                case PointRole.GnssStationApproximatedPosition:
                case PointRole.NetworkAdjustedGnssPoint:
                case PointRole.SingleGnssResult:
                case PointRole.LevellingControl:
                case PointRole.LevellingStationPoint:
                case PointRole.PointHeight:
                case PointRole.PointPlanar:
                case PointRole.PointPrecisely2dOnly:
                case PointRole.PositionApproximate:
                case PointRole.RejectedPoint:
                case PointRole.StartingPoint:
                case PointRole.StartingPointGyro:
                case PointRole.GyroMeasured:
                case PointRole.PointCloudControl:
                case PointRole.MobileMappingSystemInstrumentPoint:
                case PointRole.DirectObserved:
                    return PositionC.CoordinateClassEnumT.Obtained;
            }
        }

        /// <summary>
        /// Native-to-managed system kind; Rectangular and Local match directly, the default branch
        /// catches SK_ECEF with a ternary, and every other unlisted value becomes Unknown.
        /// </summary>
        internal static CoordinateSystemKind ToSystemKind(CoordinateReferenceSystemC.CoordSystemKindT systemKindN)
        {
            switch (systemKindN)
            {
                case CoordinateReferenceSystemC.CoordSystemKindT.SK_Rectangular: return CoordinateSystemKind.Rectangular;
                case CoordinateReferenceSystemC.CoordSystemKindT.SK_Local: return CoordinateSystemKind.Local;
                default: return
                               systemKindN == CoordinateReferenceSystemC.CoordSystemKindT.SK_ECEF
                                   ? CoordinateSystemKind.Ecef
                                   : CoordinateSystemKind.Unknown;
                case CoordinateReferenceSystemC.CoordSystemKindT.SK_Spherical: return CoordinateSystemKind.Spherical;
                case CoordinateReferenceSystemC.CoordSystemKindT.SK_Geodetic: return CoordinateSystemKind.Geodetic;
            }
        }

        /// <summary>
        /// Inverse of the overload above: Ecef is caught in the default branch and any unlisted
        /// managed kind becomes SK_Unknown.
        /// </summary>
        internal static CoordinateReferenceSystemC.CoordSystemKindT ToSystemKind(CoordinateSystemKind systemKind)
        {
            switch (systemKind)
            {
                case CoordinateSystemKind.Rectangular:
                    return CoordinateReferenceSystemC.CoordSystemKindT.SK_Rectangular;
                case CoordinateSystemKind.Local: return CoordinateReferenceSystemC.CoordSystemKindT.SK_Local;
                default:
                    return systemKind == CoordinateSystemKind.Ecef
                               ? CoordinateReferenceSystemC.CoordSystemKindT.SK_ECEF
                               : CoordinateReferenceSystemC.CoordSystemKindT.SK_Unknown;
                case CoordinateSystemKind.Spherical: return CoordinateReferenceSystemC.CoordSystemKindT.SK_Spherical;
                case CoordinateSystemKind.Geodetic: return CoordinateReferenceSystemC.CoordSystemKindT.SK_Geodetic;
            }
        }

        /// <summary>
        /// Geoid and Vgrs1986 map directly, Wgs84 is caught in the default branch, and anything
        /// else becomes GeodeticDatumKind.Unknown.
        /// </summary>
        internal static GeodeticDatumKind ToDatumKind(CoordinateReferenceSystemC.GeodeticDatumKindT datumKindN)
        {
            switch (datumKindN)
            {
                case CoordinateReferenceSystemC.GeodeticDatumKindT.GDK_Geoid: return GeodeticDatumKind.Geoid;
                case CoordinateReferenceSystemC.GeodeticDatumKindT.GDK_Vgrs1986: return GeodeticDatumKind.Vgrs1986;
                default: return
                               datumKindN == CoordinateReferenceSystemC.GeodeticDatumKindT.GDK_Wgs84
                                   ? GeodeticDatumKind.Wgs84
                                   : GeodeticDatumKind.Unknown;
            }
        }

        /// <summary>
        /// Mirror of the native-to-managed datum mapping; unmatched managed values become
        /// GDK_Unknown.
        /// </summary>
        internal static CoordinateReferenceSystemC.GeodeticDatumKindT ToDatumKind(GeodeticDatumKind datumKind)
        {
            switch (datumKind)
            {
                case GeodeticDatumKind.Geoid: return CoordinateReferenceSystemC.GeodeticDatumKindT.GDK_Geoid;
                case GeodeticDatumKind.Vgrs1986: return CoordinateReferenceSystemC.GeodeticDatumKindT.GDK_Vgrs1986;
                default: return
                               datumKind == GeodeticDatumKind.Wgs84
                                   ? CoordinateReferenceSystemC.GeodeticDatumKindT.GDK_Wgs84
                                   : CoordinateReferenceSystemC.GeodeticDatumKindT.GDK_Unknown;
            }
        }

        /// <summary>
        /// Trigonometric and Ellipsoidal map directly, Orthometric is resolved in the default
        /// branch, and any other native value becomes HeightKind.Unknown.
        /// </summary>
        internal static HeightKind ToHeightKind(CoordinateReferenceSystemC.HeightKindT heightKindN)
        {
            switch (heightKindN)
            {
                case CoordinateReferenceSystemC.HeightKindT.HK_Trigonometric:
                    return HeightKind.Trigonometric;
                case CoordinateReferenceSystemC.HeightKindT.HK_Ellipsoidal: return HeightKind.Ellipsoidal;
                default: return
                               heightKindN == CoordinateReferenceSystemC.HeightKindT.HK_Orthometric
                                   ? HeightKind.Orthometric
                                   : HeightKind.Unknown;
            }
        }

        /// <summary>
        /// Inverse height-kind mapping; unmatched managed values become HK_Unknown, which
        /// ToPosition's height check then treats as having no height.
        /// </summary>
        internal static CoordinateReferenceSystemC.HeightKindT ToHeightKind(HeightKind heightKind)
        {
            switch (heightKind)
            {
                case HeightKind.Trigonometric:
                    return CoordinateReferenceSystemC.HeightKindT.HK_Trigonometric;
                case HeightKind.Ellipsoidal: return CoordinateReferenceSystemC.HeightKindT.HK_Ellipsoidal;
                default: return
                               heightKind == HeightKind.Orthometric
                                   ? CoordinateReferenceSystemC.HeightKindT.HK_Orthometric
                                   : CoordinateReferenceSystemC.HeightKindT.HK_Unknown;
            }
        }

        /// <summary>
        /// Maps the transformation model kind; None and any unrecognised value both give CK_None.
        /// </summary>
        internal static CSCSModelC.CSCSModelKindT ToCscsModelKind(CscsModelKind cscsModelKind)
        {
            switch (cscsModelKind)
            {
                case CscsModelKind.MolodenskyBadekas:
                    return CSCSModelC.CSCSModelKindT.CK_MolodenskyBadekas;

                case CscsModelKind.Helmert:
                    return CSCSModelC.CSCSModelKindT.CK_Helmert;

                case CscsModelKind.Bursa:
                    return CSCSModelC.CSCSModelKindT.CK_Bursa;

                case CscsModelKind.ProjLv:
                    return CSCSModelC.CSCSModelKindT.CK_ProjLV;

                case CscsModelKind.None:
                default: // Invalid CSCS model kind
                    return CSCSModelC.CSCSModelKindT.CK_None;
            }
        }

        /// <summary>
        /// Writes a managed instrument setup into native setup data; returns false only for a null
        /// setup.
        /// </summary>
        internal static unsafe bool ToTPSSetupData(ITPSInstrumentSetup tpsInstrumentSetup, TPSSetupDataC* sdiTPSSetupData)
        {
            if (tpsInstrumentSetup == null)
            {
                return false;
            }

            // The setup timestamp is stored as a Modified Julian Date in ValueH;
            // ToTPSInstrumentSetup reads it back with the matching converter.
            Module1.SetSetupValueH(sdiTPSSetupData, UnitConversion.DateTimeToModifiedJulianDate(tpsInstrumentSetup.DateTime));
            // ValueG and ValueF are always written as 0.0; all later values are written only when
            // not NaN, so NaN fields keep whatever the native struct held.
            Module1.SetSetupValueG(sdiTPSSetupData, 0.0);
            Module1.SetSetupValueF(sdiTPSSetupData, 0.0);

            if (!double.IsNaN(tpsInstrumentSetup.OrientationAzimuth))
            {
                Module1.SetSetupValueE(sdiTPSSetupData, tpsInstrumentSetup.OrientationAzimuth);
            }

            if (!double.IsNaN(tpsInstrumentSetup.SdOrientationAzimuth))
            {
                Module1.SetSetupValueD(sdiTPSSetupData, tpsInstrumentSetup.SdOrientationAzimuth);
            }

            if (!double.IsNaN(tpsInstrumentSetup.InstrumentHeight))
            {
                // Instrument height and both centering accuracies are narrowed to float, so digits
                // beyond single precision are lost.
                Module1.SetSetupValueC(sdiTPSSetupData, (float)tpsInstrumentSetup.InstrumentHeight);
            }

            if (!double.IsNaN(tpsInstrumentSetup.CenteringPositionAccuracy))
            {
                Module1.SetSetupValueB(sdiTPSSetupData, (float)tpsInstrumentSetup.CenteringPositionAccuracy);
                // The index pair is set right after its value, with first index 1 for the
                // centering position accuracy and 2 for the centering height accuracy; if both are
                // present the second call runs last.
                Module1.SetSetupIndexPair(sdiTPSSetupData, 1u, 0u);
            }

            if (!double.IsNaN(tpsInstrumentSetup.CenteringHeightAccuracy))
            {
                Module1.SetSetupValueA(sdiTPSSetupData, (float)tpsInstrumentSetup.CenteringHeightAccuracy);
                Module1.SetSetupIndexPair(sdiTPSSetupData, 2u, 0u);
            }

            if (tpsInstrumentSetup.SetupApplication != null)
            {
                // Flag bytes match ToInstrumentSetupMethodT case by case, e.g. FreeStation gives
                // 8; FreeStationOrientationOld and other unlisted methods fall to 0, the same byte
                // as OnKnownStation.
                switch (tpsInstrumentSetup.SetupApplication.SetupMethod)
                {
                    case TPSSetupMethod.FreeStationWithHeight:
                        Module1.SetSetupFlag(sdiTPSSetupData, (byte)2);
                        break;
                    case TPSSetupMethod.FreeStationOrientation:
                        Module1.SetSetupFlag(sdiTPSSetupData, (byte)1);
                        break;
                    case TPSSetupMethod.HeightDetermination:
                        Module1.SetSetupFlag(sdiTPSSetupData, (byte)3);
                        break;
                    case TPSSetupMethod.OrientationOnUnknownPoint:
                        Module1.SetSetupFlag(sdiTPSSetupData, (byte)4);
                        break;
                    case TPSSetupMethod.OnKnownStation:
                        Module1.SetSetupFlag(sdiTPSSetupData, (byte)0);
                        break;
                    case TPSSetupMethod.TransferFreeStationSolution:
                        Module1.SetSetupFlag(sdiTPSSetupData, (byte)5);
                        break;
                    case TPSSetupMethod.FreeStation:
                        Module1.SetSetupFlag(sdiTPSSetupData, (byte)8);
                        break;
                    default:
                        Module1.SetSetupFlag(sdiTPSSetupData, (byte)0);
                        break;
                }
            }
            else
            {
                // Without a setup application the flag is 0, the same value written for
                // OnKnownStation.
                Module1.SetSetupFlag(sdiTPSSetupData, (byte)0);
            }

            return true;
        }

        /// <summary>
        /// Returns false without writing anything if the setup or its technical point is null;
        /// setup data is written before the position, so a failure there skips the position write.
        /// </summary>
        internal static unsafe bool ToPositionAndTPSSetupData(ITPSInstrumentSetup tpsInstrumentSetup, PositionC* positionN, TPSSetupDataC* sdiTPSSetupData)
        {
            return tpsInstrumentSetup != null && tpsInstrumentSetup.TechnicalPoint != null &&
                   ToTPSSetupData(tpsInstrumentSetup, sdiTPSSetupData) &&
                   ToPosition(tpsInstrumentSetup.TechnicalPoint.Position, positionN, AveragingUsage.None);
        }

        /// <summary>
        /// Managed setup method to native byte, the same table ToTPSSetupData writes inline;
        /// unlisted methods give 0.
        /// </summary>
        internal static byte ToInstrumentSetupMethodT(TPSSetupMethod tpsSetupMethod)
        {
            switch (tpsSetupMethod)
            {
                case TPSSetupMethod.FreeStationWithHeight: // 2
                    return 2;

                case TPSSetupMethod.FreeStationOrientation: // 1
                    return 1;

                case TPSSetupMethod.HeightDetermination: // 3
                    return 3;

                case TPSSetupMethod.OrientationOnUnknownPoint: // 4
                    return 4;

                case TPSSetupMethod.OnKnownStation: // 0
                    return 0;

                case TPSSetupMethod.TransferFreeStationSolution: // 5
                    return 5;

                case TPSSetupMethod.FreeStation: // 8
                    return 8;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reads native setup values first, then native position data into the technical point's
        /// position; &amp;&amp; stops at the first false.
        /// </summary>
        internal static unsafe bool ToTPSInstrumentSetup(TPSSetupDataC* sdiTPSSetupData, PositionC* positionN, ITPSInstrumentSetup tpsInstrumentSetup)
        {
            return tpsInstrumentSetup != null &&
                   ToTPSInstrumentSetup(sdiTPSSetupData, tpsInstrumentSetup) &&
                   ToPosition(positionN, tpsInstrumentSetup.TechnicalPoint.Position);
        }

        internal static unsafe bool ToTPSInstrumentSetup(PositionC* positionN, ITPSInstrumentSetup tpsInstrumentSetup)
        {
            if (tpsInstrumentSetup == null)
            {
                return false;
            }

            ITechnicalPoint technicalPoint = tpsInstrumentSetup.TechnicalPoint;

            if (technicalPoint == null || (technicalPoint.PointRole != PointRole.StationIPointing &&
                                           technicalPoint.PointRole != PointRole.StationIIPointing))
            {
                tpsInstrumentSetup.RevertToSetup();
            }

            tpsInstrumentSetup.TechnicalPoint.Position = ToPosition(positionN);

            return true;
        }

        /// <summary>
        /// Fills a managed setup from native data; each field is overwritten, including those the
        /// write path skipped as NaN, so they take whatever the native struct holds.
        /// </summary>
        internal static unsafe bool ToTPSInstrumentSetup(TPSSetupDataC* sdiTPSSetupData, ITPSInstrumentSetup tpsInstrumentSetup)
        {
            if (tpsInstrumentSetup == null)
            {
                /* nothing to do here, no instrument setup */
                return false;
            }

            // ValueH holds a Modified Julian Date, converted back with DateTimeKind.Local.
            DateTime dateTime = UnitConversion.ModifiedJulianDateToDateTime(Module1.GetSetupValueH(sdiTPSSetupData), DateTimeKind.Local);
            tpsInstrumentSetup.DateTime = dateTime;
            tpsInstrumentSetup.OrientationAzimuth = Module1.GetSetupValueE(sdiTPSSetupData);
            // The azimuth source is always set to ConeOfCompensation whatever the native data
            // holds; the setup flag is not read here, and ToTPSSetupMethod maps it separately.
            tpsInstrumentSetup.OrientationAzimuthSource = OrientationAzimuthSource.ConeOfCompensation;
            tpsInstrumentSetup.SdOrientationAzimuth = Module1.GetSetupValueD(sdiTPSSetupData);
            tpsInstrumentSetup.InstrumentHeight = Module1.GetSetupValueC(sdiTPSSetupData);
            tpsInstrumentSetup.CenteringPositionAccuracy = Module1.GetSetupValueB(sdiTPSSetupData);
            tpsInstrumentSetup.CenteringHeightAccuracy = Module1.GetSetupValueA(sdiTPSSetupData);

            return true;
        }

        /// <summary>
        /// Native byte to managed method; 6 and 7 map to OnKnownStation and 9 to
        /// FreeStationOrientation, so those bytes do not come back unchanged from
        /// ToInstrumentSetupMethodT, while 0 to 5 and 8 do.
        /// </summary>
        internal static TPSSetupMethod ToTPSSetupMethod(byte instrumentSetupMethodN)
        {
            switch (instrumentSetupMethodN)
            {
                case 0:
                    return TPSSetupMethod.OnKnownStation;

                case 1:
                    return TPSSetupMethod.FreeStationOrientation;

                case 2:
                    return TPSSetupMethod.FreeStationWithHeight;

                case 3:
                    return TPSSetupMethod.HeightDetermination;

                case 4:
                    return TPSSetupMethod.OrientationOnUnknownPoint;

                case 5:
                    return TPSSetupMethod.TransferFreeStationSolution;

                case 6:
                    return TPSSetupMethod.OnKnownStation;

                case 7:
                    return TPSSetupMethod.OnKnownStation;

                case 8:
                    return TPSSetupMethod.FreeStation;

                case 9:
                    return TPSSetupMethod.FreeStationOrientation;

                // Bytes outside 0 to 9 also yield OnKnownStation.
                default:
                    return TPSSetupMethod.OnKnownStation;
            }
        }


        /// <summary>
        /// Unlisted EDM kinds map to the native Unknown.
        /// </summary>
        internal static TPSMeasDataC.EDMKindT ToEDMKind(EDMKind edmKind)
        {
            switch (edmKind)
            {
                default: return TPSMeasDataC.EDMKindT.Unknown;
                case EDMKind.Invisible: return TPSMeasDataC.EDMKindT.Invisible;
                case EDMKind.Reflector: return TPSMeasDataC.EDMKindT.Reflector;
                case EDMKind.Visible: return TPSMeasDataC.EDMKindT.Visible;
            }
        }

        /// <summary>
        /// Each listed mode maps by name; any other value gives the native Unknown.
        /// </summary>
        internal static TPSMeasDataC.EDMModeT ToEDMMode(EDMMode edmMode)
        {
            switch (edmMode)
            {
                default: return TPSMeasDataC.EDMModeT.Unknown;
                case EDMMode.Fast: return TPSMeasDataC.EDMModeT.Fast;
                case EDMMode.FineAveraging: return TPSMeasDataC.EDMModeT.FineAveraging;
                case EDMMode.MedianFastTolerance: return TPSMeasDataC.EDMModeT.MedianFastTolerance;
                case EDMMode.MedianFineTolerance: return TPSMeasDataC.EDMModeT.MedianFineTolerance;
                case EDMMode.RapidTracking: return TPSMeasDataC.EDMModeT.RapidTracking;
                case EDMMode.Tracking: return TPSMeasDataC.EDMModeT.Tracking;
                case EDMMode.WideBandMedianTolerance: return TPSMeasDataC.EDMModeT.WideBandMedianTolerance;
            }
        }

        /// <summary>
        /// ClosestPoint and HighestPoint map directly, MostProminentPoint is handled in the default
        /// branch, and every other value falls back to ClosestPoint rather than an unknown.
        /// </summary>
        internal static TPSMeasDataC.ATRModeEnumT ToATRMode(ATRMode atrMode)
        {
            switch (atrMode)
            {
                case ATRMode.ClosestPoint: return TPSMeasDataC.ATRModeEnumT.ClosestPoint;
                case ATRMode.HighestPoint: return TPSMeasDataC.ATRModeEnumT.HighestPoint;
                default: return
                               atrMode == ATRMode.MostProminentPoint
                                   ? TPSMeasDataC.ATRModeEnumT.MostProminentPoint
                                   : TPSMeasDataC.ATRModeEnumT.ClosestPoint;
            }
        }

        /// <summary>
        /// FaceI, FaceII and PropertyFaceContained map by name; any other value, including one
        /// meaning no face, gives NoFace.
        /// </summary>
        internal static TPSMeasDataC.FaceKindT ToFaceKind(FaceKind faceKind)
        {
            switch (faceKind)
            {
                default: return TPSMeasDataC.FaceKindT.NoFace;
                case FaceKind.FaceI: return TPSMeasDataC.FaceKindT.FaceI;
                case FaceKind.FaceII: return TPSMeasDataC.FaceKindT.FaceII;
                case FaceKind.PropertyFaceContained: return TPSMeasDataC.FaceKindT.PropertyFaceContained;
            }
        }

        /// <summary>
        /// Writes correction values into native correction data; returns false only for a null
        /// correction, and NaN fields are skipped so the native struct keeps its prior values for
        /// them.
        /// </summary>
        internal static unsafe bool ToTPSCorrectionData(ITPSCorrection tpsCorrection, TPSCorrectionDataC* sdiTPSCorrectionData)
        {
            if (tpsCorrection == null)
            {
                return false;
            }

            DateTime dateTime = tpsCorrection.Created;
            // The creation time is stored as a Modified Julian Date in ValueI, like the setup
            // timestamp in ToTPSSetupData.
            Module1.SetCorrectionValueI(sdiTPSCorrectionData, UnitConversion.DateTimeToModifiedJulianDate(dateTime));

            if (!double.IsNaN(tpsCorrection.ReferenceRadius))
            {
                Module1.SetCorrectionValueH(sdiTPSCorrectionData, tpsCorrection.ReferenceRadius);
            }

            if (!double.IsNaN(tpsCorrection.OffsetCentralMeridian))
            {
                Module1.SetCorrectionValueG(sdiTPSCorrectionData, tpsCorrection.OffsetCentralMeridian);
            }

            if (!double.IsNaN(tpsCorrection.OffsetCentralMeridian))
            {
                Module1.SetCorrectionValueG(sdiTPSCorrectionData, tpsCorrection.OffsetCentralMeridian);
            }

            if (!double.IsNaN(tpsCorrection.ScaleFactorCentralMeridian))
            {
                Module1.SetCorrectionValueF(sdiTPSCorrectionData, tpsCorrection.ScaleFactorCentralMeridian);
            }

            if (!double.IsNaN(tpsCorrection.DryTemperature))
            {
                // The ToTemperatureInUnit extension converts to Kelvin before storing; e.g. a dry
                // temperature of 20 is expected to become 293.15.
                var value = tpsCorrection.DryTemperature;

                // Convert the Celsius unit to Kelvin.
                Module1.SetCorrectionValueE(sdiTPSCorrectionData, value.ToTemperatureInUnit(TemperatureUnit.Kelvin));
            }

            if (!double.IsNaN(tpsCorrection.WetTemperature))
            {
                var value = tpsCorrection.WetTemperature;

                // Convert the Celsius unit to Kelvin.
                Module1.SetCorrectionValueD(sdiTPSCorrectionData, value.ToTemperatureInUnit(TemperatureUnit.Kelvin));
            }

            if (!double.IsNaN(tpsCorrection.Pressure))
            {
                // The ToPressureInUnit extension converts to Pascal; e.g. 1013.25 expected as
                // millibar becomes 101325.
                double value = tpsCorrection.Pressure;

                // Convert the Millibar unit to Pascal.
                Module1.SetCorrectionValueC(sdiTPSCorrectionData, value.ToPressureInUnit(PressureUnit.Pascal));
            }

            if (!double.IsNaN(tpsCorrection.RefractionCoefficient))
            {
                Module1.SetCorrectionValueB(sdiTPSCorrectionData, tpsCorrection.RefractionCoefficient);
            }

            if (!double.IsNaN(tpsCorrection.AtmosphericPPM))
            {
                // The atmospheric ppm is narrowed to float before storing, unlike the
                // double-valued fields above.
                Module1.SetCorrectionValueA(sdiTPSCorrectionData, (float)tpsCorrection.AtmosphericPPM);
            }

            return true;
        }

        /// <summary>
        /// Only Equal and EqualPointWeights are distinguished; any other kind falls back to Equal.
        /// </summary>
        internal static HeightWeightingMethodT ToHeightWeightingMethod(FreeStationHeightWeightingKind heightWeightingMethod)
        {
            switch (heightWeightingMethod)
            {
                case FreeStationHeightWeightingKind.Equal:
                    return HeightWeightingMethodT.Equal;
                case FreeStationHeightWeightingKind.EqualPointWeights:
                    return HeightWeightingMethodT.EqualPointWeights;
                default:
                    return HeightWeightingMethodT.Equal;
            }
        }

        /// <summary>
        /// Standard and NormalizedLengthIndependent map by name; anything else falls back to
        /// Standard.
        /// </summary>
        internal static WeightingMethodT ToWeightingMethod(FreeStationSolutionKind solutionKind)
        {
            switch (solutionKind)
            {
                case FreeStationSolutionKind.Standard:
                    return WeightingMethodT.Standard;
                case FreeStationSolutionKind.NormalizedLengthIndependent:
                    return WeightingMethodT.NormalizedLengthIndependent;
                default:
                    return WeightingMethodT.Standard;
            }
        }
        /// <summary>
        /// Builds native free-station flags from managed options; `new CalcFreeStationT()` starts
        /// at the enum's zero value and each option adds its flag, or CalcFreeStationDefault when
        /// absent.
        /// </summary>
        internal static CalcFreeStationT ToFreeStationCalculationMethod(SetupCalculationOptions options, TPSSetupMethod tpsSetupMethod)
        {
            CalcFreeStationT calcFreeStationKinds = new CalcFreeStationT();
            calcFreeStationKinds |= options.HasFlag(SetupCalculationOptions.OrientationWeightingEqual)
                         ? CalcFreeStationT.CalcFreeStationWeightingMethod
                         : CalcFreeStationT.CalcFreeStationDefault;
            calcFreeStationKinds |= options.HasFlag(SetupCalculationOptions.WithStationAccuracy) ? CalcFreeStationT.CalcFreeStationIncludeCenteringAccy : CalcFreeStationT.CalcFreeStationDefault;

            // Whole-circle bearing is dropped for OrientationOnUnknownPoint even if requested;
            // e.g. WithStationAccuracy|WholeCircleBearing with that method gives only the
            // centering-accuracy flag plus CalcFreeStationDefault.
            if (tpsSetupMethod != TPSSetupMethod.OrientationOnUnknownPoint && options.HasFlag(SetupCalculationOptions.WholeCircleBearing))
            {
                calcFreeStationKinds |= CalcFreeStationT.CalcFreeStationWholeCircleBearing;
            }

            if (options.HasFlag(SetupCalculationOptions.PpmAccessory))
            {
                calcFreeStationKinds |= CalcFreeStationT.CalcPPMFreeStation;
            }

            return calcFreeStationKinds;
        }

        /// <summary>
        /// Fixed flag set per setup method without reading options; OnKnownStation and unlisted
        /// methods take the default branch, which includes centering accuracy, weighting and ppm.
        /// </summary>
        internal static CalcFreeStationT ToFreeStationCalculationMethod(TPSSetupMethod tpsSetupMethod)
        {
            switch (tpsSetupMethod)
            {
                case TPSSetupMethod.FreeStationWithHeight:
                    return CalcFreeStationT.CalcFreeStationDefault | CalcFreeStationT.CalcFreeStationIncludeCenteringAccy;
                case TPSSetupMethod.FreeStationOrientation:
                case TPSSetupMethod.FreeStationOrientationOld:
                    return CalcFreeStationT.CalcFreeStationDefault | CalcFreeStationT.CalcFreeStationIncludeCenteringAccy;
                case TPSSetupMethod.HeightDetermination:
                case TPSSetupMethod.OrientationOnUnknownPoint:
                    return CalcFreeStationT.CalcFreeStationDefault | CalcFreeStationT.CalcFreeStationIncludeCenteringAccy | CalcFreeStationT.CalcFreeStationWholeCircleBearing
                        | CalcFreeStationT.CalcFreeStationWeightingMethod | CalcFreeStationT.CalcPPMFreeStation;
                case TPSSetupMethod.TransferFreeStationSolution:
                    return CalcFreeStationT.CalcFreeStationDefault | CalcFreeStationT.CalcFreeStationWholeCircleBearing;
                case TPSSetupMethod.FreeStation:
                    return CalcFreeStationT.CalcFreeStationDefault | CalcFreeStationT.CalcFreeStationWeightingMethod | CalcFreeStationT.CalcFreeStationIncludeCenteringAccy
                        | CalcFreeStationT.CalcFreeStationWholeCircleBearing;
                default:
                    return CalcFreeStationT.CalcFreeStationDefault | CalcFreeStationT.CalcFreeStationIncludeCenteringAccy | CalcFreeStationT.CalcFreeStationWeightingMethod
                        | CalcFreeStationT.CalcPPMFreeStation;
            }
        }

        /// <summary>
        /// Default options per setup method; OnKnownStation and unlisted methods get None. Passing
        /// these back through the options overload need not reproduce the method-only flags, e.g.
        /// OrientationOnUnknownPoint loses whole-circle bearing there.
        /// </summary>
        internal static SetupCalculationOptions ToSetupComputationParameters(TPSSetupMethod tpsSetupMethod)
        {
            switch (tpsSetupMethod)
            {
                case TPSSetupMethod.FreeStationWithHeight:
                    return SetupCalculationOptions.WithStationAccuracy;
                case TPSSetupMethod.FreeStationOrientation:
                case TPSSetupMethod.FreeStationOrientationOld:
                    return SetupCalculationOptions.WithStationAccuracy;
                case TPSSetupMethod.HeightDetermination:
                case TPSSetupMethod.OrientationOnUnknownPoint:
                    return SetupCalculationOptions.PpmAccessory | SetupCalculationOptions.WithStationAccuracy
                        | SetupCalculationOptions.WholeCircleBearing | SetupCalculationOptions.OrientationWeightingEqual;
                case TPSSetupMethod.OnKnownStation:
                    return SetupCalculationOptions.None;
                case TPSSetupMethod.TransferFreeStationSolution:
                    return SetupCalculationOptions.WholeCircleBearing;
                case TPSSetupMethod.FreeStation:
                    return SetupCalculationOptions.OrientationWeightingEqual | SetupCalculationOptions.WithStationAccuracy
                        | SetupCalculationOptions.WholeCircleBearing;
                default:
                    return SetupCalculationOptions.None;
            }
        }
        /// <summary>
        /// Wraps the ToPressureInUnit extension as a plain static call; the unit argument is passed
        /// through unchanged.
        /// </summary>
        internal static double ToPressureInUnit(double value, PressureUnit pressureUnit)
        {
            return value.ToPressureInUnit(pressureUnit);
        }

        /// <summary>
        /// Static wrapper over the ToTemperatureInUnit extension, with the same pass-through
        /// behaviour as the pressure wrapper.
        /// </summary>
        internal static double ToTemperatureInUnit(double value, TemperatureUnit temperatureUnit)
        {
            return value.ToTemperatureInUnit(temperatureUnit);
        }

        /// <summary>
        /// Merges native automatic-averaging and result bit fields into one managed status; e.g.
        /// automatic bits NorthSouth|Height plus result bit Mean give NorthSouth|Height|HasMean.
        /// </summary>
        internal static AveragingStatus ToAveragingStatus(uint averagingAutomaticT, uint averagingResultT)
        {
            AveragingStatus result = AveragingStatus.None;

            result |= (averagingAutomaticT & (uint)AveragingAutomatic.NorthSouth) > 0 ? AveragingStatus.NorthSouth : AveragingStatus.None;
            result |= (averagingAutomaticT & (uint)AveragingAutomatic.EastWest) > 0 ? AveragingStatus.EastWest : AveragingStatus.None;
            result |= (averagingAutomaticT & (uint)AveragingAutomatic.Height) > 0 ? AveragingStatus.Height : AveragingStatus.None;

            result |= (averagingResultT & (uint)AveragingResult.Easting) > 0 ? AveragingStatus.HasEasting : AveragingStatus.None;
            result |= (averagingResultT & (uint)AveragingResult.Northing) > 0 ? AveragingStatus.HasNorthing : AveragingStatus.None;
            result |= (averagingResultT & (uint)AveragingResult.Height) > 0 ? AveragingStatus.HasHeight : AveragingStatus.None;
            result |= (averagingResultT & (uint)AveragingResult.Mean) > 0 ? AveragingStatus.HasMean : AveragingStatus.None;

            return result;
        }

        /// <summary>
        /// Manual use wins over everything else; otherwise both NorthSouth and Height together, or
        /// the Automatic flag, give Automatic, and a single component such as NorthSouth alone
        /// gives Deselected.
        /// </summary>
        internal static ushort ToAveragingStatus(AveragingUsage averagingUsage)
        {
            if ((averagingUsage & AveragingUsage.Manually) != 0)
            {
                return (ushort)GeoDtmC.AveragingStatusT.Manually;
            }

            bool averageAutomatic = ((averagingUsage & (AveragingUsage.NorthSouth | AveragingUsage.Height)) == (AveragingUsage.NorthSouth | AveragingUsage.Height)) || (averagingUsage & AveragingUsage.Automatic) != 0;

            if (averageAutomatic)
            {
                return (ushort)GeoDtmC.AveragingStatusT.Automatic;
            }

            return (ushort)GeoDtmC.AveragingStatusT.Deselected;
        }

        /// <summary>
        /// NorthSouth is set if the status has it or the usage has both NorthSouth and Height;
        /// EastWest and Height come only from the status. E.g. status Height with usage
        /// NorthSouth|Height yields NorthSouth|Height.
        /// </summary>
        internal static uint ToAveragingAutomatic(AveragingStatus AveragingStatus, AveragingUsage averagingUsage)
        {
            uint result = 0;

            if ((AveragingStatus & AveragingStatus.NorthSouth) != 0 || (averagingUsage & (AveragingUsage.NorthSouth | AveragingUsage.Height)) == (AveragingUsage.NorthSouth | AveragingUsage.Height))
            {
                result = (uint)AveragingAutomatic.NorthSouth;
            }

            result |= (AveragingStatus & AveragingStatus.EastWest) != 0 ? (uint)AveragingAutomatic.EastWest : 0;
            result |= (AveragingStatus & AveragingStatus.Height) != 0 ? (uint)AveragingAutomatic.Height : 0;

            return result;
        }

        /// <summary>
        /// Copies each Has* status bit to its native result bit; statuses with no Has* bit give 0.
        /// </summary>
        internal static uint ToAveragingResult(AveragingStatus averagingStatus)
        {
            uint result = 0;

            result |= (averagingStatus & AveragingStatus.HasEasting) != 0 ? (uint)AveragingResult.Easting : 0;
            result |= (averagingStatus & AveragingStatus.HasMean) != 0 ? (uint)AveragingResult.Mean : 0;
            result |= (averagingStatus & AveragingStatus.HasNorthing) != 0 ? (uint)AveragingResult.Northing : 0;
            result |= (averagingStatus & AveragingStatus.HasHeight) != 0 ? (uint)AveragingResult.Height : 0;

            return result;
        }

        /// <summary>
        /// Level-measured roles always gain NorthSouth, and GNSS-measured roles gain Height only if
        /// NorthSouth is already requested; the level check runs first and returns immediately.
        /// </summary>
        internal static AveragingUsage ToAveragingUsage(AveragingUsage averagingUsage, PointRole pointRole)
        {
            if (pointRole.IsLevelMeasured())
            {
                return averagingUsage | AveragingUsage.NorthSouth;
            }

            if (pointRole.IsGnssMeasured() && (averagingUsage & AveragingUsage.NorthSouth) != 0)
            {
                return averagingUsage | AveragingUsage.Height;
            }

            return averagingUsage;
        }

        /// <summary>
        /// A native status with the Manually bit returns Manually even if the Automatic bit is also
        /// set; otherwise Automatic or None.
        /// </summary>
        internal static AveragingUsage ToAveragingUsage(ushort averagingStatusT)
        {
            if ((ushort)(averagingStatusT & (ushort)GeoDtmC.AveragingStatusT.Manually) > 0)
            {
                return AveragingUsage.Manually;
            }

            return ((ushort) (averagingStatusT & (ushort)GeoDtmC.AveragingStatusT.Automatic) != 0)
                        ? AveragingUsage.Automatic
                        : AveragingUsage.None;
        }

        /// <summary>
        /// Each listed distance kind maps by name; unlisted kinds fall back to OrigHorzDist.
        /// </summary>
        internal static DistanceKindT ToDistanceKind(CogoDistanceKind cogoDistanceKind)
        {
            switch (cogoDistanceKind)
            {
                case CogoDistanceKind.OrigHorzDist:
                    return DistanceKindT.OrigHorzDist;
                case CogoDistanceKind.VertDist:
                    return DistanceKindT.VertDist;
                case CogoDistanceKind.SlopeDist:
                    return DistanceKindT.SlopeDist;
                case CogoDistanceKind.HorzChord:
                    return DistanceKindT.HorzChord;
                case CogoDistanceKind.Ellipsoidal:
                    return DistanceKindT.Ellipsoidal;
                default:
                    return DistanceKindT.OrigHorzDist;
            }
        }

        /// <summary>
        /// Wraps each technical point in a DataSourcedPosition, in list order; an empty list gives
        /// an empty array, and a null list throws when Count is read.
        /// </summary>
        internal static DataSourcedPosition[] ToDataSourcePosition(IList<ITechnicalPoint> technicalPoints)
        {
            int i;
            DataSourcedPosition[] array = new DataSourcedPosition[technicalPoints.Count];
            for (i = 0; i < technicalPoints.Count; i++)
            {
                array[i] = new DataSourcedPosition(technicalPoints[i]);
            }

            return array;
        }

        /// <summary>
        /// Rescales the cofactor matrix so the mean error becomes 1 while MeanError² × Q stays the
        /// same; e.g. mean error 2 and Q11 0.5 become 1 and 2. Null or read-only qualities are left
        /// unchanged.
        /// </summary>
        internal static void NormalizeQuality(IQuality coordQuality)
        {
            if (coordQuality != null && !coordQuality.IsReadOnlyNoThrow())
            {
                // The factor is taken before MeanError is reset; a NaN mean error makes every Q
                // entry NaN.
                double factor = coordQuality.MeanError * coordQuality.MeanError;

                coordQuality.MeanError = 1.0;
                coordQuality.Q11 *= factor;
                coordQuality.Q12 *= factor;
                coordQuality.Q13 *= factor;
                coordQuality.Q22 *= factor;
                coordQuality.Q23 *= factor;
                coordQuality.Q33 *= factor;
            }
        }
    }
}
