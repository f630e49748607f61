using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// This class provides functionalities for import LandXMl documents v18.
    /// </summary>
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <inheritdoc />
        public override void Import(DataContext context)
        {
            // Declared outside the try so that the finally block can dispose it. It stays null if
            // anything before BeginImport throws, and then there is nothing to dispose.
            Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit operationUnit = null;
            this.dataContext = context;
            Options = dataContext.Options as LandXmlImportOptions;
#if OTHER_DOMAIN_VERSION
            this.tpsSettings = (Alrinor.Sprout.Dom.Persistence.Settings.TPSSettings)dataContext.TpsSettings;
#endif
            this.levelSettings = (Alrinor.Sprout.Dom.Persistence.Settings.LevelSettings)dataContext.LevelSettings;
            // Units, the coordinate reference system and the coordinate system are all resolved
            // before BeginImport. A failure here therefore leaves no operation unit open.
            DetermineUnits();
            DetermineCRS();
            ProcessCoordinateSystem();
            operationUnit = BeginImport(dataContext);
            try
            {
                ProcessCodeLists();
                CreatePoints();
                ProcessTechnicalPoints();
                CreateTPSSurvey();
                ProcessSurvey();
                CreateLines();
                // Lines, areas and facility parts are processed only when the matching Create step
                // produced at least one item. A null or empty collection skips processing without
                // error.
                if (Lines != null && Lines.Any())
                {
                    ProcessLines();
                }
                CreateAreas();
                if (Areas != null && Areas.Any())
                {
                    ProcessAreas();
                }
                CreateStakeoutApplications();
                CreateInfrastructures(context);
                if (FacilityParts != null && FacilityParts.Any())
                {
                    ProcessInfrastructures();
                }
                CreateCogoApplications();
                EnsureQualitySet(dataContext);
                CreateFreeCodes();
                // The Put calls run only after every Create and Process step above them has
                // finished. Each Put sees the fully built objects from those steps.
                PutCoordinateSystem(operationUnit);
                PutTPSSurvey(operationUnit);
                PutLevelLineApplications(operationUnit);
                PutStakeoutApplications(operationUnit);
                PutCogoApplications(operationUnit);
                PutLines(operationUnit);
                PutAreas(operationUnit);
                PutSurfaces(operationUnit);
                PutCodeLookupTable(operationUnit);
                PutFreeCodes(operationUnit);
                // Flushed before images are put and again before scans. Everything put so far is
                // written in those two stages before the next step runs.
                operationUnit.Flush();
                PutImages(operationUnit, context.TransformationSetProvider);
                operationUnit.Flush();
                PutScans(operationUnit);
                // The GNSS survey is created, processed and put only after scans. Points are put
                // only after the GNSS survey, and infrastructures near the end. Keep this order
                // when moving steps.
                CreateGPSSurvey();
                ProcessGNSSSurvey();
                PutGNSSSurvey(operationUnit);
                PutPoints(operationUnit);
                PutAlignments(operationUnit);
                PutInfrastructures(operationUnit);
                // Existing entities that the import changed are put last, after all new objects.
                PutModifiedExistingEntities(operationUnit);
            }
            finally
            {
                // Disposed on both success and failure. If a step throws, the later Put and Flush
                // calls are never reached.
                if (operationUnit != null)
                {
                    operationUnit.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds a reference system from a coordinates element. A null argument yields null rather
        /// than a reference system with defaults. Any argument that is not a V18
        /// CoordinateTypeCoordinates makes the cast throw InvalidCastException.
        /// </summary>
        private static Alrinor.Sprout.Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(object hexagonCoordinateTypeCoordinates)
        {
            if (hexagonCoordinateTypeCoordinates == null)
                return null;

            var coordinates = (Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordinateTypeCoordinates)hexagonCoordinateTypeCoordinates;
            var result = new CoordinateReferenceSystem();
            // The specified flags are not checked here, so every field is mapped as it is. A value
            // that none of the mappers knows becomes Undefined.
#if OTHER_DOMAIN_VERSION
            result.CoordinateSystemKind = ToCoordinateSystemKind(coordinates.coordinateSystemKind);
            result.GeodeticDatumKind = ToGeodeticDatumKind(coordinates.geodeticDatum);
#endif
            result.HeightKind = ToHeightKind(coordinates.originalHeightKind);
            return result;
        }

        /// <summary>
        /// Each kind is used only when its specified flag is set. Otherwise the defaults are Grid,
        /// Local and Orthometric. For example, an element that names only an ellipsoidal height
        /// yields Grid, Local and Ellipsoidal.
        /// </summary>
        private static Alrinor.Sprout.Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordinateKindType coordinateKindType, bool isCoordinateKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKindType geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightKindType heightKindType, bool isHeightKindTypeSpecified)
        {
            CoordinateSystemKind coordinateSystemKind;
            if (isCoordinateKindTypeSpecified)
            {
                coordinateSystemKind = ToCoordinateSystemKind(coordinateKindType);
            }
            else
            {
                coordinateSystemKind = CoordinateSystemKind.Grid;
            }
            Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind;
            if (isGeodeticDatumKindTypeSpecified)
            {
                geodeticDatumKind = ToGeodeticDatumKind(geodeticDatumKindType);
            }
            else
            {
                geodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind.Local;
            }
            HeightKind heightKind;
            if (isHeightKindTypeSpecified)
            {
                heightKind = ToHeightKind(heightKindType);
            }
            else
            {
                heightKind = HeightKind.Orthometric;
            }
            var result = new CoordinateReferenceSystem();
#if OTHER_DOMAIN_VERSION
            result.CoordinateSystemKind = coordinateSystemKind;
            result.GeodeticDatumKind = geodeticDatumKind;
#endif
            result.HeightKind = heightKind;
            return result;
        }

        /// <summary>
        /// Same defaulting as the overload above, but for the CoordSysKind and GeodeticDatumKind
        /// enums. An unspecified kind falls back to Grid, Local or Orthometric, never to Undefined.
        /// </summary>
        private static Alrinor.Sprout.Dom.ICoordinateReferenceSystem CreateCoordinateReferenceSystem(Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordSysKind coordinateKindType, bool isCoordinateKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightKindType heightKindType, bool isHeightKindTypeSpecified)
        {
            CoordinateSystemKind coordinateSystemKind;
            if (isCoordinateKindTypeSpecified)
            {
                coordinateSystemKind = ToCoordinateSystemKind(coordinateKindType);
            }
            else
            {
                coordinateSystemKind = CoordinateSystemKind.Grid;
            }
            Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind;
            if (isGeodeticDatumKindTypeSpecified)
            {
                geodeticDatumKind = ToGeodeticDatumKind(geodeticDatumKindType);
            }
            else
            {
                geodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind.Local;
            }
            HeightKind heightKind;
            if (isHeightKindTypeSpecified)
            {
                heightKind = ToHeightKind(heightKindType);
            }
            else
            {
                heightKind = HeightKind.Orthometric;
            }
            var result = new CoordinateReferenceSystem();
#if OTHER_DOMAIN_VERSION
            result.CoordinateSystemKind = coordinateSystemKind;
            result.GeodeticDatumKind = geodeticDatumKind;
#endif
            result.HeightKind = heightKind;
            return result;
        }

        /// <summary>
        /// Both arguments must be a Dom Point and V18 point annotations, or the casts throw. A
        /// PointInfo is created when the point has none, so annotations are never dropped for lack
        /// of one.
        /// </summary>
        private static void ProcessAnnotations(object technicalPoint, object hexagonPointAnnotations)
        {
#if OTHER_DOMAIN_VERSION
            var point = (Alrinor.Sprout.Dom.Point)technicalPoint;
#endif
            var annotations = (Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLPointAnnotations)hexagonPointAnnotations;
#if OTHER_DOMAIN_VERSION
            if (point.PointInfo == null)
            {
                point.PointInfo = new Alrinor.Sprout.Dom.PointInfo();
            }
            var pointInfo = (Alrinor.Sprout.Dom.IPointInfo) point.PointInfo;
#endif
            // Null or empty annotation values leave the existing PointInfo value untouched. An
            // import cannot clear an annotation that is already set.
            if (!string.IsNullOrEmpty(annotations.annotation1))
            {
#if OTHER_DOMAIN_VERSION
                pointInfo.Annotation1 = annotations.annotation1;
#endif
            }
            if (!string.IsNullOrEmpty(annotations.annotation2))
            {
#if OTHER_DOMAIN_VERSION
                pointInfo.Annotation2 = annotations.annotation2;
#endif
            }
            // The free annotation text is stored in Annotation3.
            if (!string.IsNullOrEmpty(annotations.annotationText))
            {
#if OTHER_DOMAIN_VERSION
                pointInfo.Annotation3 = annotations.annotationText;
#endif
            }
            if (!string.IsNullOrEmpty(annotations.abbreviation))
            {
                // Only non-empty abbreviations are passed on to the helper.
#if OTHER_DOMAIN_VERSION
                AbbreviationPropertyHelper.SetAbbreviation(pointInfo, annotations.abbreviation);
#endif
            }
        }

        /// <summary>
        /// Values without a case, including ones added to the enum later, map to Undefined.
        /// </summary>
        private static Alrinor.Sprout.Dom.CoordinateSystemKind ToCoordinateSystemKind(Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordSysKind hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordSysKind.Cartesian:
                    return CoordinateSystemKind.Cartesian;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordSysKind.Ellipsoidal:
                    return CoordinateSystemKind.Ellipsoidal;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordSysKind.Grid:
                    return CoordinateSystemKind.Grid;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordSysKind.Vertical:
                    return CoordinateSystemKind.Vertical;
                default:
                    return CoordinateSystemKind.Undefined;
            }
        }

        /// <summary>
        /// Same mapping as the CoordSysKind overload, for the lower-case CoordinateKindType enum.
        /// </summary>
        private static CoordinateSystemKind ToCoordinateSystemKind(Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordinateKindType hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordinateKindType.cartesian:
                    return CoordinateSystemKind.Cartesian;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordinateKindType.ellipsoidal:
                    return CoordinateSystemKind.Ellipsoidal;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordinateKindType.grid:
                    return CoordinateSystemKind.Grid;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.CoordinateKindType.vertical:
                    return CoordinateSystemKind.Vertical;
                default:
                    return CoordinateSystemKind.Undefined;
            }
        }

        /// <summary>
        /// Only WGS84 and Local have a project counterpart. Every other datum maps to Undefined.
        /// </summary>
        private static Alrinor.Sprout.Dom.GeodeticDatumKind ToGeodeticDatumKind(Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind hexagonGeodeticDatumKind)
        {
            switch (hexagonGeodeticDatumKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind.WGS84:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.Wgs84;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKind.Local:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.Local;
                default:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.Undefined;
            }
        }

        private static Alrinor.Sprout.Dom.GeodeticDatumKind ToGeodeticDatumKind(Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKindType hexagonGeodeticDatumKind)
        {
            switch (hexagonGeodeticDatumKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKindType.WGS84:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.Wgs84;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.GeodeticDatumKindType.Local:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.Local;
                default:
                    return Alrinor.Sprout.Dom.GeodeticDatumKind.Undefined;
            }
        }

        /// <summary>
        /// An explicit undefined and an unknown value both give Undefined, so the two cannot be
        /// told apart afterwards.
        /// </summary>
        private static Alrinor.Sprout.Dom.HeightKind ToHeightKind(Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightKindType hexagonHeightKind)
        {
            switch (hexagonHeightKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightKindType.undefined:
                    return HeightKind.Undefined;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightKindType.ellipsoidal:
                    return HeightKind.Ellipsoidal;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightKindType.orthometric:
                    return HeightKind.Orthometric;
                default:
                    return HeightKind.Undefined;
            }
        }

        /// <summary>
        /// Both indefinite and unlisted classes map to PointRole.None.
        /// </summary>
        private static Alrinor.Sprout.Dom.PointRole ToPointRole(Alrinor.Sprout.Data.LandXml.HeXml.V18.PointClassType hexagonPointClass)
        {
            switch (hexagonPointClass)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.PointClassType.control:
                    return PointRole.Control;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.PointClassType.adjusted:
                    return PointRole.Adjusted;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.PointClassType.reference:
                    return PointRole.Reference;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.PointClassType.averaged:
                    return PointRole.Averaged;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.PointClassType.measured:
                    return PointRole.Measured;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.PointClassType.navigated:
                    return PointRole.Navigated;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.PointClassType.estimated:
                    return PointRole.Estimated;
                case Alrinor.Sprout.Data.LandXml.HeXml.V18.PointClassType.indefinite:
                    return PointRole.None;
                default:
                    return PointRole.None;
            }
        }
    }
}
