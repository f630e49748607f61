using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.Internal;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        private readonly List<HexagonLandXMLPoint> hexagonXmlPoints;
        private readonly List<HexagonLandXMLSurvey> hexagonXmlSurveys;
        private readonly HexagonLandXML rawHexagonLandXml;
        private readonly List<HexagonLandXMLParcel> hexagonXmlParcels;
        private readonly List<HexagonLandXMLPlanFeature> hexagonXmlPlanFeatures;
        private readonly Dictionary<ICameraCalibration, HexagonLandXMLSurveyTPSCalibrationCameraInfo> cameraCalibrations;
        private readonly Dictionary<IChipWindow, HexagonLandXMLSurveyTPSCalibrationChipWindow> chipWindows;
        private readonly Dictionary<IImage, HexagonLandXMLSurveyInstrumentSetupTPSImage> images;
        private readonly Dictionary<IInteriorOrientation, HexagonLandXMLSurveyTPSCalibrationInteriorOrientation> interiorOrientations;
        private readonly Dictionary<IPanorama, HexagonLandXMLSurveyInstrumentSetupPanoramaImage> panoramas;
        private Dictionary<IMetadataProvider, IList<Image>> assignedImages;
        private readonly IdentitySet<IAlignment> processedHexagonAlignments;
        private readonly Dictionary<string, IScan> scans;

        /// <summary>
        /// Builds the export in a fixed order: units, project and application first, then the
        /// coordinate system, points, lines, areas, alignments, surfaces and surveys, with the
        /// vendor extension block added last. Returns true whenever at least one item was added,
        /// which is always the case once the first three items are in.
        /// </summary>
        public override bool Export(DataContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            DataContext = context;
            QueryCache = context.QueryCache;

            LandXmlItems.Add(CreateUnits(context));
#if OTHER_DOMAIN_VERSION // needs CreateProject (base item still guarded or missing in LandXmlFile* / LandXmlValueExtensions)
            LandXmlItems.Add(CreateProject(context.Catalog));
#endif
            LandXmlItems.Add(CreateApplication(context));

            // Options are read only after the units, project and application items are created, so
            // those three cannot depend on the export options; a missing or differently typed
            // options object falls back to defaults.
            Options = DataContext.Options as LandXmlExportOptions ?? new LandXmlExportOptions();

            using (var unit = BeginExport(context.Catalog))
            {
                CoordinateSystem coordinateSystem = CreateCoordinateSystem(unit);

                // Units, Project, Application, CoordinateSystem
                LandXmlItems.Add(coordinateSystem);

                // Use this hexagon-specific function
                AddHexagonCoordinateSystem(unit);

                var createdImages = CreateImages(unit);
                // A null result keeps the previous image assignments rather than clearing them.
                if (createdImages != null)
                    assignedImages = createdImages;

                // Despite the variable name, this holds the items produced by CreatePoints;
                // nothing is added when it yields none.
                var parcels = CreatePoints().ToList();
                if (parcels.Any())
                    LandXmlItems.AddRange(parcels);

                PlanFeature[] planFeatures = CreateLines().ToArray();
                if (planFeatures.Any())
                {
                    LandXmlItems.Add(new PlanFeatures
                    {
                        PlanFeature = planFeatures
                    });
                }

                Parcel[] parcelsWithArea = CreateAreas().ToArray();
                if (parcelsWithArea.Any())
                {
                    LandXmlItems.Add(new Parcels
                    {
                        Parcel = parcelsWithArea
                    });
                }

                List<Alignments> alignments = CreateLandXmlAlignments(false);
                if (alignments.Count > 0)
                    LandXmlItems.AddRange(alignments);

                CreateSurfaces(unit);
                if (ProcessedSurfaces.Count > 0)
                {
                    LandXmlItems.Add(new Surfaces
                    {
                        Surface = ProcessedSurfaces.Values.ToArray()
                    });
                }

                // The vendor plan features, parcels and alignments are only filled in after lines,
                // areas and alignments have been created above, so moving these blocks earlier
                // would leave them empty.
#if OTHER_DOMAIN_VERSION // OrderNamespaces (no part)
                if (hexagonXmlPlanFeatures.Any())
                    rawHexagonLandXml.PlanFeature = OrderNamespaces(hexagonXmlPlanFeatures);
#endif

                if (hexagonXmlParcels.Any())
                    rawHexagonLandXml.Parcel = hexagonXmlParcels.ToArray();

                var alignments01 = CreateHexagonXmlAlignments();
                // Only the first alignments group is kept, because the extension holds a single
                // Alignments element.
                if (alignments01.Any())
                    rawHexagonLandXml.Alignments = alignments01.Take(1).ToArray();

                List<Survey> tpsSurveys = CreateTpsSurveys(unit).ToList();
                if (tpsSurveys.Any())
                    LandXmlItems.AddRange(tpsSurveys);

                // GNSS LandXML 1.2 Data
                List<Survey> gnssSurveys = CreateGnssSurveys().ToList();
                if (gnssSurveys.Any())
                    LandXmlItems.AddRange(gnssSurveys);

                // Hexagon Specific extensions to the LandXml 1.2 Schema.
                CreateGNSSHexagonLandXMLSurveys();
                if (hexagonXmlSurveys.Any())
                    rawHexagonLandXml.Survey = hexagonXmlSurveys.ToArray();

                List<HexagonLandXMLApplicationResultsApplicationTraverse> traverseResults =
                    CreateHexagonTraverseApplicationResults(context).ToList();
                if (traverseResults.Any())
                {
                    // The application results container is only created when there are traverse
                    // results, so that the traverse array can be assigned to it; no empty
                    // container is written otherwise.
                    CreateHexagonApplicationResults();
                    rawHexagonLandXml.ApplicationResults.ApplicationTraverse = traverseResults.ToArray();
                }

                if (scans.Any())
                    CreateScans(unit);

                HexagonLandXMLCodelist codeList = CreateHexagonCodeList();
                if (codeList != null)
                    rawHexagonLandXml.Codelist = new[] { codeList };

#if OTHER_DOMAIN_VERSION // needs CreateHexagonFreeCodes (guarded above)
                IEnumerable<HexagonLandXMLFreeCode> codes = CreateHexagonFreeCodes();
#endif
                // A null result leaves FreeCode unset, while an empty sequence sets an empty
                // array.
#if OTHER_DOMAIN_VERSION // needs codes (guarded above)
                if (codes != null)
                    rawHexagonLandXml.FreeCode = codes.ToArray();
#endif
                if (hexagonXmlPoints.Any())
                    rawHexagonLandXml.Point = hexagonXmlPoints.ToArray();

                // Runs last among the extension steps, right before the vendor block is appended,
                // so anything it adds to that block is still written out.
                CreateHexagonStakeoutApplicationResults(unit);

                LandXmlItems.Add(rawHexagonLandXml);
            }

            // Items are copied into the raw document only after the unit of work is disposed, so
            // every item added inside it is included.
            RawLandXml.Items = LandXmlItems.ToArray();
            return LandXmlItems.Count > 0;
        }

        /// <summary>
        /// Returns null for a null input so callers can leave the coordinates element out.
        /// </summary>
        private static CoordinateTypeCoordinates CreateCoordinateTypeCoordinates(object coordinateReferenceSystem)
        {
            if (coordinateReferenceSystem == null)
                return null;

            var coordinates = new CoordinateTypeCoordinates();
#if OTHER_DOMAIN_VERSION // object.GetEasting stands in no part
            coordinates.SetEasting(coordinateReferenceSystem.GetEasting());
#endif
#if OTHER_DOMAIN_VERSION // object.GetNorthing stands in no part
            coordinates.SetNorthing(coordinateReferenceSystem.GetNorthing());
#endif
#if OTHER_DOMAIN_VERSION // object.GetHeight stands in no part
            coordinates.SetHeight(coordinateReferenceSystem.GetHeight());
#endif
            return coordinates;
        }

        /// <summary>
        /// The code feature, category and attributes go into annotations 1 to 3 and the code enum
        /// id into annotation 4; the casts throw if a getter returns a non-string value.
        /// </summary>
        private static HexagonLandXMLPointAnnotations CreatePointAnnotations(object pointInfo)
        {
            var annotations = new HexagonLandXMLPointAnnotations
            {
#if OTHER_DOMAIN_VERSION // object.GetCodeFeature stands in no part
                annotation1 = (string)pointInfo.GetCodeFeature(),
#endif
#if OTHER_DOMAIN_VERSION // object.GetCodeCategory stands in no part
                annotation2 = (string)pointInfo.GetCodeCategory(),
#endif
#if OTHER_DOMAIN_VERSION // object.GetCodeAttributes stands in no part
                annotation3 = (string)pointInfo.GetCodeAttributes()
#endif
            };
#if OTHER_DOMAIN_VERSION // object.GetCodeEnumId stands in no part
            annotations.annotation4 = pointInfo.GetCodeEnumId();
#endif
            return annotations;
        }

        /// <summary>
        /// Converts the Sprout <see cref="CoordinateSystemKind"/> enumeration to the correct LandXML 1.7 enumeration.
        /// </summary>
        /// <param name="coordinateSystemKind">The Sprout enumeration value</param>
        /// <returns>The LandXML 1.7 enumeration value</returns>
        private static CoordinateKindType ToCoordinateKindType(CoordinateSystemKind coordinateSystemKind)
        {
            // Only the four listed kinds map. Any other value is logged as a warning and then
            // rejected with ArgumentOutOfRangeException, so callers must be ready for the export
            // to fail here.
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

                default:
                    LandXmlFileExport.Logger.Warn(Messages.UnsupportedConversionType, coordinateSystemKind);
                    throw new ArgumentOutOfRangeException("coordinateSystemKind");
            }
        }

        /// <summary>
        /// Converts the Sprout <see cref="CoordinateSystemKind"/> enumeration to the correct LandXML 1.7 enumeration.
        /// </summary>
        /// <param name="coordinateSystemKind">The Sprout enumeration value</param>
        /// <returns>The LandXML 1.7 enumeration value</returns>
        private static CoordSysKind ToCoordSysKind(CoordinateSystemKind coordinateSystemKind)
        {
            // Same mapping as ToCoordinateKindType, but it targets the other schema enumeration;
            // the two methods must be kept in step when a kind is added.
            switch (coordinateSystemKind)
            {
                case CoordinateSystemKind.Cartesian:
                    return CoordSysKind.Cartesian;

                case CoordinateSystemKind.Ellipsoidal:
                    return CoordSysKind.Ellipsoidal;

                case CoordinateSystemKind.Grid:
                    return CoordSysKind.Grid;

                case CoordinateSystemKind.Vertical:
                    return CoordSysKind.Vertical;

                default:
                    LandXmlFileExport.Logger.Warn(Messages.UnsupportedConversionType, coordinateSystemKind);
                    throw new ArgumentOutOfRangeException("coordinateSystemKind");
            }
        }

        /// <summary>
        /// Converts an instance of the legacy <see cref="Dom.GeodeticDatumKind"/> to an instance of the supported
        /// <see cref="GeodeticDatumKind"/>.
        /// </summary>
        /// <param name="geodeticDatumKind">The input</param>
        /// <returns>The output</returns>
        private static Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKind ToGeodeticDatumKind(Dom.GeodeticDatumKind geodeticDatumKind)
        {
            // Only WGS84 and Local are supported; any other datum kind is logged and throws.
            switch (geodeticDatumKind)
            {
                case Dom.GeodeticDatumKind.WGS84:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKind.WGS84;

                case Dom.GeodeticDatumKind.Local:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKind.Local;

                default:
                    LandXmlFileExport.Logger.Warn(Messages.UnsupportedConversionType, geodeticDatumKind);
                    throw new ArgumentOutOfRangeException("geodeticDatumKind");
            }
        }

        /// <summary>
        /// Converts an instance of the legacy <see cref="Dom.GeodeticDatumKind"/> to an instance of the supported
        /// <see cref="GeodeticDatumKindType"/>.
        /// </summary>
        /// <param name="geodeticDatumKind">The input</param>
        /// <returns>The output</returns>
        private static GeodeticDatumKindType ToGeodeticDatumKindType(Dom.GeodeticDatumKind geodeticDatumKind)
        {
            // Same rule as ToGeodeticDatumKind, for the other target enumeration.
            switch (geodeticDatumKind)
            {
                case Dom.GeodeticDatumKind.WGS84:
                    return GeodeticDatumKindType.WGS84;

                case Dom.GeodeticDatumKind.Local:
                    return GeodeticDatumKindType.Local;

                default:
                    LandXmlFileExport.Logger.Warn(Messages.UnsupportedConversionType, geodeticDatumKind);
                    throw new ArgumentOutOfRangeException("geodeticDatumKind");
            }
        }

        /// <summary>
        /// Unlike the other conversions this one never throws: any unknown height kind is written
        /// as undefined.
        /// </summary>
        private static HeightKindType ToHeightKindType(HeightKind heightKind)
        {
            switch (heightKind)
            {
                case HeightKind.Undefined:
                    return HeightKindType.undefined;
                case HeightKind.Ellipsoidal:
                    return HeightKindType.ellipsoidal;
                case HeightKind.Orthometric:
                    return HeightKindType.orthometric;
                default:
                    return HeightKindType.undefined;
            }
        }
    }
}
