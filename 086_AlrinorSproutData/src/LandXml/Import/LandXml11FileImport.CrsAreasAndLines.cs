using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Properties;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Feature = Alrinor.Sprout.Data.LandXml.V11.Feature;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Implements the import of LandXML files using format version 1.1.
    /// </summary>
    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        private readonly Dictionary<string, GPSSetup> landXmlGPSSetups;

        private readonly LandXML rawLandXml;

        private void CreateFreeCodes()
        {
            foreach (var feature in from survey in rawLandXml.Items.OfType<Survey>()
                                    where survey.Feature != null
                                    from feature in survey.Feature
                                    where feature.code != null
                                    select feature)
            {
                // A coded feature that cannot be converted aborts the whole import with
                // InvalidDataException instead of being skipped.
                var freeCode = Conversion.CreateFreeCode(DataSource, feature.ToDictionary());

                if (freeCode == null)
                {
#if OTHER_DOMAIN_VERSION
                    throw new InvalidDataException(Resources.ErrorMessage_InvalidFileFormat_Missing_Attribute);
#endif
                }

                FreeCodes.Add(freeCode);
            }
        }

        #region Transformation Set

        /// <summary>
        /// Imports this TransformationSet.
        /// </summary>
        /// <param name="transformationSets">The transformation sets to import into.</param>
        /// <param name="catalog">The catalog the import is performed in.</param>
        public void ImportTransformationSet(IList<ITransformationSet> transformationSets, IPersistenceCatalog catalog)
        {
            // Units are determined before the CRS, and both before TransformationSet is tested,
            // because DetermineCRS is what assigns it.
            DetermineUnits();

            DetermineCRS();

            // A set already in the list with the same persistence identity and family is never
            // added again, so importing the same file twice does not duplicate it.
#if OTHER_DOMAIN_VERSION
            if (TransformationSet != null &&
                Conversion.IsValidTransformationSet(TransformationSet) &&
                !transformationSets.Any(ts => ts.PersistenceIdentification.PersistenceIdentity == TransformationSet.PersistenceIdentification.PersistenceIdentity &&
                                              ts.PersistenceIdentification.Family == TransformationSet.PersistenceIdentification.Family))
            {
                // The coordinate system components are processed inside a read-write unit of the
                // catalog, which is disposed before the set is added to the list.
                using (ICatalogOperationUnit operationUnit = catalog.BeginReadWrite())
                {
                    ProcessCoordinateSystemComponents(operationUnit);
                }

                // A data source that is already set is kept; only a missing one is filled with
                // this import's source.
                if (TransformationSet.DataSource == null)
                {
                    TransformationSet.DataSource = DataSource;
                }

                transformationSets.Add(TransformationSet);
            }
#endif
        }

        private void DetermineCRS()
        {
            // Only the first CoordinateSystem element is read; any later ones are ignored.
            CoordinateSystem coordinateSystem = rawLandXml.Items.OfType<CoordinateSystem>().FirstOrDefault();

            // Without features no transformation set is created, so TransformationSet keeps
            // whatever value it had before.
            if (coordinateSystem?.Feature != null)
            {
                IEnumerable<Feature> features = coordinateSystem.Feature;

#if OTHER_DOMAIN_VERSION
                TransformationSet = CreateCoordinateSystem(features.FirstOrDefault().ToDictionary(),
                                                           features.FirstOrDefault().ToDictionaryExtend(),
                                                           coordinateSystem.ToDictionary(),
                                                           coordinateSystem.Feature.FirstOrDefault(f => f.Code != null)?.ToDictionary(),
                                                           coordinateSystem.Feature.FirstOrDefault(f => f.Name != null && f.Name == "IAUAPTM")?.ToDictionary(),
                                                           coordinateSystem.Feature.FirstOrDefault(f => f.Name != null && f.Name == "PointTransformationParameters")?.ToDictionary());
#endif

                if (TransformationSet != null)
                {
                    // An unnamed coordinate system falls back to the default name from the
                    // resources.
                    TransformationSet.Name = string.IsNullOrEmpty(coordinateSystem.name) ? Resources.New_TransformationSet_Name : coordinateSystem.name;

#if OTHER_DOMAIN_VERSION
                    ((IIdBasedPersistable)TransformationSet).DataSource = DataSource;
#endif
                }
            }
        }

        #endregion

        #region Static Support Functions

        /// <summary>
        /// True maps to an edge trim and false to an area trim.
        /// </summary>
        private static BoundaryTrimKind ToTrimKind(bool edgeTrim)
        {
            if (edgeTrim)
            {
                return BoundaryTrimKind.Edge;
            }

            return BoundaryTrimKind.Area;
        }

        #endregion

        #region Processing

        private void CreateAreas()
        {
            var parcels = (from survey2000 in rawLandXml.Items.OfType<Parcels>()
                           from parcel in survey2000.Parcel
                           where parcel.Feature != null
                           select parcel);

            foreach (Parcel parcel in parcels)
            {
#if OTHER_DOMAIN_VERSION
                ICurve[] curves = (from coordGeom in parcel.Feature.OfType<CoordGeom>()
                                   from curveInfo in ConvertToCurveInfo(coordGeom)
                                   select ToDom(curveInfo)).WhereNotNull().ToArray();
#endif

                // Parcels with no usable curves, or whose polygon has no outer boundary, are
                // skipped without an error.
#if OTHER_DOMAIN_VERSION
                if (curves.Length <= 0)
                {
                    continue;
                }
#endif

#if OTHER_DOMAIN_VERSION
                var polygon = new Polygon(curves, DimensionKind.XY | DimensionKind.Z);
#endif

#if OTHER_DOMAIN_VERSION
                if (polygon.OuterBoundaryCount <= 0)
                {
                    continue;
                }
#endif

                // The parcel name is the key; the description is used only when the name is null
                // or empty.
#if OTHER_DOMAIN_VERSION
                Area area = new Area { Shape = polygon, FeatureId = string.IsNullOrEmpty(parcel.name) ? parcel.desc : parcel.name };
#endif

#if OTHER_DOMAIN_VERSION
                ProcessAreaCodes(area, parcel.Feature.FirstOrDefault(f => f.code != null)?.ToDictionary());
#endif

#if OTHER_DOMAIN_VERSION
                if (area.AreaIsCladoidal())
                {
                    // A shape with fewer than two coordinates gets two vertices of the shape's
                    // dimension added, so it reaches the count of two that the next check
                    // requires.
                    if (area.Shape.CoordinateCount < 2)
                    {
                        area.Shape.AddVertex(new Vertex(area.Shape.CoordinateDimension))
                            .AddVertex(new Vertex(area.Shape.CoordinateDimension));
                    }

                    // AsCladoidal is applied only when there are at least two valid coordinates
                    // that are not the same point.
                    if (area.Shape.CoordinateCount >= 2
                    && AreCoordsValid(area.Shape.Coordinates)
                    && AreCoordsNotTheSamePoint(area.Shape.Coordinates))
                    {
                        area.AsCladoidal();
                    }
                }
#endif

                // Areas are keyed by FeatureId, so a second parcel with the same key goes through
                // TryAddChecked rather than a plain add.
#if OTHER_DOMAIN_VERSION
                Areas.TryAddChecked(area.FeatureId, area);
#endif
            }
        }

        private Alrinor.Sprout.Dom.Features.Contour CreateContour(Contours contours)
        {
            Alrinor.Sprout.Dom.Features.Contour contour = new Alrinor.Sprout.Dom.Features.Contour();
#if OTHER_DOMAIN_VERSION
            contour.ContourLines.AddRange(contours.Contour.Select(c => new ContourLine2(c.Points, c.elev)));
#endif
            return contour;
        }

        private void CreateLines()
        {
#if OTHER_DOMAIN_VERSION
            IEnumerable<PlanFeature> planFeatures = from surveyFeatures in rawLandXml.Items.OfType<PlanFeatures>()
                                                    from planFeature in surveyFeatures.PlanFeature
                                                    where planFeature.Feature != null
                                                    select planFeature;
#endif

#if OTHER_DOMAIN_VERSION
            foreach (PlanFeature planFeature in planFeatures)
            {
#if OTHER_DOMAIN_VERSION
                IEnumerable<CurveInfo> curveInfos = from coordGeom in planFeature.Feature.OfType<CoordGeom>()
                                                    from curveInfo in ConvertToCurveInfo(coordGeom)
                                                    select curveInfo;
#endif

#if OTHER_DOMAIN_VERSION
                Polyline polyline = new Polyline(curveInfos.Select(ToDom).WhereNotNull(), DimensionKind.XY | DimensionKind.Z);
#endif

#if OTHER_DOMAIN_VERSION
                if (polyline.CurveCount <= 0)
                {
                    continue;
                }
#endif

                // A single curve is stored by itself; only two or more curves are kept as a
                // polyline.
#if OTHER_DOMAIN_VERSION
                Line line = new Line { Shape = polyline.CurveCount > 1 ? (IShape)polyline : polyline[0] };
#endif

#if OTHER_DOMAIN_VERSION
                line.PlanFeatureId(planFeature.PlanFeatureId());
#endif

                // The first feature with a code supplies the line codes; ProcessLineCodes is
                // expected to set FeatureId.
#if OTHER_DOMAIN_VERSION
                ProcessLineCodes(line, planFeature.Feature.OfType<Alrinor.Sprout.Data.LandXml.V11.Feature>().FirstOrDefault(f => f.Code != null).ToDictionary());
#endif

                // Lines left without a FeatureId after the codes are processed cannot be keyed and
                // are skipped.
#if OTHER_DOMAIN_VERSION
                if (string.IsNullOrEmpty(line.FeatureId))
                {
                    continue;
                }
#endif
#if OTHER_DOMAIN_VERSION
                Lines.TryAddChecked(line.FeatureId, line);
#endif
            }
#endif
        }

        #endregion
    }
}
