using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using NLog;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Geospatial;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Graphics;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Project;

#pragma warning disable 1587

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// A TileDisplayManager is responsible for displaying image tiles as a background behind the 3D model.
    /// </summary>
    public sealed partial class TileDisplayManager : IHandle<ModelClearedEventArgs>, IHandle<ModelChangingEventArgs>,
        IHandle<ModelChangedEventArgs>, IWeakEventListener<ProjectDeactivatingEventArgs>, IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>, IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>, IGeoreferencedImageFactory
    {
        private void ClearVisibleTiles()
        {
            lock (visibleTilesLock)
            {
                if (visibleTiles.Count > 0)
                {
                    // Visible tiles are removed from the background explicitly before the shape
                    // manager and both sets are cleared.
                    shapeManager.UpdateBackgroundImages(null, visibleTiles);
                }

                shapeManager.ClearBackgroundImages();
                requiredTiles.Clear();
                visibleTiles.Clear();
            }
        }

        /// <summary>
        /// This code is run when the tile has been downloaded.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="state">The state.</param>
        private void DrawTile(Task<byte[]> task, object state)
        {
            if ((task.Status == TaskStatus.RanToCompletion) && (activeProject != null))
            {
                var tileDef = (TileDefinition)state;
                byte[] data = task.Result;

                if ((data != null) && (data.Length > 0))
                {
                    try
                    {
                        ImageTileStyledShape imageTile = GetImageTileShape(tileDef, data);
                        DrawTile(imageTile);
                    }
                    catch (Exception ex)
                    {
                        Logger.Warn(ex, "DrawTile:Failed");
                    }
                }
            }

            // Released on every path, including faulted, cancelled or empty downloads, so each
            // Wait in the loader thread is paired with exactly one Release here; skipping it would
            // stall the loader once the semaphore count is used up.
            fetchSemaphore.Release();
        }

        private void DrawTile(ImageTileStyledShape tile)
        {
            lock (visibleTilesLock)
            {
                // A download can finish after the view has moved on, so the tile is only drawn if
                // it is still required, and only once, since Add returns false for a tile already
                // visible.
                if (requiredTiles.Contains(tile.TileId) && visibleTiles.Add(tile))
                {
                    shapeManager.UpdateBackgroundImages(new[] { tile }, null);
                }
            }
        }

        private void DrawTiles(IEnumerable<ImageTileStyledShape> tiles)
        {
            lock (visibleTilesLock)
            {
                // Cached tiles are filtered against the current required set, because it may have
                // been replaced since they were read from the cache.
                IEnumerable<ImageTileStyledShape> newTiles = tiles.Where(tile => requiredTiles.Contains(tile.TileId) && visibleTiles.Add(tile)).ToList();
                shapeManager.UpdateBackgroundImages(newTiles, null);
            }
        }


        /// <summary>
        /// Worker function which gets and displays all of the tiles visible in the current camera position.
        /// </summary>
        private void LoadTiles()
        {
            if (!IsLayerVisible)
                return;

            lock (loadTilesLock)
            {
                // drains the backlog.
                ClearBacklog();

                // Check if tiling is supported at the current camera position
                GeographicBoundingBox bounds = GetVisibleBounds(false);
                // No bounds means tiling does not apply at this camera position, so anything still
                // shown is removed.
                if (bounds == null)
                {
                    ClearVisibleTiles();
                    return;
                }

                // Calculate max level and number of tiles required to cover the available viewport.
                int viewportWidth = Camera.Viewport.Width;
                int viewportHeight = Camera.Viewport.Height;

                // Scales detail with the camera pitch: 0.25 when the camera looks along the
                // ground, rising linearly to 1.0 when it looks straight down.
                double density = System.Math.Min(1d, (System.Math.Abs(CameraPitch) * (0.75 / 90)) + 0.25);
                int maxLevel = TileUtil.GetOptimalDetailLevel(bounds, viewportWidth, viewportHeight, density, maxTiles);
                // A negative level means no level fits within maxTiles for this viewport, so the
                // background is cleared.
                if (maxLevel < 0)
                {
                    ClearVisibleTiles();
                    return;
                }

                // The level is chosen from the non-orthographic bounds first; the orthographic
                // bounds, when available, only change which tiles cover that level.
                if (Camera.ProjectionType == ProjectionType.Orthographic)
                {
                    GeographicBoundingBox orthographicBounds = GetVisibleBounds(true);
                    if (orthographicBounds != null)
                    {
                        bounds = orthographicBounds;
                    }
                }

                // Calculate top left index of visible tiles (top-left of viewport corresponds to NW point in bounding box)
                TileDefinition topLeft = GetTileDefinition(bounds.NorthBoundLatitude, bounds.WestBoundLongitude, maxLevel);

                // Calculate bottom right index of visible tiles (bottom-right of viewport corresponds to SE corner point in bounding box)
                TileDefinition bottomRight = GetTileDefinition(bounds.SouthBoundLatitude, bounds.EastBoundLongitude, maxLevel);

                // Build array of all candidate tiles based on available viewport.
                List<TileDefinition> tiles = TileUtil.GetIntermediateTiles(topLeft, bottomRight);

                lock (visibleTilesLock)
                {
                    // convert tile indices into unique tile ids
                    IEnumerable<string> tileIds = tiles.Select(td => $"{td.ZoomLevel}/{td.X}/{td.Y}");
                    // Replaced before stale tiles are removed, so downloads finishing in parallel
                    // are checked against the new set in DrawTile.
                    requiredTiles = new StringIdSet(tileIds);

                    // remove tiles that are not in the required set
                    var tilesToRemove = new List<ImageTileStyledShape>();
                    // Iterates over a copy because visibleTiles is modified inside the loop.
                    List<ImageTileStyledShape> tilesToAdd = visibleTiles.ToList();

                    foreach (ImageTileStyledShape visibleTile in tilesToAdd)
                    {
                        if (!requiredTiles.Contains(visibleTile.TileId))
                        {
                            tilesToRemove.Add(visibleTile);
                            visibleTiles.Remove(visibleTile);
                        }
                    }

                    if (tilesToRemove.Count > 0)
                    {
                        shapeManager.UpdateBackgroundImages(null, tilesToRemove);
                    }
                }

                // Only the first maxTiles candidates are loaded, even though requiredTiles holds
                // every candidate id.
                List<TileDefinition> requiredTileSet = tiles.Take(maxTiles).ToList();
                var newTiles = new List<ImageTileStyledShape>();

                foreach (TileDefinition tileDef in requiredTileSet)
                {
                    // The project may be deactivated while tiles are being loaded; stopping here
                    // leaves anything already removed unchanged and draws nothing new.
                    if (activeProject == null)
                        return;

                    byte[] data = tileProvider.TryGetCachedTile(tileDef);

                    if (data == null)
                    {
                        // A null result means the tile is not cached and is queued for download;
                        // an empty array is treated as a known empty tile and is neither drawn nor
                        // fetched.
                        tileBacklog.Add(tileDef);

                        // The loader thread is created lazily on the first cache miss and then
                        // reused; loadTilesLock keeps two callers from both starting it.
                        if (tileLoaderThread == null)
                        {
                            tileLoaderThread = new Thread(LoadTilesThreadMain) { Name = "TileLoader", IsBackground = true };
                            tileLoaderThread.Start();
                        }
                    }
                    else if (data.Length != 0)
                    {
                        ImageTileStyledShape imageTileShape = GetImageTileShape(tileDef, data);
                        if (imageTileShape != null)
                        {
                            newTiles.Add(imageTileShape);
                        }
                    }
                }

                DrawTiles(newTiles);
            }
        }

        /// <summary>
        /// This asynchronous call will never throw an exception and is fire and forget. If an
        /// error occurs it will be logged.
        /// </summary>
        private void LoadTilesAsync()
        {
            if (IsProviderAvailable && IsLayerVisible)
            {
                // Runs off the calling thread; failures are logged by the continuation instead of
                // being thrown.
                Task.Factory.StartNew(LoadTiles).ContinueWithErrorLogging();
            }
        }

        /// <summary>
        /// Runs worker thread that gets tiles from the provider. Each tile is downloaded and then drawn
        /// when the download has completed.
        /// </summary>
        private void LoadTilesThreadMain()
        {
            try
            {
                // Ends when the backlog is completed or cancellation is requested; Take throws
                // OperationCanceledException on cancellation and InvalidOperationException once
                // the backlog is completed, and both simply end the thread.
                while (!tileBacklog.IsCompleted && !cancellationTokenSource.IsCancellationRequested)
                {
                    TileDefinition tileDefinition = tileBacklog.Take(cancellationTokenSource.Token);
                    // Empty definitions are skipped without taking the semaphore.
                    if (tileDefinition.IsEmpty)
                        continue;

                    // Blocks before starting a download, so the number of downloads in flight is
                    // bounded by the semaphore; DrawTile releases it when the download finishes.
                    fetchSemaphore.Wait();
                    Task<byte[]> task = tileProvider.GetTile(tileDefinition, cancellationTokenSource.Token);

#if OTHER_DOMAIN_VERSION
                    if (reliefEnabled)
                    {
                        // Relief data is loaded from the same download when relief is enabled, in
                        // addition to drawing the tile.
                        task.ContinueWith(prevTask => { if (prevTask.Result != null) reliefManager.LoadData(tileDefinition, prevTask.Result); });
                    }
#endif

                    task.ContinueWith(DrawTile, tileDefinition);
                    task.ContinueWithErrorLogging();
                }
            }
            catch (OperationCanceledException)
            {
                // ignore
            }
            catch (InvalidOperationException)
            {
                // ignore
            }
        }

        private void OnCameraChanged(object sender, EventArgs e)
        {
            if (IsProviderAvailable)
            {
                RaisePreviewRefreshRequired();
                // Restarts a single 200 ms countdown on each camera change, so a burst of camera
                // moves causes only one tile load after they stop.
                refreshTimer.Change(dueTime: 200, period: Timeout.Infinite);
            }
        }

        private void OnRefreshTimerElapsed(object state)
        {
            LoadTilesAsync();
        }

        private void OnShapesLoaded(object sender, ShapesLoadedEventArgs e)
        {
            Reload();
        }

        private void OnShapesRefreshed(object sender, ShapesRefreshedEventArgs e)
        {
            if (reloadRequired)
            {
                Reload();
            }
        }


        private void RaiseCopyrightInfoRefreshRequired(string copyrightInfo, bool isRequired)
        {
            EventHandler eh = CopyrightInfoRefreshRequired;
            if (eh != null)
            {
                eh(this, new CopyrightInfoChangedEventArgs(copyrightInfo, isRequired));
            }
        }
    }
}
