/*
 * Builds a preview of the visible map area at a given detail level by turning the visible
 * geographic bounds into a range of tile indices, sizing a mosaic image from that range, and
 * fetching only the center tile as sample data. It relies on GetVisibleBounds, GetTileDefinition
 * and the tile provider from the rest of the class.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Interactivity
{
    using System;

    /// <summary>
    /// Handles tile display for extended entities and current perspective.
    /// </summary>
    public sealed partial class TileDisplayManager :
        IHandle<ModelClearedEventArgs>,
        IHandle<ModelChangingEventArgs>,
        IHandle<ModelChangedEventArgs>,
        IWeakEventListener<Sprout.Workspace.Project.ProjectDeactivatingEventArgs>,
        IWeakEventListener<Sprout.Workspace.Project.ProjectPostActivatedEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
        IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>,
        Geomatics.Contracts.Geospatial.IGeoreferencedImageFactory
    {
        /// <summary>
        /// Get preview for geometry refereneced.
        /// </summary>
        public async System.Threading.Tasks.Task<Geomatics.Contracts.Geospatial.PreviewData> GetPreview(
            int detailLevel)
        {
            var ret = new Geomatics.Contracts.Geospatial.PreviewData();
            var visibleTileBounds = GetVisibleBounds(true);
            if (visibleTileBounds == null)
            {
                // With no visible bounds there is no preview, so callers receive null rather than
                // an empty PreviewData.
                return null;
            }

            var tileDefinitionMin = GetTileDefinition(
                visibleTileBounds.SouthBoundLatitude, visibleTileBounds.WestBoundLongitude, detailLevel);
            var tileDefinitionMax = GetTileDefinition(
                visibleTileBounds.NorthBoundLatitude, visibleTileBounds.EastBoundLongitude, detailLevel);

            // The two corners can land at either end of the tile index range, so they are sorted;
            // for X indices 12 and 10 this gives minX 10, maxX 12 and nx 3.
            int minX = Math.Min(tileDefinitionMin.X, tileDefinitionMax.X);
            int maxX = Math.Max(tileDefinitionMin.X, tileDefinitionMax.X);
            int minY = Math.Min(tileDefinitionMin.Y, tileDefinitionMax.Y);
            int maxY = Math.Max(tileDefinitionMin.Y, tileDefinitionMax.Y);
            int nx = maxX - minX + 1;
            int ny = maxY - minY + 1;

            ret.NumTiles = nx * ny;
            // Both dimensions use the first corner's tile size, so with nx 3 and size 256 the
            // width is 768.
            ret.TargetImageWidth = nx * tileDefinitionMin.TileSize;
            ret.TargetImageHeight = ny * tileDefinitionMin.TileSize;
            // The center index rounds down, so minX 10 gives X 11 for nx 3 and X 12 for nx 4.
            var centerTile = new TileDefinition(
                tileDefinitionMin.ZoomLevel,
                minX + (nx / 2),
                minY + (ny / 2),
                tileDefinitionMin.TileSource,
                tileDefinitionMin.TileSize);

            var tileData = await this.tileProvider.GetTile(centerTile);

            ret.SampleTileData = (byte[])tileData;
            return ret;
        }
    }
}
