/*
 * Wraps a camera pose and reports its attitude as omega, phi and kappa, along with differences in
 * position, height and angle from the pose's source values. Initialize fills three lazy fields, so
 * nothing is converted until a property is first read. Initialize must run before Omega, Phi or
 * Kappa are read, because those dereference omegaPhiKappa without a null check. The Delta
 * properties give NaN when their lazy field is null or yields no value.
 */
#pragma warning disable CA1065

using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

using System;

namespace Alrinor.Sprout.Dom.Extended.Imaging {
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

    public sealed partial class ExtendedCameraPose : ExtendedDomainObject {
        private readonly Lazy<ExtendedPosition> extendedPosition;

        private readonly Lazy<ExtendedPosition> sourceExtendedPosition;

        private Lazy<Vector3D> omegaPhiKappa;

        private Lazy<Vector3D> omegaPhiKappaDifference;

        private Lazy<PositionDifference> positionDifference;

        private readonly ICameraPose cameraPose;

        public ICameraPose CameraPose => this.cameraPose;

        /// <summary>
        /// Easting comes from DY and northing from DX, so the grid difference stores northing on X
        /// and easting on Y.
        /// </summary>
        public double DeltaEasting => this.positionDifference?.Value?.DY ?? Double.NaN;

        public double DeltaKappa => this.omegaPhiKappaDifference?.Value.Z ?? Double.NaN;

        public double DeltaNorthing => this.positionDifference?.Value?.DX ?? Double.NaN;

        public double DeltaOmega => this.omegaPhiKappaDifference?.Value.X ?? Double.NaN;

        /// <summary>
        /// Orthometric height difference from the source camera pose position
        /// </summary>
        public double DeltaOrthometricHeight {
            get {
                // Gives NaN whenever Initialize left positionDifference null, even though the
                // height itself is read from the two extended positions.
                if (this.positionDifference is null)
                    return Double.NaN;

                var gp1 = this.extendedPosition?.Value?.LocalGridPosition;
                // Both local grid positions need horizontal coordinates before their orthometric
                // heights are subtracted.
                if (gp1 is null || !gp1.HasXY())
                    return Double.NaN;

                var gp2 = this.sourceExtendedPosition?.Value?.LocalGridPosition;
                if (gp2 is null || !gp2.HasXY())
                    return Double.NaN;

                return this.extendedPosition.Value.OrthometricHeight - this.sourceExtendedPosition.Value.OrthometricHeight;
            }
        }

        public double DeltaPhi => this.omegaPhiKappaDifference?.Value.Y ?? Double.NaN;

        /// <summary>
        /// Reading Omega, Phi or Kappa forces the omegaPhiKappa lazy, which may run a
        /// WGS84-to-local-grid conversion on first access.
        /// </summary>
        public double Kappa => this.omegaPhiKappa.Value.Z;

        public double Omega => this.omegaPhiKappa.Value.X;

        public double Phi => this.omegaPhiKappa.Value.Y;

        public ExtendedPosition Position => this.extendedPosition?.Value;

        public ExtendedQuality Quality => this.extendedPosition?.Value?.Quality;

        /// <summary>
        /// Standard deviations come straight from the wrapped pose and are never converted to the
        /// local grid.
        /// </summary>
        public double StandardDeviationKappa => this.cameraPose.StandardDeviationOmegaPhiKappa.Z;

        public double StandardDeviationOmega => this.cameraPose.StandardDeviationOmegaPhiKappa.X;

        public double StandardDeviationPhi => this.cameraPose.StandardDeviationOmegaPhiKappa.Y;

