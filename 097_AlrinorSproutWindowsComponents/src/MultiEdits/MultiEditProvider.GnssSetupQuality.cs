/*
 * Lets the user edit one GNSS setup's centring accuracies in a modal dialog. On confirmation, the
 * values are written through a boxed domain view model, which is committed before a modify
 * operation is built from it and recorded in the document history.
 */
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    public sealed partial class MultiEditProvider
    {
        /// <summary>
        /// Prompts a dialog for the centring accuracies of a GNSS setup and applies a confirmed change as one
        /// undoable operation. Accuracies never set show the reference defaults when the setup has baselines,
        /// else the rover defaults.
        /// </summary>
        public void EditGnssSetupQuality(IDocumentContext documentContext, IGNSSInstrumentSetup setup)
        {
            // The query cache maps the setup to its baselines; any entry at all makes the dialog
            // offer the reference defaults.
            bool hasBaselines = documentContext.QueryCache.SetupToGNSSBaseline[setup].Any();
            var viewModel = new ChangeGnssSetupViewModel(hasBaselines)
            {
                CenteringHeightAccuracy = setup.CenteringHeightAccuracy,
                CenteringPositionAccuracy = setup.CenteringPositionAccuracy
            };

            // NaN marks an accuracy that was never set; IsNaN is needed because NaN never compares
            // equal to itself.
            if (double.IsNaN(viewModel.CenteringPositionAccuracy))
            {
                viewModel.CenteringPositionAccuracy = viewModel.DefaultCenteringPositionAccuracy;
            }

            if (double.IsNaN(viewModel.CenteringHeightAccuracy))
            {
                viewModel.CenteringHeightAccuracy = viewModel.DefaultCenteringHeightAccuracy;
            }

            // Only an explicit true continues; false or null leaves the setup unchanged.
            if (windowManager.ShowRadWindow(viewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modal, null, true) != true)
            {
                return;
            }

            var setupViewModel = SproutDomainViewModel.TryBox<IGNSSInstrumentSetup>(setup);
            setupViewModel.CenteringHeightAccuracy = viewModel.CenteringHeightAccuracy;
            setupViewModel.CenteringPositionAccuracy = viewModel.CenteringPositionAccuracy;

            var domainViewModel = (ISproutDomainViewModel)setupViewModel;
            domainViewModel.Commit();

            // When no operation is produced, nothing is added to History.
            Operation changeOperation = Operation.Factory.NewModifyOperation(domainViewModel);
            if (changeOperation != null)
            {
                documentContext.Catalog.History.Do(changeOperation);
            }
        }
    }
}
