/*
 * Turns one GNSS setup record from a LandXML survey into a baseline between a reference setup and
 * the rover setup it names, then provides small typed accessors that cast `object` arguments to
 * LandXML or domain types and read, convert or write a single value. ImportSetup finds the rover
 * setup by its unique id and the reference setups by the RTK reference name. It picks the latest
 * reference setup, reuses or creates the baseline linking the two, and copies into it the quality
 * values, the coordinate differences and the satellite data. A GnssSetupMatcher instance carries
 * the matched setups and names into the predicates that run inside LINQ queries. Two key selector
 * delegates are cached in fields and reused on later calls, and GNSSBaselines and DataSource are
 * read and extended.
 */
namespace LandXmlImport
{
    using Alrinor.Sprout.Data.LandXml;
    using Alrinor.Sprout.Data.LandXml.HeXml.V11;
    using Alrinor.Sprout.Data.LandXml.Import;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;

    internal sealed partial class CoordinateSystemAccessors : AccessorBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportSetup(HexagonLandXMLSurveyGPSSetup gpsSetup)
        {
            // When this flag check returns true, the whole GNSS setup import is skipped before any
            // validation runs.
            if (FeatureFlags.FeatureFlags.sWKcHLekY5w(932))
            {
                return;
            }

            // The matcher's fields must be filled before its predicates MatchesLandXmlSetup and
            // MatchesGnssBaseline are evaluated, because those predicates read them.
            GnssSetupMatcher matcher = new GnssSetupMatcher();
            // A null setup or a null or empty unique id ends the import, since the id is the only
            // key for finding the rover setup.
            if (gpsSetup == null || IsNullOrEmptyString(GetGpsSetupUniqueId(gpsSetup)))
            {
                return;
            }

            // Both the GPS position and its RTK block are needed, because the reference name, the
            // flags and the rover info are read from the RTK block.
            if (GetGpsSetupPosition(gpsSetup) == null || GetGpsPositionRtkInfo(GetGpsSetupPosition(gpsSetup)) == null)
            {
                return;
            }

            // The reference name is what the matcher compares against when it searches for
            // reference setups, so an empty name leaves nothing to match.
            if (IsNullOrEmptyString(GetRtkInfoReferenceRef(GetGpsPositionRtkInfo(GetGpsSetupPosition(gpsSetup)))))
            {
                return;
            }

            string str = (string) GetGpsSetupUniqueId(gpsSetup);
            GPSSetup setup = wisMvTIjgU(str);
            // Only a GNSSInstrumentSetup can act as the baseline target, so a null result or any
            // other setup type stops the import.
            matcher.targetGNSSInstrumentSetup = miMMamrPVN(setup) as GNSSInstrumentSetup;
            if (matcher.targetGNSSInstrumentSetup == null)
            {
                return;
            }

            // These casts rely on the null checks above, which already proved that the position
            // and the RTK block exist.
            HexagonLandXMLSurveyGPSSetupGPSPosition position = (HexagonLandXMLSurveyGPSSetupGPSPosition) GetGpsSetupPosition(gpsSetup);
            HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo info = (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) GetGpsPositionRtkInfo(position);
            matcher.sourceLandXmlGPSSetupName = (string) GetRtkInfoReferenceRef(info);

            IEnumerable<GPSSetup> candidates = XPKEFln13S().Values.Where<GPSSetup>(new Func<GPSSetup, bool>(matcher.MatchesLandXmlSetup));
            // The key selector is built once and kept in a field, so later imports reuse the same
            // delegate.
            if (cachedOrderKeySelector == null)
            {
                cachedOrderKeySelector = new Func<GPSSetup, double>(GetOrderKey);
            }
            // Candidates are sorted by ascending stop time through GetOrderKey, mapped to ISetup
            // by F6NMpt45Fa, and materialized into a list.
            List<ISetup> list = candidates.OrderBy<GPSSetup, double>(cachedOrderKeySelector).Select<GPSSetup, ISetup>(new Func<GPSSetup, ISetup>(F6NMpt45Fa)).ToList<ISetup>();
            // If no reference setup matches the RTK reference name, there is no source for a
            // baseline.
            if (!list.Any<ISetup>())
            {
                return;
            }

