/*
 * Builds the textured tiles that show map imagery under the model, and works out which geographic
 * area the camera can see. GetImageTileShape places a tile's WGS84 corners in project coordinates
 * on a plane just below the view box. It then calls CreateImageTile, which, when relief is
 * enabled, drapes the tile over an elevation grid sampled from SRTM. GetVisibleBounds casts rays
 * from the four viewport corners onto a similar horizontal plane and turns the hits into a
 * geographic box. These methods read the shared activeProject, shapeManager, tileSource,
 * reliefEnabled and camera state.
 */
#pragma warning disable 1591

using System.Linq;
using System.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Geospatial;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Manages the display of a <see cref="ITileSource"/> with respect
    /// to a camera manipulator.
    /// </summary>
    public sealed partial class TileDisplayManager : IHandle<ModelClearedEventArgs>, IHandle<ModelChangingEventArgs>,
        IHandle<ModelChangedEventArgs>, IWeakEventListener<ProjectDeactivatingEventArgs>,
        IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
        IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>, IGeoreferencedImageFactory
    {
        /// <summary>
        /// Corners are taken in the order NW, SW, SE, NE, and the grid step runs only when relief
        /// is enabled.
        /// </summary>
        internal static ImageTile CreateImageTile(IPerspective perspective, bool reliefEnabled, IPoint3 nw, IPoint3 sw, IPoint3 se, IPoint3 ne)
        {
            var tile = new ImageTile(nw, sw, se, ne, DimensionKind.Relative);

            if (reliefEnabled)
            {
                CreateImageTileGrid(perspective, tile);
            }

            return tile;
        }

        /// <summary>
        /// Samples elevation on a size-by-size lattice spread between the four corners and assigns
        /// it to Grid only on success; every early return leaves the tile's Grid untouched.
        /// </summary>
        internal static void CreateImageTileGrid(IPerspective perspective, ImageTile imageTile)
        {
            Vector3D north = Point3.VectorFromPoints(imageTile.NW, imageTile.NE);
            Vector3D south = Point3.VectorFromPoints(imageTile.SW, imageTile.SE);
            Vector3D west = Point3.VectorFromPoints(imageTile.NW, imageTile.SW);
            Vector3D east = Point3.VectorFromPoints(imageTile.NE, imageTile.SE);

            const double DesiredDensity = 30;
            // Only the north and west edges are measured, and the result is clamped to between 3
            // and 16 points per side: a 300-unit edge gives 300/30+1 = 11, a 1000-unit edge gives
            // 34 clamped to 16, and a 50-unit edge gives 2 raised to 3.
            int size = System.Math.Max(3, System.Math.Min((int)(System.Math.Max(north.Length(), west.Length()) / DesiredDensity) + 1, 16));
            int segments = size - 1;

            // From here on, each edge vector is the step between neighbouring lattice points.
            north /= segments;
            west /= segments;
            south /= segments;
            east /= segments;

            // When the longest step is under 100 units, a single missing elevation abandons the
            // whole grid.
            bool coarseGrid = System.Math.Max(north.Length(), west.Length()) < 100;

            // Integer division: with size 11 this is 121/8 = 15, so the lattice is given up once
            // w1*h passes 15 with fewer than 4 elevations found.
            int maxSize = size * size / 8;

            var origin = new Point3(imageTile.NW);
            var vPoint = new Point3();

            int elevationsFound = 0;

            Point3[,] grid = new Point3[size, size];

            for (int h = 0; h < size; h++)
            {
                double weight = (segments - h) / (double)segments;

                for (int w1 = 0; w1 < size; w1++)
                {
                    // vPoint is reused for every cell, so it is reset to NW before the offsets are
                    // added; its Z is replaced below.
                    vPoint.X = origin.X;
                    vPoint.Y = origin.Y;
                    vPoint.Z = origin.Z;
                    vPoint.X = vPoint.X + ((w1 * north.X * weight) + (w1 * south.X * (1 - weight)));
                    vPoint.Y = vPoint.Y + ((w1 * north.Y * weight) + (w1 * south.Y * (1 - weight)));

                    double weight1 = (segments - w1) / (double)segments;
                    vPoint.X = vPoint.X + ((h * west.X * weight1) + (h * east.X * (1 - weight1)));
                    vPoint.Y = vPoint.Y + ((h * west.Y * weight1) + (h * east.Y * (1 - weight1)));

                    // The X and Y are local grid coordinates, converted through the perspective so
                    // that the WGS84 latitude and longitude can be looked up in the elevation
                    // model.
                    var localGridPosition = new Position(vPoint);
                    localGridPosition.CRS = CoordinateReferenceSystem.LocalGrid;

                    var extendedPosition = new ExtendedPosition(localGridPosition, null, perspective);

                    SRTM dem = SRTM.Instance;

                    if (dem.TryGetElevation(extendedPosition.WGS84Latitude, extendedPosition.WGS84Longitude, DEMInterpolationKind.SpiralInterpolation, CancellationToken.None, out VerticalDatum sourceDatum, out double elevation))
                    {
                        // The sampled elevation is wrapped as a WGS84 position and converted
                        // again, so that the height comes back in the project's vertical frame.
                        var elevationWgs84 = new Position(extendedPosition.WGS84Latitude, extendedPosition.WGS84Longitude, elevation, DimensionKind.Relative);
                        elevationWgs84.CRS = CoordinateReferenceSystem.WGS84;

                        extendedPosition = new ExtendedPosition(elevationWgs84, null, perspective);

                        vPoint.Z = extendedPosition.OrthometricHeight;

                        // Fallback order: orthometric height, then the local grid Z, then the raw
                        // sampled elevation.
                        if (double.IsNaN(vPoint.Z))
                        {
                            vPoint.Z = extendedPosition.LocalGridPosition.Z;

                            if (double.IsNaN(vPoint.Z))
                            {
                                vPoint.Z = elevation;
                            }
                        }

                        elevationsFound++;
                    }
                    else
                    {
                        if (coarseGrid)
                        {
                            return;
                        }

                        // Gives up early when, deep into the lattice, almost nothing has been
                        // found.
                        if (elevationsFound < 4 && w1 * h > maxSize)
                        {
                            return;
                        }

                        // NaN marks a hole in the grid where no elevation exists.
                        vPoint.Z = double.NaN;
                    }

                    // A fresh Point3 is stored because vPoint is overwritten on the next cell.
                    grid[h, w1] = new Point3(vPoint.X, vPoint.Y, vPoint.Z, DimensionKind.Relative);
                }
            }

            // A grid with fewer than 4 elevations is discarded, and the tile keeps its previous
            // Grid.
            if (elevationsFound < 4)
            {
                return;
            }

            imageTile.Grid = grid;
        }

        /// <summary>
        /// Returns null when no project is active, although the tile is still built first.
        /// </summary>
        private ImageTileStyledShape GetImageTileShape(TileDefinition t, byte[] tileData)
        {
            // Sits just below the view box: with Min.Z = 100 and Extend.Z = 50, the tile lies at
            // 99.5.
            double mapHeight = this.shapeManager.ViewBoundingBox.Min.Z - (0.01 * this.shapeManager.ViewBoundingBox.Extend.Z);

            // The X and Y of each extent corner are read as WGS84 coordinates and paired with
            // mapHeight, then converted to easting and northing through the active project.
            var heights = t.TileSource.GetTileBounds(t).WGS84Extends.Select(x => new Vector3D(x.GetX(), x.GetY(), mapHeight)).ToList();
            ExtendedPosition[] screenLocationExtended = heights.Select(x => new ExtendedPosition(new Position(CoordinateReferenceSystem.WGS84, x.X, x.Y, x.Z, DimensionKind.Relative), null, this.activeProject)).ToArray();

            // Extent index 1 is used as NW, 0 as SW, 2 as SE and 3 as NE.
            var nw = new Point3(screenLocationExtended[1].Easting, screenLocationExtended[1].Northing, heights[1].Z, DimensionKind.Relative);
            var sw = new Point3(screenLocationExtended[0].Easting, screenLocationExtended[0].Northing, heights[0].Z, DimensionKind.Relative);
            var se = new Point3(screenLocationExtended[2].Easting, screenLocationExtended[2].Northing, heights[2].Z, DimensionKind.Relative);
            var ne = new Point3(screenLocationExtended[3].Easting, screenLocationExtended[3].Northing, heights[3].Z, DimensionKind.Relative);

            var imageTile = CreateImageTile(this.activeProject, this.reliefEnabled, nw, sw, se, ne);

            // The raw tile bytes become the texture source.
            imageTile.Texture.Source = tileData;

            if (this.activeProject != null)
            {
                return new ImageTileStyledShape(imageTile, this.activeProject.PredefinedLayers.BackgroundImage, t);
            }

            return null;
        }

        private TileDefinition GetTileDefinition(double latitude, double longitude, int zoomLevel)
        {
            // Copying the field to a local makes the null check and the call use the same
            // reference.
            var tileSource = this.tileSource;
            if (tileSource == null)
            {
                return null;
            }

            return tileSource.GetTileDefinition(latitude, longitude, zoomLevel);
        }

        /// <summary>
        /// Returns null when there is no project, the view box is degenerate (squared extent under
        /// 1), there is no tile source, or a corner ray cannot reach the plane; extended only
        /// matters for orthographic cameras.
        /// </summary>
        private GeographicBoundingBox GetVisibleBounds(bool extended)
        {
            if (this.activeProject == null)
            {
                return null;
            }

            AxisAlignedBox viewBox = this.shapeManager.ViewBoundingBox;
            if (viewBox.Extend.LengthSquared() < 1)
            {
                return null;
            }

            if (this.tileSource == null)
            {
                return null;
            }

            // The plane is offset by 1% of the visible shapes' box, not of the view box as in
            // GetImageTileShape.
            double zPlane = this.shapeManager.ViewBoundingBox.Min.Z - (0.01 * this.shapeManager.GetVisibleShapesBoundingBox().Extend.Z);
            var plane = new Plane3(Vector3D.UnitZ, zPlane);

            double depth;
            // Perspective cameras use the maximum depth; orthographic ones use the depth of the
            // look-at point, or, when extended, halfway to the maximum: look-at depth 0.4 with
            // maximum 1 gives 0.7.
            if (this.Camera.ProjectionType == ProjectionType.Perspective)
            {
                depth = this.Camera.Viewport.MaxDepth;
            }
            else
            {
                var lookAt = new Vector3D(this.Camera.LookAt.X, this.camera.LookAt.Y, (float)zPlane);
                Vector3D projectedLookAt = this.Camera.Project(lookAt);
                if (extended)
                {
                    depth = (this.Camera.Viewport.MaxDepth + projectedLookAt.Z) / 2;
                }
                else
                {
                    depth = projectedLookAt.Z;
                }
            }

            // Screen Y grows downward, so row 0 is the north edge and Viewport.Height is the south
            // edge.
            var northWestScreen = new Vector3D(0, 0, depth);
            var northEastScreen = new Vector3D(this.Camera.Viewport.Width, 0, depth);
            var southEastScreen = new Vector3D(this.Camera.Viewport.Width, this.Camera.Viewport.Height, depth);
            var southWestScreen = new Vector3D(0, this.Camera.Viewport.Height, depth);

            Vector3D northWestOrigin = this.Camera.Unproject(northWestScreen);
            Vector3D northEastOrigin = this.Camera.Unproject(northEastScreen);
            Vector3D southEastOrigin = this.Camera.Unproject(southEastScreen);
            Vector3D southWestOrigin = this.Camera.Unproject(southWestScreen);

            // The rays first run opposite to the look direction from each unprojected corner.
            var direction = new Vector3D(-this.Camera.LookDirection.X, -this.Camera.LookDirection.Y, -this.Camera.LookDirection.Z);

            var northWestRay = new Ray3(northWestOrigin, direction);
            var northEastRay = new Ray3(northEastOrigin, direction);
            var southWestRay = new Ray3(southWestOrigin, direction);
            var southEastRay = new Ray3(southEastOrigin, direction);

            // If the backward ray misses the plane, the forward direction is tried before giving
            // up.
            if (!northWestRay.Intersects(ref plane, out Vector3D northWest))
            {
                northWestRay.Direction = -northWestRay.Direction;
                if (!northWestRay.Intersects(ref plane, out northWest))
                {
                    return null;
                }
            }

            if (!northEastRay.Intersects(ref plane, out Vector3D northEast))
            {
                northEastRay.Direction = -northEastRay.Direction;
                if (!northEastRay.Intersects(ref plane, out northEast))
                {
                    return null;
                }
            }

            if (!southWestRay.Intersects(ref plane, out Vector3D southWest))
            {
                southWestRay.Direction = -southWestRay.Direction;
                if (!southWestRay.Intersects(ref plane, out southWest))
                {
                    return null;
                }
            }

            if (!southEastRay.Intersects(ref plane, out Vector3D southEast))
            {
                southEastRay.Direction = -southEastRay.Direction;
                if (!southEastRay.Intersects(ref plane, out southEast))
                {
                    return null;
                }
            }

            // The draw transformation is undone so that the hits are in model coordinates before
            // they are converted to geographic ones.
            this.shapeManager.ReverseDrawTransformation(ref northWest);
            this.shapeManager.ReverseDrawTransformation(ref northEast);
            this.shapeManager.ReverseDrawTransformation(ref southWest);
            this.shapeManager.ReverseDrawTransformation(ref southEast);

            var points = new[]
            {
                northWest,
                northEast,
                southWest,
                southEast
            };

            return ToGeographicBoundingBox(points);
        }
    }
}

#pragma warning restore 1591
