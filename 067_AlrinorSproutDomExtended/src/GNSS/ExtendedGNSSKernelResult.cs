/*
 * Wraps a GNSS kernel result. When built for static-as-kinematic processing, it adds the slope
 * distance of its static position and three sets of statistics. Each of these is computed on first
 * read through Lazy<T> and then cached. Without that flag the constructor stops after storing the
 * result, so StaticGNSSPosition stays null and SlopeDistance reports NaN.
 */
namespace Alrinor.Sprout.Dom.Extended.GNSS
{
    using System;
    using System.Linq;

    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Workspace.Project;

    public sealed class ExtendedGNSSKernelResult : ExtendedDomainObject
    {
        private readonly Lazy<double> slopeDistance;
        private readonly Lazy<StaticAsKinematicsStatistics> staticAsKinematicFirstSolutionStatistics;
        private readonly Lazy<StaticAsKinematicsStatistics> staticAsKinematicPreviousSolutionStatistics;
        private readonly Lazy<StaticAsKinematicsStatistics> staticAsKinematicStaticSolutionStatistics;
        private readonly IGNSSKernelResult gnssKernelResult;
        private readonly IGNSSPosition staticGnssPosition;

        public ExtendedGNSSKernelResult(
            IGNSSKernelResult gnssKernelResult,
            OrdinateProvider ordinateProvider,
            ITransformationSetProvider transformationSetProvider,
            bool staticAsKinematic)
            : base(ordinateProvider, transformationSetProvider)
        {
            this.gnssKernelResult = gnssKernelResult ?? throw new ArgumentNullException(nameof(gnssKernelResult));

            if (!staticAsKinematic)
            {
                return;
            }

            // The first kernel position is taken as the static solution; it is null when the
            // result has no positions.
            this.staticGnssPosition = this.gnssKernelResult.Positions.FirstOrDefault();

            this.slopeDistance = new Lazy<double>(() => this.StaticGNSSPosition.CalculateLength());

            // Statistics measured against the static solution position.
            this.staticAsKinematicStaticSolutionStatistics = new Lazy<StaticAsKinematicsStatistics>(() => new StaticAsKinematicsStatistics(this.gnssKernelResult, this.StaticGNSSPosition, this.OrdinateProvider));
            // Gets null when StaticAsKinematic is null or holds no positions.
            this.staticAsKinematicFirstSolutionStatistics = new Lazy<StaticAsKinematicsStatistics>(() => new StaticAsKinematicsStatistics(this.gnssKernelResult, this.gnssKernelResult.StaticAsKinematic?.Positions.FirstOrDefault(), this.OrdinateProvider));
            // Passes null as the position rather than any stored one.
            this.staticAsKinematicPreviousSolutionStatistics = new Lazy<StaticAsKinematicsStatistics>(() => new StaticAsKinematicsStatistics(this.gnssKernelResult, null, this.OrdinateProvider));
        }

        /// <summary>
        /// The ?. covers the non-static case, where this Lazy was never created.
        /// </summary>
        public double SlopeDistance => this.slopeDistance?.Value ?? double.NaN;

        public StaticAsKinematicsStatistics StaticAsKinematicFirstSolutionStatistics => this.staticAsKinematicFirstSolutionStatistics.Value;

        public StaticAsKinematicsStatistics StaticAsKinematicPreviousSolutionStatistics => this.staticAsKinematicPreviousSolutionStatistics.Value;

        public StaticAsKinematicsStatistics StaticAsKinematicStaticSolutionStatistics => this.staticAsKinematicStaticSolutionStatistics.Value;

        public IGNSSPosition StaticGNSSPosition => this.staticGnssPosition;
    }
}
