using System;

using NativeCoordinateTypes;

using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

using NLog;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    using System.Runtime.CompilerServices;

    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math;

    /// <summary>
    /// Projection evaluator.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.IProjectionEvaluator" />
    internal unsafe sealed partial class ProjectionEvaluator : IProjectionEvaluator, IDisposable
    {
        /// <summary>
        /// NLog logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Whether the component has been disposed or not.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// An ellipsoid.
        /// </summary>        
        private IEllipsoid ellipsoid;

        /// <summary>
        /// A projection.
        /// </summary>        
        private IProjection projection;

        /// <summary>
        /// The underlying native component map projection.
        /// </summary>
        private MapProjectionC* cvtMapProjection;

        /// <summary>
        /// The underlying native component ellipsoid.
        /// </summary>
        private EllipsoidC* cvtEllipsoid;

        /// <summary>
        /// The underlying native component projection.
        /// </summary>
        private ProjectionC* cvtProjection;

        /// <summary>
        /// The underlying native component projection param.
        /// </summary>
        private ProjectionParamC* cvtProjectionParam;

        /// <summary>
        /// An object to synchronize access to the native object, i.e. prevent concurrent access.
        /// </summary>
        private object cvtSync = new object();

        /// <inheritdoc />
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc />
        public bool CanCalculateConvergence
        {
            get
            {
                var projectionParam = this.projection?.ProjectionParam;
                // Convergence is supported only for these four projection kinds; a missing
                // projection or parameter gives false.
                return (projectionParam is ITransverseMercator) || (projectionParam is IUtm)
                    || (projectionParam is ILambert2) || (projectionParam is IDoubleStereographic);
            }
        }

        /// <inheritdoc />
        public bool CanCalculatePositionScaleFactor
        {
            get
            {

                var projectionParam = this.projection?.ProjectionParam;
                // This set is wider than the one for convergence, so a projection can have a scale
                // factor without a convergence.
                return (projectionParam is ITransverseMercator) 
                    || (projectionParam is ITransverseMercatorSRS)
                    || (projectionParam is IUtm)
                    || (projectionParam is IObliqueMercator)
                    || (projectionParam is IRectifiedSkewedOrthometric)
                    || (projectionParam is ILambert)
                    || (projectionParam is ILambert2)
                    || (projectionParam is ICassiniSoldner)
                    || (projectionParam is IPolarStereographic)
                    || (projectionParam is IDoubleStereographic);
            }
        }

        /// <inheritdoc />
        public bool CanCalculateHeightScaleFactor
        {
            get
            {
                // The height scale factor needs only the ellipsoid, so it does not depend on the
                // projection kind.
                return true;
            }
        }

        /// <inheritdoc />
        public IEllipsoid Ellipsoid
        {
            get { return this.ellipsoid; }
        }

        /// <inheritdoc />
        public IProjection Projection
        {
            get { return this.projection; }
        }


        /// <summary>
        /// Calculate the height scale factor.
        /// </summary>
        /// <param name="latitude">Latitude value in radians.</param>
        /// <param name="longitude">Longitude value in radians.</param>
        /// <param name="ellipsoidalHeight">Height value in metres.</param>
        /// <param name="ellipsoid">An ellipsoid.</param>
        /// <returns>Height scale factor.</returns>
        internal static double CalculateHeightScaleFactor(double latitude, double longitude, double ellipsoidalHeight, IEllipsoid ellipsoid)
        {
            // A null ellipsoid or any NaN input returns NaN instead of throwing, and callers test
            // for NaN.
            if (ellipsoid != null && (double.IsNaN(latitude) == false) && (double.IsNaN(longitude) == false) && (double.IsNaN(ellipsoidalHeight) == false))
            {
                double semiMajorAxis = ellipsoid.SemiMajorAxis;
                double flattening = ellipsoid.Flattening;
                // This is e² = 2f - f². For example, f = 1/298.257 gives about 0.00669.
                double secondEccentricitySquared = (2.0 * flattening) - (flattening * flattening);
                // Dividing a by (1 - f) gives the polar radius of curvature c = a / (1 - f).
                double semiMinorAxis = semiMajorAxis / (1.0 - flattening);
                // e'² = e² / (1 - e²) is multiplied by cos(lat) twice here and on the next line,
                // so it becomes e'² cos² lat.
                double multiplier = System.Math.Cos(latitude) * (secondEccentricitySquared / (1.0 - secondEccentricitySquared));
                double some = System.Math.Sqrt((System.Math.Cos(latitude) * multiplier) + 1.0);
                // sqrt(c/V³ · c/V) = c/V², the Gaussian mean radius sqrt(M·N). At the equator on
                // WGS84 this is about 6.36e6 m.
                double radiusM = System.Math.Sqrt((semiMinorAxis / (some * some * some)) * (semiMinorAxis / some));

                // Scale = R / (R + h). For example, h = 1000 m with R of about 6.37e6 gives about
                // 0.99984. If h = -R the result divides by zero.
                return radiusM / (radiusM + ellipsoidalHeight);
            }

            return double.NaN;
        }

        /// <inheritdoc />
        public double CalculateHeightScaleFactor(double latitude, double longitude, double ellipsoidalHeight)
        {
            // Only the instance overload checks disposal; the static overload is used without any
            // evaluator.
            this.ThrowIfDisposed();
            return CalculateHeightScaleFactor(latitude, longitude, ellipsoidalHeight, this.ellipsoid);
        }
        
        /// <summary>
        /// throw if disposed
        /// </summary>
        /// <exception cref="ObjectDisposedException">when diosposed</exception>
        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="bDisposeManaged"> <c>true</c> to release both managed and unmanaged resources; 
        /// <c>false</c> to release only unmanaged resources. </param>
        protected void Dispose(bool bDisposeManaged)
        {
            // The finalizer's false path also runs the managed release, so native objects are
            // freed whichever way disposal happens.
            if (bDisposeManaged)
            {
                // managed native free
                this.DisposeManaged();
            }
            else
            {
                // unmanaged native free
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Releases managed resources before the object is reclaimed by GC.
        /// </summary>
        ~ProjectionEvaluator()
        {
            this.Dispose(false);
        }
    }
}
