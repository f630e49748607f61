/*
 * Shows a tree category node whose state summarizes the DisabledAdjustment flag of its level-line
 * application children, and sets or clears that flag on all of them.
 * GetDisabledAdjustmentFlagUsage reads the flags to derive a nullable state, and
 * UpdateDisabledAdjustmentFlagUsage writes them back from IsUsed through the undo history.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal sealed class AdjustmentLevelApplicationCategoryNodeViewModel<T> :
        AdjustmentCategoryNodeViewModel<T> where T : BaseViewModel
    {
        internal AdjustmentLevelApplicationCategoryNodeViewModel(string id, T valueViewModel,
            params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
        }

        protected override bool? GetDisabledAdjustmentFlagUsage()
        {
            List<LevelLineApplication> adjustableApplications = Children
                .Select(node => node.ValueViewModel)
                .OfType<IDomainItemViewModel>()
                .Select(vm => vm.DomainObject)
                .OfType<LevelLineApplication>()
                .ToList();

            // Passes the count of applications without DisabledAdjustment and the total; for
            // example, 2 of 3 enabled gives (2, 3).
            return GetCheckStateByCount(adjustableApplications.Count(m => !m.LevelLineFlags.HasFlag(LevelLineFlags.DisabledAdjustment)),
                adjustableApplications.Count);
        }

        protected override void UpdateDisabledAdjustmentFlagUsage()
        {
            bool? isUsed = IsUsed;

            // A null, mixed state gives no direction to apply, so nothing changes.
            if (isUsed == null) return;

            // True moves the flags from None to DisabledAdjustment, and false does the reverse.
            LevelLineFlags oldAdjustmentFlags = isUsed == true ? LevelLineFlags.None : LevelLineFlags.DisabledAdjustment;
            LevelLineFlags newAdjustmentFlags = isUsed == true ? LevelLineFlags.DisabledAdjustment : LevelLineFlags.None;

            IEnumerable<LevelLineApplication> children = Children
                .Select(node => node.ValueViewModel)
                .OfType<IDomainItemViewModel>()
                .Select(vm => vm.DomainObject)
                .OfType<LevelLineApplication>();

            // Recording the change through Operation.History makes it undoable as a single history
            // entry.
            Operation.History.Do(Operation.Factory.NewSingleOrCompositeOperation(new ChangeLevelLineFlagsOperation(
                oldAdjustmentFlags, newAdjustmentFlags,
                children)));
        }
    }
}
