/*
 * Adds breaklines, exclusion areas and outer limit boundaries to one surface, then passes that
 * surface to the mesh calculation service. Constructors drop transient inputs, and keep areas and
 * boundaries only when they have a closed boundary. Execute resolves the surface, takes a writable
 * clone, removes inputs that match features already on the surface, records the ids of what
 * remains, appends those entries and calls ApplyConstraints. The three id lists are filled only
 * during Execute.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Pcl.Contracts;
namespace Alrinor.Sprout.Operations.Pcl
{
    /// <summary>
    /// Only the three id lists carry DataMember names. The entity sets, reference and surface are
    /// marked NonSerialized.
    /// </summary>
    [Serializable]
    public sealed class AddSurfaceConstraintOperation : Operation
    {
        [NonSerialized]
        private readonly EntitySet<IFeature> boundariesToAdd;
        [NonSerialized]
        private readonly EntitySet<ILine> breaklinesToAdd;
        /// <summary>
        /// Stays null until Execute runs SetSurfaceConstrainsConstraints, so the matching getter
        /// returns null before then.
        /// </summary>
        [DataMember(Name = "bi")]
        private IEnumerable<string> boundariesToAddIds;
        [DataMember(Name = "bli")]
        private IEnumerable<string> breaklinesToAddIds;
        [NonSerialized]
        private readonly IObjectReference objectReference;
        [NonSerialized]
        private readonly EntitySet<IFeature> exclusionAreasToAdd;
        [DataMember(Name = "eai")]
        private IEnumerable<string> exclusionAreasToAddIds;
        [NonSerialized]
        private Surface surface;
        /// <summary>
        /// The surface is resolved later from the root type and id in this reference. Each input
        /// collection is filtered eagerly, so three breaklines with one transient leave two in the
        /// set.
        /// </summary>
        public AddSurfaceConstraintOperation(IObjectReference surface, IEnumerable<ILine> breaklinesToAdd, IEnumerable<IFeature> exclusionAreasToAdd, IEnumerable<IFeature> boundariesToAdd)
        {
            this.objectReference = surface ?? throw new ArgumentNullException("surface");
            this.breaklinesToAdd = breaklinesToAdd.Where(l => !l.IsTransient()).ToEntitySet<ILine>();
            this.exclusionAreasToAdd = exclusionAreasToAdd.Where(a => !a.IsTransient() && a.HasClosedBoundary()).ToEntitySet<IFeature>();
            this.boundariesToAdd = boundariesToAdd.Where(a => !a.IsTransient() && a.HasClosedBoundary()).ToEntitySet<IFeature>();
        }
        /// <summary>
        /// The cast runs before the null check. A null argument casts to null and throws here, and
        /// any other ISurface implementation fails the cast.
        /// </summary>
        public AddSurfaceConstraintOperation(ISurface surface, IEnumerable<ILine> breaklinesToAdd, IEnumerable<IFeature> exclusionAreasToAdd, IEnumerable<IFeature> boundariesToAdd)
        {
            this.surface = (Surface)surface ?? throw new ArgumentNullException("surface");
            this.breaklinesToAdd = breaklinesToAdd.Where(l => !l.IsTransient()).ToEntitySet<ILine>();
            this.exclusionAreasToAdd = exclusionAreasToAdd.Where(a => !a.IsTransient() && a.HasClosedBoundary()).ToEntitySet<IFeature>();
            this.boundariesToAdd = boundariesToAdd.Where(a => !a.IsTransient() && a.HasClosedBoundary()).ToEntitySet<IFeature>();
        }
        public override string AuditLogEntryKind
        {
            get
            {
                return "AddSurfaceConstraint";
            }
        }
        public IEnumerable<string> BoundariesToAddIds
        {
            get { return this.boundariesToAddIds; }
        }
        public IEnumerable<string> BreaklinesToAddIds
        {
            get { return this.breaklinesToAddIds; }
        }
        public IEnumerable<string> ExclusionAreasToAddIds
        {
            get { return this.exclusionAreasToAddIds; }
        }
        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return OperationLiveUpdateFlags.UpdateSurfaces; }
        }
        public override AuditLogEntry ToAuditLogEntry()
        {
            var auditLogEntry = CreateAuditLogEntry();

            // Logs the surface id under key "s". The surface field is set by the ISurface
            // constructor or by FetchSurface during Execute.
            auditLogEntry.Properties = new Dictionary<string, object> { { "s", surface.Id() } };
            return auditLogEntry;
        }
        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
                throw new ArgumentNullException("operationUnit");

            // The mesh service is looked up from the current provider on every execution. A
            // missing Value stops the operation before the model is touched.
            var pcl = ServiceProvider.Current.GetExport<IMeshCalculation>().Value;
            if (pcl == null)
                throw new InvalidOperationException("Pcl component is not available");

            // FetchSurface must run first, because the constraint step mutates this.surface and
            // must act on the writable clone.
            this.FetchSurface(operationUnit);
            this.SetSurfaceConstrainsConstraints();

            ISurface[] surfaces = new ISurface[] { this.surface };
            pcl.ApplyConstraints(operationUnit, operationUnit.TransformationSetProvider, surfaces);
        }
        private void FetchSurface(OperationUnit operationUnit)
        {
            if (this.objectReference != null)
            {
                // Looks up the root entity in the operation unit. A missing root throws with its
                // id, and GetLeaf then selects the Surface within that root.
                var candidate = operationUnit.Get(this.objectReference.RootType, this.objectReference.RootId) as IEntity;
                if (candidate == null)
                    throw new StaleObjectStateException(string.Format(CultureInfo.InvariantCulture, "Object does not exist in the current model (id: {0})", this.objectReference.RootId));
                this.surface = operationUnit.GetWritableClone(this.objectReference.GetLeaf<Surface>((Identifyable)candidate));
            }
            else
            {
                // Replaces the stored surface with a writable clone from this unit, so all edits
                // go to that copy.
                this.surface = operationUnit.GetWritableClone(this.surface);
            }
        }
        private void SetSurfaceConstrainsConstraints()
        {
            // Existing breakline features that are non-transient lines; inputs matching these are
            // not added twice.
            var spatialData = surface.Breaklines.Select(b => b.Feature).OfType<ILine>().Where(l => !l.IsTransient()).ToEntitySet<ILine>();

            // Example: inputs A, B and C with B already on the surface leaves A and C, and two
            // Breakline entries are appended.
            this.breaklinesToAdd.RemoveRange<ILine>(spatialData);

            // Ids are taken after the removal, so they list only what this execution adds.
            this.breaklinesToAddIds = this.breaklinesToAdd.Select(l => l.Id()).ToList();
            this.surface.Breaklines.AddRange(this.breaklinesToAdd.Select(l => new Breakline(l)));

            // Inner boundaries on the surface are its current exclusion areas; matching inputs are
            // removed before new Inner boundaries are appended.
            var featuresToAdd = surface.Boundaries.Where(b => b.BoundaryKind == BoundaryKind.Inner).Select(b => b.Feature).Where(a => !a.IsTransient()).ToEntitySet<IFeature>();
            this.exclusionAreasToAdd.RemoveRange<IFeature>(featuresToAdd);
            this.exclusionAreasToAddIds = this.exclusionAreasToAdd.Select(ea => ea.Id()).ToList();
            surface.Boundaries.AddRange(this.exclusionAreasToAdd.Select(a => new Boundary(a, BoundaryKind.Inner)));

            // Exclusion (inner) and limit (outer) boundaries share one collection and are told apart
            // only by BoundaryKind. A feature held as one kind is not filtered out of the other
            // list.
            featuresToAdd = surface.Boundaries.Where(b => b.BoundaryKind == BoundaryKind.Outer).Select(b => b.Feature).Where(a => !a.IsTransient()).ToEntitySet<IFeature>();
            // Same pass for limit boundaries. Existing Outer entries are removed from the inputs,
            // the remaining ids are recorded, and the rest are added as Outer boundaries.
            this.boundariesToAdd.RemoveRange<IFeature>(featuresToAdd);
            this.boundariesToAddIds = this.boundariesToAdd.Select(b => b.Id()).ToList();
            surface.Boundaries.AddRange(this.boundariesToAdd.Select(a => new Boundary(a, BoundaryKind.Outer)));
        }
    }
}
