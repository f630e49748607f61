using System;
using System.Linq.Expressions;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Dom.Extended.Properties;

namespace Alrinor.Sprout.Dom.Extended
{
    /// <summary>
    /// An extended technical point.
    /// </summary>
    public sealed partial class ExtendedTechnicalPoint : ExtendedDomainObject, IValidationRuleProvider
    {
        private readonly Lazy<ExtendedPosition> extendedPosition;
        private readonly FastLazy<IGNSSAttitudeInfo> gnssAttitudeInfo;
        private readonly object tiltInfoSync = new object();
        private TiltInfo? tiltInfoValue;
        private readonly ITechnicalPoint domainObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedTechnicalPoint" /> class.
        /// </summary>
        /// <param name="technicalPoint">The point.</param>
        /// <param name="perspective">The perspective.</param>
        public ExtendedTechnicalPoint(ITechnicalPoint technicalPoint, IPerspective perspective)
            : this(technicalPoint, perspective, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedTechnicalPoint"/> class.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="ordinateProvider">The ordinate provider.</param>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        public ExtendedTechnicalPoint(ITechnicalPoint technicalPoint, OrdinateProvider ordinateProvider, ITransformationSetProvider transformationSetProvider)
            : this(technicalPoint, ordinateProvider, transformationSetProvider, null as IQueryCache)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedTechnicalPoint"/> class.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="ordinateProvider">The ordinate provider.</param>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="queryCache">The query cache.</param>
        public ExtendedTechnicalPoint(ITechnicalPoint technicalPoint, OrdinateProvider ordinateProvider, ITransformationSetProvider transformationSetProvider, IQueryCache queryCache)
            : this(technicalPoint, ordinateProvider, transformationSetProvider, queryCache, false)
        {
        }

        /// <summary>
        /// The domain object (read-only).
        /// </summary>
        public ITechnicalPoint DomainObject
        {
            get { return domainObject; }
        }

        /// <summary>
        /// The GNSS attitude information (read-only)
        /// </summary>
        public IGNSSAttitudeInfo GnssAttitudeInfo
        {
            get
            {
                // The field is checked for null because a point built without attitude support may
                // not hold a lazy wrapper. In that case there is no attitude info.
                var attitudeInfo = gnssAttitudeInfo;
                return attitudeInfo == null ? null : attitudeInfo.Value;
            }
        }

        /// <summary>
        /// The heading of point in degrees if available and defined, <see cref="double.NaN" /> otherwise (read-only).
        /// </summary>
        public double Heading
        {
            get { return this.TiltInfo.Heading; }
        }

        /// <summary>
        /// The standard deviation of point heading if available and defined, <see cref="double.NaN" /> otherwise (read-only).
        /// </summary>
        public double HeadingStandardDeviation
        {
            get { return this.TiltInfo.HeadingStandardDeviation; }
        }

        /// <summary>
        /// The maximum tilt in degrees if available and defined, <see cref="double.NaN" /> otherwise (read-only).
        /// </summary>
        public double MaximumTilt
        {
            // MaximumTilt comes straight from the attitude info, not from TiltInfo. So it is
            // available right away and never starts a background computation.
            get
            {
                var attitudeInfo = gnssAttitudeInfo;
                if (attitudeInfo == null)
                    return double.NaN;

                var value = attitudeInfo.Value;
                return value == null ? double.NaN : value.MaximumTilt;
            }
        }

        /// <summary>
        /// The position (read-only).
        /// </summary>
        public ExtendedPosition Position
        {
            // The position is created on first access and reused afterwards.
            get { return extendedPosition.Value; }
        }

        /// <summary>
        /// The quality (read-only).
        /// </summary>
        public ExtendedQuality Quality
        {
            // The quality is cast from the position's quality. The cast throws if the position
            // holds some other quality type.
            get { return (ExtendedQuality)extendedPosition.Value.Quality; }
        }

        /// <summary>
        /// The tilt in degrees if available and defined, <see cref="double.NaN" /> otherwise (read-only).
        /// </summary>
        public double Tilt
        {
            get { return this.TiltInfo.Tilt; }
        }

        /// <summary>
        /// The tilt direction in degrees if available and defined, <see cref="double.NaN" /> otherwise (read-only).
        /// </summary>
        public double TiltDirection
        {
            get { return this.TiltInfo.TiltDirection; }
        }

        /// <summary>
        /// The standard deviation of tilt direction if available and defined, <see cref="double.NaN" /> otherwise (read-only).
        /// </summary>
        public double TiltDirectionStandardDeviation
        {
            get { return this.TiltInfo.TiltDirectionStandardDeviation; }
        }

        /// <summary>
        /// The tilt information if available and defined, <see cref="TiltInfo.NaN" /> otherwise (read-only).
        /// </summary>
        public TiltInfo TiltInfo
        {
            get
            {
                // The first read always returns TiltInfo.NaN and starts ComputeTiltInfo on a
                // worker thread. Callers must not treat NaN as final until the computation has run
                // and Refresh has been raised. Reads made before the value is set may each start
                // their own task.
                if (!tiltInfoValue.HasValue)
                {
                    // calculating the tilt info is a bit expensive for dsl, so we do it on a working thread
                    Task.Factory.StartNew(ComputeTiltInfo).ContinueWithErrorLogging();
                    return TiltInfo.NaN;
                }

                return tiltInfoValue.Value;
            }
        }

        /// <summary>
        /// The standard deviation of tilt in degrees if available and defined, <see cref="double.NaN" /> otherwise (read-only).
        /// </summary>
        public double TiltStandardDeviation
        {
            get { return this.TiltInfo.TiltStandardDeviation; }
        }

        /// <summary>
        /// Gets the orthometric height.
        /// </summary>
        /// <param name="technicalPoint">The point.</param>
        /// <param name="perspective">The perspective.</param>
        /// <returns>Height if point has geodetic coordinates, <see cref="double.NaN" /> otherwise.</returns>
        /// <remarks>This is similar to functionality in base class, but this method uses the transformation set
        /// in order to make sure that height is available.</remarks>
        public static double GetOrthometricHeight(ITechnicalPoint technicalPoint, IPerspective perspective)
        {
            // A null point or a null position yields NaN rather than an exception.
            var position = technicalPoint == null ? null : technicalPoint.Position;
            if (position == null)
                return double.NaN;

            // When the stored height is already orthometric, its Z is returned directly. That
            // avoids building an ExtendedPosition and running a transformation.
            if (position.IsHeightOrthometric())
                return ((IPoint3)technicalPoint).GetZ();

            // extended property is the only way so we use that rather than embedding the transformation logic in this class
            return new ExtendedPosition(technicalPoint, perspective).OrthometricHeight;
        }

        /// <summary>
        /// Determines whether the specified point has a local grid position.
        /// </summary>
        /// <param name="technicalPoint">The point.</param>
        /// <param name="perspective">The perspective.</param>
        /// <returns>True if the specified point has a local grid position.</returns>
        public static bool HasLocalGridPosition(ITechnicalPoint technicalPoint, IPerspective perspective)
        {
            if (technicalPoint == null)
                return false;

            if (technicalPoint.Position == null)
                return false;

            // Building an ExtendedPosition applies the perspective's transformations. A null
            // result means no local grid position can be derived for this point.
            var localGridPosition = (IPosition)new ExtendedPosition(technicalPoint, perspective).LocalGridPosition;

            if (localGridPosition == null)
                return false;

            return PositionExtensions.HasXY(localGridPosition);
        }

        /// <summary>
        /// Determines whether the specified point has a local grid X,Y position.
        /// </summary>
        /// <param name="technicalPoint">The point.</param>
        /// <param name="perspective">The perspective.</param>
        /// <returns>True if the specified point has a local grid X,Y, false otherwise.</returns>
        /// <seealso cref="Alrinor.Sprout.Dom.Extended.ExtendedTechnicalPoint.HasLocalGridPosition(Alrinor.Sprout.Dom.ITechnicalPoint,Alrinor.Sprout.Workspace.IPerspective)" />
        public static bool HasLocalGridXYPosition(ITechnicalPoint technicalPoint, IPerspective perspective)
        {
            // This gives the same answer as HasLocalGridPosition, which already checks XY.
            return HasLocalGridPosition(technicalPoint, perspective);
        }

        /// <summary>
        /// Determines whether the specified technical point has local grid xy or elevation coordinates,
        /// i.e. it returns whether one can form a valid position consisting of a mix of local grid and elevation coordinates.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="perspective">The perspective.</param>
        /// <returns>True if the point has local grid xy or elevation coordinates, false otherwise.</returns>
        public static bool HasLocalGridXYOrZPosition(ITechnicalPoint technicalPoint, IPerspective perspective)
        {
            if (technicalPoint == null)
                return false;

            if (technicalPoint.Position == null)
                return false;

            // A stored orthometric Z that is not NaN is enough to return true. This check runs
            // before the more expensive local grid transformation.
            if (technicalPoint.Position.IsHeightOrthometric() && !double.IsNaN(((IPoint3)technicalPoint).GetZ()))
                return true;

            var extendedPosition = new ExtendedPosition(technicalPoint, perspective);
            var position = (IPosition)extendedPosition.LocalGridPosition;
            // If no local grid position can be derived, the result is false. That holds even when
            // an orthometric height might still be derivable through the transformation.
            if (position == null)
                return false;

            if (position.HasXY())
                return true;

            // When XY is missing, the point still qualifies if the transformation yields an
            // orthometric height.
            return !double.IsNaN(extendedPosition.OrthometricHeight);
        }

        /// <summary>
        /// Determines whether the specified technical point has local grid xy and elevation coordinates,
        /// i.e. it returns whether one can form a valid position consisting of a mix of local grid and elevation coordinates.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="perspective">The perspective.</param>
        /// <returns>True if the point has local grid xy and elevation coordinates, false otherwise.</returns>
        public static bool HasLocalGridXYZPosition(ITechnicalPoint technicalPoint, IPerspective perspective)
        {
            if (technicalPoint == null)
                return false;

            if (technicalPoint.Position == null)
                return false;

            ExtendedPosition extendedPosition = new ExtendedPosition(technicalPoint, perspective);
            var position = (IPosition)extendedPosition.LocalGridPosition;
            if (position == null)
                return false;

            // Both the local grid XY and the orthometric height must be present. Either one
            // missing gives false.
            if (!position.HasXY())
                return false;

            return !double.IsNaN(extendedPosition.OrthometricHeight);
        }

        /// <summary>
        /// Determines whether the specified technical point has local grid z coordinates.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="perspective">The perspective.</param>
        /// <returns>True if the point has local grid z coordinates, false otherwise.</returns>
        /// <seealso cref="Alrinor.Sprout.Dom.Extended.ExtendedTechnicalPoint.HasOrthometricHeight(Alrinor.Sprout.Dom.ITechnicalPoint,Alrinor.Sprout.Workspace.IPerspective)" />
        public static bool HasLocalGridZPosition(ITechnicalPoint technicalPoint, IPerspective perspective)
        {
            // This gives the same answer as HasOrthometricHeight, so local grid Z here means
            // orthometric height.
            return HasOrthometricHeight(technicalPoint, perspective);
        }

        /// <summary>
        /// Determines whether the specified point has an orthometric height.
        /// </summary>
        /// <param name="technicalPoint">The point.</param>
        /// <param name="perspective">The perspective.</param>
        /// <returns>True if point has orthometric height, false otherwise.</returns>
        /// <remarks>This is similar to functionality in base class, but this method uses the transformation set
        /// in order to make sure that height is available.</remarks>
        public static bool HasOrthometricHeight(ITechnicalPoint technicalPoint, IPerspective perspective)
        {
            if (technicalPoint == null)
                return false;

            if (technicalPoint.Position == null)
                return false;

            // The result depends entirely on GetOrthometricHeight, including its shortcut for
            // heights that are already orthometric.
            if (double.IsNaN(GetOrthometricHeight(technicalPoint, perspective)))
                return false;

            return true;
        }

        #region IValidationRuleProvider Members

        /// <summary>
        /// This yields a single rule that runs CheckHasXY against the Position path of this point.
        /// </summary>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            var point = this;

            var targetPath = new ValidationTargetPath(ObjectPath.Create<ExtendedTechnicalPoint, ExtendedPosition>(x => x.Position));
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");
            targetPath.AddProperty("");

            var validationRuleHasXY = new ValidationRuleContainer(
                                                point,
                                                point.CheckHasXY,
                                                new[] { targetPath });
            yield return validationRuleHasXY;
        }

