using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard
{
    /// <summary>
    /// TraverseSelection.
    /// </summary>
    public static class TraverseSelection
    {
        /// <summary>
        /// Selects the next foresight setup.
        /// </summary>
        /// <param name="traversSetupItems">The travers setup items.</param>
        /// <param name="projectInstrumentSetups">The project InstrumentSetups.</param>
        /// <param name="sourceSproutHierarchicalItemViewModels">The source sprout hierarchical item view models.</param>
        /// <returns>instrument setup as NodeViewModel.</returns>
        /// <exception cref="System.ArgumentNullException">traversSetupItems
        /// or
        /// projectInstrumentSetup
        /// or
        /// sourceSproutHierarchicalItemViewModels.</exception>
        public static NodeViewModel<IDomainItemViewModel> SelectNextForesightSetup(
            IList<ITPSTraverseSetup> traversSetupItems,
            Dictionary<ISetup, IEnumerable<IGrouping<IAbstractPoint, IMeasurement>>> projectInstrumentSetups,
            ICollection<NodeViewModel<IDomainItemViewModel>> sourceSproutHierarchicalItemViewModels)
        {
            if (traversSetupItems == null)
            {
                throw new ArgumentNullException("traversSetupItems");
            }

            if (projectInstrumentSetups == null)
            {
                // The reported parameter name is "projectInstrumentSetup", not the actual
                // parameter name.
                throw new ArgumentNullException("projectInstrumentSetup");
            }

            if (sourceSproutHierarchicalItemViewModels == null)
            {
                throw new ArgumentNullException("sourceSproutHierarchicalItemViewModels");
            }

            // With no traverse setups chosen yet there is no current station, so nothing can be
            // proposed.
            if (traversSetupItems.Count > 0)
            {
                // The last traverse entry is the current station; the proposal always extends the
                // end of the list.
                var instrumentSetup = traversSetupItems.Last();
                if (projectInstrumentSetups.TryGetValue(instrumentSetup.InstrumentSetup, out var groupItems)) //Get all backsights/observations from the current Instrumentsetup
                {
                    // The backsight point is skipped so the search cannot lead back to the
                    // previous station; when there is no backsight yet, every observed point is a
                    // candidate.
                    foreach (var grp in groupItems.Where(t => instrumentSetup.Backsight == null || !t.Key.PointId.Equals(instrumentSetup.Backsight.Target.TechnicalPoint.AbstractPoint.PointId)))
                    { //No Travese setup selected yet or instrument is not observed from current instrument setup
                        foreach (var node in sourceSproutHierarchicalItemViewModels)
                        {
                            //Check if the measurement-setup exist in the list of current measurements in current setup
                            var setup = ((IDomainObjectContainer)node.Value).DomainObject as TPSInstrumentSetup;
                            // Only view models that wrap a TPSInstrumentSetup, are not already in
                            // the traverse and have recorded measurements in the project can be
                            // proposed.
                            if (setup != null && TraverseValidation.IsAdded(node, traversSetupItems) == false && projectInstrumentSetups.TryGetValue(setup, out var groupSetupItems))
                            {
                                var currentListOfMeasurements = groupSetupItems;
                                foreach (var groupitem in currentListOfMeasurements)
                                {
                                    // Accept a setup only when both directions exist: the current
                                    // station measured this setup's point, and this setup measured
                                    // the current station's point. The first match in view-model
                                    // order wins.
                                    if (grp.Key.PointId.Equals(setup.TechnicalPoint.AbstractPoint.PointId) && groupitem.Key.PointId.Equals(instrumentSetup.InstrumentSetup.TechnicalPoint.AbstractPoint.PointId) && TraverseValidation.IsAdded(node, traversSetupItems) == false)
                                    {
                                        return node;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Null means no setup meets every condition, or the current setup has no recorded
            // measurements.
            return null;
        }
    }
}
