using Alrinor.Sprout.Data.LandXml.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using AutoMapper;

using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.V10;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml10FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Imports the coordinate system from the Landxml 1.0 input file. 
        /// </summary>
        /// <param name="transformationSets">The list of transformation sets</param>
        /// <param name="catalog">The persistence catalog</param>
        public void ImportTransformationSet(IList<ITransformationSet> transformationSets, IPersistenceCatalog catalog)
        {
            // Units must be known before the coordinate system is read, since its values are given
            // in the file's units.
            DetermineUnits(); // determines the measurement, angular and scale units from the Landxml 1.0 file.
            DetermineCRS(); // determine the Transformation Set.

            if (TransformationSet != null)
            {
                if (Alrinor.Sprout.Data.LandXml.Conversion.IsValidTransformationSet(TransformationSet))
                {
                    // Only a set whose values differ from every set already in the list is added,
                    // so importing the same file twice adds no duplicate.
#if OTHER_DOMAIN_VERSION
                    if (!transformationSets.Any(s => s.HasEqualValues(TransformationSet)))
                    {
                        // The unit of work is disposed before the set is added to the list, so the
                        // shareable components are created within their own read-write scope.
                        using (var unitOfWork = catalog.BeginReadWrite())
                        {
                            ProcessCoordinateSystemComponents(unitOfWork); // process the LandXml Coordsystem entity to create its corresponding shareable entities
                        }

                        // Set the data source of Transformation Set, if required.
                        if (TransformationSet.DataSource == null)
                        {
                            // A data source already present on the set is kept; only a missing one
                            // is taken from this import.
                            TransformationSet.DataSource = DataSource;
                        }

                        transformationSets.Add(TransformationSet);
                    }
#endif
                }
            }
        }

        /// <summary>
        /// Determines the Coordinate system.
        /// </summary>
        private void DetermineCRS()
        {
            var coordSys = rawLandXml.Items.OfType<CoordinateSystem>().FirstOrDefault();

            // when there is no CoordinateSystem child or it holds no features
            if (coordSys?.Feature == null)
            {
                return;
            }

            // Each FirstOrDefault yields null when no feature has that code, so each dictionary
            // must come from a ToDictionary that accepts a null feature; the LocalCoordSystem
            // feature is read twice, once plain and once in extended form.
            TransformationSet = CreateCoordinateSystem(
                coordSys.Feature.FirstOrDefault(f => f.code == "LocalCoordSystem").ToDictionary(),
                coordSys.Feature.FirstOrDefault(f => f.code == "LocalCoordSystem").ToDictionaryExtend(),
                coordSys.Feature.FirstOrDefault(f => f.code == "Projection").ToDictionary(),
                coordSys.Feature.FirstOrDefault(f => f.code == "E_Projection").ToDictionary(),
                coordSys.Feature.FirstOrDefault(f => f.code == "Ellipsoidal").ToDictionary(),
                coordSys.Feature.FirstOrDefault(f => f.code == "E_Ellipsoidal").ToDictionary());

            if (TransformationSet != null) // when there is transformation set (TransformationSet) available
            {
                // Falls back to a default name when the file's coordinate system element has no
                // name or an empty one, so the transformation set always carries a name.
#if OTHER_DOMAIN_VERSION
                TransformationSet.Name = (string.IsNullOrEmpty(coordSys.name) ? DefaultValues.TransformationSetName() : coordSys.name);
#endif

#if OTHER_DOMAIN_VERSION
                SetTransformationSetKind(TransformationSet, LandXmlFileImport.GetTransformationSetKind(TransformationSet));
#endif
            }
        }

        /// <summary>
        /// Translates the landxml trim to the corresponding <see cref="BoundaryTrimKind"/>
        /// </summary>
        /// <param name="edgeTrim">true if the trim of the node is to be defined else false.</param>
        /// <returns>The translated boundary trim kind</returns>
        private static BoundaryTrimKind ToTrimKind(bool edgeTrim)
        {
            return edgeTrim ? BoundaryTrimKind.SliverSum : BoundaryTrimKind.None;
        }

        /// <summary>
        /// Creates the Area by traversing the xml doc.
        /// </summary>
        /// <exception cref="InvalidDataException">If invalid area is encountered</exception>
        private void CreateAreas()
        {
            // Parcels with Loop set to true are skipped; only the other parcels become areas.
#if OTHER_DOMAIN_VERSION
            foreach (var parcels in rawLandXml.Items.OfType<Parcels>().SelectMany(x => x.Parcel.Where(a => a.Loop == false)))
            {
                var geometry = parcels.CoordGeom;

                // Create Polygon from the curve infos
                var polygon = new Polygon(CreateCurves(geometry, CoordGeomKind.Parcel).Select(c => c.Curve2D).WhereNotNull(), DimensionKind.Three);

                // Skip the parcel, if the outer boundary is not available.
                if (polygon.OuterBoundaryCount <= 0)
                {
                    continue;
                }

                Area area = null;

                // The oID identifies the area when present, otherwise the parcel name does.
                if (string.IsNullOrEmpty(parcels.oID))
                {
                    area = new Area { Geometry = polygon, FeatureId = parcels.name };
                }
                else
                {
                    area = new Area { Geometry = polygon, FeatureId = parcels.oID };
                }

                // Process codes for area
                if (parcels.Feature != null)
                {
                    // Only the first feature of a parcel supplies its codes; any further features
                    // are ignored.
                    ProcessAreaCodes(area, parcels.Feature.FirstOrDefault().ToDictionary());
                }

                // add the area to the areas, if it has a name
                if (!string.IsNullOrEmpty(area.Name))
                {
                    // The area is registered by name before validation, so an invalid area is
                    // already in Areas when the exception is thrown and aborts the rest of the
                    // import.
                    Areas.TryAddChecked(area.Name, area);
                }

                // verify whether the area is valid
                if (!area.IsValid)
                {
                    throw new InvalidDataException(Resources.Strings.MsgGeometryNotCorrect);
                }
            }
#endif
        }

        /// <summary>
        /// Creates the Contour by traversing the xml doc.
        /// </summary>
        /// <param name="contours">Represents the contour node containing the contour lines</param>
        /// <returns>Newly created contour</returns>
        private Alrinor.Sprout.Dom.Features.Contour CreateContour(Contours contours)
        {
            var contour = new Alrinor.Sprout.Dom.Features.Contour();
            // Each contour line keeps its elevation as Value; its coordinates are built with the
            // parcel geometry kind and null curves removed.
#if OTHER_DOMAIN_VERSION
            contour.ContourLines.AddRange(contours.Contour.Select(c => new ContourLine2() { Value = c.elev, Coordinates = CreateCurve(c.CoordLists, c.CenterLine, c.spiral, CoordGeomKind.Parcel).WhereNotNull() }));
#endif
            return contour;
        }

        /// <summary>
        /// Creates the lines by traversing the xml doc.
        /// </summary>
        /// <exception cref="InvalidDataException">If invalid line is encountered</exception>
        private void CreateLines()
        {
            // Only plan features of kind Line become lines; all other plan feature kinds are
            // ignored here.
#if OTHER_DOMAIN_VERSION
            foreach (var planFeature in rawLandXml.Items.OfType<PlanFeatures>().SelectMany(x => x.PlanFeature).Where(x => x.planFeatType == PlanFeatType.Line))
            {
                //get all coord from the planFeature item
                var coordinates = new Polyline(planFeature.Items.OfType<CoordGeom>().SelectMany(c => CreateCurves(c, CoordGeomKind.PlanFeature)).Select(x => x.Curve2D).WhereNotNull(), DimensionKind.Three);

                // skip the feature, if the segment did not get populated
                if (coordinates.Count <= 0)
                {
                    continue;
                }

                // create new line
                var line = new Line
                {
                    Geometry = coordinates.Count > 1 ? (ICurve)coordinates : coordinates[0],
                    FeatureId = planFeature.name
                };

                // process codes for line
                ProcessLineCodes(line, planFeature.Items.OfType<Feature>().FirstOrDefault().ToDictionary());

                // add the line to the lines, if it has a name
                if (!string.IsNullOrEmpty(line.Name))
                {
                    // As with areas, the line is added before its validity check, so an invalid
                    // line stops the import after being registered.
                    Lines.TryAddChecked(line.Name, line);
                }

                // verify whether the line is valid
                if (!line.IsValid)
                {
                    throw new InvalidDataException(Resources.Strings.MsgGeometryNotCorrect);
                }
            }
#endif
        }
    }
}
