/*
 * Thin adapters that let the LandXML import code work on untyped objects: each one casts its
 * argument to a concrete LandXML, Hexagon-extension, DOM or options type and reads a member,
 * writes a member, or creates a new DOM object. Several form get/map/set chains, such as reading a
 * file enum like originalCoordSysKind, converting it with a Map method to the DOM enum, then
 * writing it onto a CoordinateReferenceSystem. The UTM zone follows a similar chain: read the
 * zoneNumber text, parse it with the invariant culture, then set it on a Utm. Every method is
 * marked NoInlining, so the JIT keeps each one as its own call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Data.LandXml.Import;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;

using HeXml = Alrinor.Sprout.Data.LandXml.HeXml.V12;

namespace LandXmlImport
{
    internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
    {
        /// <summary>
        /// Instance method because it reads the TransformationSet property; it compares that set's
        /// name with the candidate's name using StringsEqual2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool  MatchesTransformationSet(ITransformationSet a) => StringsEqual2(GetTransformationSetName(a), GetSetName(TransformationSet));

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IGNSSNetwork  CreateGnssNetwork() => new GNSSNetwork();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static GNSSSvInfo  CreateSvInfo() => new GNSSSvInfo();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static GNSSSvInfo  CreateSvInfoEntry() => new GNSSSvInfo();

        /// <summary>
        /// A cast of a non-PlanFeatures object throws InvalidCastException, and a null argument
        /// throws NullReferenceException on the member access.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<PlanFeature>  GetPlanFeatures(object a) => ((PlanFeatures)a).PlanFeature;

        /// <summary>
        /// Checks GetPlanFeatureItems rather than GetPlanFeatures, returning true only when that
        /// result is non-null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool  HasNonNullPlanFeatures(object a) => !(GetPlanFeatureItems(a) == null);

        /// <summary>
        /// Compares the object's feature code with the string FeatureFlags returns for key 9030.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool  MatchesLookupKeyA(object a) => StringsEqual(GetFeatureCode(a), FeatureFlags.FeatureFlags.GetString(9030));

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FeatureStyle  CreateFeatureStyle() => new FeatureStyle();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<Parcel>  GetParcels(object a) => ((Parcels)a).Parcel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool  HasNonNullParcels(object a) => !(GetParcelItems(a) == null);

        /// <summary>
        /// Same test as MatchesLookupKeyA, but against the string for key 9050.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool  MatchesLookupKeyB(object a) => StringsEqual(GetFeatureCode(a), FeatureFlags.FeatureFlags.GetString(9050));

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FeatureStyle  CreateDefaultFeatureStyle() => new FeatureStyle();

        /// <summary>
        /// Passes the GPS setup stop time through unchanged as a double key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double  GetDoubleSortKey(object a) => GetGpsSetupStopTime(a);

        /// <summary>
        /// Passes the setup DateTime through unchanged as a key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime  GetDateSortKey(object a) => GetSetupDateTime(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object  GetLandXmlItems(object a) => ((LandXML)a).Items;

        /// <summary>
        /// Uses Path.GetDirectoryName, so "C:\data\site.xml" gives "C:\data" on Windows, while a
        /// root path or a null input gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object  GetDirectoryName(object a) => Path.GetDirectoryName((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void  SetDataFormat(object a, object b) => ((DataSource)a).DataFormat = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void  SetVersion(object a, VersionInfo b) => ((DataSource)a).Version = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static HeXml.CoordSysKind  GetOriginalCoordSysKind(object a) => ((HeXml.CoordinateTypeCoordinates)a).originalCoordSysKind;

        /// <summary>
        /// Converts the file-model coordinate system kind into the DOM enum through
        /// MapCoordSysKind; the result is meant for SetCoordinateSystem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CoordinateSystemKind  ToCoordinateSystemKind(HeXml.CoordSysKind a) => MapCoordSysKind(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void  SetCoordinateSystem(object a, CoordinateSystemKind b) => ((CoordinateReferenceSystem)a).CoordinateSystem = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static HeXml.GeodeticDatumKind  GetOriginalGeodeticDatumKind(object a) => ((HeXml.CoordinateTypeCoordinates)a).originalGeodeticDatumKind;

        /// <summary>
        /// Same mapping step for the geodetic datum, feeding SetGeodeticDatum2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Dom.GeodeticDatumKind  ToGeodeticDatumKind(HeXml.GeodeticDatumKind a) => MapGeodeticDatumKind(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void  SetGeodeticDatum2(object a, Alrinor.Sprout.Dom.GeodeticDatumKind b) => ((CoordinateReferenceSystem)a).GeodeticDatum = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static HeXml.HeightKindType  GetOriginalHeightKind(object a) => ((HeXml.CoordinateTypeCoordinates)a).originalHeightKind;

        /// <summary>
        /// Same mapping step for the height kind, feeding SetHeightKind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static HeightKind  ToHeightKind(HeXml.HeightKindType a) => MapHeightKind(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void  SetHeightKind(object a, HeightKind b) => ((CoordinateReferenceSystem)a).HeightKind = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointRole  ToPointRole(HeXml.PointClassType a) => MapPointClassType(a);

        /// <summary>
        /// AllData, PointsLinesAreas, TPSData, Surfaces and GNSSData are read as separate flags,
        /// and nothing here combines them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool  GetAllData(object a) => ((LandXmlImportOptions)a).AllData;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool  GetPointsLinesAreas(object a) => ((LandXmlImportOptions)a).PointsLinesAreas;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool  GetTpsData(object a) => ((LandXmlImportOptions)a).TPSData;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool  GetSurfaces(object a) => ((LandXmlImportOptions)a).Surfaces;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool  GetGnssData(object a) => ((LandXmlImportOptions)a).GNSSData;

        /// <summary>
        /// Throws InvalidCastException if the object does not implement IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void  DisposeObject(object a) => ((IDisposable)a).Dispose();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static HeXml.HemisphereType  GetHemisphere(object a) => ((HeXml.HexagonLandXMLCoordinateSystemProjectionUTMProjection)a).hemisphere;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Hemisphere  ToHemisphere(HeXml.HemisphereType a) => MapHemisphereType(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void  SetHemisphere(object a, Hemisphere b) => ((Utm)a).Hemisphere = b;

        /// <summary>
        /// Returns the zone as the raw object from the UTM projection element; ParseInt expects it
        /// to be a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object  GetZoneNumber(object a) => ((HeXml.HexagonLandXMLCoordinateSystemProjectionUTMProjection)a).zoneNumber;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object  GetInvariantCulture() => CultureInfo.InvariantCulture;

        /// <summary>
        /// The provider normally comes from GetInvariantCulture, so "32" parses to 32 whatever the
        /// current culture is. A null string throws ArgumentNullException, non-numeric text throws
        /// FormatException, and values outside the int range throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int  ParseInt(object a, object b) => int.Parse((string)a, (IFormatProvider)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void  SetZoneNumber(object a, int b) => ((Utm)a).ZoneNumber = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static HeXml.CustomizedProjectionKind  GetCustomizedProjectionKind(object a) => ((HeXml.HexagonLandXMLCoordinateSystemProjectionCustomizedProjection)a).customizedProjectionKind;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CustomizedProjectionKind  ToCustomizedProjectionKind(HeXml.CustomizedProjectionKind a) => MapCustomizedProjectionKind(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void  SetProjectionKind(object a, CustomizedProjectionKind b) => ((Customized)a).ProjectionKind = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object  GetDocFileRef(object a) => ((HeXml.HexagonLandXMLCoordinateSystemGeoidModel)a).DocFileRef;

        /// <summary>
        /// Gives the geoid model's file name; pairing it with IsNullOrEmptyString lets a missing or
        /// blank name be detected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object  GetDocFileName(object a) => ((DocFileRef)a).name;

        /// <summary>
        /// Null and "" both return true, while " " returns false; an argument that is not a string
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool  IsNullOrEmptyString(object a) => String.IsNullOrEmpty((string)a);
    }
}
