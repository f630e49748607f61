using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using CoordinateKindType = Alrinor.Sprout.Data.LandXml.HeXml.V16.CoordinateKindType;
using HeXml16 = Alrinor.Sprout.Data.LandXml.HeXml.V16;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        public override bool Export(DataContext context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));

            DataContext = context;
            QueryCache = DataContext.QueryCache;

            LandXmlItems.Add(CreateUnits(context));
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            LandXmlItems.Add(CreateInventory(context));
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            LandXmlItems.Add(CreateKinematicSurveyInformation(context));
#endif

            // Units, inventory and kinematic survey information are built before this line, so
            // they cannot depend on Options. Missing or non-LandXML export options fall back to
            // defaults.
            Options = DataContext.Options as LandXmlExportOptions ?? new LandXmlExportOptions();

            // The catalog unit stays open for everything built from the catalog. It is disposed
            // before RawLandXml.Items is set, so it must not be needed after this block.
            using (ICatalogOperationUnit operationUnit = BeginExport(context.Catalog))
            {
                CoordinateSystem hexagonCoordinateSystem = CreateCoordinateSystem(operationUnit);
                LandXmlItems.Add(hexagonCoordinateSystem);
                // The coordinate system element is added to the standard items here, and also to
                // the extended data.
                AddHexagonCoordinateSystem(operationUnit);

                var imageMetadataProvidersWithAssignedImages = CreateImages(operationUnit);
                // A null result keeps the assignedImages value already held, rather than clearing
                // it.
                if (imageMetadataProvidersWithAssignedImages != null)
                    assignedImages = imageMetadataProvidersWithAssignedImages;

                List<CgPoints> points = CreatePoints().ToList();
                if (points.Any()) LandXmlItems.AddRange(points);

                PlanFeature[] planFeatures = CreateLines().ToArray();
                if (planFeatures.Any())
                {
                    LandXmlItems.Add(new PlanFeatures { PlanFeature = planFeatures });
                }

                Parcel[] areaParcels = CreateAreas().ToArray();
                if (areaParcels.Any())
                {
                    LandXmlItems.Add(new Parcels { Parcel = areaParcels });
                }

                List<Alignments> alignments = CreateLandXmlAlignments(false);
                if (alignments.Count > 0)
                    LandXmlItems.AddRange(alignments);

                CreateSurfaces(operationUnit);

                // CreateSurfaces fills ProcessedSurfaces, so this check must come after that call.
                if (ProcessedSurfaces.Count > 0)
                    LandXmlItems.Add(new Surfaces { Surface = ProcessedSurfaces.Values.ToArray() });

                // These extended collections are read only after lines, areas and surfaces have
                // been created. Keep this order so their contents are in place.
                if (hexagonXmlPlanFeatures.Any()) rawHexagonLandXml.PlanFeature = hexagonXmlPlanFeatures.ToArray();

                if (hexagonXmlParcels.Any()) rawHexagonLandXml.Parcel = hexagonXmlParcels.ToArray();

                HexagonLandXMLAlignments[] hexagonXmlAlignments = CreateHexagonXmlAlignments().ToArray();
                if (hexagonXmlAlignments.Any()) rawHexagonLandXml.Alignments = hexagonXmlAlignments;

                List<Survey> surveys = CreateTpsSurveys(operationUnit).ToList();
                if (surveys.Any()) LandXmlItems.AddRange(surveys);

                List<Survey> gnssSurveys = CreateGnssSurveys().ToList();
                if (gnssSurveys.Any())
                {
                    LandXmlItems.AddRange(gnssSurveys);
                    // The extended GNSS survey data is built only when at least one standard GNSS
                    // survey exists.
                    CreateGNSSHexagonLandXMLSurveys();
                }

                // This runs after both the instrument and GNSS survey steps, so it can take the
                // extended surveys from either.
                if (hexagonXmlSurveys.Any()) rawHexagonLandXml.Survey = hexagonXmlSurveys.ToArray();

                List<HexagonLandXMLApplicationResultsApplicationTraverse> traverseApplicationResults =
                    CreateHexagonTraverseApplicationResults(context).ToList();
                if (traverseApplicationResults.Any())
                {
                    // The ApplicationResults container is created before ApplicationTraverse is
                    // assigned to it on the next line. Swapping these two lines would assign into
                    // a container that does not exist yet.
                    CreateHexagonApplicationResults();
                    rawHexagonLandXml.ApplicationResults.ApplicationTraverse = traverseApplicationResults.ToArray();
                }

                if (scans.Any())
                    CreateScans(operationUnit);

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                HexagonLandXMLCodelist codeList = CreateHexagonCodeList();
#endif
                // The code list is written as a single-element array. A null result leaves
                // Codelists unset.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                if (codeList != null)
                    rawHexagonLandXml.Codelist = [codeList];
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                IEnumerable<HexagonLandXMLFreeCode> freeCodes = CreateHexagonFreeCodes();
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                if (freeCodes != null)
                    rawHexagonLandXml.FreeCodes = freeCodes.ToArray();
#endif

                // Extended points are collected last, after scans, code lists and free codes have
                // run.
                if (hexagonXmlPoints.Any()) rawHexagonLandXml.Point = hexagonXmlPoints.ToArray();

                CreateHexagonStakeoutApplicationResults(operationUnit);

                // The extended element is appended after all of its fields are filled, so it is
                // the last item in the file.
                LandXmlItems.Add(rawHexagonLandXml);
            }

            RawLandXml.Items = [.. LandXmlItems];

            return LandXmlItems.Count > 0;
        }

