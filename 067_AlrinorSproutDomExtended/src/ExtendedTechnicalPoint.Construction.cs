using System;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Dom.Extended
{
    public sealed partial class ExtendedTechnicalPoint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedTechnicalPoint" /> class.
        /// </summary>
        /// <param name="technicalPoint">The point.</param>
        /// <param name="perspective">The perspective; its query cache finds the point's attitude.</param>
        /// <param name="forceComputation">Whether the tilt is computed now rather than on a worker thread at first read.</param>
        public ExtendedTechnicalPoint(ITechnicalPoint technicalPoint, IPerspective perspective, bool forceComputation)
            : base(perspective)
        {
            this.domainObject = technicalPoint ?? throw new ArgumentNullException(nameof(technicalPoint));
            this.extendedPosition = new Lazy<ExtendedPosition>(() => new ExtendedPosition(technicalPoint, perspective));
            this.gnssAttitudeInfo = new FastLazy<IGNSSAttitudeInfo>(() => this.GetAttitudeInfo(perspective == null || perspective.IsDisposed ? null : perspective.QueryCache));
            this.Initialize(forceComputation);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedTechnicalPoint"/> class.
        /// </summary>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="ordinateProvider">The ordinate provider.</param>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="queryCache">The query cache that finds the point's attitude.</param>
        /// <param name="forceComputation">Whether the tilt is computed now rather than on a worker thread at first read.</param>
        public ExtendedTechnicalPoint(ITechnicalPoint technicalPoint, OrdinateProvider ordinateProvider, ITransformationSetProvider transformationSetProvider, IQueryCache queryCache, bool forceComputation)
            : base(ordinateProvider, transformationSetProvider)
        {
            this.domainObject = technicalPoint ?? throw new ArgumentNullException(nameof(technicalPoint));
            this.extendedPosition = new Lazy<ExtendedPosition>(() => new ExtendedPosition(technicalPoint, ordinateProvider, transformationSetProvider));
            this.gnssAttitudeInfo = new FastLazy<IGNSSAttitudeInfo>(() => this.GetAttitudeInfo(queryCache));
            this.Initialize(forceComputation);
        }

        private void Initialize(bool forceComputation)
        {
            this.TrySetValidationAggregator(this.domainObject);
            if (forceComputation)
            {
                this.ComputeTiltInfo();
            }
        }
    }
}
