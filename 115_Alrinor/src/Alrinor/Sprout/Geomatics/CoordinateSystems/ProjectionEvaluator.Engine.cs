/*
 * Wraps a native ellipsoid and map projection so the evaluator can convert between grid and
 * geodetic coordinates and compute convergence and scale factors. The constructor builds both
 * native objects. Every native call runs under the cvtSync lock. DisposeManaged deletes the
 * objects once, and after that ThrowIfDisposed rejects further calls.
 */
namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    using System;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using NativeCoordinateTypes;

    /// <summary>
    /// The evaluator's managed members: the native map projection is built on the ellipsoid, and the
    /// projection calculations are handed to it.
    /// </summary>
    internal unsafe sealed partial class ProjectionEvaluator
    {
        public ProjectionEvaluator(IProjection projection, IEllipsoid ellipsoid)
        {
            if (projection == null)
            {
                throw new ArgumentNullException("projection");
            }
            if (ellipsoid == null)
            {
                throw new ArgumentNullException("ellipsoid");
            }
            this.projection = projection;
            this.ellipsoid = ellipsoid;
            // The native ellipsoid is built from only the semi-major axis and the flattening.
            this.cvtEllipsoid = Module1.CreateEllipsoid(ellipsoid.SemiMajorAxis, ellipsoid.Flattening);
            this.cvtMapProjection = Module1.New<MapProjectionC>();
        }

        private void DisposeManaged()
        {
            lock (this.cvtSync)
            {
                // The disposed flag is read and set inside the lock, so a second dispose cannot
                // delete the native objects twice.
                if (!this.disposed)
                {
                    // The projection is deleted before the ellipsoid, and both pointers are then
                    // nulled.
                    Module1.Delete(this.cvtMapProjection);
                    Module1.Delete(this.cvtEllipsoid);
                    this.cvtMapProjection = null;
                    this.cvtEllipsoid = null;
                    this.disposed = true;
                }
            }
        }

        public double CalculateConvergence(bool isGrid, double x, double y)
        {
            this.ThrowIfDisposed();
            // The lock serialises use of the single native projection across threads.
            lock (this.cvtSync)
            {
                // One native factor call serves both methods: true selects convergence and false
                // selects the position scale factor.
                return Module1.CalculateProjectionFactor(this.cvtMapProjection, true, isGrid, x, y);
            }
        }

        public double CalculatePositionScaleFactor(bool isGrid, double x, double y)
        {
            this.ThrowIfDisposed();
            lock (this.cvtSync)
            {
                return Module1.CalculateProjectionFactor(this.cvtMapProjection, false, isGrid, x, y);
            }
        }

        public double CalculateHeightScaleFactor(bool isGrid, double x, double y, double z)
        {
            // When isGrid is false, x and y are used directly as latitude and longitude.
            double latitude = x;
            double longitude = y;
            if (isGrid)
            {
                // Grid input is converted to geodetic first, and the result is then passed with
                // the height to the three-value overload.
                this.ConvertGridToGeodetic(x, y, out latitude, out longitude);
            }
            return this.CalculateHeightScaleFactor(latitude, longitude, z);
        }

        public void ConvertGeodeticToGrid(double latitude, double longitude, out double northing, out double easting)
        {
            this.ThrowIfDisposed();
            lock (this.cvtSync)
            {
                Module1.ProjectGeodeticToGrid(this.cvtMapProjection, latitude, longitude, out northing, out easting);
            }
        }

        public void ConvertGridToGeodetic(double northing, double easting, out double latitude, out double longitude)
        {
            this.ThrowIfDisposed();
            lock (this.cvtSync)
            {
                Module1.ProjectGridToGeodetic(this.cvtMapProjection, northing, easting, out latitude, out longitude);
            }
        }
    }
}
