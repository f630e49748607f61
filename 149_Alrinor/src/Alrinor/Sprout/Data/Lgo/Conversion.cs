/*
 * Translates raw values from LGO project records into Sprout's domain types: integer and byte
 * codes, bit fields, modified Julian dates, packed version words and native baseline pointers
 * become times, point roles, colours, stroke and shading patterns, GNSS, TPS, levelling and
 * coordinate-system settings. Nearly every method is a standalone mapping that casts the raw
 * number to an LGO enum and switches on it. For codes it does not list, it returns a neutral
 * fallback such as None, Undefined, Unknown, an empty string or zero. The time helpers chain
 * together: the double overload of ToDateTimeFromGPS goes through ToGPSTime, and invalid input
 * becomes null and then DateTime.MinValue rather than an exception. The only shared state is the
 * static logger, so the methods need no particular call order.
 */
using Alrinor.Sprout.Data.Imaging.Import;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;

namespace Alrinor.Sprout.Data.Lgo {
    internal static partial class Conversion {
        /// <summary>
        /// Class-wide NLog logger; ToPointRole writes to it when a point class code has no mapping.
        /// </summary>
        internal static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Convert a mjd (GPS-Time) value from LGO to a .NET DateTime object
        /// </summary>
        /// <param name="gpsTime">Mjd (GPS-Time) value</param>
        /// <returns>Resulting converted .NET DateTime</returns>
        internal static DateTime ToDateTimeFromGPS(GPSTime gpsTime) {
            // A null GPSTime gives DateTime.MinValue, so callers can test for that marker of "no
            // time" instead of catching an exception.
            return gpsTime != null ? gpsTime.ToDateTime() : DateTime.MinValue;
        }

        /// <summary>
        /// Convert a mjd (GPS-Time) value from LGO to a .NET DateTime object
        /// </summary>
        /// <param name="mjdGpsTime">Mjd (GPS-Time) value</param>
        /// <returns>Resulting converted .NET DateTime</returns>
        internal static DateTime ToDateTimeFromGPS(double mjdGpsTime) {
            // ToGPSTime returns null for values at or below zero, for values whose conversion
            // throws and for results with a GPS week of zero or less, so all of those end up as
            // DateTime.MinValue below.
            GPSTime gpsTime = ToGPSTime(mjdGpsTime);

            return gpsTime != null ? gpsTime.ToDateTime() : DateTime.MinValue;
        }

        /// <summary>
        /// Convert an UTC time as a Julien Day value to a .NET DateTime object
        /// </summary>
        /// <param name="mjdUtcTime">UTC value as Julien Day</param>
        /// <returns>Resulting converted .NET DateTime</returns>
        internal static DateTime ToDateTimeFromUTC(double mjdUtcTime) {
            // The MJD is first read as a UTC instant and then shifted to the machine's local time
            // zone. The returned value therefore has DateTimeKind.Local and depends on the time
            // zone the program runs in. Zero or negative input is handed to the converter as is,
            // with no check beforehand.
            DateTime utcTime = Alrinor.Sprout.Math.Units.Conversion.ModifiedJulianDateToDateTime(mjdUtcTime, DateTimeKind.Utc);
            return utcTime.ToLocalTime();
        }

        /// <summary>
        /// Extracting the last change time stamp from the file system
        /// </summary>
        /// <param name="path">File path of the file, from which a change time stamp should be extracted.</param>
        /// <returns>Time stamp from file system.</returns>
        internal static DateTime ToDateTimeFromLocalTime(String path) {
            // An empty path, or one that does not name an existing file, returns
            // DateTime.MinValue, the same marker of "no time" the GPS helpers use.
            if(!String.IsNullOrEmpty(path) && 
                File.Exists(path)) {
                // Both stamps are read from the same FileInfo and are expressed in local time.
                FileInfo fileInfo = new FileInfo(path);
                DateTime lastChangeTimeStamp = fileInfo.LastWriteTime;
                // The branch keeps the earlier of the two stamps: a creation time later than the
                // write time yields the write time, otherwise the creation time is taken. For
                // example, creation 10:00 and write 09:00 give 09:00, while creation 08:00 and
                // write 09:00 give 08:00.
                if(fileInfo.CreationTime > lastChangeTimeStamp) {
                    lastChangeTimeStamp = fileInfo.LastWriteTime;
                } else {
                    lastChangeTimeStamp = fileInfo.CreationTime;
                }
                return lastChangeTimeStamp;
            }
            return DateTime.MinValue;
        }

        internal static GPSTime ToGPSTime(DateTime dateTime) {
            // DateTime.MinValue has zero ticks, so the marker of "no time" from the converters
            // above is rejected here and gives null rather than a GPS time near year 1.
            if(dateTime.Ticks > 0) {
                // Any exception from the GPSTime constructor is swallowed and turned into null. A
                // result whose GPSWeek is zero or negative is also discarded, so week 0 never
                // comes back as a valid time.
                try {
                    GPSTime result = new GPSTime(dateTime);
                    return result.GPSWeek > 0 ? result : null;
                } catch { }
            }
            return null;
        }

