using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using System;
using SproutResourceKeys = Alrinor.Sprout.Dom.Properties.Resources;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// <see cref="ICameraPose"/> extensions.
    /// </summary>
    public static class CameraPoseExtensions
    {
        /// <summary>
        /// Gets the <see cref="IPosition"/> of this <see cref="ICameraPose"/>, shifted by the lever arm from the GNSS instrument setup where applicable.
        /// </summary>
        /// <param name="cameraPose">The camera pose.</param>
        /// <returns>The <see cref="IPosition"/> of this <see cref="ICameraPose"/>. Otherwise, <c>null</c> is returned.</returns>
        public static IPosition CameraPosePosition(this ICameraPose cameraPose)
        {
            if (null != cameraPose)
            {
                var position = (IPosition)SetupExtensions.Position(cameraPose);
                if (null != position)
                {
                    // The lever arm is only applied to WGS84 positions of poses without tie
                    // points. Once a pose has tie points, its position already comes from external
                    // orientation and is returned unchanged.
                    if (position.IsWGS84() && !cameraPose.IsMVSOrientated())
                    {
                        var gnssPosition = (IPosition)cameraPose.GNSSInstrumentSetup.Position();
                        if ((null != gnssPosition) && gnssPosition.IsWGS84())
                        {
                            // The GNSS position is copied before conversion, because
                            // ConvertWGS84EllipsoidalToCartesian changes the object in place.
                            gnssPosition = new Position(gnssPosition);
                            // The lever arm is added in Cartesian (ECEF) coordinates. For example,
                            // a lever arm of (0.1, 0, -0.2) moves X by 0.1 and Z by -0.2 metres,
                            // and the result is then converted back to ellipsoidal.
                            if (gnssPosition.ConvertWGS84EllipsoidalToCartesian())
                            {
                                Vector3D leverArm = cameraPose.LeverArm;
                                // If any lever-arm component is NaN, the setup position is kept
                                // rather than producing a NaN position.
                                if (!leverArm.IsPartialNaN)
                                {
                                    gnssPosition.X += leverArm.X;
                                    gnssPosition.Y += leverArm.Y;
                                    gnssPosition.Z += leverArm.Z;
                                    gnssPosition.ConvertWGS84CartesianToEllipsoidal();
                                    position = gnssPosition;
                                }
                            }
                        }
                    }

                    return position;
                }
            }

            // Returns null for a null pose or a pose without a position.
            return null;
        }

        /// <summary>
        /// Determines whether the <see cref="ICameraPose"/> has a orientation co-ordinate reference system relative to a locally surveyed control point.
        /// </summary>
        /// <param name="cameraPose">The camera pose.</param>
        /// <returns>If the <see cref="ICameraPose"/> has a orientation co-ordinate reference system relative to a locally surveyed control point, <c>true</c>; otherwise <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="cameraPose"/> is <c>null</c>.</exception>
        public static bool IsLocalGridAttitude(this ICameraPose cameraPose)
        {
            if (null == cameraPose)
                throw new ArgumentNullException(SproutResourceKeys.cameraPoseIsNull);

            // A pose with no attitude CRS is treated as a local grid attitude.
            if (null == cameraPose.AttitudeCRS)
                return true;

            return cameraPose.AttitudeCRS.IsLocalGrid();
        }

        /// <summary>
        /// Determines whether the orientation has been determined by measurements through external orientation.
        /// </summary>
        /// <param name="cameraPose">The camera pose.</param>
        /// <returns>If the orientation has been determined by measurements through external orientation, <c>true</c>; otherwise <c>false</c>.</returns>
        public static bool IsMVSOrientated(this ICameraPose cameraPose)
        {
            if (null != cameraPose)
            {
                int tiePointCount = cameraPose.TiePointCount;
                // Any positive tie point count means the pose was oriented from measurements; zero
                // or negative does not.
                if (0 < tiePointCount)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the <see cref="ICameraPose"/> has been oriented.
        /// </summary>
        /// <param name="cameraPose">The camera pose.</param>
        /// <returns>If the <see cref="ICameraPose"/> has been oriented, <c>true</c>; otherwise <c>false</c>.</returns>
        public static bool IsOrientated(this ICameraPose cameraPose)
        {
            if (null == cameraPose)
                return false;

            if (cameraPose.IsMVSOrientated())
                return true;

            // Any attitude other than identity counts as oriented, so an identity attitude is
            // treated as "not set"; a pose with identity attitude is still oriented if it has an
            // attitude CRS.
            if (!cameraPose.Attitude.Equals(Matrix4D.Identity))
                return true;

            return null != cameraPose.AttitudeCRS;
        }

        /// <summary>
        /// Determines whether the <see cref="ICameraPose.Attitude"/> of the <see cref="ICameraPose"/> is cartesian (Earth Centered Earth Fixed).
        /// </summary>
        /// <param name="cameraPose">The camera pose.</param>
        /// <returns>If the <see cref="ICameraPose.Attitude"/> of the <see cref="ICameraPose"/> is cartesian (Earth Centered Earth Fixed), <c>true</c>; otherwise <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="cameraPose"/> is <c>null</c>.</exception>
        public static bool IsCartesianAttitude(this ICameraPose cameraPose)
        {
            if (null == cameraPose)
                throw new ArgumentNullException(SproutResourceKeys.cameraPoseIsNull);

            if (null != cameraPose.AttitudeCRS)
                return cameraPose.AttitudeCRS.IsCartesian();

            return false;
        }

        /// <summary>
        /// Reverts the <see cref="ICameraPose"/> to its source technical point, <see cref="ICameraPose.AttitudeCRS"/>, <see cref="ICameraPose.Attitude"/> and <see cref="ICameraPose.AttitudeQuality"/>, and clears <see cref="ICameraPose.StandardDeviationOmegaPhiKappa"/>, <see cref="ICameraPose.SPCCenteroid"/>, <see cref="ICameraPose.RMSReprojectionError"/> and the tie point count.
        /// </summary>
        /// <param name="cameraPose">The camera pose.</param>
        /// <returns>If the <see cref="ICameraPose"/> has been reverted, <c>true</c>; otherwise, if it already holds its source values, <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="cameraPose"/> is <c>null</c>.</exception>
        public static bool RevertToSource(this ICameraPose cameraPose)
        {
            if (null == cameraPose)
                throw new ArgumentNullException(SproutResourceKeys.cameraPoseIsNull);

            // A pose that still holds its source technical point is not reverted, even if its
            // attitude or quality metrics have changed.
            if (Model.MetadataProviderExtensions.IsIdentical(cameraPose.SourceTechnicalPoint, ((ISetup)cameraPose).TechnicalPoint))
                return false;

            // When there is no source technical point to clone, a virtual one is built at the
            // source position. It keeps the current point's role, so the current technical point
            // must be non-null on this path.
            var technicalPoint = cameraPose.CreateSourceTechnicalPointAtSourcePosition();
            if (null == technicalPoint)
            {
                // Create a virtual technical point at the source position
                technicalPoint = new VirtualTechnicalPoint()
                {
                    Position = cameraPose.SourcePosition,
                    DataSource = cameraPose.DataSource(),
                    DateTime = cameraPose.DateTime,
                    PointRole = ((ISetup)cameraPose).TechnicalPoint.PointRole,
                    AbstractPoint = cameraPose.AbstractPoint()
                };
            }

            var currentTechnicalPoint = ((ISetup)cameraPose).TechnicalPoint;
            // Returns false when everything already matches the source: attitude (NaN-aware),
            // attitude quality, position, cleared deviations, centroid and RMS error, and no tie
            // points. The technical point is not compared here, so a pose whose point differs only
            // in identity is left untouched.
            if (Matrix4D.AlmostEqualNaNAware(cameraPose.Attitude, cameraPose.SourceAttitude) &&
                QualityMetadata.AreEqual(cameraPose.AttitudeQuality, cameraPose.SourceAttitudeQuality) &&
                PositionMetadata.AreEqual(currentTechnicalPoint?.Position, technicalPoint.Position) &&
                cameraPose.StandardDeviationOmegaPhiKappa.IsNaN &&
                cameraPose.SPCCenteroid.IsNaN &&
                double.IsNaN(cameraPose.RMSReprojectionError) &&
                (cameraPose.TiePointCount <= 0))
            {
                return false;
            }

            // The source attitude CRS is assigned before IsLocalGridAttitude is called below, so
            // the angle step uses the reverted CRS.
            cameraPose.AttitudeCRS = cameraPose.SourceAttitudeCRS;
            cameraPose.Attitude = cameraPose.SourceAttitude;
            cameraPose.AttitudeQuality = cameraPose.SourceAttitudeQuality;
            ((ISetup)cameraPose).TechnicalPoint = technicalPoint;

            // Angles are only derived for a local grid attitude that is not identity; every other
            // case, including a null attitude CRS, stores NaN angles.
            if (cameraPose.IsLocalGridAttitude() && !cameraPose.Attitude.Equals(Matrix4D.Identity))
            {
                // The attitude is swapped in X and Y before extraction, and the first two angles
                // are swapped again when stored, so OmegaPhiKappa is written with phi first and
                // omega second.
                Matrix4D attitude = Matrix4D.SwapXY(cameraPose.Attitude);
                double omega = 0.0, phi = 0.0, kappa = 0.0;
                Matrix4D.ToOmegaPhiKappa(ref attitude, out omega, out phi, out kappa);
                cameraPose.OmegaPhiKappa = new Vector3D(phi, omega, kappa);
            }
            else
            {
                cameraPose.OmegaPhiKappa = Vector3D.NaN;
            }

            cameraPose.StandardDeviationOmegaPhiKappa = Vector3D.NaN;
            cameraPose.SPCCenteroid = Vector3D.NaN;
            cameraPose.RMSReprojectionError = double.NaN;
            cameraPose.TiePointCount = 0;

            return true;
        }

        internal static ITechnicalPoint CreateSourceTechnicalPointAtSourcePosition(this ICameraPose cameraPose)
        {
            // The source technical point is cloned so that moving it to the source position does
            // not alter the stored source point.
            ITechnicalPoint technicalPoint = ((ICameraPose)cameraPose).SourceTechnicalPoint.Clone<ITechnicalPoint>();
            if ((null != technicalPoint) && (null != ((ICameraPose)cameraPose).SourcePosition))
            {
                technicalPoint.Position = ((ICameraPose)cameraPose).SourcePosition;
            }

            // A cloned point that is a model entity is wrapped in a virtual technical point rather
            // than returned as it is.
            if (technicalPoint is Model.Entity)
            {
                return new VirtualTechnicalPoint(technicalPoint);
            }

            return technicalPoint;
        }
    }
}
