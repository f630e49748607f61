/*
 * Wraps casts and calls on Sprout DOM and LandXml types behind static helpers that take and return
 * object. Each helper casts its argument to one concrete type or interface, then reads a property,
 * sets one, or forwards to an extension method. The baseline helpers read and write the position
 * kind and set the DX, DY and DZ components, and they sit beside getters for the X, Y and Z of a
 * Point3. Nested state classes keep a source technical point, or a station name and two setups, in
 * public fields. Those fields must be set before the match methods test observations, LandXml GPS
 * setups or GNSS baselines against them.
 */
using System;

namespace LandXmlImport
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V11;
    using Alrinor.Sprout.Data.LandXml.V12;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Tps.Applications;

    using Alrinor.Sprout.Geometry.Shapes;

    /// <summary>
    /// Converter of LandXml Setup to Sprout TPS setup entity.
    /// </summary>
    internal sealed partial class LandXmlSetupConverter : ImportBase.AccessorBase
    {
        #region Methods

        #region General

        /// <summary>
        /// Unlike the other helpers, passes its argument on to the reader without a cast.
        /// </summary>
        internal static PositionKind GetBaselinePositionKind(object baseline)
        {
            return PositionKindReader.TransformationSetChecks.GetPositionKind(baseline);
        }

        /// <summary>
        /// A non-null object that does not implement IGNSSBaseline throws InvalidCastException. The
        /// same rule holds for each interface cast in the helpers below.
        /// </summary>
        internal static void SetBaselinePositionKind(object baseline, PositionKind positionKind)
        {
            ((IGNSSBaseline)baseline).PositionKind = positionKind;
        }

        internal static object GetSetupPosition(object setup)
        {
            return SetupExtensions.Position((ISetup)setup);
        }

        internal static bool IsPositionEllipsoidal(object position)
        {
            return PositionExtensions.IsEllipsoidal((IPosition)position);
        }

        /// <summary>
        /// Calls the WGS84 ellipsoidal-to-Cartesian conversion with the position and returns the
        /// bool that call reports.
        /// </summary>
        internal static bool CanConvertWgs84ToCartesian(object position)
        {
            return PositionExtensions.ConvertWGS84EllipsoidalToCartesian((IPosition)position);
        }

        /// <summary>
        /// Reads one coordinate of a Point3. X, Y and Z each have a getter here, matching the DX,
        /// DY and DZ setters on the baseline.
        /// </summary>
        internal static double GetPoint3X(object point)
        {
            return ((Point3)point).GetX();
        }

        internal static void SetBaselineDeltaX(object baseline, double value)
        {
            ((IGNSSBaseline)baseline).DX = value;
        }

        internal static double GetPoint3Y(object point)
        {
            return ((Point3)point).GetY();
        }

        internal static void SetBaselineDeltaY(object baseline, double value)
        {
            ((IGNSSBaseline)baseline).DY = value;
        }

        internal static double GetPoint3Z(object point)
        {
            return ((Point3)point).GetZ();
        }

        internal static void SetBaselineDeltaZ(object baseline, double value)
        {
            ((IGNSSBaseline)baseline).DZ = value;
        }

        internal static object GetGpsSatelliteInfo(object gpsPosition)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPosition)gpsPosition).SatelliteInfo;
        }

        /// <summary>
        /// Hands both arguments to ReadSvInfo without casting them.
        /// </summary>
        internal static void AssignSatelliteInfo(object target, object satelliteInfo)
        {
            ReadSvInfo(target, satelliteInfo);
        }

        internal static void DetermineBaselineSystemUsed(object baseline)
        {
            GNSSBaselineExtensions.DetermineSystemUsed((IGNSSBaseline)baseline);
        }

        /// <summary>
        /// Counterpart of the helper above, for the system used to fix rather than the system used.
        /// </summary>
        internal static void DetermineBaselineSystemUsedToFix(object baseline)
        {
            GNSSBaselineExtensions.DetermineSystemUsedToFix((IGNSSBaseline)baseline);
        }

        /// <summary>
        /// Reads Name through the ITransformationSet interface, while the next helper reads it from
        /// the concrete TransformationSet class. The object must be of the matching type for each
        /// cast.
        /// </summary>
        internal static object GetTransformationSetInterfaceName(object transformationSet)
        {
            return ((ITransformationSet)transformationSet).Name;
        }

        internal static object GetTransformationSetName(object transformationSet)
        {
            return ((TransformationSet)transformationSet).Name;
        }

        internal static object GetFeatureCode(object feature)
        {
            return ((Feature)feature).code;
        }

        /// <summary>
        /// Casts both arguments to string and compares them ordinally, so two nulls are equal. A
        /// non-string argument throws InvalidCastException.
        /// </summary>
        internal static bool AreStringsEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        /// <summary>
        /// Returns the LandXml stopTime as a double, while the next helper returns the DOM setup's
        /// DateTime. Nothing here converts between the two.
        /// </summary>
        internal static double GetGpsSetupStopTime(object gpsSetup)
        {
            return ((GPSSetup)gpsSetup).stopTime;
        }

        internal static DateTime GetSetupDateTime(object setup)
        {
            return ((ISetup)setup).DateTime;
        }

        #endregion

        #endregion

        /// <summary>
        /// Holds the point to search for. sourceTechnicalPoint must be set before
        /// IsMatchingTargetPoint runs, so that the method can act as a predicate over setup
        /// observations.
        /// </summary>
        private sealed class ResectionSearchState
        {
            public TechnicalPoint sourceTechnicalPoint;

            public bool IsMatchingTargetPoint(ITPSSetupObservation measurement)
            {
                // Matches when the id of the observation's target technical point equals the id of
                // sourceTechnicalPoint. For example, "P1" against "P1" gives true, but "P1"
                // against "p1" gives false because string.Equals is case-sensitive. Two null ids
                // match.
                return AreIdsEqual(GetPointId(GetTargetTechnicalPoint(measurement)), GetPointId(sourceTechnicalPoint));
            }

            internal static object GetTargetTechnicalPoint(object measurement)
            {
                return TPSSetupObservationExtensions.TargetTechnicalPoint((ITPSSetupObservation)measurement);
            }

            internal static object GetPointId(object technicalPoint)
            {
                return TechnicalPointExtensions.PointId((ITechnicalPoint)technicalPoint);
            }

            internal static bool AreIdsEqual(object first, object second)
            {
                return string.Equals((string)first, (string)second);
            }
        }

        /// <summary>
        /// Same matching as ResectionSearchState, through B-suffixed helpers. Only the names
        /// differ.
        /// </summary>
        private sealed class KnownBacksightSearchState
        {
            public TechnicalPoint sourceTechnicalPoint;

            public bool IsMatchingTargetPointB(ITPSSetupObservation measurement)
            {
                return AreIdsEqualB(GetPointIdB(GetTargetTechnicalPointB(measurement)), GetPointIdB(sourceTechnicalPoint));
            }

            internal static object GetTargetTechnicalPointB(object measurement)
            {
                return TPSSetupObservationExtensions.TargetTechnicalPoint((ITPSSetupObservation)measurement);
            }

            internal static object GetPointIdB(object technicalPoint)
            {
                return TechnicalPointExtensions.PointId((ITechnicalPoint)technicalPoint);
            }

            internal static bool AreIdsEqualB(object first, object second)
            {
                return string.Equals((string)first, (string)second);
            }
        }

        /// <summary>
        /// Same matching as ResectionSearchState, through C-suffixed helpers. Only the names
        /// differ.
        /// </summary>
        private sealed class MultipleBacksightSearchState
        {
            public TechnicalPoint sourceTechnicalPoint;

            public bool IsMatchingTargetPointC(ITPSSetupObservation measurement)
            {
                return AreIdsEqualC(GetPointIdC(GetTargetTechnicalPointC(measurement)), GetPointIdC(sourceTechnicalPoint));
            }

            internal static object GetTargetTechnicalPointC(object measurement)
            {
                return TPSSetupObservationExtensions.TargetTechnicalPoint((ITPSSetupObservation)measurement);
            }

            internal static object GetPointIdC(object technicalPoint)
            {
                return TechnicalPointExtensions.PointId((ITechnicalPoint)technicalPoint);
            }

            internal static bool AreIdsEqualC(object first, object second)
            {
                return string.Equals((string)first, (string)second);
            }
        }

        /// <summary>
        /// Pairs a LandXml station name with two DOM setups. Each field must be set before the
        /// match method that reads it runs.
        /// </summary>
        private sealed class GnssSetupMatcher
        {
            /// <summary>
            /// The setup that a baseline's Target must equal. It is cast to ISetup when compared.
            /// </summary>
            public GNSSInstrumentSetup targetGNSSInstrumentSetup;

            public string sourceLandXmlGPSSetupName;

            public ISetup sourceGNSSInstrumentSetupEntity;

            /// <summary>
            /// Compares the stored name with the stationName of the LandXml GPSSetup, using
            /// case-sensitive ordinal equality.
            /// </summary>
            public bool MatchesLandXmlSetup(GPSSetup landXmlGPSSetup)
            {
                return AreNamesEqual(sourceLandXmlGPSSetupName, GetLandXmlStationName(landXmlGPSSetup));
            }

            /// <summary>
            /// True only when the baseline's Source equals sourceGNSSInstrumentSetupEntity and its
            /// Target equals targetGNSSInstrumentSetup. Direction matters, so a baseline with the
            /// two setups swapped fails. Source and Target must implement IEquatable&lt;ISetup&gt;
            /// or the cast throws. The target check is skipped when the source check fails.
            /// </summary>
            public bool MatchesGnssBaseline(IGNSSBaseline gnssbaseline)
            {
                return ((IEquatable<ISetup>)GetMeasurementSource(gnssbaseline)).Equals(sourceGNSSInstrumentSetupEntity)
                    && ((IEquatable<ISetup>)GetMeasurementTarget(gnssbaseline)).Equals((ISetup)targetGNSSInstrumentSetup);
            }

            internal static object GetLandXmlStationName(object gpsSetup)
            {
                return ((GPSSetup)gpsSetup).stationName;
            }

            internal static bool AreNamesEqual(object first, object second)
            {
                return string.Equals((string)first, (string)second);
            }

            /// <summary>
            /// Source and Target are read through IMeasurement, so the baseline passed in must
            /// implement that interface as well.
            /// </summary>
            internal static object GetMeasurementSource(object measurement)
            {
                return ((IMeasurement)measurement).Source;
            }

            internal static object GetMeasurementTarget(object measurement)
            {
                return ((IMeasurement)measurement).Target;
            }
        }
    }
}