            if (cachedTimeKeySelector == null)
            {
                cachedTimeKeySelector = new Func<ISetup, DateTime>(GetTimeKey);
            }
            // OrderBy is stable, so the last element has the latest date time, and ties keep the
            // stop-time order. Example: B (stop 5, time T) and A (stop 10, time T) sort B, A by
            // stop time; the second sort keeps B, A; LastOrDefault returns A.
            matcher.sourceGNSSInstrumentSetupEntity = list.OrderBy<ISetup, DateTime>(cachedTimeKeySelector).LastOrDefault<ISetup>();
            if (matcher.sourceGNSSInstrumentSetupEntity == null)
            {
                return;
            }

            // The rover's RTK information is set from the reference element before the baseline is
            // located or built.
            SetRtkRoverInfo(matcher.targetGNSSInstrumentSetup, GetRtkInfoReference(info));
            bool flag = false;
            // An existing baseline accepted by the matcher is updated in place. Otherwise a new
            // baseline is built from source to target, and flag records that it must be added to
            // the collection at the end.
            IGNSSBaseline baseline = GNSSBaselines.FirstOrDefault<IGNSSBaseline>(new Func<IGNSSBaseline, bool>(matcher.MatchesGnssBaseline));
            if (baseline == null)
            {
                GNSSBaseline baseline2 = new GNSSBaseline();
                SetMeasurementSource(baseline2, matcher.sourceGNSSInstrumentSetupEntity);
                SetMeasurementTarget(baseline2, matcher.targetGNSSInstrumentSetup);
                baseline = baseline2;
                flag = true;
            }

            // When the position has no quality block, null is written, so a reused baseline loses
            // any DOP it had before.
            SetBaselineDop(baseline, GetGpsPositionQuality(position) != null ? GetBaselineDop(GetGpsPositionQuality(position)) : null);
            SetBaselineQuality(baseline, GetTechnicalPointQuality(GetSetupTechnicalPoint(matcher.targetGNSSInstrumentSetup)));
            SetBaselineFlags(baseline, GetBaselineFlags(info));
            SetBaselinePositionKind(baseline, GetBaselinePositionKind(matcher.targetGNSSInstrumentSetup));

            // Coordinate differences are written only when both setups have a position; otherwise
            // a reused baseline keeps its earlier deltas.
            IPosition position2 = (IPosition) GetSetupPosition(matcher.targetGNSSInstrumentSetup);
            IPosition position4 = (IPosition) GetSetupPosition(matcher.sourceGNSSInstrumentSetupEntity);
            if (position2 != null && position4 != null)
            {
                Position position3 = new Position(position2);
                // Ellipsoidal positions go through CanConvertWgs84ToCartesian before their X, Y
                // and Z are read below.
                if (IsPositionEllipsoidal(position3))
                {
                    CanConvertWgs84ToCartesian(position3);
                }

                Position position5 = new Position(position4);
                if (IsPositionEllipsoidal(position5))
                {
                    CanConvertWgs84ToCartesian(position5);
                }

                // Each delta is the rover value minus the reference value, giving the vector from
                // reference to rover. Example: rover X 1005.2 and reference X 1000.0 give DeltaX
                // 5.2.
                SetBaselineDeltaX(baseline, GetPoint3X(position3) - GetPoint3X(position5));
                SetBaselineDeltaY(baseline, GetPoint3Y(position3) - GetPoint3Y(position5));
                SetBaselineDeltaZ(baseline, GetPoint3Z(position3) - GetPoint3Z(position5));
            }

            // The satellite info is assigned first, and the two Determine calls then work on the
            // baseline that holds it, in this order.
            if (GetGpsSatelliteInfo(position) != null)
            {
                AssignSatelliteInfo(baseline, GetGpsSatelliteInfo(position));
                DetermineBaselineSystemUsed(baseline);
                DetermineBaselineSystemUsedToFix(baseline);
            }

            // Only a newly built baseline is added, and only after all of its fields are filled; a
            // reused baseline is already in GNSSBaselines.
            if (flag)
            {
                LandXmlFileExtensions.uLSJvnfVDg<IGNSSBaseline, GNSSBaseline>(GNSSBaselines, DataSource, (GNSSBaseline) baseline);
            }
        }

