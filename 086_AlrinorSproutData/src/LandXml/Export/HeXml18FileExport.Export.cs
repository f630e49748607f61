using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Exports the specified data context to a LandXml file.
        /// </summary>
        /// <param name="context">The context, that defines what kind of data should be exported to the LandXml file.</param>
        /// <returns> True if the export was successful False otherwise</returns>
        public override bool Export(DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            DataContext = context;
            QueryCache = context.QueryCache;
            // Add the unit information
            LandXmlItems.Add(CreateUnits(context));
            // Add the application information
            LandXmlItems.Add(CreateApplication(context));
            // Add the project information
#if OTHER_DOMAIN_VERSION
            LandXmlItems.Add(CreateProject(context));
#endif
            // Options are read from the context's export options and fall back to a default
            // instance, so the code that follows never sees a null Options even when another
            // options type was supplied.
            Options = DataContext.Options as LandXmlExportOptions ?? new LandXmlExportOptions();
            // Held outside the try so the finally block can tell whether BeginExport returned a
            // unit; a failure before or inside BeginExport leaves it null and EndExport is
            // skipped.
            ICatalogOperationUnit operationUnit = null;
            try
            {
                // Everything from here on reads through this operation unit; EndExport is called
                // for it in the finally block even when a later step throws.
                operationUnit = BeginExport(context.Catalog);
                CoordinateSystem coordinateSystem = CreateCoordinateSystem(operationUnit);
                // Add the coordinate system  information
                LandXmlItems.Add(coordinateSystem);
                // Add coordinate system information to the raw hexagon landxml
                AddHexagonCoordinateSystem(operationUnit);
                // A null result keeps whatever assignedImages already held instead of clearing it.
                var images = CreateImages(operationUnit);
                if (images != null)
                {
                    assignedImages = images;
                }
                // Add the points
                var pointList = CreatePoints().ToList();
                if (pointList.Any())
                    LandXmlItems.AddRange(pointList);
                // Create and add the lines
                var lines = CreateLines().ToArray();
                if (lines.Any())
                {
                    var planFeatures = new PlanFeatures();
                    planFeatures.PlanFeature = lines;
                    LandXmlItems.Add(planFeatures);
                }
                // Create and add the areas
                var areas = CreateAreas().ToArray();
                if (areas.Any())
                {
                    var parcels = new Parcels();
                    parcels.Parcel = areas;
                    LandXmlItems.Add(parcels);
                }
                var alignmentList = CreateLandXmlAlignments(false);
                if (alignmentList.Count > 0)
                    LandXmlItems.AddRange(alignmentList.ToArray());

                // CreateSurfaces fills ProcessedSurfaces rather than returning a value, so the
                // count check below must come after this call.
                CreateSurfaces(operationUnit);
                if (ProcessedSurfaces.Count > 0)
                {
                    var landxmlSurfaces = new LandXml.V12.Surfaces();
                    landxmlSurfaces.Surface = ProcessedSurfaces.Values.ToArray();
                    LandXmlItems.Add(landxmlSurfaces);
                }

                // The extension plan features and parcels are read from collections that the
                // standard line and area steps above fill, so these steps must stay after
                // CreateLines and CreateAreas.
                if (hexagonXmlPlanFeatures.Any())
                    AddHexagonPlanFeatures(rawHexagonLandXml, hexagonXmlPlanFeatures.ToArray());

                if (hexagonXmlParcels.Any())
                    AddHexagonParcels(rawHexagonLandXml, hexagonXmlParcels.ToArray());

                var hexagonAlignments = CreateHexagonXmlAlignments();
                if (hexagonAlignments.Any())
                    AddHexagonAlignments(rawHexagonLandXml, hexagonAlignments.ToArray());
                // Add TpsSurveys
                var tpsSurveys = CreateTpsSurveys(operationUnit).ToList();
                if (tpsSurveys.Any())
                    LandXmlItems.AddRange(tpsSurveys);
                // Add GnssSurveys
                var gnssSurveys = CreateGnssSurveys().ToList();
                if (gnssSurveys.Any())
                {
                    LandXmlItems.AddRange(gnssSurveys);
                    // The GNSS extension surveys are only created when at least one standard GNSS
                    // survey exists.
                    CreateGNSSHexagonLandXMLSurveys();
                }
                // Add LevelSurveys
                var levelSurveys = CreateLevelSurveys().ToList();
                if (levelSurveys.Any())
                    LandXmlItems.AddRange(levelSurveys);
                // Read after the TPS, GNSS and level steps, which feed hexagonXmlSurveys; the
                // Surveys array is left unset when nothing was collected rather than set to an
                // empty array.
                var hexagonXmlSurveysArray = hexagonXmlSurveys.ToList();
                if (hexagonXmlSurveysArray.Any())
                    rawHexagonLandXml.Survey = hexagonXmlSurveysArray.ToArray();

                var hexagonXmlTraverseApplicationResults = CreateHexagonTraverseApplicationResults(context).ToList();
                if (hexagonXmlTraverseApplicationResults.Any())
                {
                    // ApplicationResults is created only when there are traverse results, and it
                    // must be created before ApplicationTraverse is assigned on it.
                    CreateHexagonApplicationResults();
                    rawHexagonLandXml.ApplicationResults.ApplicationTraverse = hexagonXmlTraverseApplicationResults.ToArray();
                }

                if (scans.Any())
                {
                    CreateScans(operationUnit);
                }

                // Add the HexagonCodeList
                var hexagonCodeList = CreateHexagonCodeList();
                if (hexagonCodeList != null)
                {
                    // The code list is written as a single-element array.
                    rawHexagonLandXml.Codelist = new[] { hexagonCodeList };
                }

#if OTHER_DOMAIN_VERSION
                var hexagonFreeCodes = CreateHexagonFreeCodes();
                if (hexagonFreeCodes != null)
                {
                    rawHexagonLandXml.FreeCodes = hexagonFreeCodes.ToArray();
                }
#endif

                // Points are assigned late so that points collected by the earlier survey and scan
                // steps are included.
                if (hexagonXmlPoints.Any())
                    rawHexagonLandXml.Point = hexagonXmlPoints.ToArray();

                CreateHexagonStakeoutApplicationResults(operationUnit);
                // The raw extension block is always added last, after all extension sections are
                // filled, even when they are all empty.
                LandXmlItems.Add(rawHexagonLandXml);
            }
            finally
            {
                if (operationUnit != null)
                {
                    EndExport(operationUnit);
                }
            }
            // Runs after the finally block, so the items are only written when no step threw.
            RawLandXml.Items = LandXmlItems.ToArray();
            // True when at least one item was added; units, application and project are always
            // added, so this holds for every export that reaches this line.
            return LandXmlItems.Count() > 0;
        }
        /// <summary>
        /// Returns the coordinates type created from the coordinate reference system.
        /// </summary>
        /// <returns>A <see cref="CoordinateTypeCoordinates"/>.</returns>
        private static CoordinateTypeCoordinates CreateCoordinateTypeCoordinates(object coordinateReferenceSystem)
        {
            // A missing reference system yields no coordinates element instead of an exception.
            if (coordinateReferenceSystem == null)
            {
                return null;
            }
            // The argument is cast to ICoordinateReferenceSystem on each access, so any other
            // non-null type throws InvalidCastException.
            var vertex = new CoordinateTypeCoordinates
            {
#if OTHER_DOMAIN_VERSION
                originalCoordSysKind = ToCoordSysKind(((ICoordinateReferenceSystem)coordinateReferenceSystem).CoordinateSystemKind),
#endif
                originalGeodeticDatumKind = ToGeodeticDatumKind(((ICoordinateReferenceSystem)coordinateReferenceSystem).GeodeticDatum),
            };
            // HeightKind values that are not mapped become undefined instead of throwing.
            vertex.heightKind = ToHeightKindType(((ICoordinateReferenceSystem)coordinateReferenceSystem).HeightKind);
            return vertex;
        }
        private static HexagonLandXMLPointAnnotations CreatePointAnnotations(object pointInfo)
        {
            // The argument is cast to ITargetType on each access, so any other type throws
            // InvalidCastException.
            var annotations = new HexagonLandXMLPointAnnotations
            {
#if OTHER_DOMAIN_VERSION
                annotation1 = ((ITargetType)pointInfo).Annotation
#endif
            };
#if OTHER_DOMAIN_VERSION
            annotations.annotation2 = ((ITargetType)pointInfo).MarkAnnotation;
            annotations.annotation3 = ((ITargetType)pointInfo).CodeAnnotation;
            annotations.annotation4 = ((ITargetType)pointInfo).FeatureName;
#endif
            return annotations;
        }
        /// <summary>
        /// Provides the CoordinateKindType for CoordinateSystemKind.
        /// </summary>
        /// <param name="coordinateSystemKind">Kind of coordinate system.</param>
        /// <returns>A <see cref="CoordinateKindType"/>.</returns>
        private static CoordinateKindType ToCoordinateKindType(CoordinateSystemKind coordinateSystemKind)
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
                // Unknown kinds are logged before the exception is thrown, so the logged value
                // stays available after the exception is handled higher up.
                default:
                    Logger.Warn("Unexpected CoordinateKindType '{0}'.", coordinateSystemKind);
                    throw new ArgumentOutOfRangeException("coordinateSystemKind");
            }
        }
        /// <summary>
        /// Provides the CoordSysKind for CoordinateSystemKind.
        /// </summary>
        /// <param name="coordinateSystemKind">Kind of coordinate system.</param>
        /// <returns>A <see cref="CoordSysKind"/>.</returns>
        private static CoordSysKind ToCoordSysKind(CoordinateSystemKind coordinateSystemKind)
        {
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
                // Same mapping as ToCoordinateKindType but for the extension schema's enum, whose
                // member names are capitalised.
                default:
                    Logger.Warn("Unexpected CoordSysKind '{0}'.", coordinateSystemKind);
                    throw new ArgumentOutOfRangeException("coordinateSystemKind");
            }
        }
        /// <summary>
        /// Provides the GeodeticDatumKindType for GeodeticDatumKind
        /// </summary>
        /// <param name="geodeticDatumKind">The geodetic DatumKind.</param>
        /// <returns>A <see cref="GeodeticDatumKindType"/>.</returns>
        private static GeodeticDatumKindType ToGeodeticDatumKindType(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind)
        {
            switch (geodeticDatumKind)
            {
                case Alrinor.Sprout.Dom.GeodeticDatumKind.Local:
                    return GeodeticDatumKindType.Local;
                case Alrinor.Sprout.Dom.GeodeticDatumKind.WGS84:
                    return GeodeticDatumKindType.WGS84;
                // Only Local and WGS84 are supported; any other datum ends the export with an
                // exception.
                default:
                    Logger.Warn("Unexpected GeodeticDatumKind '{0}'.", geodeticDatumKind);
                    throw new ArgumentOutOfRangeException("geodeticDatumKind");
            }
        }
        /// <summary>
        /// Same mapping as ToGeodeticDatumKindType but for the extension schema's enum of the same
        /// name, which is why both enums are written with their full namespaces.
        /// </summary>
        private static Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind ToGeodeticDatumKind(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind)
        {
            switch (geodeticDatumKind)
            {
                case Alrinor.Sprout.Dom.GeodeticDatumKind.Local:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind.Local;
                case Alrinor.Sprout.Dom.GeodeticDatumKind.WGS84:
                    return Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind.WGS84;
                default:
                    Logger.Warn("Unexpected GeodeticDatumKind '{0}'.", geodeticDatumKind);
                    throw new ArgumentOutOfRangeException("geodeticDatumKind");
            }
        }
        /// <summary>
        /// Unlike the other mappings, this one never throws; None and any unknown value both map to
        /// undefined.
        /// </summary>
        private static HeightKindType ToHeightKindType(HeightKind heightKind)
        {
            switch (heightKind)
            {
                case HeightKind.None:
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
