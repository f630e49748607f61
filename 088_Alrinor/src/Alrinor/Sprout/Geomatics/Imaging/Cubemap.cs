/*
 * Turns one image, or the tiles of one or more panoramas, into the six faces of a cube map seen
 * from a single eye position in local grid coordinates. Each public TryCreate checks the pixel
 * format and finds the eye position. It then builds a Tile for each usable image. A tile holds the
 * camera frustum corners at a fixed depth, two triangles over that quad, an azimuth and zenith
 * bounding box around the eye, the decoded pixels and the camera parameters. Tiles near the
 * zero-azimuth seam are also added a second time, shifted by a full turn. The list is rendered by
 * RenderFaces while the ForwardIntersection is still open. The lazy transformation provider is
 * shared by every coordinate conversion in the class.
 */
namespace Alrinor.Sprout.Geomatics.Imaging
{
    public sealed partial class Cubemap
    {
        /// <summary>
        /// Ray and triangle test data precomputed once per triangle, so each ray costs only a few
        /// dot products.
        /// </summary>
        private struct Triangle
        {
            /// <summary>
            /// n0 is the unnormalised triangle normal. n1 and n2 are scaled edge normals whose dot
            /// products with a point on the plane give its two barycentric coordinates.
            /// </summary>
            public Alrinor.Sprout.Math.Vector3D n0, n1, n2;

            /// <summary>
            /// Plane offsets paired with n0, n1 and n2. d0 is n0·v0, while d1 and d2 are negated so
            /// that the barycentric coordinates at v0 come out as 0.
            /// </summary>
            public double d0, d1, d2;

            /// <summary>
            /// Expects three distinct, non-collinear corners. With collinear corners the cross
            /// product is zero and lengthSquared is 0, so n1 and n2 are divided by zero.
            /// </summary>
            public Triangle(Alrinor.Sprout.Math.Vector3D v0, Alrinor.Sprout.Math.Vector3D v1, Alrinor.Sprout.Math.Vector3D v2)
            {
                Alrinor.Sprout.Math.Vector3D left = v1 - v0;
                Alrinor.Sprout.Math.Vector3D right = v2 - v0;

                Alrinor.Sprout.Math.Vector3D normal = Alrinor.Sprout.Math.Vector3D.Cross(left, right);
                n0 = normal;

                d0 = Alrinor.Sprout.Math.Vector3D.Dot(n0, v0);
                // Dividing n1 and n2 by |n0|² makes the barycentric coordinate run from 0 at v0 to
                // 1 at v1 (for n1) or at v2 (for n2), instead of scaling with the triangle's area.
                double lengthSquared = Alrinor.Sprout.Math.Vector3D.Dot(n0, n0);

                // n1 is perpendicular to the edge v0→v2 within the plane, so its dot product
                // measures how far a point lies toward v1.
                n1 = Alrinor.Sprout.Math.Vector3D.Cross(right, n0) / lengthSquared;
                d1 = -Alrinor.Sprout.Math.Vector3D.Dot(n1, v0);

                // n2 is perpendicular to the edge v0→v1 within the plane, so its dot product
                // measures how far a point lies toward v2.
                n2 = Alrinor.Sprout.Math.Vector3D.Cross(n0, left) / lengthSquared;
                d2 = -Alrinor.Sprout.Math.Vector3D.Dot(n2, v0);
            }

            /// <summary>
            /// Intersects the ray with the triangle's plane without dividing first. The division
            /// happens only after the inside test passes, and a hit counts only when the parameter
            /// along the ray lies in (0, 1000).
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public bool Intersects(ref Alrinor.Sprout.Geometry.Ray3 ray, out double distanceOnRay)
            {
                // The denominator is n0·direction, and it is zero for a ray parallel to the plane.
                // Its sign depends on which side the ray comes from.
                double denominator = Dot(ref n0, ref ray.Direction);
                double numerator = d0 - Dot(ref ray.Position, ref n0);

                // This is the hit point multiplied by the denominator, because position +
                // direction·(numerator/denominator) is scaled up to avoid a division here.
                Alrinor.Sprout.Math.Vector3D scaledPoint = ray.Position * denominator + ray.Direction * numerator;

                // Both barycentric values are also multiplied by the denominator, so their signs
                // must be read against the denominator's sign rather than against zero alone.
                Alrinor.Sprout.Math.Vector2D barycentric = new Alrinor.Sprout.Math.Vector2D(
                    Dot(ref scaledPoint, ref n1) + d1 * denominator,
                    Dot(ref scaledPoint, ref n2) + d2 * denominator);

                // The third coordinate w = 1 − u − v, scaled the same way. Each flag is 1 when its
                // scaled coordinate is negative.
                int outsideW = (denominator - barycentric.X - barycentric.Y) < 0 ? 1 : 0;
                int outsideU = barycentric.X < 0 ? 1 : 0;
                int outsideV = barycentric.Y < 0 ? 1 : 0;

                // The hit is inside only when all three flags agree: all 0 for a positive
                // denominator, or all 1 when a negative denominator flips every sign. Any mix
                // means the point is outside an edge.
                if ((outsideV ^ outsideU | outsideU ^ outsideW) != 0)
                {
                    distanceOnRay = double.NaN;
                    return false;
                }

                // Distance in units of the ray's direction length. For example, numerator 6 and
                // denominator 2 give 3, which passes the check below.
                distanceOnRay = numerator / denominator;
                // Hits behind the origin, at the origin, or 1000 or more direction lengths away
                // are rejected, although distanceOnRay is still returned.
                return distanceOnRay > 0 && distanceOnRay < 1000;
            }

            /// <summary>
            /// Plain three-component dot product, taking ref arguments so the Vector3D structs are
            /// not passed by value.
            /// </summary>
            public double Dot(ref Alrinor.Sprout.Math.Vector3D v1, ref Alrinor.Sprout.Math.Vector3D v2)
            {
                return (v1.Y * v2.Y + v1.X * v2.X + v1.Z * v2.Z);
            }
        }

        /// <summary>
        /// A full turn in radians, used to wrap azimuths into [0, 2π) and to shift tiles across the
        /// seam.
        /// </summary>
        private const double TwoPI = 6.283185307179586;

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Lazy provider for coordinate transformations. Its Value is first read by ToLocalGrid,
        /// CreateTile or CalculatePanoramaEyePosition, and it is also handed to each
        /// ForwardIntersection and to the frustum and unprojection helpers.
        /// </summary>
        private System.Lazy<Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider> transformationSetProvider;

        private bool parallelProcessing;

        public Cubemap(System.Lazy<Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider> transformationSetProvider,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool parallelProcessing)
        {
            this.transformationSetProvider = transformationSetProvider;
            this.parallelProcessing = parallelProcessing;
            return;
        }

