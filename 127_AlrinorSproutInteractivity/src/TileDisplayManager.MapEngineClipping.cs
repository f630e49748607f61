using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.Geospatial;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Handles the rendering of the tiles associated with the DynamicRaster display element.
    /// </summary>
    public sealed partial class TileDisplayManager :
        IHandle<ModelClearedEventArgs>, IHandle<ModelChangingEventArgs>, IHandle<ModelChangedEventArgs>,
        IWeakEventListener<ProjectDeactivatingEventArgs>, IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
        IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>,
        IGeoreferencedImageFactory
    {
        public event EventHandler PreviewRefreshRequired;

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Returns a task that generates a clipped and compiled image for the current camera view.
        /// </summary>
        /// <param name="detailLevel">The level of detail at which to capture and clip the service data.</param>
        /// <param name="name">The name under which the image should be saved.</param>
        /// <param name="crs">The coordinate systems in which to create a georefenced image.</param>
        /// <param name="cancellationToken">A token to propagate notification that operations should be canceled.</param>
        /// <param name="progress">A <see cref="IProgress{T}"/> object that gets set to report the progress of tile acquisition.</param>
        /// <param name="backgroundColor">An optional background color for the clipped image</param>
        /// <exception cref="InvalidOperationException">No active project or active session, or the bounds of the project are not valid.</exception>
        public async Task ClipAndSaveImage(int detailLevel, string name, ICoordinateReferenceSystem crs,
            CancellationToken cancellationToken, IProgress<int> progress, Color backgroundColor)
        {
            // Argument and state checks go through the exception manager before any tile work
            // starts.
            ExceptionManager.HandleExceptions(() =>
            {
                if(requiredTiles == null)
                    throw new InvalidOperationException("inconsistent state");
                if(string.IsNullOrWhiteSpace(name))
                    throw new ArgumentNullException(nameof(name));
                if(detailLevel < 0)
                    throw new ArgumentOutOfRangeException(nameof(detailLevel));
                if(crs == null)
                    throw new ArgumentNullException(nameof(crs));
            });
            var tileCount = GetRequiredTilesForLevel(detailLevel);
            var requiredIds = requiredTiles.ToList();
            // Only the part of a tile id before the first '#' is matched against the required ids,
            // so variants of one tile (such as "id#suffix") all count as required. The required
            // ids are copied to a list first, so later changes to the set do not affect this save.
            Func<string, bool> requiredFunc = (tileId => requiredIds.Contains(tileId.Split('#').First()));

            Func<DataDomainImageTile, bool> dataTileFunc = ((DataDomainImageTile d) => requiredFunc(d.ImageTile));
            Func<ScreenDomainImageTile, bool> screenTileFunc = ((ScreenDomainImageTile d) => requiredFunc(d.ImageTile));

            var sw = new MapService.StopwatchObject("Saving clipped image");
            // Get all related tile images from TileManager
            var tileBitmaps = TileManager.Instance.GetDataTiles(tiles => tiles.Where(dataTileFunc).ToList());
            // If the warping is in progress, we need to wait till the warping ends to get the latest tile data.
            if(tileBitmaps.Count < tileCount)
            {
                // any tiles are missing, we'll try to reload them from the store and warp
                var dataTiles = visibleTiles.Where(i => dataTileFunc(i.Tile)).ToList();

                // wait for DataTiles to be downloaded and warped
                while ((tileBitmaps.Count < dataTiles.Count) || dataTiles.Any(i => !i.HasDisplayTile))
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    // wait for tiles to be downloaded and warped
                    await Task.Delay(250, cancellationToken);
                    tileBitmaps = TileManager.Instance.GetDataTiles(tiles => tiles.Where(dataTileFunc).ToList());
                }
            }

            // Get all screen tiles
            var screenTiles = TileManager.Instance.GetScreenTiles(tiles => tiles.Where(screenTileFunc).ToList());
            sw.Stop("TileManager");

            // Get the bounds of observable tiles
            var dataTileCorners = tileBitmaps.Where(d => d.FileName != null).Select(d => d.Surface.GetBounds())
                .ToList();
            var screenTileCorners = screenTiles.Select(t => t.ScreenBounds).ToList();
            
            sw = new MapService.StopwatchObject("Bounds");
            var dataTileBounds = new BoundingBox(dataTileCorners);
            var screenBounds = new BoundingBox(screenTileCorners);
            sw.Stop("Bounds");

            // Clip bounds
            var left = (int)System.Math.Floor(System.Math.Min(dataTileBounds.MinX, screenBounds.MinX));
            var right = (int)System.Math.Ceiling(System.Math.Max(dataTileBounds.MaxX, screenBounds.MaxX));
            var top = (int)System.Math.Floor(System.Math.Min(dataTileBounds.MinY, screenBounds.MinY));
            var bottom = (int)System.Math.Ceiling(System.Math.Max(dataTileBounds.MaxY, screenBounds.MaxY));

            var width = right - left;
            var height = bottom - top;

            // Create an image with clipped size, containing last downloaded image
            sw = new MapService.StopwatchObject("Bitmap");
            var finalImage = new Bitmap(width, height);

            using (var g = System.Drawing.Graphics.FromImage(finalImage))
            {
                sw.Stop("Clipping");

                g.SetBackground(backgroundColor, width, height);

                // Draw DataTiles
                sw = new MapService.StopwatchObject("final data tiles");
                var localBounds = new BoundingBox(dataTileBounds);
                // Shifts the bounds so the union's top-left corner lands on pixel (0, 0) of the
                // final image.
                localBounds.OffsetPosition(-left, -top);
                var dataTileBits = tileBitmaps.Where(i => !i.IsEmpty).Select(d => BitmapFromSurface(d.Surface));
                g.DrawRaster(dataTileBits, localBounds);
                sw.Stop("final data tiles");

                // Draw ScreenTiles
                sw = new MapService.StopwatchObject("final screen tiles");
                localBounds = new BoundingBox(screenBounds);
                localBounds.OffsetPosition(-left, -top);

                var screenTileBits = screenTiles.Where(i => !i.IsEmpty).Select(d => BitmapFromSurface(d.Surface));
                g.DrawRaster(screenTileBits, localBounds);
                sw.Stop("final screen tiles");
                // The credits are drawn last so they sit on top of the tiles.
                DrawCopyrightInfo(g, finalImage);
            }

            // Save compiled final image with last clipped bounds to the requested directory.
            sw = new MapService.StopwatchObject();
            // Get control points for the tile defintions
            var tileDefinitions = screenTiles.Select(d => d.Tile.Tile).Union(tileBitmaps.Select(d => d.Tile)).ToList();
            var controlPoints = GetControlPoints(tileDefinitions, crs, activeProject);

            // Create the raster
            await activeProject.ImportGeoreferencedImage(finalImage, name, null, crs, controlPoints, true);

            sw.Stop("ProjectQuery.ImportImageIntoProject | Save");
            // Progress is reported only once, at completion, and never for intermediate tiles.
            progress?.Report(100);
        }

        /// <summary>
        /// Gets the required tile count and clip bounding box corners at the given detail level.
        /// </summary>
        /// <param name="detailLevel">The level of detail at which to capture and clip the service data.</param>
        /// <exception cref="InvalidOperationException">No active project or active session, or the bounds of the project are not valid.</exception>
        public async Task<PreviewData> GetClipAndSavePreview(int detailLevel)
        {
            var activeSession = SessionManager.Instance.ActiveSession;
            if(activeSession == null)
                throw new InvalidOperationException("No active project or active session");

            var activeProject = activeSession.CurrentPerspective as ProjectPerspective;
            if(activeProject == null)
                throw new InvalidOperationException("No active project");

            var activeCatalog = activeProject.GetComponentMetadata() as IRasterCatalog;
            if(activeCatalog == null)
                throw new InvalidOperationException("inconsistent state");

            var extents = activeCatalog.GetExtents();
            // Service extents are converted to WGS84 degrees so they can be compared with the
            // camera bounds. Any NaN corner means the conversion failed.
            var extentsGeographic = extents.ToCRS(SpatialReferenceSystems.GeographicWGS84);

            var maxWest = Longitude.ToUnit(extentsGeographic.MinX, AngularUnit.DecimalDegrees);
            var maxEast = Longitude.ToUnit(extentsGeographic.MaxX, AngularUnit.DecimalDegrees);
            var maxNorth = Latitude.ToUnit(extentsGeographic.MaxY, AngularUnit.DecimalDegrees);
            var maxSouth = Latitude.ToUnit(extentsGeographic.MinY, AngularUnit.DecimalDegrees);
            if(double.IsNaN(maxWest) || double.IsNaN(maxEast) || double.IsNaN(maxNorth) || double.IsNaN(maxSouth))
                throw new InvalidOperationException("The service extents are invalid");
            var maxVisibleBounds = new GeographicBoundingBox
            {
                WestBoundLongitude = maxWest,
                EastBoundLongitude = maxEast,
                NorthBoundLatitude = maxNorth,
                SouthBoundLatitude = maxSouth
            };

            // Calculate a bounding box around the visible area
            var dims = Camera.Viewport;
            var visibleBounds = GetVisibleBounds(dims.Width, dims.Height);
            if(visibleBounds == null)
                throw new InvalidOperationException("The extents of the current perspective are not valid.");

            // Intersects the camera view with the service extents, so tiles are only counted where
            // the service has data.
            var limitedVisibleExtentBounds = new GeographicBoundingBox
            {
                WestBoundLongitude = System.Math.Max(visibleBounds.WestBoundLongitude, maxVisibleBounds.WestBoundLongitude),
                EastBoundLongitude = System.Math.Min(visibleBounds.EastBoundLongitude, maxVisibleBounds.EastBoundLongitude),
                NorthBoundLatitude = System.Math.Min(visibleBounds.NorthBoundLatitude, maxVisibleBounds.NorthBoundLatitude),
                SouthBoundLatitude = System.Math.Max(visibleBounds.SouthBoundLatitude, maxVisibleBounds.SouthBoundLatitude),
            };

            // Calculate the tile definitions for the bounds and detail level.
            var tileDefinitions = GetExtentsTileDefinitions(limitedVisibleExtentBounds, detailLevel);
            var minTile = tileDefinitions.Aggregate((a, b) => (a.X < 0 || b.X < 0) ? (a.X < b.X ? a : b) : (a.X > b.X ? a : b));
            var maxTile = tileDefinitions.Aggregate((a, b) => (a.X > b.X) ? a : b);

            var westBoundary = tileDefinitions.Aggregate((a, b) => ((a.Y < 0 || b.Y < 0) ? (a.Y < b.Y ? a : b) : (a.Y > b.Y ? a : b)));
            var leftTileCorners = activeCatalog.GetServiceBoundaryCorners(westBoundary, activeCatalog.GetZoom());
            var northBoundary = tileDefinitions.Aggregate((a, b) => (a.X > b.X) ? a : b);
            var rightTileCorners = activeCatalog.GetServiceBoundaryCorners(northBoundary, activeCatalog.GetZoom());

            // Calculate the total size of the area by tile count and the tile dimensions of the source.
            var width = rightTileCorners.NorthEastCorner.GetX() - leftTileCorners.SouthWestCorner.GetX();
            var height = leftTileCorners.NorthWestCorner.GetY() - rightTileCorners.SouthEastCorner.GetY();

            return new PreviewData
            {
                TileCount = tileDefinitions.Count,
                MinTile = minTile,
                MaxTile = maxTile,
                ControlPoints = GetControlPoints(tileDefinitions, activeProject.Extents.CRS, activeProject),
                TotalWidth = width,
                TotalHeight = height
            };
        }