        /// <summary>
        /// A null result means the position is valid. Valid means X and Y are both present, or only
        /// Z is present with neither X nor Y. X without Y, Y without X, or all three NaN produce
        /// the error message. For example, (NaN, NaN, 12.3) passes and (100, NaN, 12.3) fails.
        /// </summary>
        private string CheckHasXY()
        {
            bool posHasX = !double.IsNaN(this.Position.Position.X);
            bool posHasY = !double.IsNaN(this.Position.Position.Y);
            bool posHasZ = !double.IsNaN(this.Position.Position.Z);
            if (posHasX && posHasY)
                return null;

            if (posHasZ && !posHasX && !posHasY)
                return null;

            return Resources.ExtendedTechnicalPoint_CheckHasXY_Invalid_position;
        }

        #endregion

        /// <summary>
        /// Computes the the tilt info.
        /// </summary>
        private void ComputeTiltInfo()
        {
            TiltInfo newInfo;
            lock (tiltInfoSync)
            {
                // Setting NaN first marks the tilt as computed even if the calculation below fails
                // or is skipped. Later reads of TiltInfo then see HasValue and start no further
                // background tasks for this point.
                tiltInfoValue = TiltInfo.NaN;

                var attitudeInfo = gnssAttitudeInfo;
                // Tilt is computed only when attitude info exists and the calculation succeeds. In
                // every other case the value stays at the NaN set above.
                if (attitudeInfo != null && attitudeInfo.Value != null && Numerics.TryCalculateTiltInfo(TransformationSetProvider, new DataSourcedPosition(DomainObject), attitudeInfo.Value.Attitude, attitudeInfo.Value.AttitudeQuality, out newInfo))
                {
                    tiltInfoValue = newInfo;
                }

                // Refresh is called while the lock is still held. It notifies bindings so they
                // re-read Tilt, Heading and the other derived properties, which now return the
                // stored value instead of NaN.
                this.Refresh();
            }
        }

