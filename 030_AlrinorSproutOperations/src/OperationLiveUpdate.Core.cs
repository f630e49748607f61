using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations
{
    public sealed partial class OperationLiveUpdate
    {
        /// <summary>
        /// Makes the one transformation set that the given data sources own the master, when no master is set yet.
        /// The change is embedded into the current operation, so it is undone together with the edit.
        /// </summary>
        private bool TrySetMasterCoordinateSystemCore(List<IDataSource> dataSourceCollection)
        {
            var provider = this.TransformationSetProvider?.Value;
            if (provider == null || provider.Master != null)
            {
                return false;
            }
            // An entity set counts a transformation set owned by several of the data sources once.
            var transformationSets = new EntitySet<TransformationSet>();
            foreach (var dataSource in dataSourceCollection)
            {
                transformationSets.AddOrUpdateRange(this.QueryCache.TransformationSets.Where(t => t.Owners.Any(owner => owner.IsIdentical(dataSource))));
            }
            if (transformationSets.Count != 1)
            {
                return false;
            }
            this.operation.Embed(this.operationUnit, new SetMasterCoordinateSystemOperation(transformationSets.Single()));
            return true;
        }

        /// <summary>
        /// True for a cached point that is still in the project and, when measured, takes part in averaging.
        /// </summary>
        private bool DatabasePointPredicate(TechnicalPoint tp)
        {
            return !this.operationUnit.IsRemovedEntity(tp) && (!tp.IsMeasured() || this.IgnoreTechnicalPointForAveraging(tp));
        }

        /// <summary>
        /// Points an image of a recalculated stereo pair at its setup as modified in this unit, so the image points are
        /// intersected from the setup's new position.
        /// </summary>
        private void UpdateImagePoint(IImage image, SetupEntity setupEntity)
        {
            image.InstrumentSetup = setupEntity;
        }
    }
}