#endif

        private GeographicBoundingBox ToGeographicBoundingBox(IEnumerable<Vector3D> vectors)
        {
            var positions = vectors.Select(TransformToGeo).ToList();
            // Returns null if any point could not be placed in a CRS, and also if any extreme
            // value is NaN.
            if(positions.Any(p => !p.IsConvertibleToWGS84))
                return null;

            var minLatitude = positions.Min(p => p.WGS84Latitude);
            var maxLatitude = positions.Max(p => p.WGS84Latitude);
            var minLongitude = positions.Min(p => p.WGS84Longitude);
            var maxLongitude = positions.Max(p => p.WGS84Longitude);
            if(double.IsNaN(minLatitude) || double.IsNaN(maxLatitude) || double.IsNaN(minLongitude) || double.IsNaN(maxLongitude))
                return null;

            return new GeographicBoundingBox
            {
                EastBoundLongitude = Longitude.ToUnit(maxLongitude, AngularUnit.DecimalDegrees),
                NorthBoundLatitude = Latitude.ToUnit(maxLatitude, AngularUnit.DecimalDegrees),
                SouthBoundLatitude = Latitude.ToUnit(minLatitude, AngularUnit.DecimalDegrees),
                WestBoundLongitude = Longitude.ToUnit(minLongitude, AngularUnit.DecimalDegrees)
            };
        }

        public int GetOptimalDetailLevel()
        {
            var visibleBounds = GetVisibleBounds(false);
            if(visibleBounds == null)
            {
                // -1 means no valid view. Callers must check for it before using the value as a
                // level.
                return -1;
            }

            var width = Camera.Viewport.Width;
            var height = Camera.Viewport.Height;

            var maxPitch = 0.25;
            // Calculate a value between 0.25 (when camera is horizontal flat) and 
            // 1 (when camera is directly down to ground)
            var padFactor = System.Math.Min(1d, System.Math.Abs(CameraPitch) * ((1 - maxPitch) / 90) + maxPitch);

            return TileUtil.GetOptimalDetailLevel(visibleBounds, width, height, padFactor, maxTiles);
        }

        /// <summary>
        /// Get the required tile count for current window using their zoomlevel and their visible-tile's geo-bounds.
        /// </summary>
        /// <returns>Count of the required tiles</returns>
        public int GetRequiredTilesForLevel(int detailLevel)
        {
            var visibleBounds = GetVisibleBounds(true);
            if(visibleBounds == null)
                return -1;

            //Calculate currentVisibleTiles
            var maxBound = GetTileDefinition(visibleBounds.NorthBoundLatitude, visibleBounds.EastBoundLongitude, detailLevel);
            var minBound = GetTileDefinition(visibleBounds.SouthBoundLatitude, visibleBounds.WestBoundLongitude, detailLevel);

            var startX = System.Math.Min(maxBound.X, minBound.X);
            var endX = System.Math.Max(maxBound.X, minBound.X);
            var startY = System.Math.Min(maxBound.Y, minBound.Y);
            var endY = System.Math.Max(maxBound.Y, minBound.Y);

            // Counts are inclusive. For example, X 5..7 and Y 10..11 give 3 × 2 = 6 tiles.
            var xTileCount = endX - startX + 1;
            var yTileCount = endY - startY + 1;
            return xTileCount * yTileCount;
        }

        private void DrawCopyrightInfo(System.Drawing.Graphics g, Bitmap finalImage)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            // The measurement is limited to the image width, so long credits wrap onto more lines
            // instead of running past the edge.
            var copyrightSize = g.MeasureString(service.Copyright, DefaultFont, finalImage.Width);

            var x = finalImage.Width - copyrightSize.Width;
            // If the text is larger than the image, it is pinned to the top-left corner instead of
            // starting off-image.
            if(x < 0)
                x = 0;
            var y = finalImage.Height - copyrightSize.Height;
            if(y < 0)
                y = 0;

            g.FillRectangle(DefaultBackgroundBrush, x, y, copyrightSize.Width, copyrightSize.Height);
            g.DrawString(service.Copyright, DefaultFont, DefaultForegroundBrush, x, y);
        }

        private List<IControlPointPair> GetControlPoints(IList<TileDefinition> tileDefinitions, ICoordinateReferenceSystem crs, IPerspective perspective)
        {
            // The tile list must not be empty, because Min, Max and [0] throw on an empty list.
            // Zoom level, source and tile size are all taken from the first tile.
            int minX = tileDefinitions.Min(t => t.X);
            int maxX = tileDefinitions.Max(t => t.X);
            int minY = tileDefinitions.Min(t => t.Y);
            int maxY = tileDefinitions.Max(t => t.Y);

            // Create tile definitions for all 4 geo-corners
            var first = tileDefinitions[0];
            // The tile source's Y direction decides whether the minimum or maximum row is the
            // northern one.
            var northWestTileDef = new TileDefinition(first.ZoomLevel, minX, first.TileSource.IsYAxisInversed ? minY : maxY, first.TileSource, first.TileSize);
            var southWestTileDef = new TileDefinition(first.ZoomLevel, minX, first.TileSource.IsYAxisInversed ? maxY : minY, first.TileSource, first.TileSize);
            var northEastTileDef = new TileDefinition(first.ZoomLevel, maxX, first.TileSource.IsYAxisInversed ? minY : maxY, first.TileSource, first.TileSize);
            var southEastTileDef = new TileDefinition(first.ZoomLevel, maxX, first.TileSource.IsYAxisInversed ? maxY : minY, first.TileSource, first.TileSize);

            // Calculate the final clipped image size by using the outer-most tiles' corners
            var finalImageWidth = (maxX - minX + 1) * first.TileSize;
            var finalImageHeight = (maxY - minY + 1) * first.TileSize;

            // The assignments below read this array by index, so its order and theirs must be kept
            // in step.
            var corners = new[] {
                    new Vector2D(northWestTileDef.SouthWestCorner.GetX(), northWestTileDef.SouthWestCorner.GetY()),
                    new Vector2D(southWestTileDef.NorthWestCorner.GetX(), southWestTileDef.NorthWestCorner.GetY()),
                    new Vector2D(northEastTileDef.SouthEastCorner.GetX(), northEastTileDef.SouthEastCorner.GetY()),
                    new Vector2D(southEastTileDef.NorthEastCorner.GetX(), southEastTileDef.NorthEastCorner.GetY()) }.Select(c => new Position(c.X, c.Y)).ToList();

            IPosition southWest, northEast, northWest, southEast;
            // WGS84 ellipsoidal output uses the geographic corners unchanged. Every other
            // supported CRS converts them through the project first.
            if(!crs.IsWGS84Ellipsoidal())
            {
                var sourcePoints = corners.Select(c => new ExtendedPosition(c, null, perspective)).ToList();
                List<IPosition> cartesian;
                if(crs.IsLocalGrid())
                {
                    cartesian = sourcePoints.Select(item => item.LocalGridPosition).ToList();
                }
                else if(crs.IsWGS84Cartesian())
                {
                    cartesian = sourcePoints.Select(item => item.WGS84CartesianPosition).ToList();
                }
                else if(crs.IsLocalCartesian())
                {
                    cartesian = sourcePoints.Select(item => item.LocalCartesianPosition).ToList();
                }
                else if(crs.IsLocalEllipsoidal())
                {
                    cartesian = sourcePoints.Select(item => item.LocalEllipsoidalPosition).ToList();
                }
                else
                {
                    // For an unsupported CRS, an empty list is returned, and the image is imported
                    // without control points.
                    Logger.Error("No renderer for CRS {0}", crs);
                    return new List<IControlPointPair>();
                }
                southWest = cartesian[0];
                northWest = cartesian[1];
                southEast = cartesian[2];
                northEast = cartesian[3];
            }
            else
            {
                southWest = corners[0];
                northWest = corners[1];
                southEast = corners[2];
                northEast = corners[3];
            }

            return new List<IControlPointPair>
                {
                    new ControlPointPair
                    {
                        // Source points are image pixel coordinates with the origin at the
                        // top-left and Y increasing downward. Each one is paired with the ground
                        // corner at the same position.
                        ControlPointUsage = ControlPointUsage.Keep,
                        DestinationPoint = new ControlPoint { Position = northWest },
                        SourcePoint = new ControlPoint
                        {
                            // The top-left corner of the image
                            Position = new Position(0d, 0d)
                        }
                    },
                    new ControlPointPair
                    {
                        ControlPointUsage = ControlPointUsage.Keep,
                        DestinationPoint = new ControlPoint { Position = northEast },
                        SourcePoint = new ControlPoint
                        {
                            // The top-right corner of the image
                            Position = new Position(finalImageWidth, 0d)
                        }
                    },
                    new ControlPointPair
                    {
                        ControlPointUsage = ControlPointUsage.Keep,
                        DestinationPoint = new ControlPoint { Position = southWest },
                        SourcePoint = new ControlPoint
                        {
                            // The bottom-left corner of the image
                            Position = new Position(0d, finalImageHeight)
                        }
                    },
                    new ControlPointPair
                    {
                        ControlPointUsage = ControlPointUsage.Keep,
                        DestinationPoint = new ControlPoint { Position = southEast },
                        SourcePoint = new ControlPoint
                        {
                            // The bottom-right corner of the image
                            Position = new Position(finalImageWidth, finalImageHeight)
                        }
                    }
                };
        }

        private void RaisePreviewRefreshRequired()
        {
            // The handler is copied by the null-conditional operator, so a subscriber removed on
            // another thread cannot cause a null call.
            PreviewRefreshRequired?.Invoke(this, EventArgs.Empty);
        }


        private bool AddToVisibleTileList(ImageTileStyledShape tile)
        {
            // requiredTiles must actually be a HashSet, or this cast throws. Add returns false
            // when the tile is already in the visible list.
            if(((HashSet<string>)this.requiredTiles).Contains(tile.TileId))
                return this.visibleTiles.Add(tile);
            else
                return false;
        }

        private ExtendedPosition TransformToGeo(Vector3D p)
        {
            // The input vector is taken as WGS84 geographic coordinates with MSL heights.
            var geo = new Position(p, DimensionKind.MSL) { CRS = CoordinateReferenceSystem.WGS84 };
            return new ExtendedPosition(geo, null, this.activeProject);
        }
    }
}
