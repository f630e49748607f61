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
                                    from feature in survey.Feature
                                    where feature.Code != null
                                    select feature)
            {
                // A coded feature that cannot be converted aborts the whole import with
                // InvalidDataException instead of being skipped.
                var freeCode = Conversion.CreateFreeCode(DataSource, feature.ToDictionary());

                if (freeCode == null)
                {
                    throw new InvalidDataException(Resources.ErrorMessage_InvalidFileFormat_Missing_Attribute);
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

                TransformationSet = CreateCoordinateSystem(features.FirstOrDefault().ToDictionary(),
                                                           features.FirstOrDefault().ToDictionaryExtend(),
                                                           coordinateSystem.ToDictionary(),
                                                           coordinateSystem.Feature.FirstOrDefault(f => f.Code != null)?.ToDictionary(),
                                                           coordinateSystem.Feature.FirstOrDefault(f => f.Name != null && f.Name == "IAUAPTM")?.ToDictionary(),
                                                           coordinateSystem.Feature.FirstOrDefault(f => f.Name != null && f.Name == "PointTransformationParameters")?.ToDictionary());

                if (TransformationSet != null)
                {
                    // An unnamed coordinate system falls back to the default name from the
                    // resources.
                    TransformationSet.Name = string.IsNullOrEmpty(coordinateSystem.Name) ? Resources.New_TransformationSet_Name : coordinateSystem.Name;

                    ((IIdBasedPersistable)TransformationSet).DataSource = DataSource;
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
                ICurve[] curves = (from coordGeom in parcel.Feature.OfType<CoordGeom>()
                                   from curveInfo in ConvertToCurveInfo(coordGeom)
                                   select ToDom(curveInfo)).WhereNotNull().ToArray();

                // Parcels with no usable curves, or whose polygon has no outer boundary, are
                // skipped without an error.
                if (curves.Length <= 0)
                {
                    continue;
                }

                var polygon = new Polygon(curves, DimensionKind.XY | DimensionKind.Z);

                if (polygon.OuterBoundaryCount <= 0)
                {
                    continue;
                }

                // The parcel name is the key; the description is used only when the name is null
                // or empty.
                Area area = new Area { Shape = polygon, FeatureId = string.IsNullOrEmpty(parcel.Name) ? parcel.Desc : parcel.Name };

                ProcessAreaCodes(area, parcel.Feature.FirstOrDefault(f => f.Code != null)?.ToDictionary());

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

                // Areas are keyed by FeatureId, so a second parcel with the same key goes through
                // TryAddChecked rather than a plain add.
                Areas.TryAddChecked(area.FeatureId, area);
            }
        }

        private Alrinor.Sprout.Dom.Features.Contour CreateContour(Contours contours)
        {
            Alrinor.Sprout.Dom.Features.Contour contour = new Alrinor.Sprout.Dom.Features.Contour();
            contour.ContourLines.AddRange(contours.Contour.Select(c => new ContourLine2(c.Points, c.Elevation)));
            return contour;
        }

        private void CreateLines()
        {
            IEnumerable<PlanFeature> planFeatures = from surveyFeatures in rawLandXml.Items.OfType<PlanFeatures>()
                                                    from planFeature in surveyFeatures.PlanFeature
                                                    where planFeature.Feature != null
                                                    select planFeature;

            foreach (PlanFeature planFeature in planFeatures)
            {
                IEnumerable<CurveInfo> curveInfos = from coordGeom in planFeature.Feature.OfType<CoordGeom>()
                                                    from curveInfo in ConvertToCurveInfo(coordGeom)
                                                    select curveInfo;

                Polyline polyline = new Polyline(curveInfos.Select(ToDom).WhereNotNull(), DimensionKind.XY | DimensionKind.Z);

                if (polyline.CurveCount <= 0)
                {
                    continue;
                }

                // A single curve is stored by itself; only two or more curves are kept as a
                // polyline.
                Line line = new Line { Shape = polyline.CurveCount > 1 ? (IShape)polyline : polyline[0] };

                line.PlanFeatureId(planFeature.PlanFeatureId());

                // The first feature with a code supplies the line codes; ProcessLineCodes is
                // expected to set FeatureId.
                ProcessLineCodes(line, planFeature.Feature.OfType<Alrinor.Sprout.Data.LandXml.V11.Feature>().FirstOrDefault(f => f.Code != null).ToDictionary());

                // Lines left without a FeatureId after the codes are processed cannot be keyed and
                // are skipped.
                if (string.IsNullOrEmpty(line.FeatureId))
                {
                    continue;
                }
                Lines.TryAddChecked(line.FeatureId, line);
            }
        }

        #endregion
    }
}
