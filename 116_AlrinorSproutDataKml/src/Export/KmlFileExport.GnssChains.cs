/*
 * Builds the KML folder of GNSS tracks. Filtered chains are grouped by their target track. Each
 * group becomes either a single placemark or a sub-folder of placemarks, and all results are added
 * to the shared gnssChains folder, sorted by display name. A placemark takes its name and style
 * from the entity representation when one exists, otherwise from the occupation times of its
 * positions. Its geometry is a line string through the chain's WGS84 shape.
 */
using SharpKml.Dom;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Kml.Base;
using Folder = SharpKml.Dom.Folder;
using Placemark = SharpKml.Dom.Placemark;
using Style = SharpKml.Dom.Style;
using LineStyle = SharpKml.Dom.LineStyle;
using Vector = SharpKml.Base.Vector;

using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.GNSS;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Data.Kml.Properties;

using Alrinor.Sprout.Core.Modularity;

using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;

using Alrinor.Sprout.Extensions;
using Extended = Alrinor.Sprout.Dom.Extended;

namespace Alrinor.Sprout.Data.Kml.Export
{
    /// <summary>
    /// Provides methods for exporting KMLs.
    /// </summary>
    internal partial class KmlFileExport : KmlFile
    {
        private void CreateGNSSChains()
        {
            // Only chains that pass the data context filter are exported. With none, gnssChains is
            // left unset and no empty folder is created.
            var chains = ((DataContext)dataContext).GetFiltered(((IQueryCache)queryCache).GNSSChains).ToList();
            if (chains.Count == 0)
                return;

            this.gnssChains = this.CreateFolder(Resources.Folder_GNSSTracks, "folder_GNSSTracks");
            // Groups by target track using an id comparer, so separate instances with the same id
            // share one group.
            var groups = chains.GroupBy(e => e.RowTargetEntity, EntityIdComparer<IGNSSTrack>.Instance);
            var list = new List<Feature>();
            foreach (var group in groups)
                list.AddRange(this.CreateGNSSChains(group));
            // Sorting happens after all groups are collected, so single placemarks and sub-folders
            // are interleaved by name rather than by group.
            foreach (var item in list.OrderBy(s => s.Name, TreeViewDisplayTreeItemNameSortingAlgorithm.Instance))
                ((Container)gnssChains).AddFeature(item);
        }

        private IEnumerable<Feature> CreateGNSSChains(IEnumerable<GNSSChain> chains)
        {
            var list = new List<Feature>();
            if (chains == null)
                return list;
            // Sorted by kind in descending order, so the first chain decides the sub-folder's name
            // and image.
            var ret = chains.OrderByDescending(c => c, GNSSChainKindComparer.Instance).ToList();
            var c1 = ret.FirstOrDefault();
            if (c1 == null)
                return list;
            // A lone chain is returned as a bare placemark. AddIfNotNull drops it when
            // CreateGNSSChain returns null because the chain has no shape.
            if (ret.Count == 1)
                list.AddIfNotNull(CreateGNSSChain(c1, true));
            else
            {
                var representation = ((EntityRepresentationProvider)entityRepresentationProvider).GetRepresentation(c1);
                Folder folder = representation != null ? CreateFolder(representation.Label, representation.ImageKey) : CreateFolder(Resources.Folder_GNSSTracks, "folder_GNSSTracks");
                foreach (var chain in ret)
                {
                    var featureGroup = CreateGNSSChain(chain, true);
                    if (featureGroup != null)
                        folder.AddFeature(featureGroup);
                }
                // A sub-folder is kept only if at least one of its chains produced geometry.
                if (folder.Features.Any())
                    list.Add(folder);
            }

            return list;
        }

        private Placemark CreateGNSSChain(IGNSSChain gnssChain, bool hasGeometry)
        {
            GPSTime startTime = null;
            // These stay at DateTime.MinValue when the chain has no positions, and that value then
            // appears in the fallback name.
            DateTime startOfOccupation = DateTime.MinValue;
            DateTime endOfOccupation = DateTime.MinValue;
            var positions = gnssChain.Positions;
            // The end of the time span is the start of occupation of the last position, not that
            // position's end. For positions starting at 10:00 and 10:30, the range is 10:00 -
            // 10:30.
            var orderedPositions = positions.OrderBy(p => p.StartOfOccupation).ToList();
            var gnssMeasurement1 = orderedPositions.FirstOrDefault();
            if (gnssMeasurement1 != null)
                startTime = gnssMeasurement1.StartOfOccupation;
            var gnssMeasurement2 = orderedPositions.LastOrDefault();
            GPSTime gpsTime = gnssMeasurement2?.StartOfOccupation;
            if (startTime != null)
                startOfOccupation = startTime.ToDateTime(DateTimeKind.Local);
            if (gpsTime != null)
                endOfOccupation = gpsTime.ToDateTime(DateTimeKind.Local);

            var representation = ((EntityRepresentationProvider)entityRepresentationProvider).GetRepresentation(gnssChain);
            Placemark placemark;
            if (representation != null)
            {
                placemark = new Placemark
                {
                    Name = representation.Label,
                    StyleUrl = GetOrCreateStyleUri(gnssChain, representation.ImageKey)
                };
            }
            else
            {
                // The name uses the context's date format when available, otherwise the default
                // format, e.g. "<GNSSChainName> start - end".
                placemark = new Placemark {
                    Name = $"{(string) Resources.GNSSChainName} {Alrinor.Sprout.Math.Units.DateTimeFormatter.Default.ToString(startOfOccupation, ((DataContext)dataContext)?.Parsers?.Date ?? DataEntityStrings.DefaultDateTimeFormat)} - {Alrinor.Sprout.Math.Units.DateTimeFormatter.Default.ToString(endOfOccupation, ((DataContext)dataContext)?.Parsers?.Date ?? DataEntityStrings.DefaultDateTimeFormat)}"
                };
                placemark.StyleUrl = GetOrCreateStyleUri(gnssChain, string.Empty);
            }
            
            // Returns the placemark without geometry. Every call in this class passes true.
            if (!hasGeometry)
                return placemark;


            ExtendedGNSSChain extendedGNSSChain = new ExtendedGNSSChain(gnssChain, ((DataContext)dataContext).TransformationSetProvider);
            // Reading Value builds the WGS84 shape through the context's transformation set
            // provider.
            var wgS84EllipsoidalShape = extendedGNSSChain.WGS84EllipsoidalShape.Value;
            if (wgS84EllipsoidalShape != null)
            {
                var lineSegments = wgS84EllipsoidalShape.GetLineSegments();
                LineString lineString = new LineString {
                    Id = gnssChain.GetStorageId(),
                    Coordinates = new CoordinateCollection()
                };
                // Interior points of all segments are flattened in order into one coordinate list.
                // X is converted to degrees as latitude, Y as longitude, and Z is passed through
                // as altitude.
                foreach (var point in lineSegments.SelectMany(segment => segment.GetInteriorPoints()))
                    lineString.Coordinates.Add(new Vector(point.GetX().ToLatitudeInUnit(AngularUnit.Degree), point.GetY().ToLongitudeInUnit(AngularUnit.Degree), point.GetZ()));
                placemark.Geometry = lineString;
                return placemark;
            }

            // A chain without a WGS84 shape yields null, which callers skip.
            return null;
        }

        private Folder CreateFolder(string name, string key)
        {
            // The key is used both as the folder id and for the list style lookup.
            var folder = new Folder {Id = key, Name = name};
            folder.StyleUrl = GetOrCreateListStyleUri(key);
            return folder;
        }
    }
}
