/*
 * Builds KML placemarks for technical points and fills GNSS setup containers with setup data and
 * baseline features. The parameterless CreatePoints gathers the points to export, registers the
 * technical point schema and creates the shared points folder before any CreatePoint call, since
 * CreatePoint reads both. Library points go first, grouped per abstract point and ordered by point
 * id, and then the other filtered points follow in creation order. CreateSetupFeatures registers
 * the setup and baseline schemas in the document only on first use, keeping them in fields shared
 * across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Kml.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using NLog;
using SharpKml.Dom;
using KmlFolder = SharpKml.Dom.Folder;
using LabelStyle = SharpKml.Dom.LabelStyle;
using Point = SharpKml.Dom.Point;
using Style = SharpKml.Dom.Style;
using Vector = SharpKml.Base.Vector;
using Color32 = SharpKml.Base.Color32;

namespace Alrinor.Sprout.Data.Kml.Export
{
    internal partial class KmlFileExport : KmlFile
    {
        private void CreatePoint(ITechnicalPoint technicalPoint, Container container)
        {
            // Falls back to the enum's default when the workspace or its settings are null; the
            // value is used only for balloon styles.
            var coordinateOrder = (dataContext.Workspace?.Settings?.CoordinateOrder).GetValueOrDefault();

            // A point without ordered coordinates yields no placemark at all.
            var coordinate = (Vector) dataContext.CoordinatesOrderedOrNull(technicalPoint);
            if (coordinate == null)
            {
                return;
            }

            var point = new Point {Coordinate = coordinate};

            var geometry = new MultipleGeometry();
            geometry.AddGeometry(point);

            var placemark = new Placemark
                            {
                                Id = GetFeatureIdentifier(technicalPoint),
                                Geometry = geometry,
                                StyleUrl = GetOrCreateStyleUri(entityRepresentationProvider.GetRepresentation(technicalPoint).ImageKey),
                                ExtendedData = new SharpKml.Dom.ExtendedData()
                            };
            placemark.ExtendedData.AddSchemaData(technicalPointSchema.GetData(technicalPoint, dataContext));

            // True when the cache links at least one image to this point.
            var hasImage = queryCache.EntityToImage[technicalPoint].Count > 0;

            // A point with neither code attributes nor images keeps only its style URL and schema
            // data; otherwise it gets an inline balloon style and the schema's custom data.
            if (technicalPoint.HasCodeAttributes() || hasImage)
            {
                LabelStyle labelStyle = null;
                if (hasImage)
                {
                    // Only points with images get this explicit label colour.
                    labelStyle = new LabelStyle
                                 {
                                     ColorMode = ColorMode.Normal,
                                     Color = new Color32(0xFF, 0xFF, 0xAA, 0x00)
                                 };
                }

                var style = new Style {Balloon = CreateBalloonStyle(technicalPoint, queryCache, coordinateOrder)};
                if (labelStyle != null)
                {
                    style.Label = labelStyle;
                }

                placemark.AddStyle(style);
                placemark.ExtendedData.AddRange(technicalPointSchema.GetCustomData(technicalPoint, dataContext));
            }

            container.AddFeature(placemark);
        }

        private void CreatePoints()
        {
            // This list only decides whether anything is exported; the library points actually
            // written come from AbstractPointToLibraryTechnicalPoints and are filtered again per
            // group.
            var libraryTechnicalPoints = dataContext.GetFiltered(queryCache.LibraryTechnicalPoints).OfType<ITechnicalPoint>()
                .Where(p => p.AbstractPoint != null)
                .ToList();
            // With neither an entity filter nor an object reference filter set, this list stays
            // empty, so only library points are exported.
            var allTechnicalPoints = dataContext.EntityFilter == null && dataContext.ObjectReferenceFilter == null
                ? new List<TechnicalPoint>()
                : dataContext.GetFiltered(queryCache.TechnicalPoints.Where(p => p.AbstractPoint != null)).ToList();
            // When both lists are empty, no schema, folder or placemark is added to the document.
            if (libraryTechnicalPoints.Count == 0 && allTechnicalPoints.Count == 0)
            {
                return;
            }

            technicalPointSchema = new TechnicalPointSchema(path);
            document.AddSchema(technicalPointSchema.Schema);

            points = CreateFolder("points", "Technical Points");

            if (libraryTechnicalPoints.Count > 0)
            {
                // Groups are visited in ascending order of their abstract point's id.
                CreatePoints(queryCache.AbstractPointToLibraryTechnicalPoints.OrderBy(p => p.Key.PointId));
            }

            if (allTechnicalPoints.Count > 0)
            {
                foreach (var technicalPoint in allTechnicalPoints.OrderBy(p => p.CreationDate))
                {
                    CreatePoint(technicalPoint, points);
                }
            }
        }

        private void CreatePoints(IEnumerable<KeyValuePair<IAbstractPoint, ISet<TechnicalPoint>>> abstractPointToTechnicalPoints)
        {
            foreach (var pair in abstractPointToTechnicalPoints)
            {
                var filteredTechnicalPoints = dataContext.GetFiltered(pair.Value);
                // Keeps only the filtered points that have an abstract point, before the highest
                // roles are picked.
                var roles = filteredTechnicalPoints.Where(p => p.AbstractPoint != null).ToList();
                var highestPointRoles = TechnicalPointByRoleComparer.Instance.GetHighestPointRoles(roles).ToList();

                KmlFolder folder = null;
                // For example, two points tied for the highest role get a subfolder named after
                // the point id, while a single remaining point goes straight into the points
                // folder.
                if (highestPointRoles.Count > 1)
                {
                    folder = new KmlFolder
                             {
                                 Id = pair.Key.PointId,
                                 Name = pair.Key.PointId,
                                 StyleUrl = GetOrCreateListStyleUri(
                                     entityRepresentationProvider.GetRepresentation(TechnicalPointByRoleComparer.Instance.GetHighestPointRoles(pair.Value).FirstOrDefault())
                                         .ImageKey)
                             };
                }

                foreach (var technicalPoint in highestPointRoles.OrderBy(p => p.CreationDate))
                {
                    CreatePoint(technicalPoint, folder ?? points);
                }

                if (folder != null)
                {
                    // The subfolder is attached only after all its placemarks are added.
                    points.AddFeature(folder);
                }
            }
        }

        private void CreateSetupFeatures(IGNSSInstrumentSetup gnssInstrumentSetup, Container setupContainer,
            CoordinateOrder coordinateOrder, bool isGnssMeasuredPP)
        {
            if (gnssInstrumentSetup == null)
            {
                return;
            }

            // Created once and reused by later setups.
            if (gnssInstrumentSetupSchema == null)
            {
                gnssInstrumentSetupSchema = new GNSSInstrumentSetupSchema(path);
                document.AddSchema(gnssInstrumentSetupSchema.Schema);
            }

            // Baselines whose identifier text starts with "<" are left out.
            var gnssBaselines = queryCache.SetupToGNSSBaseline[gnssInstrumentSetup]
                .Where(b => !b.Identifier.ToString().StartsWith("<")).ToList();

            // Without remaining baselines the container is left untouched, though the setup schema
            // may already be registered.
            if (gnssBaselines.Count == 0)
            {
                return;
            }

            // Replaces any extended data the container already had.
            setupContainer.ExtendedData = new SharpKml.Dom.ExtendedData();
            setupContainer.ExtendedData.AddSchemaData(gnssInstrumentSetupSchema.GetData(gnssInstrumentSetup, dataContext));

            var technicalPoint = (ITechnicalPoint) gnssInstrumentSetup.TechnicalPoint;
            // A setup without a technical point is treated as having no image.
            var hasImage = technicalPoint != null && queryCache.EntityToImage[technicalPoint].Count > 0;

            if (hasImage)
            {
                setupContainer.ExtendedData.AddRange(gnssInstrumentSetupSchema.GetCustomData(gnssInstrumentSetup, dataContext));
            }

            // Setups with images get a balloon built from the setup itself; the others get one
            // built from the coordinate order alone.
            setupContainer.AddStyle(new Style {Balloon = hasImage ? CreateBalloonStyle(gnssInstrumentSetup, queryCache, coordinateOrder) : CreateBalloonStyle(coordinateOrder)});

            if (gnssBaselineSchema == null)
            {
                gnssBaselineSchema = new GNSSBaselineSchema(path);
                document.AddSchema(gnssBaselineSchema.Schema);
            }

            // Features are created lazily while iterating, in creation order, and any null result
            // from CreateFeature is dropped.
            var placemarks = gnssBaselines.OrderBy(p => p.CreationDate)
                .Select(p => CreateFeature(p))
                .Where(feature => feature != null);
            foreach (var feature in placemarks)
            {
                setupContainer.AddFeature(feature);
            }
        }
    }
}