#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        static HexagonLandXMLPointAnnotations CreatePointAnnotations(object pointInfo)
        {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            HexagonLandXMLPointAnnotations annotations = new() { freeCode = pointInfo.FreeCode() };
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            annotations.startTime = pointInfo.StartTime();
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            annotations.endTime = pointInfo.EndTime();
#endif
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            annotations.HexagonAnnotation = pointInfo.ExtendedAttributes();
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            return annotations;
#endif
        }
#endif

        /// <summary>
        /// Returns null for a null system. A non-null argument that is not an
        /// ICoordinateReferenceSystem fails the cast with InvalidCastException. A kind or datum
        /// with no mapping throws ArgumentOutOfRangeException.
        /// </summary>
#if OTHER_DOMAIN_VERSION // returns only through guarded statements
        static CoordinateTypeCoordinates CreateCoordinateTypeCoordinates(object coordinateReferenceSystem)
        {
            if (coordinateReferenceSystem == null)
                return null;

            // Kind, datum and EPSG are all taken from the same reference system.
            CoordinateTypeCoordinates result = new() { coordSys = ToCoordSysKind(((ICoordinateReferenceSystem)coordinateReferenceSystem).CoordinateSystem) };
#if OTHER_DOMAIN_VERSION
            result.Datum = ToGeodeticDatumKindType(((ICoordinateReferenceSystem)coordinateReferenceSystem).GeodeticDatum);
#endif
#if OTHER_DOMAIN_VERSION
            result.Epsg = GetEpsg(coordinateReferenceSystem);
#endif

#if OTHER_DOMAIN_VERSION
            return result;
#endif
        }
#endif

        /// <summary>
        /// Every mapping below logs a warning for a value it does not know, then throws
        /// ArgumentOutOfRangeException rather than writing a default.
        /// </summary>
        static HeXml16.CoordSysKind ToCoordSysKind(CoordinateSystemKind coordinateSystemKind)
        {
            switch (coordinateSystemKind)
            {
                case CoordinateSystemKind.Cartesian:
                    return HeXml16.CoordSysKind.Cartesian;
                case CoordinateSystemKind.Ellipsoidal:
                    return HeXml16.CoordSysKind.Ellipsoidal;
                case CoordinateSystemKind.Grid:
                    return HeXml16.CoordSysKind.Grid;
                case CoordinateSystemKind.Vertical:
                    return HeXml16.CoordSysKind.Vertical;
            }

            Logger.Warn("ToCoordSysKind {0}", coordinateSystemKind);
            throw new ArgumentOutOfRangeException("coordinateSystemKind");
        }

        /// <summary>
        /// This maps to the GeodeticDatumKind enum of the format. ToGeodeticDatumKindType maps to a
        /// separate type and must be kept in step with it. Only Local and Wgs84 are accepted.
        /// </summary>
        static HeXml16.GeodeticDatumKind ToGeodeticDatumKind(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind)
        {
            switch(geodeticDatumKind)
            {
                case Alrinor.Sprout.Dom.GeodeticDatumKind.Local:
                    return HeXml16.GeodeticDatumKind.Local;
                case Alrinor.Sprout.Dom.GeodeticDatumKind.Wgs84:
                    return HeXml16.GeodeticDatumKind.WGS84;
            }

            Logger.Warn("ToGeodeticDatumKind {0}", geodeticDatumKind);
            throw new ArgumentOutOfRangeException("geodeticDatumKind");
        }

        static HeXml16.GeodeticDatumKindType ToGeodeticDatumKindType(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind)
        {
            switch (geodeticDatumKind)
            {
                case Alrinor.Sprout.Dom.GeodeticDatumKind.Local:
                    return HeXml16.GeodeticDatumKindType.Local;
                case Alrinor.Sprout.Dom.GeodeticDatumKind.Wgs84:
                    return HeXml16.GeodeticDatumKindType.WGS84;
            }

            Logger.Warn("ToGeodeticDatumKindType {0}", geodeticDatumKind);
            throw new ArgumentOutOfRangeException("geodeticDatumKind");
        }

        /// <summary>
        /// This mirrors ToCoordSysKind but targets the lower-case CoordinateKindType enum. Add any
        /// new kind to both.
        /// </summary>
        static CoordinateKindType ToCoordinateKindType(CoordinateSystemKind coordinateSystemKind)
        {
            switch (coordinateSystemKind)
            {
                case CoordinateSystemKind.Cartesian:
                    return CoordinateKindType.cartesian;
                case CoordinateSystemKind.Ellipsoidal:
                    return CoordinateKindType.ellipsoidal;
                case CoordinateSystemKind.Grid:
                    return CoordinateKindType.grid;
                case CoordinateSystemKind.Vertical:
                    return CoordinateKindType.vertical;

            }

            Logger.Warn("ToCoordinateKindType {0}", coordinateSystemKind);
            throw new ArgumentOutOfRangeException("coordinateSystemKind");
        }

        /// <summary>
        /// Only these four exact stroke patterns are recognised. Any other value, including zero or
        /// negative numbers, is written as Solid.
        /// </summary>
        static LineStyleType ToLineStyleType(int strokePattern)
        {
            if (strokePattern == 61680) return LineStyleType.Dash;
            if (strokePattern == 62194) return LineStyleType.DashDot;
            if (strokePattern == 64250) return LineStyleType.DashDotDot;
            if (strokePattern == 43690) return LineStyleType.Dot;

            return LineStyleType.Solid;
        }
    }
}
