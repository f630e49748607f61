/*
 * Static helpers each cast untyped object arguments to GNSS baseline, setup, position, point or
 * LandXML types, then read or write one member, so values from an imported GPS setup can be copied
 * into an IGNSSBaseline (DOP, quality, flags, position kind, DX/DY/DZ, satellite info). Each
 * helper carries NoInlining, so the JIT keeps it as a separate call. Three nested filters compare
 * an observation's target point id with a stored source point. GpsSetupMatcher tests GPS setups by
 * station name and baselines by both endpoints. A non-null argument of the wrong runtime type
 * throws InvalidCastException at its cast.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Xml.Serialization;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence;

namespace LandXmlImport
{
    internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
    {
        /// <summary>
        /// Casting a null b to IGNSSDOP succeeds, so null reaches the DOP setter unchanged; only a
        /// non-null object of another type fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaselineDop(object a, object b)
        {
            ((IGNSSBaseline)a).DOP = (IGNSSDOP)b;
        }

        /// <summary>
        /// The cast needs the concrete Setup class, not just ISetup, so any other ISetup
        /// implementation throws here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTechnicalPoint2(object a)
        {
            return ((Setup)a).TechnicalPoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTechnicalPointQuality(object a)
        {
            // The extension method is called in static form; its result comes back boxed as object
            // for the untyped caller.
            return TechnicalPointExtensions.Quality((ITechnicalPoint)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaselineQuality(object a, object b)
        {
            ((IGNSSBaseline)a).Quality = (ICoordinateQuality)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GNSSBaselineFlags GetBaselineFlags2(object a)
        {
            // Forwards to GetBaselineFlags with the same argument, so both names return identical
            // flags.
            return GetBaselineFlags(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaselineFlags(object a, GNSSBaselineFlags b)
        {
            ((IGNSSBaseline)a).BaselineFlags = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PositionKind GetPositionKind(object a)
        {
            // The argument goes through uncast; the nested TransformationSetChecks helper decides
            // which type it accepts.
            return PositionKindReader.TransformationSetChecks.GetPositionKind(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPositionKind(object a, PositionKind b)
        {
            ((IGNSSBaseline)a).PositionKind = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetupPosition(object a)
        {
            // Returns the setup's position as object; IsEllipsoidalPosition and
            // ConvertWgs84ToCartesian below take that same value cast to IPosition.
            return SetupExtensions.Position((ISetup)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEllipsoidalPosition(object a)
        {
            return PositionExtensions.IsEllipsoidal((IPosition)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ConvertWgs84ToCartesian(object a)
        {
            // The bool comes straight from ConvertWGS84EllipsoidalToCartesian and is returned for
            // the caller to act on; nothing here checks it.
            return PositionExtensions.ConvertWGS84EllipsoidalToCartesian((IPosition)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointX(object a)
        {
            // GetPointX/Y/Z pair with SetBaselineDx/Dy/Dz: a point component read here is stored
            // unchanged as the matching baseline component, for example X = 12.5 gives DX = 12.5.
            return ((Point3)a).GetX();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaselineDx(object a, double b)
        {
            ((IGNSSBaseline)a).DX = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointY(object a)
        {
            return ((Point3)a).GetY();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaselineDy(object a, double b)
        {
            ((IGNSSBaseline)a).DY = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointZ(object a)
        {
            return ((Point3)a).GetZ();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaselineDz(object a, double b)
        {
            ((IGNSSBaseline)a).DZ = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSatelliteInfo(object a)
        {
            // The type sits in the HeXml V12 namespace, which no using directive imports, so it is
            // written out in full.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyGPSSetupGPSPosition)a).SatelliteInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyBaselineSetup(object a, object b)
        {
            // Passes both arguments to FillSatelliteInfo unchanged and in the same order.
            FillSatelliteInfo(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DetermineBaselineSystemUsed(object a)
        {
            // Calls DetermineSystemUsed on the baseline; DetermineBaselineSystemUsedToFix below
            // runs the separate ToFix variant, so each result needs its own call.
            GNSSBaselineExtensions.DetermineSystemUsed((IGNSSBaseline)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DetermineBaselineSystemUsedToFix(object a)
        {
            GNSSBaselineExtensions.DetermineSystemUsedToFix((IGNSSBaseline)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTransformationSetName(object a)
        {
            // Reads Name through the ITransformationSet interface; GetSetName below reads it from
            // the concrete TransformationSet class instead.
            return ((ITransformationSet)a).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetName(object a)
        {
            return ((TransformationSet)a).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFeatureCode(object a)
        {
            // Reads the lowercase code field of the Feature directly.
            return ((Feature)a).code;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringsEqual(object a, object b)
        {
            // The string operator == compares ordinally and case-sensitively: two nulls are equal,
            // a null and a non-null are not.
            return (string)a == (string)b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetGpsSetupStopTime(object a)
        {
            // Returns stopTime as the double stored in the GPSSetup, with no conversion to
            // DateTime.
            return ((GPSSetup)a).stopTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetSetupDateTime(object a)
        {
            return ((ISetup)a).DateTime;
        }

        /// <summary>
        /// Matches compares the point id of the observation's target technical point with the id of
        /// sourceTechnicalPoint. string.Equals is ordinal, so "P1" and "p1" differ, and two null
        /// ids count as a match. Set sourceTechnicalPoint before calling Matches. The method has
        /// the shape of a Func&lt;ITPSSetupObservation, bool&gt;.
        /// </summary>
        private sealed class KnownPointFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Matches(ITPSSetupObservation measurement)
            {
                return PointIdsEqual(GetPointId(GetTargetTechnicalPoint(measurement)), GetPointId(this.sourceTechnicalPoint));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetTargetTechnicalPoint(object a)
            {
                return TPSSetupObservationExtensions.TargetTechnicalPoint((ITPSSetupObservation)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetPointId(object a)
            {
                return TechnicalPointExtensions.PointId((ITechnicalPoint)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool PointIdsEqual(object a, object b)
            {
                return string.Equals((string)a, (string)b);
            }

            public TechnicalPoint sourceTechnicalPoint;
        }

        /// <summary>
        /// Same comparison as KnownPointFilter: a target point id equal to sourceTechnicalPoint's
        /// id gives true.
        /// </summary>
        private sealed class HeightPointFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Matches(ITPSSetupObservation measurement)
            {
                return PointIdsEqual(GetPointId(GetTargetTechnicalPoint(measurement)), GetPointId(this.sourceTechnicalPoint));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetTargetTechnicalPoint(object a)
            {
                return TPSSetupObservationExtensions.TargetTechnicalPoint((ITPSSetupObservation)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetPointId(object a)
            {
                return TechnicalPointExtensions.PointId((ITechnicalPoint)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool PointIdsEqual(object a, object b)
            {
                return string.Equals((string)a, (string)b);
            }

            public TechnicalPoint sourceTechnicalPoint;
        }

        /// <summary>
        /// Same comparison again: observations whose target point id equals sourceTechnicalPoint's
        /// id match.
        /// </summary>
        private sealed class MultiPointFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Matches(ITPSSetupObservation measurement)
            {
                return PointIdsEqual(GetPointId(GetTargetTechnicalPoint(measurement)), GetPointId(this.sourceTechnicalPoint));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetTargetTechnicalPoint(object a)
            {
                return TPSSetupObservationExtensions.TargetTechnicalPoint((ITPSSetupObservation)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetPointId(object a)
            {
                return TechnicalPointExtensions.PointId((ITechnicalPoint)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool PointIdsEqual(object a, object b)
            {
                return string.Equals((string)a, (string)b);
            }

            public TechnicalPoint sourceTechnicalPoint;
        }

        /// <summary>
        /// Holds a LandXML setup name and a pair of setups, used by two separate tests; each test
        /// needs its own fields assigned before it runs.
        /// </summary>
        private sealed class GpsSetupMatcher
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesSetupName(GPSSetup landXmlGPSSetup)
            {
                // A null stored name matches only a GPSSetup whose stationName is also null.
                return StringsEqual(this.sourceLandXmlGPSSetupName, GetStationName(landXmlGPSSetup));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesBaseline(IGNSSBaseline gnssbaseline)
            {
                // Both endpoints must match: Source against sourceGNSSInstrumentSetupEntity, then
                // Target against targetGNSSInstrumentSetup. && skips the Target check when Source
                // already differs. Both objects must implement IEquatable<ISetup>, or the cast
                // throws.
                return ((IEquatable<ISetup>)GetMeasurementSource(gnssbaseline)).Equals(this.sourceGNSSInstrumentSetupEntity) && ((IEquatable<ISetup>)GetMeasurementTarget(gnssbaseline)).Equals(this.targetGNSSInstrumentSetup);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetStationName(object a)
            {
                return ((GPSSetup)a).stationName;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool StringsEqual(object a, object b)
            {
                return string.Equals((string)a, (string)b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetMeasurementSource(object a)
            {
                return ((IMeasurement)a).Source;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetMeasurementTarget(object a)
            {
                return ((IMeasurement)a).Target;
            }

            /// <summary>
            /// Compared with the baseline's Target in MatchesBaseline.
            /// </summary>
            public GNSSInstrumentSetup targetGNSSInstrumentSetup;

            /// <summary>
            /// Compared with each GPSSetup's stationName in MatchesSetupName.
            /// </summary>
            public string sourceLandXmlGPSSetupName;

            /// <summary>
            /// Compared with the baseline's Source in MatchesBaseline.
            /// </summary>
            public ISetup sourceGNSSInstrumentSetupEntity;
        }
    }
}
