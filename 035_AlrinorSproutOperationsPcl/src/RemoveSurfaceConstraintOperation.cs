/*
 * Removes constraints from a surface: breaklines, exclusion areas (inner boundaries) and outer
 * boundaries. It then asks the mesh calculation service to apply the remaining constraints to it.
 * The surface is given either as an object reference, resolved when the operation runs, or as a
 * surface instance. In both cases the edits go to a writable clone obtained from the operation
 * unit. Transient features are filtered out when the operation is constructed, so they never take
 * part in the removal.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Operations.Pcl
{
    [Serializable]
    public sealed class RemoveSurfaceConstraintOperation : Operation
    {
        [NonSerialized]
        private readonly EntitySet<IFeature> boundariesToRemove;
        [NonSerialized]
        private readonly EntitySet<ILine> breaklinesToRemove;
        [NonSerialized]
        private readonly IObjectReference er;
        [NonSerialized]
        private readonly EntitySet<IFeature> exclusionAreasToRemove;
        [NonSerialized]
        private Surface surface;

        public RemoveSurfaceConstraintOperation(IObjectReference surface, IEnumerable<ILine> breaklinesToRemove, IEnumerable<IFeature> exclusionAreasToRemove, IEnumerable<IFeature> boundariesToRemove)
        {
            this.er = surface ?? throw new ArgumentNullException(nameof(surface));
            // Each input sequence is enumerated once here, and transient items are dropped from
            // it.
            this.breaklinesToRemove = breaklinesToRemove.Where(l => !l.IsTransient()).ToEntitySet();
            this.exclusionAreasToRemove = exclusionAreasToRemove.Where(a => !a.IsTransient()).ToEntitySet();
            this.boundariesToRemove = boundariesToRemove.Where(l => !l.IsTransient()).ToEntitySet();
        }

        /// <summary>
        /// The same line list fills all three sets. Each line is therefore removed wherever it
        /// appears, whether as a breakline, an inner boundary or an outer boundary.
        /// </summary>
        public RemoveSurfaceConstraintOperation(IObjectReference surface, IEnumerable<ILine> lines)
        {
            this.er = surface ?? throw new ArgumentNullException(nameof(surface));
            // The lines are materialized first so that the input sequence is enumerated only once,
            // not three times.
            var lineList = lines.ToList();
            this.breaklinesToRemove = lineList.Where(a => !a.IsTransient()).ToEntitySet();
            this.exclusionAreasToRemove = lineList.Where(a => !a.IsTransient()).ToEntitySet<IFeature>();
            this.boundariesToRemove = lineList.Where(a => !a.IsTransient()).ToEntitySet<IFeature>();
        }

        public RemoveSurfaceConstraintOperation(ISurface surface, IEnumerable<ILine> breaklinesToRemove, IEnumerable<IFeature> exclusionAreasToRemove, IEnumerable<IFeature> boundariesToRemove)
        {
            // The cast runs before the null check. A null argument still throws
            // ArgumentNullException, while an ISurface that is not a Surface throws
            // InvalidCastException.
            this.surface = (Surface)surface ?? throw new ArgumentNullException(nameof(surface));
            this.breaklinesToRemove = breaklinesToRemove.Where(l => !l.IsTransient()).ToEntitySet();
            this.exclusionAreasToRemove = exclusionAreasToRemove.Where(a => !a.IsTransient()).ToEntitySet();
            this.boundariesToRemove = boundariesToRemove.Where(l => !l.IsTransient()).ToEntitySet();
        }

        public override string AuditLogEntryKind => Operation.ModifyDesignKind;

        public override OperationLiveUpdateFlags LiveUpdateFlags => OperationLiveUpdateFlags.UpdateSurfaces;

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            var meshCalculation = ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
            if (meshCalculation == null)
            {
                throw new InvalidOperationException("Unable to locate an IMeshCalculation service");
            }

            // The fetch must come first, because it replaces the field with the writable clone
            // that the removal step then edits.
            this.FetchSurface(operationUnit);
            this.SetSurfaceConstrains();

            ISurface preCalculatedSurface = this.surface;
            meshCalculation.ApplyConstraints(operationUnit, operationUnit.TransformationSetProvider, new[] { preCalculatedSurface });
        }

        private void FetchSurface(OperationUnit operationUnit)
        {
            // The reference is null only when the ISurface constructor was used.
            if (this.er != null)
            {
                // This throws if the root entity is absent from the unit or is not an IEntity.
                if (!(operationUnit.Get(this.er.RootType, this.er.RootId) is IEntity surfaceFeature))
                {
                    throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, "Surface was not loaded. {0}", this.er.RootId));
                }

                this.surface = operationUnit.GetWritableClone(this.er.GetLeaf<Surface>((Identifyable)surfaceFeature));
            }
            else
            {
                this.surface = operationUnit.GetWritableClone(this.surface); // do not tamper with the object we got!
            }
        }

        private void SetSurfaceConstrains()
        {
            foreach (var breakline in this.breaklinesToRemove)
            {
                // RemoveAll drops every matching entry, so duplicates go in one pass. A feature
                // that is not present removes nothing.
                this.surface.Breaklines.RemoveAll(bl => bl.Feature.IsIdentical(breakline));
            }

            foreach (var exclusionArea in this.exclusionAreasToRemove)
            {
                // Only inner boundaries are matched, so the same feature used as an outer boundary
                // is kept.
                this.surface.Boundaries.RemoveAll(b => b.Feature.IsIdentical(exclusionArea) && b.BoundaryKind == BoundaryKind.Inner);
            }

            foreach (var boundary in this.boundariesToRemove)
            {
                // Only outer boundaries are matched here, so the same feature used as an inner
                // boundary is kept.
                this.surface.Boundaries.RemoveAll(b => b.Feature.IsIdentical(boundary) && b.BoundaryKind == BoundaryKind.Outer);
            }
        }
    }
}