        private void Initialize() {
            // The explicit cast requires the wrapped pose to also implement ISetup.
            var technicalPoint = (ITechnicalPoint) ((ISetup) this.CameraPose).TechnicalPoint;
            var sourceTechnicalPoint = this.CameraPose.SourceTechnicalPoint;

            // Stays null when either technical point is missing or both refer to the same object,
            // so DeltaEasting, DeltaNorthing and DeltaOrthometricHeight return NaN.
            this.positionDifference = (technicalPoint is null || sourceTechnicalPoint is null || ReferenceEquals(sourceTechnicalPoint, technicalPoint)) ?
                null :
                new Lazy<PositionDifference>(() => {
                    if (this.extendedPosition?.Value?.LocalGridPosition is not IPosition gp1)
                        return null;

                    if (this.sourceExtendedPosition?.Value?.LocalGridPosition is not IPosition gp2)
                        return null;

                    // When the computation fails this gives null, which the Delta properties turn
                    // into NaN through the null-conditional chain.
                    return Numerics.ComputePositionDifference(gp1, gp2, out var positionDifference) ?
                        positionDifference :
                        null;
                });

            this.omegaPhiKappa = new Lazy<Vector3D>(() => {
                // Angles that are not Cartesian are used exactly as the pose stores them.
                if (!this.CameraPose.IsCartesianAttitude())
                    return this.CameraPose.OmegaPhiKappa;

                // Converts a Cartesian WGS84 attitude to the local grid at the pose position,
                // using its data source and attitude quality; the three extra outputs are
                // discarded.
                var localGridOmegaPhiKappa = LocalGridOmegaPhiKappa(Numerics.ConvertWGS84CartesianAttitudeToLocalGrid(this.TransformationSetProvider, this.CameraPose.Attitude, ((IGroupable) this.CameraPose).DataSource, this.CameraPose.CameraPosePosition(), this.CameraPose.AttitudeQuality, out _, out _, out _));

                return localGridOmegaPhiKappa;
            });

            var cameraOmegaPhiKappa = this.CameraPose.OmegaPhiKappa;

            // A difference is built only if the pose has angles or a Cartesian source CRS, and the
            // source attitude is neither the identity nor almost equal to the current attitude;
            // otherwise the Delta angles are NaN.
            this.omegaPhiKappaDifference = ((!cameraOmegaPhiKappa.IsNaN || this.CameraPose.SourceAttitudeCRS is not null && this.CameraPose.SourceAttitudeCRS.IsCartesian())
                && this.CameraPose.SourceAttitude != Matrix4D.Identity
                && !Matrix4D.AlmostEqualNaNAware(this.CameraPose.SourceAttitude, this.CameraPose.Attitude)) ?
                new Lazy<Vector3D>(() => {
                    double sourceOmega, sourcePhi, sourceKappa;

                    if (this.CameraPose.SourceAttitudeCRS is not null && this.CameraPose.SourceAttitudeCRS.IsCartesian()) {
                        var sourceOmegaPhiKappa = LocalGridOmegaPhiKappa(Numerics.ConvertWGS84CartesianAttitudeToLocalGrid(this.TransformationSetProvider, this.CameraPose.SourceAttitude, ((IGroupable) this.CameraPose).DataSource, this.CameraPose.SourcePosition, this.CameraPose.SourceAttitudeQuality, out _, out _, out _));
                        sourceOmega = sourceOmegaPhiKappa.X;
                        sourcePhi = sourceOmegaPhiKappa.Y;
                        sourceKappa = sourceOmegaPhiKappa.Z;
                    } else {
                        // For a non-Cartesian source, X and Y are swapped before extraction.
                        // ToOmegaPhiKappa returns phi before omega in its out parameters.
                        var sourceAttitude = Matrix4D.SwapXY(this.CameraPose.SourceAttitude);
                        Matrix4D.ToOmegaPhiKappa(ref sourceAttitude, out sourcePhi, out sourceOmega, out sourceKappa);
                    }

                    // Each component is the signed relative difference from the source angle to
                    // the current angle. Reading omegaPhiKappa here also forces that lazy.
                    return new Vector3D(
                        Alrinor.Sprout.Math.Units.Angle.RelativeDifferenceWithSign(sourceOmega, this.omegaPhiKappa.Value.X),
                        Alrinor.Sprout.Math.Units.Angle.RelativeDifferenceWithSign(sourcePhi, this.omegaPhiKappa.Value.Y),
                        Alrinor.Sprout.Math.Units.Angle.RelativeDifferenceWithSign(sourceKappa, this.omegaPhiKappa.Value.Z));
                }) :
                null;
        }
    }
}