        /// <summary>
        /// Builds a cube map from a single image whose setup gives the eye position. Returns false
        /// with a NaN pose, null faces and stride 0 if the eye position or the tile cannot be made.
        /// Throws for a null image or for a pixel format other than Bgr24, Bgr32, Bgra32 or Rgb24.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool TryCreate(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit,
            Alrinor.Sprout.Dom.Imaging.IImage image, Alrinor.Sprout.Media.PixelFormat pixelFormat, int size,
            out Alrinor.Sprout.Math.Vector3D pose, out byte[][] faces, out int stride)
        {
            Alrinor.Sprout.Dom.IPosition position = null;
            System.ArgumentNullException argumentNullException;

            if (image == null)
            {
                argumentNullException = new System.ArgumentNullException("image");
                throw argumentNullException;
            }
            else
            {
                System.ArgumentException argumentException;
                Alrinor.Sprout.Media.PixelFormat bgr24 = Alrinor.Sprout.Media.PixelFormats.Bgr24;
                // Only these four 24- or 32-bit formats are accepted. Any other format throws
                // before any work is done.
                if (pixelFormat != bgr24)
                {
                    Alrinor.Sprout.Media.PixelFormat bgr32 = Alrinor.Sprout.Media.PixelFormats.Bgr32;
                    if (pixelFormat != bgr32)
                    {
                        Alrinor.Sprout.Media.PixelFormat bgra32 = Alrinor.Sprout.Media.PixelFormats.Bgra32;
                        if (pixelFormat != bgra32)
                        {
                            Alrinor.Sprout.Media.PixelFormat rgb24 = Alrinor.Sprout.Media.PixelFormats.Rgb24;
                            if (pixelFormat != rgb24)
                            {
                                argumentException = new System.ArgumentException("Invalid pixel format", "pixelFormat");
                                throw argumentException;
                            }
                        }
                    }
                }
                position = null;

                Alrinor.Sprout.Dom.ISetup setup = image.InstrumentSetup;
                // The eye position comes from the image's own instrument setup, converted to local
                // grid. The pose output copies it before any tile is built.
                if (TryGetEyePosition(setup, image, out position))
                {
                    pose.X = position.X;
                    pose.Y = position.Y;
                    pose.Z = position.Z;

                    Alrinor.Sprout.Dom.IPosition eyePosition = position;

                    System.Collections.Generic.List<Cubemap.Tile> tiles = new System.Collections.Generic.List<Cubemap.Tile>();

                    // The ForwardIntersection supplies camera poses and pinhole cameras for the
                    // tiles. It is disposed when this block ends.
                    using (Alrinor.Sprout.Geomatics.Imaging.ForwardIntersection forwardIntersection = new Alrinor.Sprout.Geomatics.Imaging.ForwardIntersection(this.transformationSetProvider, 1))
                    {
                        if (AddImage(workUnit, forwardIntersection, eyePosition, image, tiles))
                        {
                            string name = image.Name;
                            // RenderFaces runs inside the using block, so tiles that hold
                            // pinholeCamera pointers from forwardIntersection are rendered before
                            // it is disposed.
                            RenderFaces(name, tiles, ref pixelFormat, size, out faces, out stride);

                            // GC.KeepAlive(this) keeps this instance reachable up to this point.
                            // The same call appears before each return in the class.
                            System.GC.KeepAlive(this);

                            return true;
                        }
                    }
                }

                // Reached when the eye position or the tile fails. Any pose already written is
                // overwritten with NaN, so callers can test the pose as well as the return value.
                Alrinor.Sprout.Math.Vector3D nan = Alrinor.Sprout.Math.Vector3D.NaN;
                pose = nan;

                stride = 0;
                faces = null;

                System.GC.KeepAlive(this);

                return false;
            }
        }

