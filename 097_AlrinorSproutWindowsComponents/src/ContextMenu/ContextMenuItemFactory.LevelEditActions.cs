using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using System.Windows;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.MultiEdits;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    /// <summary>
    /// Factory for generating ContextMenuItems.
    /// </summary>
    public abstract partial class ContextMenuItemFactory
    {
        /// <summary>
        /// Builds the action that edits the standard deviations of the given levelling lines. The
        /// collection must not be empty, since the dialog is seeded from its first element.
        /// </summary>
        private static Action<object> CreateChangeLevelApplicationQualityAction(ICollection<LevelLineApplication> levelApplications, IDocumentContext documentContext)
        {
            return o =>
            {
#if OTHER_DOMAIN_VERSION
                bool isAnyMeasured = levelApplications.Any(application => application.IsMeasured);
                bool isAnyImported = levelApplications.Any(application => application.IsImported);
#else
                bool isAnyMeasured = levelApplications.Any(application => application.LevelSetups?.Count > 0);
                bool isAnyImported = false;
#endif

                var dialog = new ChangeLevelApplicationQualityViewModel();
                dialog.AbsoluteStandardDeviation = levelApplications.First().AbsoluteStandardDeviation;
                dialog.RelativeStandardDeviation = levelApplications.First().RelativeStandardDeviation;
                // The line deviations can be edited when any line is imported, or when no line has
                // been measured yet.
                dialog.CanEditAbsoluteStandardDeviation = isAnyImported || !isAnyMeasured;
                dialog.CanEditRelativeStandardDeviation = isAnyImported || !isAnyMeasured;
                // Observation deviations are locked as soon as one imported line is in the
                // selection.
                dialog.CanEditLevelObservationStandardDeviation = !isAnyImported;

                // Seeds the observation value from the first measurement across all lines whose
                // deviation is not NaN, so a partially filled selection still shows a real value.
                ILevelMeasurement firstMeasurement = levelApplications
                    .SelectMany(application => application.LevelSetups)
                    .SelectMany(setup => setup.Measurements)
                    .FirstOrDefault(measurement => !double.IsNaN(measurement.StandardDeviation));

                dialog.LevelObservationStandardDeviation = firstMeasurement == null
                    ? dialog.DefaultAdjustmentSettings.StandardDeviationLevelMeasurement
                    : firstMeasurement.StandardDeviation;
                double shownLevelObservationStandardDeviation = dialog.LevelObservationStandardDeviation;

                // NaN marks an unset deviation. It is replaced by the default adjustment setting
                // so the dialog never shows NaN.
                if (double.IsNaN(dialog.AbsoluteStandardDeviation))
                {
                    dialog.AbsoluteStandardDeviation = dialog.DefaultAdjustmentSettings.AbsoluteStandardDeviationLevelledHeightDifference;
                }

                if (double.IsNaN(dialog.RelativeStandardDeviation))
                {
                    dialog.RelativeStandardDeviation = dialog.DefaultAdjustmentSettings.RelativeStandardDeviationLevelledHeightDifference;
                }

                // Cancel or closing the window (false or null) leaves every line unchanged.
                bool? result = IoC.Get<ISproutWindowManager>().ShowRadWindow(dialog);
                if (result != true)
                {
                    return;
                }

                var operations = new List<Operation>();
                foreach (LevelLineApplication application in levelApplications)
                {
                    LevelLineApplicationViewModel viewModel = SproutDomainViewModel.TryBox<LevelLineApplicationViewModel>(application);
                    viewModel.AbsoluteStandardDeviation = dialog.AbsoluteStandardDeviation;
                    viewModel.RelativeStandardDeviation = dialog.RelativeStandardDeviation;

                    // When the dialog could edit the observation value and it was changed, all
                    // measurements of every selected line get the same value, overwriting values
                    // that differed before.
                    if (dialog.CanEditLevelObservationStandardDeviation && !dialog.LevelObservationStandardDeviation.Equals(shownLevelObservationStandardDeviation))
                    {
                        foreach (ILevelMeasurement measurement in viewModel.LevelSetups.SelectMany(setup => setup.Measurements))
                        {
                            measurement.StandardDeviation = dialog.LevelObservationStandardDeviation;
                        }
                    }

                    // Commit before building the modify operation, so the operation can capture
                    // the edited values.
                    viewModel.Commit();

                    Operation operation = Operation.Factory.NewModifyOperation(viewModel);
                    // A null operation is skipped, so lines that yield no operation add nothing to
                    // the history.
                    if (operation != null)
                    {
                        operations.Add(operation);
                    }
                }

                // All lines are recorded as one history entry, so a single undo restores the whole
                // selection.
                documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
            };
        }

        private static Action<object> CreateEditLevelMeasurementTargetCodeAction<TEntity, TViewModel>(IDocumentContext documentContext, IEnumerable<IObjectReference> objectReferences)
            where TEntity : ApplicationEntity
            where TViewModel : ApplicationEntityViewModel
        {
            // Multi-edit of target codes for the referenced entities, delegated to the shared
            // provider.
            return o => MultiEditProvider.Instance.EditLevelMeasurementTargetCode<TEntity, TViewModel>(documentContext, objectReferences);
        }
    }
}