        /// <summary>
        /// Compares the candidate set's interface name with the name of the current
        /// TransformationSet, using AreStringsEqual2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsMatchingTransformationSet(ITransformationSet setSource)
        {
            return AreStringsEqual2(GetTransformationSetInterfaceName(setSource), GetTransformationSetName(TransformationSet));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IGNSSNetwork CreateGnssNetwork()
        {
            return new GNSSNetwork();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static GNSSSvInfo CreateSvInfo()
        {
            return new GNSSSvInfo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static GNSSSvInfo CreateSvInfo2()
        {
            return new GNSSSvInfo();
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if the argument is not a PlanFeatures
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<PlanFeature> GetPlanFeatureItems(object planFeatures)
        {
            return ((PlanFeatures) planFeatures).PlanFeature;
        }

        /// <summary>
        /// The check uses GetPlanFeatureItems2 and reports only whether its result is non-null, not
        /// whether the collection has elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasNonNullPlanFeatures(object planFeature)
        {
            return (GetPlanFeatureItems2(planFeature) != null);
        }

        /// <summary>
        /// The feature code is compared with the string that FeatureFlags returns for key 9030;
        /// MatchesStyleCode9050 below does the same with key 9050.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool MatchesStyleCode9030(object feature)
        {
            return AreStringsEqual(GetFeatureCode(feature), FeatureFlags.FeatureFlags.y2mcHA7bmKp(9030));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FeatureStyle CreateFeatureStyle()
        {
            return new FeatureStyle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<Parcel> GetParcels(object parcels)
        {
            return ((Parcels) parcels).Parcel;
        }

        /// <summary>
        /// The check reports only whether GetParcelItems returned a non-null value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasNonNullElement(object parcel)
        {
            return (GetParcelItems(parcel) != null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool MatchesStyleCode9050(object feature)
        {
            return AreStringsEqual(GetFeatureCode(feature), FeatureFlags.FeatureFlags.y2mcHA7bmKp(9050));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FeatureStyle CreateDefaultFeatureStyle()
        {
            return new FeatureStyle();
        }

        /// <summary>
        /// Supplies the stop time that ImportSetup uses as its ascending sort key for reference
        /// candidates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double GetOrderKey(object setup)
        {
            return GetGpsSetupStopTime(setup);
        }

        /// <summary>
        /// Supplies the date time that ImportSetup sorts on before it takes the last, and so
        /// latest, reference setup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime GetTimeKey(object setup)
        {
            return GetSetupDateTime(setup);
        }

        /// <summary>
        /// Startup work is handed to Platform.Bootstrapper, and nothing is done here beyond that
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeLandXmlSupport()
        {
            Platform.Bootstrapper.zWPG4l0z0X4gp();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLandXmlItems(object landXml)
        {
            return ((LandXML) landXml).Items;
        }

        /// <summary>
        /// Path.GetDirectoryName returns null for a null path or a root directory, so callers may
        /// get null back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileDirectory(object path)
        {
            return Path.GetDirectoryName((string) path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataFormat(object dataSource, object format)
        {
            ((DataSource) dataSource).DataFormat = (string) format;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataSourceVersion(object dataSource, VersionInfo version)
        {
            ((DataSource) dataSource).Version = version;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// The coordinate system kind, the geodetic datum and the height kind each follow the same
        /// three steps: read the original LandXML value, convert it to the domain enum, and write
        /// it onto a CoordinateReferenceSystem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CoordSysKind GetOriginalCoordSysKind(object coordinates)
        {
            return ((CoordinateTypeCoordinates) coordinates).originalCoordSysKind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CoordinateSystemKind ToCoordinateSystemKind(CoordSysKind kind)
        {
            return ConvertCoordSysKind(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCoordinateSystem2(object crs, CoordinateSystemKind kind)
        {
            ((CoordinateReferenceSystem) crs).CoordinateSystem = kind;
        }

        /// <summary>
        /// Two enums are named GeodeticDatumKind, so the LandXML one and the domain one are told
        /// apart by their full namespaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V11.GeodeticDatumKind GetOriginalGeodeticDatumKind(object coordinates)
        {
            return ((CoordinateTypeCoordinates) coordinates).originalGeodeticDatumKind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Dom.GeodeticDatumKind ToGeodeticDatumKind(Alrinor.Sprout.Data.LandXml.HeXml.V11.GeodeticDatumKind kind)
        {
            return ConvertGeodeticDatumKind(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGeodeticDatum2(object crs, Alrinor.Sprout.Dom.GeodeticDatumKind kind)
        {
            ((CoordinateReferenceSystem) crs).GeodeticDatum = kind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static HeightKindType GetOriginalHeightKind(object coordinates)
        {
            return ((CoordinateTypeCoordinates) coordinates).originalHeightKind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Dom.HeightKind ToHeightKind(HeightKindType kind)
        {
            return ConvertHeightKindType(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeightKind(object crs, Alrinor.Sprout.Dom.HeightKind kind)
        {
            ((CoordinateReferenceSystem) crs).HeightKind = kind;
        }

        /// <summary>
        /// The LandXML point class is mapped to a domain PointRole by ConvertPointClassType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointRole ToPointRole(PointClassType pointClass)
        {
            return ConvertPointClassType(pointClass);
        }

        /// <summary>
        /// These readers expose the LandXmlImportOptions switches that decide which data groups are
        /// imported; each cast throws if another type is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetImportAllData(object options)
        {
            return ((LandXmlImportOptions) options).AllData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetPointsLinesAreas(object options)
        {
            return ((LandXmlImportOptions) options).PointsLinesAreas;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetTpsData(object options)
        {
            return ((LandXmlImportOptions) options).TPSData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetSurfaces(object options)
        {
            return ((LandXmlImportOptions) options).Surfaces;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetGnssData(object options)
        {
            return ((LandXmlImportOptions) options).GNSSData;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the argument does not implement IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable) disposable).Dispose();
        }

        /// <summary>
        /// The UTM hemisphere is read from the LandXML projection and converted to the domain
        /// Hemisphere before SetHemisphere stores it on a Utm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static HemisphereType GetHemisphere(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionUTMProjection) projection).hemisphere;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Hemisphere ToHemisphere(HemisphereType hemisphere)
        {
            return ConvertHemisphereType(hemisphere);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHemisphere(object utm, Hemisphere hemisphere)
        {
            ((Utm) utm).Hemisphere = hemisphere;
        }

        /// <summary>
        /// The zone number comes back as `object` and is parsed with ParseInt and the invariant
        /// culture before SetZoneNumber stores it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetZoneNumber(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionUTMProjection) projection).zoneNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInvariantCulture()
        {
            return CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// int.Parse throws ArgumentNullException on null text and FormatException on text that is
        /// not an integer. Example: "32" gives 32 whatever the current culture is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text, object provider)
        {
            return int.Parse((string) text, (IFormatProvider) provider);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetZoneNumber(object utm, int zoneNumber)
        {
            ((Utm) utm).ZoneNumber = zoneNumber;
        }

        /// <summary>
        /// The customized projection kind follows the same read, convert and write steps as the UTM
        /// values, targeting Customized.ProjectionKind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind GetCustomizedProjectionKind(object projection)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionCustomizedProjection) projection).customizedProjectionKind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind ToCustomizedProjectionKind(Alrinor.Sprout.Data.LandXml.HeXml.V11.CustomizedProjectionKind kind)
        {
            return ConvertCustomizedProjectionKind(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProjectionKind(object customized, Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind kind)
        {
            ((Customized) customized).ProjectionKind = kind;
        }

        /// <summary>
        /// A geoid model's file name is reached in two steps: GetDocFileRef, then GetDocFileRefName
        /// on its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDocFileRef(object geoidModel)
        {
            return ((HexagonLandXMLCoordinateSystemGeoidModel) geoidModel).DocFileRef;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDocFileRefName(object docFileRef)
        {
            return ((DocFileRef) docFileRef).name;
        }

        /// <summary>
        /// ImportSetup relies on this check for the setup id and the reference name; an argument
        /// that is not a string throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object text)
        {
            return string.IsNullOrEmpty((string) text);
        }
    }
}
