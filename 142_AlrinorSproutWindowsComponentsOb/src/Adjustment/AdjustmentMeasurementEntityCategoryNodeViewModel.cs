/*
 * Keeps the DisabledAdjustment flag of the measurement entities under a category node in step with
 * the node's state. Reading counts the children whose flag is clear to derive a nullable state,
 * and updating applies IsUsed to every such child as a single history operation. Children that are
 * not domain item view models holding a MeasurementEntity play no part in either direction.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal sealed class AdjustmentMeasurementEntityCategoryNodeViewModel<T> : AdjustmentCategoryNodeViewModel<T>
        where T : BaseViewModel
    {
        internal AdjustmentMeasurementEntityCategoryNodeViewModel(string id, T valueViewModel,
            params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
        }

        protected override bool? GetDisabledAdjustmentFlagUsage()
        {
            List<MeasurementEntity> adjustableApplications = Children
                .Select(node => node.ValueViewModel)
                .OfType<IDomainItemViewModel>()
                .Select(vm => vm.DomainObject)
                .OfType<MeasurementEntity>()
                .ToList();

            // The first argument counts entities still open to adjustment, and the second counts
            // all matched entities; for example, 0 of 4 gives (0, 4).
            return GetCheckStateByCount(
                adjustableApplications.Count(m => !m.MeasurementFlags.HasFlag(MeasurementFlags.DisabledAdjustment)),
                adjustableApplications.Count);
        }

        protected override void UpdateDisabledAdjustmentFlagUsage()
        {
            bool? isUsed = IsUsed;

            // A null value leaves the entities untouched.
            if (isUsed == null) return;

            MeasurementFlags oldAdjustmentFlags =
                isUsed == true ? MeasurementFlags.None : MeasurementFlags.DisabledAdjustment;
            MeasurementFlags newAdjustmentFlags =
                isUsed == true ? MeasurementFlags.DisabledAdjustment : MeasurementFlags.None;

            // This query is not materialized with ToList, so it yields whatever the operation
            // enumerates.
            IEnumerable<MeasurementEntity> children = Children
                .Select(node => node.ValueViewModel)
                .OfType<IDomainItemViewModel>()
                .Select(vm => vm.DomainObject)
                .OfType<MeasurementEntity>();

            Operation.History.Do(Operation.Factory.NewSingleOrCompositeOperation(new ChangeMeasurementFlagsOperation(
                oldAdjustmentFlags, newAdjustmentFlags,
                children)));
        }
    }
}