        /// <summary>
        /// Merges several panoramas that share the first one's instrument setup into one panorama
        /// and renders that. Returns false for an empty sequence, or when the first panorama has no
        /// image or no instrument setup.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool TryCreate(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit,
            System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.Imaging.IPanorama> panoramas,
            Alrinor.Sprout.Media.PixelFormat pixelFormat, int size,
            out Alrinor.Sprout.Math.Vector3D pose, out byte[][] faces, out int stride)
        {
            System.ArgumentNullException argumentNullException;

            // The exception names "panorama" although the parameter is panoramas.
            if (panoramas == null)
            {
                argumentNullException = new System.ArgumentNullException("panorama");
                throw argumentNullException;
            }
            else
            {
                System.ArgumentException argumentException;
                Alrinor.Sprout.Media.PixelFormat bgr24 = Alrinor.Sprout.Media.PixelFormats.Bgr24;

                if (pixelFormat != bgr24)
                {
                    Alrinor.Sprout.Media.PixelFormat bgr32 = Alrinor.Sprout.Media.PixelFormats.Bgr32;
                    if (pixelFormat != bgr32)
                    {
                        Alrinor.Sprout.Media.PixelFormat bgra32 = Alrinor.Sprout.Media.PixelFormats.Bgra32;
                        if (pixelFormat != bgra32)
                        {
                            Alrinor.Sprout.Media.PixelFormat rgb24 = Alrinor.Sprout.Media.PixelFormats.Rgb24;
                            if (pixelFormat != rgb24)
                            {
                                argumentException = new System.ArgumentException("Invalid pixel format", "pixelFormat");
                                throw argumentException;
                            }
                        }
                    }
                }

                // The sequence is enumerated exactly once here, and all later indexing uses this
                // list.
                System.Collections.Generic.List<Alrinor.Sprout.Dom.Imaging.IPanorama> list = System.Linq.Enumerable.ToList<Alrinor.Sprout.Dom.Imaging.IPanorama>(panoramas);
                if (list.Count > 0)
                {
                    // A single panorama needs no merging and goes straight to the single-panorama
                    // overload.
                    if (list.Count == 1)
                    {
                        bool result = TryCreate(workUnit, list[0], pixelFormat, size, out pose, out faces, out stride);

                        System.GC.KeepAlive(this);

                        return result;
                    }
                    else
                    {
                        // The first panorama fixes the reference setup. If its image or setup is
                        // missing, the whole call fails, even if later panoramas are complete.
                        if (list[0].Image != null)
                        {
                            Alrinor.Sprout.Dom.Imaging.IImage image = list[0].Image;
                            if (image.InstrumentSetup != null)
                            {
                                // Tiles are appended to this clone of the first panorama, not to
                                // list[0] itself.
                                Alrinor.Sprout.Dom.Imaging.IPanorama panorama = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone<Alrinor.Sprout.Dom.Imaging.IPanorama>(list[0]);
                                int index = 1;
                                if (1 < list.Count)
                                {
                                    do
                                    {
                                        if (list[index].Image != null)
                                        {
                                            Alrinor.Sprout.Dom.Imaging.IImage firstImage = list[0].Image;

                                            Alrinor.Sprout.Dom.ISetup instrumentSetup = firstImage.InstrumentSetup;

                                            // Panoramas whose image is null, or whose setup is not
                                            // identical to the first one's, are skipped silently.
                                            // Their tiles are not merged.
                                            if (Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(list[index].Image.InstrumentSetup, instrumentSetup))
                                            {
                                                System.Collections.Generic.List<Alrinor.Sprout.Dom.Imaging.IImage> imageList = panorama.Tiles;

                                                System.Collections.Generic.List<Alrinor.Sprout.Dom.Imaging.IImage> tiles = list[index].Tiles;
                                                imageList.AddRange(tiles);
                                            }
                                        }
                                        index = index + 1;
                                    }
                                    while (index < list.Count);
                                }

                                System.GC.KeepAlive(this);

                                // The merged panorama takes the same path as a single panorama, so
                                // the eye position still comes from the first panorama's setup and
                                // first tile.
                                return TryCreate(workUnit, panorama, pixelFormat, size, out pose, out faces, out stride);
                            }
                        }
                    }
                }

                // Failure result for an empty list or a first panorama without an image or setup.
                Alrinor.Sprout.Math.Vector3D nan = Alrinor.Sprout.Math.Vector3D.NaN;
                pose = nan;

                stride = 0;
                faces = null;

                System.GC.KeepAlive(this);

                return false;
            }
        }

        /// <summary>
        /// Builds a cube map from every tile of one panorama. Tiles that fail are skipped, and the
        /// call succeeds if at least one tile is made. Returns false with a NaN pose, null faces
        /// and stride 0 when the panorama has no image, no setup or no tiles, or when the eye
        /// position cannot be found.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool TryCreate(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit,
            Alrinor.Sprout.Dom.Imaging.IPanorama panorama,
            Alrinor.Sprout.Media.PixelFormat pixelFormat, int size,
            out Alrinor.Sprout.Math.Vector3D pose, out byte[][] faces, out int stride)
        {
            Alrinor.Sprout.Dom.IPosition position = null;
            System.ArgumentNullException argumentNullException;

            if (panorama == null)
            {
                argumentNullException = new System.ArgumentNullException("panorama");
                throw argumentNullException;
            }
            else
            {
                System.ArgumentException argumentException;
                Alrinor.Sprout.Media.PixelFormat bgr24 = Alrinor.Sprout.Media.PixelFormats.Bgr24;
                if (pixelFormat != bgr24)
                {
                    Alrinor.Sprout.Media.PixelFormat bgr32 = Alrinor.Sprout.Media.PixelFormats.Bgr32;
                    if (pixelFormat != bgr32)
                    {
                        Alrinor.Sprout.Media.PixelFormat bgra32 = Alrinor.Sprout.Media.PixelFormats.Bgra32;
                        if (pixelFormat != bgra32)
                        {
                            Alrinor.Sprout.Media.PixelFormat rgb24 = Alrinor.Sprout.Media.PixelFormats.Rgb24;
                            if (pixelFormat != rgb24)
                            {
                                argumentException = new System.ArgumentException("Invalid pixel format", "pixelFormat");
                                throw argumentException;
                            }
                        }
                    }
                }

                position = null;
                Alrinor.Sprout.Dom.Imaging.IImage image = panorama.Image;
                if (image != null)
                {
                    if (image.InstrumentSetup != null)
                    {
                        // At least one tile is needed, because the first tile is passed to
                        // TryGetEyePosition.
                        if (panorama.Tiles != null && panorama.Tiles.Count > 0)
                        {
                            Alrinor.Sprout.Dom.Imaging.IImage firstTile = panorama.Tiles[0];

                            Alrinor.Sprout.Dom.ISetup setup = image.InstrumentSetup;

                            // The setup comes from the panorama's image, but the first tile is the
                            // image whose interior orientation supplies a height offset for TPS
                            // setups.
                            if (TryGetEyePosition(setup, firstTile, out position))
                            {
                                Alrinor.Sprout.Geomatics.Imaging.ForwardIntersection forwardIntersection = new Alrinor.Sprout.Geomatics.Imaging.ForwardIntersection(this.transformationSetProvider, 1);
                                using (forwardIntersection)
                                {
                                    pose.X = position.X;
                                    pose.Y = position.Y;
                                    pose.Z = position.Z;

                                    Alrinor.Sprout.Dom.IPosition eyePosition = position;

                                    System.Collections.Generic.List<Cubemap.Tile> tiles = new System.Collections.Generic.List<Cubemap.Tile>();

                                    System.Collections.Generic.List<Alrinor.Sprout.Dom.Imaging.IImage>.Enumerator enumerator = panorama.Tiles.GetEnumerator();

                                    while (enumerator.MoveNext())
                                    {
                                        Alrinor.Sprout.Dom.Imaging.IImage current = enumerator.Current;

                                        // AddImage's result is ignored. A tile without an
                                        // orientation, a frustum or pixel data simply adds nothing
                                        // to tiles.
                                        AddImage(workUnit, forwardIntersection, eyePosition, current, tiles);
                                    }
                                    // Only the number of tiles that were actually built decides
                                    // success. A panorama whose tiles all fail falls through to
                                    // the NaN result.
                                    if (tiles.Count > 0)
                                    {
                                        string name = panorama.Name;
                                        RenderFaces(name, tiles, ref pixelFormat, size, out faces, out stride);

                                        System.GC.KeepAlive(this);

                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

                Alrinor.Sprout.Math.Vector3D nan = Alrinor.Sprout.Math.Vector3D.NaN;
                pose = nan;

                stride = 0;
                faces = null;

                System.GC.KeepAlive(this);

                return false;
            }
        }

        /// <summary>
        /// Builds a tile for one image and adds it to tiles, plus a copy shifted by one full turn
        /// when the tile lies within its own width of the 0 or 2π azimuth. Returns false when the
        /// camera pose is not oriented, its position cannot be brought to local grid, or CreateTile
        /// fails.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool AddImage(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit,
            Alrinor.Sprout.Geomatics.Imaging.ForwardIntersection forwardIntersection,
            Alrinor.Sprout.Dom.IPosition eyePosition, Alrinor.Sprout.Dom.Imaging.IImage image,
            System.Collections.Generic.List<Cubemap.Tile> tiles)
        {
            Cubemap.Tile tile = null;
            // A setup that is already a camera pose is used directly. Otherwise
            // forwardIntersection derives one from the image.
            Alrinor.Sprout.Dom.Imaging.ICameraPose cameraPose = image.InstrumentSetup as Alrinor.Sprout.Dom.Imaging.ICameraPose;

            if (cameraPose == null)
            {
                cameraPose = forwardIntersection.CreateCameraPose(image);
            }
            Alrinor.Sprout.Dom.IPosition position = null;
            tile = null;

            // Unoriented poses are rejected before any coordinate conversion or image loading.
            if (Alrinor.Sprout.Dom.CameraPoseExtensions.IsOrientated(cameraPose))
            {
                Alrinor.Sprout.Dom.IPosition cameraPosition = Alrinor.Sprout.Dom.CameraPoseExtensions.CameraPosePosition(cameraPose);

                Alrinor.Sprout.Dom.IDataSource dataSource = image.InstrumentSetup.DataSource;
                if (ToLocalGrid(dataSource, cameraPosition, out position) &&
                    CreateTile(workUnit, forwardIntersection, image, cameraPose, position, eyePosition, out tile))
                {
                    // hzbb holds the tile's azimuth range from CreateTile, where maxHz may exceed
                    // 2π for a tile that crosses the seam.
                    double maxHz = tile.hzbb.Y;
                    double minHz = tile.hzbb.X;

                    double extent = maxHz - minHz;

                    // For example, minHz 6.0 and maxHz 6.5 give an extent of 0.5. Since 7.0 ≥ 2π,
                    // Clone(-2π) returns a copy still at [6.0, 6.5] and shifts this tile to about
                    // [-0.283, 0.217], so both ranges are added. Only one of the two shifts is
                    // applied to any tile.
                    if (maxHz + extent >= TwoPI)
                    {
                        tiles.Add(tile.Clone(-TwoPI, 0));
                    }
                    else if (minHz - extent < 0.0)
                    {
                        tiles.Add(tile.Clone(TwoPI, 0));
                    }

                    // The original tile is always added last, after any seam copy.
                    tiles.Add(tile);

                    System.GC.KeepAlive(this);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fills a Tile for one image. It computes the camera frustum corners at a depth where the
        /// frustum's larger half-side measures 2 units (0.2 for orthoimages), their polar angles
        /// around the eye, the decoded pixels, the interior orientation and the attitude in local
        /// grid. Returns false and a null tile if the frustum, any polar conversion, the image
        /// bytes or the decoding fails.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe bool CreateTile(Alrinor.Sprout.Persistence.Contracts.ICatalogOperationUnit workUnit,
            Alrinor.Sprout.Geomatics.Imaging.ForwardIntersection forwardIntersection,
            Alrinor.Sprout.Dom.Imaging.IImage image,
            Alrinor.Sprout.Dom.Imaging.ICameraPose cameraPose,
            Alrinor.Sprout.Dom.IPosition imagePosition,
            Alrinor.Sprout.Dom.IPosition eyePosition, out Cubemap.Tile tile)
        {
            Alrinor.Sprout.Geomatics.P3dr.PinholeCamera* pinholeCamera = null;
            Alrinor.Sprout.Dom.IQuality quality = null;
            Alrinor.Sprout.Dom.Imaging.IInteriorOrientation interiorOrientation = null;
            Alrinor.Sprout.Dom.Imaging.ICameraCalibration cameraCalibration = null;
            Alrinor.Sprout.Geometry.Contracts.IPoint3 corner0 = null;
            Alrinor.Sprout.Geometry.Contracts.IPoint3 corner1 = null;
            Alrinor.Sprout.Geometry.Contracts.IPoint3 corner2 = null;
            Alrinor.Sprout.Geometry.Contracts.IPoint3 corner3 = null;
            tile = null;

            if (image.InteriorOrientation != null)
            {
                if (image.InteriorOrientation.CameraCalibration != null)
                {
                    // A pinhole camera is looked up only when the image has both an interior
                    // orientation and a camera calibration. Otherwise pinholeCamera stays null.
                    pinholeCamera = forwardIntersection.GetPinholeCamera(image, true);
                    if (pinholeCamera != null)
                    {
                        // For any distortion model other than simple radial normalised, the image
                        // is cloned and its size, focal length, principal point and y pixel scale
                        // are taken from the pinhole camera.
                        if (pinholeCamera->DModel != Alrinor.Sprout.Geomatics.P3dr.PinholeCamera.DistortionModel.DistortionModelSimpleRadialNormalized)
                        {
                            // The rest of this block writes only to the clone and its orientation
                            // objects.
                            image = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone<Alrinor.Sprout.Dom.Imaging.IImage>(image);
                            image.Width = (int)pinholeCamera->ImageWidth;
                            image.Height = (int)pinholeCamera->ImageHeight;
                            Alrinor.Sprout.Dom.Imaging.IInteriorOrientation focalOrientation = image.InteriorOrientation;

                            // The pinhole focal length is multiplied by the image's pixel size.
                            // Width and Height are set just before, so PixelSize is read from the
                            // clone with its new size.
                            double focalLength = pinholeCamera->FocalLength * Alrinor.Sprout.Dom.Persistence.ImageExtensions.PixelSize(image);

                            focalOrientation.FocalLength = focalLength;
                            Alrinor.Sprout.Dom.Imaging.IInteriorOrientation principalPointOrientation = image.InteriorOrientation;

                            Alrinor.Sprout.Math.Vector2D principalPoint = new Alrinor.Sprout.Math.Vector2D(pinholeCamera->PrincipalPoint.X, pinholeCamera->PrincipalPoint.Y);

                            principalPointOrientation.PrincipalPoint = principalPoint;
                            Alrinor.Sprout.Dom.Imaging.ICameraCalibration calibration = image.InteriorOrientation.CameraCalibration;

                            // The y pixel scale stored is the pinhole aspect ratio divided by the
                            // pinhole focal length.
                            double yPixelScale = pinholeCamera->AspectRatio / pinholeCamera->FocalLength;

                            calibration.YPixelScale = yPixelScale;
                        }
                        else
                        {
                            // For the simple radial normalised model the pointer is dropped, so
                            // the tile stores no pinhole camera.
                            pinholeCamera = null;
                        }
                    }
                }
            }

            double frustumDistance;
            // Target half-size of the frustum plane: 2 units for ordinary images and 0.2 units for
            // orthoimages.
            if (image.ImageKind != Alrinor.Sprout.Dom.Imaging.ImageKind.Orthoimage)
            {
                frustumDistance = 2;
            }
            else
            {
                frustumDistance = 0.2;
            }

            double halfImageSize = System.Math.Max(image.Width, image.Height) * 0.5;

            double halfSensorSize = Alrinor.Sprout.Dom.Persistence.ImageExtensions.PixelSize(image) * halfImageSize;

            // The depth at which the larger half-side of the frustum equals frustumDistance. For
            // example, 4000×3000 pixels of size 0.005 give halfSensorSize 10. With focal length 20
            // the depth is 2 / (10/20) = 4, and at depth 4 the half-side is 4·10/20 = 2.
            double imagePointDepth = frustumDistance / (halfSensorSize / Alrinor.Sprout.Dom.ImageExtensions.FocalLength(image));

            // Yields the four frustum corners at imagePointDepth from imagePosition. If the
            // frustum cannot be calculated, no tile is made.
            if (Alrinor.Sprout.Dom.Persistence.ImageExtensions.TryCalculateCameraFrustum(image, this.transformationSetProvider, cameraPose, imagePosition, imagePointDepth, ref corner0,
                ref corner1, ref corner2, ref corner3))
            {
                tile = new Cubemap.Tile();

                tile.eye.X = eyePosition.X;
                tile.eye.Y = eyePosition.Y;
                tile.eye.Z = eyePosition.Z;

                tile.pose.X = imagePosition.X;
                tile.pose.Y = imagePosition.Y;
                tile.pose.Z = imagePosition.Z;

                tile.c0 = Alrinor.Sprout.Geometry.Shapes.Point3.ToVector3(corner0);
                tile.c1 = Alrinor.Sprout.Geometry.Shapes.Point3.ToVector3(corner1);
                tile.c2 = Alrinor.Sprout.Geometry.Shapes.Point3.ToVector3(corner2);
                tile.c3 = Alrinor.Sprout.Geometry.Shapes.Point3.ToVector3(corner3);

                // The quad c0-c1-c2-c3 is split along the diagonal c0–c2 into two triangles for
                // ray tests.
                tile.t0 = new Cubemap.Triangle(tile.c0, tile.c1, tile.c2);
                tile.t1 = new Cubemap.Triangle(tile.c0, tile.c2, tile.c3);

                // Corners are taken relative to the eye, so the polar angles describe where the
                // tile appears from the cube's centre.
                Alrinor.Sprout.Math.Vector3D polar0 = tile.c0 - tile.eye;
                Alrinor.Sprout.Math.Vector3D polar1 = tile.c1 - tile.eye;
                Alrinor.Sprout.Math.Vector3D polar2 = tile.c2 - tile.eye;
                Alrinor.Sprout.Math.Vector3D polar3 = tile.c3 - tile.eye;

                // ToPolar fails only for a corner exactly at the eye. The && chain stops at the
                // first failure, and the tile is then abandoned.
                if (ToPolar(ref polar0) && ToPolar(ref polar1) && ToPolar(ref polar2) && ToPolar(ref polar3))
                {
                    byte[] imageBytes = null;

                    // Image bytes are loaded through the work unit only after the geometry has
                    // succeeded.
                    if (!Alrinor.Sprout.Dom.Persistence.ImageExtensions.TryGetImage(image, workUnit, ref imageBytes))
                    {
                        System.GC.KeepAlive(this);

                        return false;
                    }
                    else
                    {
                        Alrinor.Sprout.Media.Contracts.IImageService instance = Alrinor.Sprout.Media.ImageServiceProvider.Instance;
                        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(imageBytes);
                        // The bytes are decoded by the shared image service. A null result ends
                        // tile creation.
                        Alrinor.Sprout.Media.ImageData imageData = instance.GetImageData(memoryStream);

                        if (imageData == null)
                        {
                            System.GC.KeepAlive(this);

                            return false;
                        }
                        else
                        {
                            tile.image = imageData.ImagePixels;
                            tile.width = imageData.PixelWidth;
                            tile.height = imageData.PixelHeight;
                            tile.stride = imageData.Stride;

                            tile.pinholeCamera = pinholeCamera;
                            Alrinor.Sprout.Media.PixelFormat channelsFormat = imageData.PixelFormat;
                            // Bytes per pixel, for example 24 bits → 3 and 32 bits → 4.
                            // Tile.GetOffset relies on this value.
                            tile.channels = channelsFormat.BitsPerPixel / 8;
                            tile.pixelFormat = imageData.PixelFormat;

                            // The azimuth range is read from c0 and c3 for its start and from c1
                            // and c2 for its end.
                            double minHz = System.Math.Min(polar0.X, polar3.X);
                            double maxHz = System.Math.Max(polar1.X, polar2.X);

                            // An end below the start means the tile crosses azimuth 0. For
                            // example, 6.1 and 0.2 become 6.1 and 0.2 + 2π ≈ 6.483, so maxHz may
                            // exceed 2π.
                            if (maxHz < minHz)
                            {
                                polar1.X = polar1.X + TwoPI;
                                polar2.X = polar2.X + TwoPI;
                                maxHz = maxHz + TwoPI;
                            }
                            tile.hzbb.X = minHz;
                            tile.hzbb.Y = maxHz;

                            // The zenith range is the full min and max over all four corners. It
                            // needs no wrapping, because Acos gives values in [0, π].
                            double minVz = System.Math.Min(System.Math.Min(System.Math.Min(polar0.Y, polar1.Y), polar2.Y), polar3.Y);
                            tile.vzbb.X = minVz;

                            double maxVz = System.Math.Max(System.Math.Max(System.Math.Max(polar0.Y, polar1.Y), polar2.Y), polar3.Y);
                            tile.vzbb.Y = maxVz;

                            // The centre is the midpoint of the azimuth and zenith ranges. With a
                            // seam-crossing tile its azimuth can exceed 2π.
                            tile.center.X = (tile.hzbb.Y + tile.hzbb.X) * 0.5;
                            tile.center.Y = (tile.vzbb.Y + tile.vzbb.X) * 0.5;

                            interiorOrientation = image.InteriorOrientation;
                            if (interiorOrientation != null)
                            {
                                cameraCalibration = interiorOrientation.CameraCalibration;
                            }
                            else
                            {
                                cameraCalibration = null;
                            }

                            // A calibration supplies the pixel size and y scale. The principal
                            // point and focal length then come from the interior orientation,
                            // which may already hold the pinhole values written above.
                            if (cameraCalibration != null)
                            {
                                tile.xPixelSize = cameraCalibration.XPixelSize;
                                tile.yPixelScale = cameraCalibration.YPixelScale;

                                Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup tpsInstrumentSetup = image.InstrumentSetup as Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup;
                                // TPS setups ignore the stored principal point and use the pixel
                                // centre, for example 1999.5 for a width of 4000.
                                if (tpsInstrumentSetup != null)
                                {
                                    tile.principalPoint.X = (tile.width - 1) * 0.5;
                                    tile.principalPoint.Y = (tile.height - 1) * 0.5;
                                }
                                else
                                {
                                    Alrinor.Sprout.Math.Vector2D principalPointX = interiorOrientation.PrincipalPoint;
                                    tile.principalPoint.X = principalPointX.X;

                                    Alrinor.Sprout.Math.Vector2D principalPointY = interiorOrientation.PrincipalPoint;
                                    tile.principalPoint.Y = principalPointY.Y;
                                }

                                tile.focalLength = interiorOrientation.FocalLength;
                            }
                            else
                            {
                                // Without a calibration, the pixel size is calculated from the
                                // image, pixels are treated as square, and the principal point is
                                // the image centre.
                                tile.xPixelSize = Alrinor.Sprout.Dom.Persistence.ImageExtensions.CalculatePixelSize(image);
                                tile.yPixelScale = 1;

                                tile.principalPoint.X = (tile.width - 1) * 0.5;
                                tile.principalPoint.Y = (tile.height - 1) * 0.5;

                                tile.focalLength = Alrinor.Sprout.Dom.ImageExtensions.FocalLength(image);
                            }

                            tile.imagePointDepth = imagePointDepth;

                            // An attitude given in a Cartesian CRS is converted from WGS84
                            // Cartesian to local grid at the image position. Any other attitude is
                            // used as stored.
                            if (cameraPose.AttitudeCRS != null && Alrinor.Sprout.Dom.CoordinateReferenceSystemExtensions.IsCartesian(cameraPose.AttitudeCRS))
                            {
                                quality = null;
                                Alrinor.Sprout.Math.Vector3D v0 = default;
                                Alrinor.Sprout.Math.Vector3D v1 = default;

                                Alrinor.Sprout.Dom.IDataSource dataSource = image.InstrumentSetup.DataSource;

                                Alrinor.Sprout.Math.Matrix4D attitude = cameraPose.Attitude;

                                tile.attitude = Numerics.ConvertWGS84CartesianAttitudeToLocalGrid(this.transformationSetProvider.Value, attitude,
                                    dataSource, imagePosition, null, out quality, out v0, out v1);
                            }
                            else
                            {
                                tile.attitude = cameraPose.Attitude;
                            }

                            System.GC.KeepAlive(this);
                            return true;
                        }
                    }
                }
            }
            System.GC.KeepAlive(this);

            return false;
        }

        /// <summary>
        /// Finds the eye position as the setup's position in local grid. For TPS setups it raises Z
        /// by the instrument height and by the Z of the calibration's exterior principal point,
        /// skipping any value that is NaN. Returns false with a null position when the setup or
        /// image is null or the conversion fails.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool TryGetEyePosition(Alrinor.Sprout.Dom.ISetup setup, Alrinor.Sprout.Dom.Imaging.IImage image, out Alrinor.Sprout.Dom.IPosition eyePosition)
        {
            if (setup != null)
            {
                if (image != null)
                {
                    Alrinor.Sprout.Dom.IPosition setupPosition = Alrinor.Sprout.Dom.SetupExtensions.Position(setup);
                    Alrinor.Sprout.Dom.IDataSource dataSource = setup.DataSource;
                    // ToLocalGrid returns a new position object in the already-local case, so the
                    // Z changes below are made on the result, not on that input position.
                    if (ToLocalGrid(dataSource, setupPosition, out eyePosition))
                    {
                        Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup tpsInstrumentSetup = setup as Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup;
                        if (tpsInstrumentSetup != null)
                        {
                            // A NaN instrument height is treated as missing and adds nothing.
                            if (!System.Double.IsNaN(tpsInstrumentSetup.InstrumentHeight))
                            {
                                Alrinor.Sprout.Dom.IPosition position = eyePosition;
                                position.Z = tpsInstrumentSetup.InstrumentHeight + position.Z;
                            }

                            if (image.InteriorOrientation != null)
                            {
                                if (image.InteriorOrientation.CameraCalibration != null)
                                {
                                    if (image.InteriorOrientation.CameraCalibration.ExteriorOrientation != null)
                                    {
                                        // The principal point's Z is an extra height offset, added
                                        // after the instrument height.
                                        Alrinor.Sprout.Math.Vector3D principalPoint = image.InteriorOrientation.CameraCalibration.ExteriorOrientation.PrincipalPoint;
                                        if (!System.Double.IsNaN(principalPoint.Z))
                                        {
                                            Alrinor.Sprout.Dom.IPosition position = eyePosition;
                                            Alrinor.Sprout.Math.Vector3D offset = image.InteriorOrientation.CameraCalibration.ExteriorOrientation.PrincipalPoint;
                                            position.Z = eyePosition.Z + offset.Z;
                                        }
                                    }
                                }
                            }
                        }
                        System.GC.KeepAlive(this);

                        return true;
                    }
                }
            }
            // Failure path for a null setup, a null image or a position that cannot be converted.
            eyePosition = null;
            return false;
        }


        /// <summary>
        /// Estimates a panorama's eye position from where the central viewing rays of its tiles
        /// meet. Each oriented tile gives one ray through the camera position. The eye is the mean
        /// of the closest points over all ray pairs that intersect within a 0.05 tolerance.
        /// </summary>
        private void CalculatePanoramaEyePosition(Alrinor.Sprout.Geomatics.Imaging.ForwardIntersection forwardIntersection, Alrinor.Sprout.Dom.Imaging.IPanorama panorama,
            ref Alrinor.Sprout.Dom.IPosition eyePosition)
        {
            Alrinor.Sprout.Dom.IPosition localPosition = null;
            double distanceOnRay = 0;
            Alrinor.Sprout.Math.Vector3D rayOrigin = default;

            Alrinor.Sprout.Dom.IDataSource dataSource = panorama.Image.InstrumentSetup.DataSource;

            System.Collections.Generic.List<Alrinor.Sprout.Geometry.Ray3> rays = new System.Collections.Generic.List<Alrinor.Sprout.Geometry.Ray3>();

            System.Collections.Generic.List<Alrinor.Sprout.Dom.Imaging.IImage>.Enumerator enumerator = panorama.Tiles.GetEnumerator();

            while (enumerator.MoveNext())
            {
                Alrinor.Sprout.Dom.Imaging.IImage current = enumerator.Current;

                // A camera pose is derived for every tile, even if its setup already has one.
                Alrinor.Sprout.Dom.Imaging.ICameraPose cameraPose = forwardIntersection.CreateCameraPose(current);

                if (Alrinor.Sprout.Dom.CameraPoseExtensions.IsOrientated(cameraPose))
                {
                    Alrinor.Sprout.Dom.IPosition cameraPosition = Alrinor.Sprout.Dom.SetupExtensions.Position(cameraPose);
                    if (ToLocalGrid(dataSource, cameraPosition, out localPosition))
                    {
                        // The centre pixel, for example column 1999.5 and row 1499.5 for a
                        // 4000×3000 tile. Z is NaN, so depth is left to the unprojection.
                        double row = (current.Height - 1) * 0.5;

                        double column = (current.Width - 1) * 0.5;

                        Alrinor.Sprout.Math.Vector3D imagePoint = new Alrinor.Sprout.Math.Vector3D(column, row, double.NaN);

                        // The centre pixel is unprojected to a point in space. Tiles where this
                        // fails contribute no ray.
                        if (Alrinor.Sprout.Dom.Persistence.ImageExtensions.TryUnproject(current, this.transformationSetProvider, cameraPose, localPosition, imagePoint,
                            ref rayOrigin))
                        {
                            // The ray starts at the unprojected point and its direction is built
                            // from that point and the camera position.
                            Alrinor.Sprout.Math.Vector3D direction = Alrinor.Sprout.Geometry.Shapes.Point3.VectorFromPoints(ref rayOrigin, localPosition);

                            Alrinor.Sprout.Geometry.Ray3 ray = new Alrinor.Sprout.Geometry.Ray3(rayOrigin, direction);
                            rays.Add(ray);
                        }
                    }
                }
            }

            // Every unordered pair is tested once, with the second index always after the first.
            // For example, 4 rays give 6 pairs.
            Alrinor.Sprout.Math.Vector3D sum = Alrinor.Sprout.Math.Vector3D.Zero;
            int count = 0;
            int first = 0;
            if (0 < rays.Count)
            {
                do
                {
                    int second = first + 1;
                    if (first + 1 < rays.Count)
                    {
                        do
                        {
                            Alrinor.Sprout.Math.Vector3D closestPoint = default;

                            Alrinor.Sprout.Geometry.Ray3 firstRay = rays[first];
                            Alrinor.Sprout.Geometry.Ray3 secondRay = rays[second];

                            // A pair counts only when the rays pass within 0.05 of each other and
                            // the reported distance is finite.
                            bool intersects = firstRay.Intersects(secondRay, 0.05, ref distanceOnRay, ref closestPoint) != 0 && distanceOnRay < double.MaxValue;

                            if (intersects)
                            {
                                sum = sum + closestPoint;
                                count = count + 1;
                            }
                            second = second + 1;
                        }
                        while (second < rays.Count);
                    }
                    first = first + 1;
                }
                while (first < rays.Count);
            }
            // The average of all accepted closest points is written into the existing eyePosition
            // object.
            sum = sum / count;
            eyePosition.X = sum.X;
            eyePosition.Y = sum.Y;
            eyePosition.Z = sum.Z;
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Samples the tile at (x, y) into the face at the given index, chosen by interpolation
        /// kind. Bilinear has its own sampler, and Nearest, like any value not listed, uses
        /// nearest-neighbour sampling.
        /// </summary>
        private unsafe static void CopyPixel(Cubemap.InterpolationKind interpolation, Cubemap.Tile tile, int channels, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool swapBR, byte* face, double x, double y, int index)
        {
            switch (interpolation)
            {
                case Cubemap.InterpolationKind.Bilinear:
                    CopyPixelBilinear(tile, channels, swapBR, face, x, y, index);
                    break;
                case Cubemap.InterpolationKind.Bicubic:
                case Cubemap.InterpolationKind.Lanczos:
                    break;
                default:
                    CopyPixelNearest(tile, channels, swapBR, face, x, y, index);
                    break;
            }
        }

        private unsafe static void CopyPixelBicubic(Cubemap.Tile tile, int channels, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool swapBR, byte* face, double px, double py, int index)
        {
        }

        private unsafe static void CopyPixelLanczos(Cubemap.Tile tile, int channels, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool swapBR, byte* face, double px, double py, int index)
        {
        }

        /// <summary>
        /// Maps face coordinates x and y in [-1, 1] to a direction on the cube of half-size 1. The
        /// face's axis coordinate is ±1, and on side faces y increases downward, hence -y in Z. For
        /// example, Front (0, 0) gives (1, 0, 0) and Front (-1, -1) gives (1, -1, 1).
        /// </summary>
        private static void GetCubeOrientation(Cubemap.FaceKind faceKind, double x, double y, out Alrinor.Sprout.Math.Vector3D cubeOrientation)
        {
            switch (faceKind)
            {
                // Front looks along +X, with x running along +Y.
                case Cubemap.FaceKind.Front:
                    {
                        cubeOrientation.X = 1;
                        cubeOrientation.Y = x;
                        cubeOrientation.Z = -y;
                        break;
                    }
                case Cubemap.FaceKind.Back:
                    {
                        cubeOrientation.X = -1;
                        cubeOrientation.Y = -x;
                        cubeOrientation.Z = -y;
                        break;
                    }
                case Cubemap.FaceKind.Left:
                    {
                        cubeOrientation.X = x;
                        cubeOrientation.Y = -1;
                        cubeOrientation.Z = -y;
                        break;
                    }
                case Cubemap.FaceKind.Right:
                    {
                        cubeOrientation.X = -x;
                        cubeOrientation.Y = 1;
                        cubeOrientation.Z = -y;
                        break;
                    }
                // Top looks along +Z, with y running along +X and x along +Y. Bottom mirrors the y
                // mapping.
                case Cubemap.FaceKind.Top:
                    {
                        cubeOrientation.X = y;
                        cubeOrientation.Y = x;
                        cubeOrientation.Z = 1;
                        break;
                    }
                case Cubemap.FaceKind.Bottom:
                    {
                        cubeOrientation.X = -y;
                        cubeOrientation.Y = x;
                        cubeOrientation.Z = -1;
                        break;
                    }
                // An unknown face kind yields the zero vector.
                default:
                    {
                        cubeOrientation = default;
                        break;
                    }
            }
        }

        /// <summary>
        /// Converts a pixel index to face coordinates at the pixel's centre and then to a cube
        /// direction.
        /// </summary>
        private static void GetCubeOrientation(Cubemap.Face face, int x, int y, out Alrinor.Sprout.Math.Vector3D cubeOrientation)
        {
            // For a width of 512, x = 255 gives 255.5·2/511 − 1 = 0, and x = 0 gives about −0.998.
            double horizontal = (x + 0.5) * 2 / (face.width - 1) - 1;
            double vertical = (y + 0.5) * 2 / (face.height - 1) - 1;

            Cubemap.GetCubeOrientation(face.faceKind, horizontal, vertical, out cubeOrientation);
        }

        /// <summary>
        /// Brings a position into the local grid CRS. Returns false for a null position or when the
        /// conversion yields null. Positions already in local grid are wrapped in a new Position
        /// without a transformation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool ToLocalGrid(Alrinor.Sprout.Dom.IDataSource dataSource, Alrinor.Sprout.Dom.IPosition position, out Alrinor.Sprout.Dom.IPosition localGridPosition)
        {
            if (position == null)
            {
                localGridPosition = null;
                return false;
            }
            if (Alrinor.Sprout.Dom.PositionExtensions.IsLocalGrid(position))
            {
                localGridPosition = new Alrinor.Sprout.Dom.Position(position);
                System.GC.KeepAlive(this);
                return true;
            }
            else
            {
                // Reading Value creates the lazy transformation set provider on first use. The
                // position is converted from its data source and then expressed in LocalGrid.
                localGridPosition = this.transformationSetProvider.Value.Convert(dataSource, position).
                    ToCRS(Alrinor.Sprout.Dom.CoordinateReferenceSystem.LocalGrid);
                System.GC.KeepAlive(this);
                return localGridPosition != null;
            }
        }

        /// <summary>
        /// Replaces v in place with (azimuth in [0, 2π), zenith angle from +Z in [0, π], length).
        /// Returns false and leaves v unchanged when its length is not positive.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool ToPolar(ref Alrinor.Sprout.Math.Vector3D v)
        {
            double x;
            double length = v.Length();

            if (length > 0)
            {
                // Atan2 gives (-π, π], and the loop below moves negative values up by one turn,
                // for example −π/2 → 3π/2.
                x = System.Math.Atan2(v.Y, v.X);
                if (x < 0)
                {
                    do
                    {
                        x = x + TwoPI;
                    }
                    while (x < 0);
                }
                v.X = x;
                // The zenith is measured from +Z, so a vector straight up gives 0 and a horizontal
                // one gives π/2.
                v.Y = System.Math.Acos(v.Z / length);
                v.Z = length;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds full turns until the angle is not negative. Values of 2π or more are returned
        /// unchanged. For example, −7 → −0.717 → 5.566.
        /// </summary>
        private static double WrapAngle(double x)
        {
            if (x < 0)
            {
                do
                {
                    x = x + TwoPI;
                }
                while (x < 0);
            }
            return x;
        }

        /// <summary>
        /// Everything needed to sample one source image: frustum geometry, angular bounds around
        /// the eye, camera parameters, attitude and decoded pixel bytes.
        /// </summary>
        private sealed class Tile
        {
            /// <summary>
            /// hzbb and vzbb are (min, max) azimuth and zenith ranges, and center is their
            /// midpoint. The principal point is in pixels.
            /// </summary>
            public Alrinor.Sprout.Math.Vector2D center, hzbb, vzbb, principalPoint;

            /// <summary>
            /// eye is the cube's centre, pose the camera position, and c0 to c3 the frustum corners
            /// at imagePointDepth, all in local grid.
            /// </summary>
            public Alrinor.Sprout.Math.Vector3D eye, pose, c0, c1, c2, c3;

            /// <summary>
            /// The two triangles covering the frustum quad, split along c0–c2.
            /// </summary>
            public Cubemap.Triangle t0, t1;

            public int width, height, channels, stride;

            public double xPixelSize, yPixelScale, focalLength, imagePointDepth;

            /// <summary>
            /// Either null or a pointer obtained from the ForwardIntersection that created the
            /// tile. Clone copies the pointer, so both copies refer to the same camera.
            /// </summary>
            public unsafe Alrinor.Sprout.Geomatics.P3dr.PinholeCamera* pinholeCamera;
            public Alrinor.Sprout.Media.PixelFormat pixelFormat;

            public Alrinor.Sprout.Math.Matrix4D attitude;
            public byte[] image;

            /// <summary>
            /// Byte offset of a pixel. Coordinates are cut toward zero by the int casts, for
            /// example 3 channels, stride 1200 and (10.7, 2.3) give 30 + 2400 = 2430.
            /// </summary>
            public System.Int32 GetOffset(double x, double y)
            {
                return this.channels * (int)x + this.stride * (int)y;
            }

            /// <summary>
            /// Returns a copy with this tile's current values and then shifts this tile's bounds
            /// and centre by the offsets, so the copy keeps the old position and this instance gets
            /// the new one. The copy shares the pixel array with this tile.
            /// </summary>
            public unsafe Cubemap.Tile Clone(double hzOffset, double vzOffset)
            {
                Cubemap.Tile tile = new Cubemap.Tile();

                tile.center = center;
                tile.eye = eye;
                tile.pose = pose;
                tile.c0 = c0;
                tile.c1 = c1;
                tile.c2 = c2;
                tile.c3 = c3;
                tile.t0 = t0;
                tile.t1 = t1;
                tile.hzbb = hzbb;
                tile.vzbb = vzbb;

                tile.width = this.width;
                tile.height = this.height;
                tile.channels = this.channels;
                tile.stride = this.stride;
                tile.xPixelSize = this.xPixelSize;
                tile.yPixelScale = this.yPixelScale;

                tile.principalPoint = principalPoint;

                tile.focalLength = this.focalLength;
                tile.imagePointDepth = this.imagePointDepth;
                tile.pinholeCamera = this.pinholeCamera;
                tile.attitude = attitude;
                tile.pixelFormat = pixelFormat;
                tile.image = this.image;
                // These writes go to this instance's fields, after the copy has taken the
                // unshifted values.
                hzbb.X = hzbb.X + hzOffset;
                hzbb.Y = hzbb.Y + hzOffset;
                center.X = center.X + hzOffset;
                vzbb.X = vzbb.X + vzOffset;
                vzbb.Y = vzbb.Y + vzOffset;
                center.Y = center.Y + vzOffset;
                return tile;
            }
        }

        /// <summary>
        /// The six cube faces. GetCubeOrientation maps Front/Back to ±X, Right/Left to ±Y and
        /// Top/Bottom to ±Z.
        /// </summary>
        public enum FaceKind
        {
            Front,
            Back,
            Left,
            Right,
            Top,
            Bottom
        }

        /// <summary>
        /// One output face: its size and pixel layout, its angular coverage, and the tiles that may
        /// contribute to it.
        /// </summary>
        private sealed class Face
        {
            public Cubemap.FaceKind faceKind;
            public Cubemap.InterpolationKind interpolation;
            /// <summary>
            /// hz0 is the main azimuth range (min, max) and vz the zenith range. hz1 and hz2 are
            /// consulted only when hzOverflow is set.
            /// </summary>
            public Alrinor.Sprout.Math.Vector2D hz0, hz1, hz2, vz;
            /// <summary>
            /// When set, azimuth tests accept a match against any of hz0, hz1 or hz2 instead of hz0
            /// alone.
            /// </summary>
            public bool hzOverflow;

            public int width, height, channels, stride;
            public Alrinor.Sprout.Media.PixelFormat pixelFormat;

            public byte[] image;
            public System.Collections.Generic.List<Cubemap.Tile> tiles;

            public unsafe kdtree_t* kdtree;

            /// <summary>
            /// True when the zenith lies within vz and the azimuth within the face's azimuth
            /// ranges. Both ends of each range count as inside.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public bool IsInside(double x, double y)
            {
                return this.IsInsideVz(y) && this.IsInsideHz(x);
            }

            /// <summary>
            /// Closed-interval test against hz0, or against any of the three ranges when hzOverflow
            /// is set.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public bool IsInsideHz(double x)
            {
                if (!this.hzOverflow)
                {
                    return this.hz0.X <= x && x <= this.hz0.Y;
                }
                else
                {
                    return (this.hz0.X <= x && x <= this.hz0.Y)
                        || (this.hz1.X <= x && x <= this.hz1.Y)
                        || (this.hz2.X <= x && x <= this.hz2.Y);
                }
            }

            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public bool IsInsideVz(double y)
            {
                return this.vz.X <= y && y <= this.vz.Y;
            }

            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public bool Overlap(double minHz, double maxHz, double minVz, double maxVz)
            {
                return this.OverlapVz(minVz, maxVz) && this.OverlapHz(minHz, maxHz);
            }

            /// <summary>
            /// True when [minHz, maxHz] shares at least one point with hz0, or with hz1 or hz2 when
            /// hzOverflow is set.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public bool OverlapHz(double minHz, double maxHz)
            {
                if (!this.hzOverflow)
                {
                    // Ranges that only touch still overlap, for example maxHz equal to hz0.X.
                    return !(maxHz < this.hz0.X) && !(minHz > this.hz0.Y);
                }
                else
                {
                    bool overlapsFirst = !(maxHz < this.hz0.X) && !(minHz > this.hz0.Y);

                    if (!overlapsFirst)
                    {
                        return (!(maxHz < this.hz1.X) && !(minHz > this.hz1.Y))
                            || (!(maxHz < this.hz2.X) && !(minHz > this.hz2.Y));
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public bool OverlapVz(double minVz, double maxVz)
            {
                // Closed-interval overlap in zenith, with the same rule that touching ends count.
                return !(maxVz < this.vz.X) && !(minVz > this.vz.Y);
            }

            /// <summary>
            /// Byte offset of integer pixel (x, y) in the face image, with no bounds check.
            /// </summary>
            public int GetOffset(int x, int y)
            {
                return (this.channels * x + this.stride * y);
            }

            /// <summary>
            /// True when the closed intervals [x1, x2] and [y1, y2] share at least one point.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            private bool OverlapIntervals(double x1, double x2, double y1, double y2)
            {
                return !(x2 < y1) && !(x1 > y2);
            }
        }

        /// <summary>
        /// Sampling method passed to CopyPixel. Nearest is the first value and is also the fallback
        /// for unknown values.
        /// </summary>
        private enum InterpolationKind
        {
            Nearest,
            Bilinear,
            Bicubic,
            Lanczos
        }

    }
}