        internal static GPSTime ToGPSTime(double mjdGpsTime) {
            // Double.Epsilon is the smallest positive double, so this rejects zero and negatives.
            // It also rejects NaN, because a comparison with NaN is false. An MJD field left at 0
            // therefore maps to null.
            if(mjdGpsTime > Double.Epsilon) {
                try {
                    // Same contract as the DateTime overload: conversion failures are swallowed
                    // and non-positive GPS weeks are discarded, leaving null as the single failure
                    // signal.
                    GPSTime result = Alrinor.Sprout.Math.Units.Conversion.ModifiedJulianDateToGPSTime(mjdGpsTime, 0);
                    return result.GPSWeek > 0 ? result : null;
                } catch { }
            }
            return null;
        }

        internal static unsafe TechnicalPointFlags ToTechnicalPointFlags(DB_POINT* dbPoint) {
            return TechnicalPointFlags.Undefined;
        }

        /// <summary>
        /// Derives a role in two steps: the point class gives a base role through the one-argument
        /// overload, and the sub-class may then refine it. Most refinements fire only when the base
        /// is exactly the role they expect, so a sub-class paired with another class leaves the
        /// class role untouched. For example, class TOPOGRAPHIC with sub-class CHECK becomes Check,
        /// but class LEVELING with CHECK stays ElevationMonument. Sub-class codes not listed keep
        /// the base role.
        /// </summary>
        internal static PointRole ToPointRole(int pointClass, int pointSubClass) {
            PointRole result = ToPointRole(pointClass);
            switch((enmLgoPointSubClass)pointSubClass) {
                // BACKGROUND, FOREGROUND and MEASURED_HELP refine only TopographicMonument, the
                // role the UNDEFINED point class maps to. The later cases instead refine
                // TopographicFeature, which comes from the TOPOGRAPHIC class.
                case enmLgoPointSubClass.BACKGROUND: {
                        if(result == PointRole.TopographicMonument) {
                            result = PointRole.BackgroundFeature;
                        }
                        break;
                    }
                case enmLgoPointSubClass.FOREGROUND: {
                        if(result == PointRole.TopographicMonument) {
                            result = PointRole.ForegroundFeature;
                        }
                        break;
                    }
                case enmLgoPointSubClass.MEASURED_HELP: {
                        if(result == PointRole.TopographicMonument) {
                            result = PointRole.TopographicCorrection;
                        }
                        break;
                    }
                case enmLgoPointSubClass.AUXILIARY: {
                        if(result == PointRole.TopographicFeature) {
                            result = PointRole.Control;
                        }
                        break;
                    }
                // CHECK and INTEGRITY share one branch, so both produce Check and cannot be told
                // apart afterwards.
                case enmLgoPointSubClass.CHECK:
                case enmLgoPointSubClass.INTEGRITY: {
                        if(result == PointRole.TopographicFeature) {
                            result = PointRole.Check;
                        }
                        break;
                    }
                case enmLgoPointSubClass.REFERENCE: {
                        if(result == PointRole.TopographicFeature) {
                            result = PointRole.Reference;
                        }
                        break;
                    }
                // NEW overrides without any condition on the base role: every class ends up as
                // Acquisition, including one that mapped to Undefined.
                case enmLgoPointSubClass.NEW: {
                        result = PointRole.Acquisition;
                        break;
                    }
                // The break keeps whatever role the point class produced.
                case enmLgoPointSubClass.TIE_IN: {
                        // no role for a tie in point
                        break;
                    }
                case enmLgoPointSubClass.NETWORK: {
                        if(result == PointRole.TopographicFeature) {
                            result = PointRole.Acquisition;
                        }
                        break;
                    }
                case enmLgoPointSubClass.FIXED_POS: {
                        if(result == PointRole.TopographicFeature) {
                            result = PointRole.Fix;
                        }
                        break;
                    }
                case enmLgoPointSubClass.SLOPE_DIST_REDUCTION: {
                        if(result == PointRole.TopographicFeature) {
                            result = PointRole.Derived;
                        }
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Every listed class returns its role directly. An unknown code is logged as an error and
        /// yields PointRole.Undefined instead of throwing. LOCAL shares the Acquisition role with
        /// the NEW and NETWORK sub-classes of the two-argument overload.
        /// </summary>
        internal static PointRole ToPointRole(int pointClass) {
            switch((enmLgoPointClass)pointClass) {
                case enmLgoPointClass.TOPOGRAPHIC: {
                        return PointRole.TopographicFeature;
                    }
                case enmLgoPointClass.HEIGHTING: {
                        return PointRole.Heighting;
                    }
                case enmLgoPointClass.HELMERT: {
                        return PointRole.Helmert;
                    }
                case enmLgoPointClass.LAYOUT: {
                        return PointRole.Layout;
                    }
                case enmLgoPointClass.LEVELING: {
                        return PointRole.ElevationMonument;
                    }
                case enmLgoPointClass.LOCAL: {
                        return PointRole.Acquisition;
                    }
                case enmLgoPointClass.TRAFO: {
                        return PointRole.ControlMonument;
                    }
                // UNDEFINED maps to TopographicMonument, the base role that the BACKGROUND,
                // FOREGROUND and MEASURED_HELP sub-classes refine in the two-argument overload.
                case enmLgoPointClass.UNDEFINED: {
                        return PointRole.TopographicMonument;
                    }
                default: {
                        Logger.Error("Unsupported point class");
                        return PointRole.Undefined;
                    }
            }
        }

        /// <summary>
        /// The top byte decides the layout. A value with non-zero alpha bits, e.g. 0x80FF0000, goes
        /// to FromArgb, while one such as 0x00FF0000 goes to FromRgb.
        /// </summary>
        internal static Color ToColor(uint lineColor) {
            if((lineColor & 0xFF000000) != 0) {
                // parameter ist a ARGB-color
                return Color.FromArgb(lineColor);
            } else {
                // parameter ist a RGB-color
                return Color.FromRgb(lineColor);
            }
        }

        /// <summary>
        /// Turns an LGO line style into a stroke pattern value. Solid and every unlisted style both
        /// give 0, so a caller cannot tell an unknown style from a solid line.
        /// ToDisplayStrokePattern returns the same value for every input, so a change to one table
        /// needs the same change in the other.
        /// </summary>
        internal static int ToGeometryStrokePattern(int lineStyle) {
            switch((enmLgoPointLineStyle)lineStyle) {
                case enmLgoPointLineStyle.Solid: return 0;
                case enmLgoPointLineStyle.Dotted: return 0xF0F0;
                case enmLgoPointLineStyle.Dashed: return 0xAAAA;
                case enmLgoPointLineStyle.LongDashed: return 0xF2F2;
                case enmLgoPointLineStyle.DashDotted: return 0xFAFA;
            }
            return 0;
        }

        /// <summary>
        /// Any style outside the seven listed gives ShadingPattern.None. ToDisplayShadingPattern
        /// holds the identical table and has to be kept in step with this one.
        /// </summary>
        internal static ShadingPattern ToGeometryShadingPattern(int shadingStyle) {
            switch((enmLgoPointShadingStyle)shadingStyle) {
                case enmLgoPointShadingStyle.Parallel0: return ShadingPattern.Parallel0;   // ---
                case enmLgoPointShadingStyle.Parallel90: return ShadingPattern.Parallel90;  // |||
                case enmLgoPointShadingStyle.Parallel45: return ShadingPattern.Parallel45;  // ///
                case enmLgoPointShadingStyle.Parallel135: return ShadingPattern.Parallel135; // \\\
                case enmLgoPointShadingStyle.Grid0_90: return ShadingPattern.Grid0_90;    // +++
                case enmLgoPointShadingStyle.Grid45_135: return ShadingPattern.Grid45_135;   // xxx
                case enmLgoPointShadingStyle.Polygon: return ShadingPattern.Polygon;
            }
            return ShadingPattern.None;
        }

        /// <summary>
        /// Creates the baseline object and passes it to the two-argument ToGNSSMeasurement overload
        /// to be filled from the native record, so baselines and plain measurements share one
        /// filling routine. The pointer has to reference a valid _BASELINE for the duration of the
        /// call.
        /// </summary>
        internal static unsafe GNSSBaseline ToGNSSBaseline(_BASELINE* baseline) {
            GNSSBaseline result = new GNSSBaseline();
            ToGNSSMeasurement(baseline, result);
            return result;
        }

        /// <summary>
        /// Same filling path as ToGNSSBaseline, but the created and returned object is a plain
        /// GNSSMeasurement.
        /// </summary>
        internal static unsafe GNSSMeasurement ToGNSSMeasurement(_BASELINE* baseline) {
            GNSSMeasurement result = new GNSSMeasurement();
            ToGNSSMeasurement(baseline, result);
            return result;
        }

        /// <summary>
        /// Codes outside the five listed network types give NetworkCorrectionKind.None.
        /// </summary>
        internal static NetworkCorrectionKind ToNetworkCorrectionKind(byte networkType) {
            switch((enmLgoGNSSConferenceType)networkType) {
                case enmLgoGNSSConferenceType.CONTRINET: {
                        return NetworkCorrectionKind.CONTRINET;
                    }
                case enmLgoGNSSConferenceType.VIRTUAL: {
                        return NetworkCorrectionKind.Virtual;
                    }
                case enmLgoGNSSConferenceType.External: {
                        return NetworkCorrectionKind.External;
                    }
                case enmLgoGNSSConferenceType.Unify: {
                        return NetworkCorrectionKind.Unify;
                    }
                case enmLgoGNSSConferenceType.GEONET: {
                        return NetworkCorrectionKind.GEONET;
                    }
                default: {
                        return NetworkCorrectionKind.None;
                    }
            }
        }

        /// <summary>
        /// Unlisted stream formats give CorrectionMessageFormat.Undefined. The CMR, CMR+ and plain
        /// GPS CMR variants stay separate values, as do the three RTCM 3.x versions.
        /// </summary>
        internal static CorrectionMessageFormat ToCorrectionMessageFormat(byte format) {
            switch((enmLgoGNSSCorrectionStreamFormat)format) {
                case enmLgoGNSSCorrectionStreamFormat.CMR: {
                        return CorrectionMessageFormat.CMR;
                    }
                case enmLgoGNSSCorrectionStreamFormat.CMRplus: {
                        return CorrectionMessageFormat.CMRPlus;
                    }
                case enmLgoGNSSCorrectionStreamFormat.CMR_GPS_PLAIN: {
                        return CorrectionMessageFormat.CMRGPS_PLAIN;
                    }
                case enmLgoGNSSCorrectionStreamFormat.RTCM21: {
                        return CorrectionMessageFormat.RTCM21;
                    }
                case enmLgoGNSSCorrectionStreamFormat.RTCM30: {
                        return CorrectionMessageFormat.RTCM30;
                    }
                case enmLgoGNSSCorrectionStreamFormat.RTCM31: {
                        return CorrectionMessageFormat.RTCM31;
                    }
                case enmLgoGNSSCorrectionStreamFormat.RTCM32: {
                        return CorrectionMessageFormat.RTCM32;
                    }
                case enmLgoGNSSCorrectionStreamFormat.RTCM_WITH_PPS: {
                        return CorrectionMessageFormat.RTCMwithPPS;
                    }
                case enmLgoGNSSCorrectionStreamFormat.ATOM: {
                        return CorrectionMessageFormat.ATOM;
                    }
            }
            return CorrectionMessageFormat.Undefined;
        }

        /// <summary>
        /// Both satellite counts are copied unchanged, and no relation between them is checked.
        /// </summary>
        internal static GNSSSvInfo ToGNSSSvInfo(byte svAvail, byte svUsed) {
            GNSSSvInfo result = new GNSSSvInfo();
            result.SvAvailableCount = svAvail;
            result.SvUsedCount = svUsed;
            return result;
        }

        /// <summary>
        /// The observation mode is only part of the point flag word. The word is ANDed with the
        /// Mask member first, so other bits do not change the result. A masked value that is not
        /// one of the six modes gives OccupationMode.Unknown.
        /// </summary>
        internal static OccupationMode ToOccupationMode(ushort pointFlag) {
            switch((enmLgoGNSSObservationMask)(pointFlag & (ushort)enmLgoGNSSObservationMask.Mask)) {
                case enmLgoGNSSObservationMask.Static: {
                        return OccupationMode.Static;
                    }
                case enmLgoGNSSObservationMask.Kinematic: {
                        return OccupationMode.Kinematic;
                    }
                case enmLgoGNSSObservationMask.STOP_AND_GO: {
                        return OccupationMode.StopAndGo;
                    }
                case enmLgoGNSSObservationMask.RTK: {
                        return OccupationMode.RTK;
                    }
                case enmLgoGNSSObservationMask.CONTINUOUS: {
                        return OccupationMode.Continuous;
                    }
                case enmLgoGNSSObservationMask.NAVIGATED: {
                        return OccupationMode.Navigated;
                    }
            }
            return OccupationMode.Unknown;
        }

        /// <summary>
        /// Returns the Name of the matching predefined TPSReflector, not the reflector object
        /// itself. USER_MODE maps to the MPR122 reflector, and an unknown code gives String.Empty,
        /// which is the value for no match.
        /// </summary>
        internal static String ToReflectorName(byte reflectorKind) {
            switch((enmLgoProjDbReflector)reflectorKind) {
                case enmLgoProjDbReflector.REFLESS_MODE: {
                        return TPSReflector.Reflectorless.Name;
                    }
                case enmLgoProjDbReflector.CIRCPR_MODE: {
                        return TPSReflector.AlrinorCircPrism.Name;
                    }
                case enmLgoProjDbReflector.CIRCPR360_MODE: {
                        return TPSReflector.Alrinor360Prism.Name;
                    }
                case enmLgoProjDbReflector.TRPL_MODE: {
                        return TPSReflector.AlrinorMiniPrism.Name;
                    }
                case enmLgoProjDbReflector.MINI_MODE: {
                        return TPSReflector.AlrinorMini0.Name;
                    }
                case enmLgoProjDbReflector.MINI360_MODE: {
                        return TPSReflector.AlrinorMini360.Name;
                    }
                case enmLgoProjDbReflector.TAPE_MODE: {
                        return TPSReflector.AlrinorReflTape.Name;
                    }
                case enmLgoProjDbReflector.TARGET_MODE: {
                        return TPSReflector.AlrinorHDSTarget.Name;
                    }
                case enmLgoProjDbReflector.USER_MODE: {
                        return TPSReflector.MPR122.Name;
                    }
                default: {
                        return String.Empty;
                    }
            }
        }

        /// <summary>
        /// The application type is read as an LgoExe.KbsIds setup-standpoint id. Any id other than
        /// the six listed yields TPSSetupMethod.Unknown.
        /// </summary>
        internal static TPSSetupMethod ToTPSSetupMethod(int applType) {
            switch((LgoExe.KbsIds)applType) {
                case LgoExe.KbsIds.I_KBS_APPL_SETUP_STANDPOINT_KNOWN: {
                        return TPSSetupMethod.KnownStation;
                    }
                case LgoExe.KbsIds.I_KBS_APPL_SETUP_STANDPOINT_FREE: {
                        return TPSSetupMethod.FreeStation;
                    }
                case LgoExe.KbsIds.I_KBS_APPL_SETUP_STANDPOINT_BRINGMEIN: {
                        return TPSSetupMethod.KnownDeltaStation;
                    }
                case LgoExe.KbsIds.I_KBS_APPL_SETUP_STANDPOINT_OHT: {
                        return TPSSetupMethod.SpatialIntersection;
                    }
                case LgoExe.KbsIds.I_KBS_APPL_SETUP_STANDPOINT_TRAVERSE: {
                        return TPSSetupMethod.Traverse;
                    }
                case LgoExe.KbsIds.I_KBS_APPL_SETUP_STANDPOINT_LOT: {
                        return TPSSetupMethod.ProjectionLOT;
                    }
            }
            return TPSSetupMethod.Unknown;
        }

        /// <summary>
        /// The nested target-usage enum is re-cast to enmLgoKbsOhtTargetUsage through its
        /// underlying value, so the two enums have to keep the same numbering. Any other value
        /// becomes Undefined.
        /// </summary>
        internal static FreeStationTargetUsage ToFreeStationTargetUsage(_TPSAPPLSETUP.KBS_OHT.eTargetUsage targetUsage) {
            switch((enmLgoKbsOhtTargetUsage)targetUsage) {
                case enmLgoKbsOhtTargetUsage.OHT_TARGET_DIRECTION: {
                        return FreeStationTargetUsage.TargetDirection;
                    }
                case enmLgoKbsOhtTargetUsage.OHT_TARGET_COORD: {
                        return FreeStationTargetUsage.TargetCoordinates;
                    }
                case enmLgoKbsOhtTargetUsage.OHT_TARGET_COORD_TO_KEEP: {
                        return FreeStationTargetUsage.TargetCoordinatesWhichShallBeKept;
                    }
            }
            return FreeStationTargetUsage.Undefined;
        }

        /// <summary>
        /// Merges two TPS measurements into one reduced measurement. Inputs that are already
        /// reduced are flattened into their underlying Measurements, so the result is never nested.
        /// For example, a reduced pair plus one raw measurement gives a list of three, in
        /// first-then-second order. If either argument is null, the method returns null without
        /// using the other one.
        /// </summary>
        internal static ITPSReducedMeasurement ToTPSReducedMeasurement(ITPSMeasurement first, ITPSMeasurement second) {
            if(first != null && second != null) {
                List<IMeasurement> measurements = new List<IMeasurement>();
                ITPSReducedMeasurement tpsReducedOne = first as ITPSReducedMeasurement;
                if(tpsReducedOne != null) {
                    measurements.AddRange(tpsReducedOne.Measurements);
                } else {
                    measurements.Add(first);
                }
                ITPSReducedMeasurement tpsReducedTwo = second as ITPSReducedMeasurement;
                if(tpsReducedTwo != null) {
                    measurements.AddRange(tpsReducedTwo.Measurements);
                } else {
                    measurements.Add(second);
                }
                // Because the inputs are flattened first, merging this result again with a further
                // measurement still hands one flat list of raw measurements to ReduceMeasurements.
                return TPSReducedNumerics.ReduceMeasurements(measurements);
            }
            return null;
        }

        /// <summary>
        /// An unlisted adjustment method falls back to None, the same value ADJUSTMENT_METHOD_NONE
        /// returns, so the two cannot be told apart afterwards. The three Helmert coordinate and
        /// distance variants map onto the HelmertPlus family.
        /// </summary>
        internal static TPSTraverseAdjustmentMethod ToTPSTraverseAdjustmentMethod(ProjDb._traverseprocparSETTINGS.eAdjustmentMethod adjustmentMethod) {
            switch(adjustmentMethod) {
                case ProjDb._traverseprocparSETTINGS.eAdjustmentMethod.ADJUSTMENT_METHOD_NONE: {
                        return TPSTraverseAdjustmentMethod.None;
                    }
                case ProjDb._traverseprocparSETTINGS.eAdjustmentMethod.ADJUSTMENT_METHOD_HELMERT: {
                        return TPSTraverseAdjustmentMethod.Helmert;
                    }
                case ProjDb._traverseprocparSETTINGS.eAdjustmentMethod.ADJUSTMENT_METHOD_LEASTSQUARES: {
                        return TPSTraverseAdjustmentMethod.LeastSquares;
                    }
                case ProjDb._traverseprocparSETTINGS.eAdjustmentMethod.ADJUSTMENT_METHOD_HELMERT_COORD: {
                        return TPSTraverseAdjustmentMethod.HelmertPlus;
                    }
                case ProjDb._traverseprocparSETTINGS.eAdjustmentMethod.ADJUSTMENT_METHOD_HELMERT_DIST: {
                        return TPSTraverseAdjustmentMethod.HelmertPlusScale;
                    }
                case ProjDb._traverseprocparSETTINGS.eAdjustmentMethod.ADJUSTMENT_METHOD_HELMERT_COORD_DIST: {
                        return TPSTraverseAdjustmentMethod.HelmertPlusScaleAndPlus;
                    }
            }
            return TPSTraverseAdjustmentMethod.None;
        }

        /// <summary>
        /// BOWDITCH maps to COMPASS, and any method outside the four listed gives None.
        /// </summary>
        internal static TPSTraverseBalanceMethod ToTPSTraverseBalanceMethod(ProjDb._traverseprocparSETTINGS.eBalanceMethod balanceMethod) {
            switch(balanceMethod) {
                case ProjDb._traverseprocparSETTINGS.eBalanceMethod.BALANCE_METHOD_BOWDITCH: {
                        return TPSTraverseBalanceMethod.COMPASS;
                    }
                case ProjDb._traverseprocparSETTINGS.eBalanceMethod.BALANCE_METHOD_CRANDALL: {
                        return TPSTraverseBalanceMethod.CRANDALL;
                    }
                case ProjDb._traverseprocparSETTINGS.eBalanceMethod.BALANCE_METHOD_TRANSIT: {
                        return TPSTraverseBalanceMethod.TRANSIT;
                    }
                case ProjDb._traverseprocparSETTINGS.eBalanceMethod.BALANCE_METHOD_USER: {
                        return TPSTraverseBalanceMethod.USER;
                    }
            }
            return TPSTraverseBalanceMethod.None;
        }

        /// <summary>
        /// Only the bits under HeightCalculationMask select the kind, so other flags in the byte
        /// are ignored. Four LGO values collapse into two: Trigonometric and TrigonometricAverage
        /// both give Trigonometric, while Average and HorizontalAngleOnly both give Average.
        /// Everything else is None.
        /// </summary>
        internal static CogoHeightCalculationKind ToCogoHeightCalculationKind(Byte heightCalculationKind) {
            switch((enmLgoHeightCalculationKind)(heightCalculationKind & (Byte)enmLgoHeightCalculationKind.HeightCalculationMask)) {
                case enmLgoHeightCalculationKind.Trigonometric:
                case enmLgoHeightCalculationKind.TrigonometricAverage: {
                        return CogoHeightCalculationKind.Trigonometric;
                    }
                case enmLgoHeightCalculationKind.Average:
                case enmLgoHeightCalculationKind.HorizontalAngleOnly: {
                        return CogoHeightCalculationKind.Average;
                    }
            }
            return CogoHeightCalculationKind.None;
        }

        /// <summary>
        /// Reads the same LGO measurement-type code as ToLevelMeasurementKind but returns the
        /// descriptive LevelMethod instead. For example, DZ gives GeometricalHeightDifferences here
        /// and LevelMeasurementKind.DZ there. Unlisted codes give None.
        /// </summary>
        internal static LevelMethod ToLevelMethod(int method) {
            switch((enmLgoLevelMeasurementType)method) {
                case enmLgoLevelMeasurementType.DZ: {
                        return LevelMethod.GeometricalHeightDifferences;
                    }
                case enmLgoLevelMeasurementType.DH: {
                        return LevelMethod.BarometricHeightDifferences;
                    }
                case enmLgoLevelMeasurementType.DH_ABSOLUTE: {
                        return LevelMethod.BarometricAbsoluteAltitude;
                    }
                case enmLgoLevelMeasurementType.READING: {
                        return LevelMethod.Reading;
                    }
                case enmLgoLevelMeasurementType.NIB: {
                        return LevelMethod.NivelImageBinary;
                    }
                case enmLgoLevelMeasurementType.GPS: {
                        return LevelMethod.Gps;
                    }
                case enmLgoLevelMeasurementType.GPS_EXTERNAL_SENSOR: {
                        return LevelMethod.GpsExternalSensor;
                    }
            }
            return LevelMethod.None;
        }

        /// <summary>
        /// One-to-one copy of the LGO measurement type into LevelMeasurementKind; codes not listed
        /// give Undefined.
        /// </summary>
        internal static LevelMeasurementKind ToLevelMeasurementKind(int lgoLevelMeasurementType) {
            switch((enmLgoLevelMeasurementType)lgoLevelMeasurementType) {
                case enmLgoLevelMeasurementType.DZ: {
                        return LevelMeasurementKind.DZ;
                    }
                case enmLgoLevelMeasurementType.DH: {
                        return LevelMeasurementKind.DH;
                    }
                case enmLgoLevelMeasurementType.DH_ABSOLUTE: {
                        return LevelMeasurementKind.DH_ABSOLUTE;
                    }
                case enmLgoLevelMeasurementType.READING: {
                        return LevelMeasurementKind.READING;
                    }
                case enmLgoLevelMeasurementType.NIB: {
                        return LevelMeasurementKind.NIB;
                    }
                case enmLgoLevelMeasurementType.GPS: {
                        return LevelMeasurementKind.GPS;
                    }
                case enmLgoLevelMeasurementType.GPS_EXTERNAL_SENSOR: {
                        return LevelMeasurementKind.GPS_EXTERNAL_SENSOR;
                    }
            }
            return LevelMeasurementKind.Undefined;
        }

        /// <summary>
        /// Manual, Automatic and Tps are the sources passed through; any other code is Undefined.
        /// </summary>
        internal static LevelMeasurementSourceKind ToLevelMeasurementSourceKind(int lgoLevelMeasurementSource) {
            switch((enmLgoLevelMeasurementSource)lgoLevelMeasurementSource) {
                case enmLgoLevelMeasurementSource.Manual: {
                        return LevelMeasurementSourceKind.Manual;
                    }
                case enmLgoLevelMeasurementSource.Automatic: {
                        return LevelMeasurementSourceKind.Automatic;
                    }
                case enmLgoLevelMeasurementSource.Tps: {
                        return LevelMeasurementSourceKind.Tps;
                    }
            }
            return LevelMeasurementSourceKind.Undefined;
        }

        /// <summary>
        /// The explicit None_Undefined case and the fallback return the same value, so an unknown
        /// repeat type and a declared undefined one look identical to callers.
        /// </summary>
        internal static LevelMeasureMode ToLevelMeasureMode(int lgoLevelMeasurementRepeatType) {
            switch((enmLgoLevelMeasurementRepeatType)lgoLevelMeasurementRepeatType) {
                case enmLgoLevelMeasurementRepeatType.RepBF: {
                        return LevelMeasureMode.RepBF;
                    }
                case enmLgoLevelMeasurementRepeatType.RepB: {
                        return LevelMeasureMode.RepB;
                    }
                case enmLgoLevelMeasurementRepeatType.RepF: {
                        return LevelMeasureMode.RepF;
                    }
                case enmLgoLevelMeasurementRepeatType.RepB2: {
                        return LevelMeasureMode.RepB2;
                    }
                case enmLgoLevelMeasurementRepeatType.RepF2: {
                        return LevelMeasureMode.RepF2;
                    }
                case enmLgoLevelMeasurementRepeatType.None_Undefined: {
                        return LevelMeasureMode.None_Undefined;
                    }
                case enmLgoLevelMeasurementRepeatType.Manual: {
                        return LevelMeasureMode.Manual;
                    }
            }
            return LevelMeasureMode.None_Undefined;
        }

        /// <summary>
        /// Same table as ToGeometryStrokePattern, including 0 both for Solid and for any unlisted
        /// style.
        /// </summary>
        internal static int ToDisplayStrokePattern(int lineStyle) {
            switch((enmLgoPointLineStyle)lineStyle) {
                case enmLgoPointLineStyle.Solid: return 0;
                case enmLgoPointLineStyle.Dotted: return 0xF0F0;
                case enmLgoPointLineStyle.Dashed: return 0xAAAA;
                case enmLgoPointLineStyle.LongDashed: return 0xF2F2;
                case enmLgoPointLineStyle.DashDotted: return 0xFAFA;
            }
            return 0;
        }

        /// <summary>
        /// Same table as ToGeometryShadingPattern, with None for any unlisted style.
        /// </summary>
        internal static ShadingPattern ToDisplayShadingPattern(int shadingStyle) {
            switch((enmLgoPointShadingStyle)shadingStyle) {
                case enmLgoPointShadingStyle.Parallel0: return ShadingPattern.Parallel0;   // ---
                case enmLgoPointShadingStyle.Parallel90: return ShadingPattern.Parallel90;  // |||
                case enmLgoPointShadingStyle.Parallel45: return ShadingPattern.Parallel45;  // ///
                case enmLgoPointShadingStyle.Parallel135: return ShadingPattern.Parallel135; // \\\
                case enmLgoPointShadingStyle.Grid0_90: return ShadingPattern.Grid0_90;    // +++
                case enmLgoPointShadingStyle.Grid45_135: return ShadingPattern.Grid45_135;   // xxx
                case enmLgoPointShadingStyle.Polygon: return ShadingPattern.Polygon;
            }
            return ShadingPattern.None;
        }

        /// <summary>
        /// Unpacks a 32-bit version word into four fields: Major is bits 26 to 31, Minor bits 19 to
        /// 25, Patch bits 16 to 18 and Revision bits 0 to 11. Bits 12 to 15 are not read. For
        /// example, 0x04130005 gives Major 1, Minor 2, Patch 3 and Revision 5.
        /// </summary>
        internal static VersionInfo ToVersionInfo(UInt32 versionInfo) {
            VersionInfo result;
            result = new VersionInfo();
            // The unsigned shift leaves at most six bits, so Major stays within 0 to 63 and the
            // int cast cannot turn negative.
            result.Major = (int)(versionInfo >> 26);
            result.Minor = (int)((versionInfo >> 19) & 0x7F);
            // Revision takes the low twelve bits, so it ranges from 0 to 4095.
            result.Revision = (int)(versionInfo & 0xFFF);
            result.Patch = (int)((versionInfo >> 16) & 7);
            return result;
        }

        /// <summary>
        /// Each listed LGO projection type has its own target value, including the user-defined TM,
        /// LCC and HOM variants. Unlisted codes give CustomizedProjectionKind.None.
        /// </summary>
        internal static CustomizedProjectionKind ToCustomizedProjectionKind(Byte projectionType) {
            switch((enmLgoProjectionType)projectionType) {
                case enmLgoProjectionType.GEOGRAPHIC: {
                        return CustomizedProjectionKind.Geographic;
                    }
                case enmLgoProjectionType.GEOCENTRIC: {
                        return CustomizedProjectionKind.Geocentric;
                    }
                case enmLgoProjectionType.TM: {
                        return CustomizedProjectionKind.TransverseMercator;
                    }
                case enmLgoProjectionType.GAUSS_KRUEGER: {
                        return CustomizedProjectionKind.GaussKrueger;
                    }
                case enmLgoProjectionType.USER_TM: {
                        return CustomizedProjectionKind.UserTransverseMercator;
                    }
                case enmLgoProjectionType.UTM: {
                        return CustomizedProjectionKind.UTM;
                    }
                case enmLgoProjectionType.MERC: {
                        return CustomizedProjectionKind.Mercator;
                    }
                case enmLgoProjectionType.LCC: {
                        return CustomizedProjectionKind.LambertConformalConic;
                    }
                case enmLgoProjectionType.ZGUB2_003: {
                        return CustomizedProjectionKind.ZGuB2003;
                    }
                case enmLgoProjectionType.USER_LCC: {
                        return CustomizedProjectionKind.UserLCC;
                    }
                case enmLgoProjectionType.LAEA: {
                        return CustomizedProjectionKind.LambertAzimuthalEqualAreaProjection;
                    }
                case enmLgoProjectionType.HOM: {
                        return CustomizedProjectionKind.HotineObliqueMercator;
                    }
                case enmLgoProjectionType.USER_HOM: {
                        return CustomizedProjectionKind.USER_HOM;
                    }
                case enmLgoProjectionType.ALASKA: {
                        return CustomizedProjectionKind.AlaskaLCC;
                    }
                case enmLgoProjectionType.USER_DEFINED_PARAMS: {
                        return CustomizedProjectionKind.USER_DEFINED_PARAMS;
                    }
                case enmLgoProjectionType.STEREOGRAPHIC: {
                        return CustomizedProjectionKind.Stereographic;
                    }
            }
            return CustomizedProjectionKind.None;
        }
        
        /// <summary>
        /// The four listed model kinds are recognised; any other code gives CscsModelKind.None.
        /// </summary>
        internal static CscsModelKind ToCscsModelKind(Int32 lgoCscsModelKind) {
            switch((enmLgoCscsModelKind)lgoCscsModelKind) {
                case enmLgoCscsModelKind.PROJECTION: {
                        return CscsModelKind.Projection;
                    }
                case enmLgoCscsModelKind.GEOID: {
                        return CscsModelKind.Geoid;
                    }
                case enmLgoCscsModelKind.LOCALGRID: {
                        return CscsModelKind.LocalGrid;
                    }
                case enmLgoCscsModelKind.VERTCAL_OFFS: {
                        return CscsModelKind.VerticalOffset;
                    }
            }
            return CscsModelKind.None;
        }

        /// <summary>
        /// The switch compares the whole flag word, not single bits. Exactly 1, 2 or 3 map to
        /// source, destination or both. A word that also carries flagSelected or flagModified, such
        /// as 0x0041, falls through to Undefined.
        /// </summary>
        internal static ControlPointUsage ToControlPointUsage(UInt16 ePointType) {
            switch((enmLgoControlPointPairsFlags)ePointType) {
                case enmLgoControlPointPairsFlags.flagValidSrc: {
                        return ControlPointUsage.UsedAsSource;
                    }
                case enmLgoControlPointPairsFlags.flagValidDst: {
                        return ControlPointUsage.UsedAsDestination;
                    }
                case enmLgoControlPointPairsFlags.maskStore: {
                        return ControlPointUsage.UsedAsBoth;
                    }
            }
            return ControlPointUsage.Undefined;
        }

        /// <summary>
        /// Builds a diagonal cofactor matrix with MeanError 1, so the Q values act directly as
        /// variances. The squared position quality is split equally between the two horizontal
        /// axes, and the squared height quality fills the third. For example, position 0.02 gives
        /// Q11 = Q22 = 0.0002, whose sum 0.0004 equals 0.02 squared, and height 0.03 gives Q33 =
        /// 0.0009. All covariances are zero.
        /// </summary>
        internal static Quality ToCoordinateQuality(Double coordinateQualityPosition, Double coordinateQualityHeight) {
            Quality result = new Quality();
            result.MeanError = 1.0;
            result.Q11 = coordinateQualityPosition * coordinateQualityPosition * 0.5;
            result.Q12 = 0.0;
            result.Q13 = 0.0;
            result.Q22 = result.Q11;
            result.Q23 = 0.0;
            result.Q33 = coordinateQualityHeight * coordinateQualityHeight;
            return result;
        }

        /// <summary>
        /// A null world file yields null; otherwise the transformation is built with
        /// LinearUnit.DefaultImageUnit.
        /// </summary>
        internal static IImageTransformation ToImageTransformation(WorldFile worldFile) {
            if(worldFile != null) {
                return ImageImport.CreateImageTransformationFromWorldFile(worldFile, LinearUnit.DefaultImageUnit);
            }
            return null;
        }

        /// <summary>
        /// Bit layout of a control point pair's flag word, as matched in ToControlPointUsage;
        /// maskStore is flagValidSrc and flagValidDst combined.
        /// </summary>
        [Flags]
        internal enum enmLgoControlPointPairsFlags {
            flagValidSrc = 0x0001, // control point pair is valid in source
            flagValidDst = 0x0002, // control point pair is valid in destination
            maskStore = 0x0003, // mask for all assignments of control point to destination and source
            flagSelected = 0x0040, // bit flag: point is selected
            flagModified = 0x0080, // bit flag: point is not stored in the db file
        }

        [Flags]
        internal enum enmLgoMapReferenceFlags {
            Undefined = 0x0000,
            IsGTiff = 0x0001,
            IsESRIWorldfile = 0x0002,
            IsProjected = 0x0004,
            IsGeographic = 0x0008,
            /// <summary>
            /// IsGeocentric is IsProjected and IsGeographic together. A single-bit test for either
            /// of those is therefore also true for a geocentric reference, and the two bits have to
            /// be compared as a pair to tell the three apart.
            /// </summary>
            IsGeocentric = 0x000C,
            IsValidReferenced = 0x0010,
            IsValidReferencedByCalc = 0x0020,
        }
    }
}
