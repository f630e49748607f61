/*
 * Builds the KML content for post-processed GNSS baselines and for lines and areas, and registers
 * list styles with icons. For baselines, each data source's filtered setups get one folder each,
 * and only folders that end up with features are put under the baselines folder. For lines and
 * areas, the filtered entities are collected, their schemas are added to the document, and each
 * entity is then sent to CreateArea or CreateLine in description order. CreateLine relies on
 * lineSchema and the shared linesAndAreas folder, so CreateLinesAndAreas must set them up before
 * it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Alrinor.Sprout.Data.Kml.Export
{
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Cache;
    using SharpKml.Dom;
    using SharpKml.Base;
    using Alrinor.Sprout.Data.Kml;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Data.Kml.Base;
    using Alrinor.Sprout.Data.Kml.Properties;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Gnss;

    internal partial class KmlFileExport : KmlFile
    {
        private void CreateGNSSProcessedBaselines()
        {
            this.gnssProcessesBaselines = this.CreateFolder(Resources.Folder_PostProcessedGNSSbaselines, nameof(this.gnssProcessesBaselines));

            var projectSettings = this.dataContext.ProjectSettings;
            // Stays null unless the project settings are InternalImportExportSettings, in which
            // case GetValueOrDefault below passes the enum's default value.
            CoordinateOrder? coordinateOrder = null;
            if (projectSettings?.ImportExportSettings is InternalImportExportSettings importExportSettings)
            {
                coordinateOrder = importExportSettings.CoordinateOrder;
            }

            foreach (var dataSource in this.queryCache.DataSources)
            {
                var setups = this.dataContext.GetFiltered(this.queryCache.DataSourceToSetups[dataSource]).ToList();
                // Data sources with no setups left after filtering add nothing.
                if (setups.Count <= 0)
                {
                    continue;
                }

                // Setups are handled oldest first, so their folders appear in creation order.
                foreach (var setup in setups.OrderBy(e => e.CreationDate))
                {
                    var entityRepresentation = this.entityRepresentationProvider.CreateEntityRepresentation(setup);
                    var folder = this.CreateFolder(entityRepresentation.Description, entityRepresentation.ImageKey);
                    this.CreateSetupFeatures(setup as IGNSSInstrumentSetup, folder, coordinateOrder.GetValueOrDefault(), true);
                    // A folder for a setup that produced no features is dropped rather than added
                    // empty.
                    if (folder.Features.Any())
                    {
                        this.gnssProcessesBaselines.AddFeature(folder);
                    }
                }
            }
        }

        private void CreateLine(Line line)
        {
            var lineString = new LineString
            {
                Id = line.GetDescription()
            };
            lineString.Coordinates = new CoordinateCollection();

            var extendedLine = new ExtendedLine(line, this.dataContext.TransformationSetProvider);
            // The local grid shape is preferred when it exists; otherwise the line's own shape is
            // used if it is an ICurve, and with neither no placemark is created.
            var lineShape = extendedLine.LocalGridShape.Value ??
                            line.Shape as ICurve;

            if (lineShape == null)
            {
                return;
            }

            // Output goes to geographic WGS84 whenever the local grid shape is used or the line's
            // system is local; only a non-local line without a grid shape keeps its own coordinate
            // system.
            var coordSys = extendedLine.LocalGridShape.Value != null || line.GetCoordinateSystem().IsLocal
                ? CoordinateReferenceSystem.GeographicWGS84
                : line.GetCoordinateSystem();

            // Points from all segments are flattened in segment order into one line string.
            foreach (var point in lineShape.GetLineSegments().SelectMany(ls => ls.Points))
            {
                var geoPos = line.GetTransformationChain().MapForth(extendedLine.TransformationSetProvider, coordSys, point);
                if (geoPos == null)
                {
                    // Points the transformation chain cannot map are skipped, so the line string
                    // can hold fewer points than the shape.
                    continue;
                }

                lineString.Coordinates.Add(new Vector(
                                                      geoPos.Latitude.ToLatitudeInUnit(AngularUnit.Degrees),
                                                      geoPos.Longitude.ToLongitudeInUnit(AngularUnit.Degrees),
                                                      geoPos.Height));
            }

            var placemark = new Placemark
            {
                Name = line.GetDescription(),
                Geometry = lineString,
                StyleUrl = this.GetOrCreateStyleUri(line, nameof(this.CreateLine)),
                ExtendedData = new ExtendedData()
            };

            // Schema data is always added; lineSchema must already be created by
            // CreateLinesAndAreas.
            placemark.ExtendedData.AddSchemaData(this.lineSchema.GetSchemaData(line, this.dataContext));

            // Only lines that have attachments or images get their own inline line style and extra
            // custom data.
            if (line.HasAttachments || this.queryCache.EntityToImage[line].Count > 0)
            {
                placemark.AddStyle(new Style { Line = line.GetLineStyle(this.queryCache) });

                placemark.ExtendedData.AddRange(this.lineSchema.GetCustomData(line, this.dataContext));
            }

            this.linesAndAreas.AddFeature(placemark);
        }

        private void CreateLinesAndAreas()
        {
            var features = new List<FeatureEntity>();

            // With an object reference or entity filter active, all areas are candidates;
            // otherwise only library areas are.
            var areas = this.dataContext.GetFiltered(this.dataContext.ObjectReferenceFilter != null || this.dataContext.EntityFilter != null
                ? queryCache.Areas
                : queryCache.LibraryAreas).ToList();

            if (areas.Count > 0)
            {
                // The folder is shared by areas and lines and created lazily, so it exists only if
                // at least one of them is exported.
                if (this.linesAndAreas == null)
                {
                    this.linesAndAreas = this.CreateFolder(Resources.Folder_LinesAndAreas, nameof(this.linesAndAreas));
                }

                // The schema is built and its definition added to the document before any area
                // placemark refers to it.
                this.areaSchema = new AreaSchema(this.path);

                document.AddRange(this.areaSchema.Out());

                features.AddRange(areas);
            }

            var lines = this.dataContext.GetFiltered(this.dataContext.ObjectReferenceFilter != null || this.dataContext.EntityFilter != null
                ? queryCache.Lines
                : queryCache.LibraryLines).ToList();

            if (lines.Count > 0)
            {
                if (this.linesAndAreas == null)
                {
                    this.linesAndAreas = this.CreateFolder(Resources.Folder_LinesAndAreas, nameof(this.linesAndAreas));
                }

                this.lineSchema = new LineSchema(this.path);

                document.AddRange(this.lineSchema.Out());

                features.AddRange(lines);
            }

            // Areas and lines are sorted together by description, so they interleave
            // alphabetically in the folder.
            foreach (var feature in features.OrderBy(e => e.GetDescription()))
            {
                if (feature is Area area)
                {
                    this.CreateArea(area);
                    continue;
                }

                if (feature is Line line)
                {
                    this.CreateLine(line);
                }
            }
        }

        private Style CreateListStyle(string key)
        {
            var prefix = Path.Combine(this.path, Resources.Category_Icons);
            var iconPath = Path.Combine(prefix, Utilities.GetIcon(key));
            var listStyle = new ListStyle();

            if (!string.IsNullOrEmpty(iconPath))
            {
                listStyle.AddItemIcon(new ItemIcon
                {
                    Href = new Uri(prefix).MakeRelativeUri(new Uri(iconPath))
                });
            }

            // The style id is the key plus "_norm", and the style is both registered on the
            // document and returned to the caller.
            var style = new Style
            {
                Id = $"{key}_norm",
                List = listStyle
            };

            this.document.AddStyle(style);

            return style;
        }
    }
}