        /// <summary>
        /// Attitude sources are tried in a fixed order, and the PPP measurement's attitude info
        /// wins when present. Without it, a query cache, a GNSS-measured point and a persisted
        /// (non-transient) point are all required before the cache is used. Only the first
        /// measurement linked to the point is used to find the instrument setup.
        /// </summary>
        private IGNSSAttitudeInfo GetAttitudeInfo(IQueryCache queryCache)
        {
            var gnssPppMeasurementInfo = DomainObject.GNSSPppMeasurementInfo;
            if (gnssPppMeasurementInfo != null && gnssPppMeasurementInfo.AttitudeInfo != null)
                return DomainObject.GNSSPppMeasurementInfo.AttitudeInfo;

            if (queryCache == null)
                return null;

            if (!DomainObject.IsGnssMeasured())
                return null;

            if (DomainObject.IsTransientNoThrow())
                return null;

            IGNSSInstrumentSetup instrumentSetup = null;
            // If the point has several measurements, only the first one returned by the cache is
            // looked at. The attitude info therefore depends on the cache's ordering.
            var measurement = queryCache.TechnicalPointToMeasurement[DomainObject].FirstOrDefault();
            if (measurement != null)
            {
                instrumentSetup = measurement.TargetGNSSInstrumentSetup();
            }
            if (instrumentSetup == null)
                return null;

            return instrumentSetup.AttitudeInfo;
        }
    }
}
