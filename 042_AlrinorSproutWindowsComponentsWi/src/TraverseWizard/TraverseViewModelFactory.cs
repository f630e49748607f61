namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;

    /// <summary>
    /// Factory helper methods to create TraverseWizard view models.
    /// </summary>
    internal sealed class TraverseViewModelFactory
    {
        /// <summary>
        /// Creates a traverse wizard GRID instrument measurement view model.
        /// </summary>
        /// <param name="vmContext">domain item view model context</param>
        /// <param name="tpsInstrumentMeasurement">domain instrument measurement entity</param>
        public static TPSInstrumentMeasurementGridViewModel CreateTPSInstrumentMeasurementViewModel(
            DomainItemViewModelContext vmContext,
            ITPSInstrumentMeasurement tpsInstrumentMeasurement)
        {
            // The flag is switched off and straight back on with nothing set in between, so no
            // property change is raised while it is off.
            var viewModel = new TPSInstrumentMeasurementGridViewModel(vmContext, tpsInstrumentMeasurement);
            viewModel.IsNotifying = false;

            viewModel.IsNotifying = true;

            return viewModel;
        }

        /// <summary>
        /// Creates a traverse wizard GRID reduced measurement view model.
        /// </summary>
        /// <param name="vmContext">domain item view model context</param>
        /// <param name="tpsReducedMeasurement">domain reduced measurement entity</param>
        public static TPSReducedMeasurementGridViewModel CreateTPSReducedMeasurementViewModel(
            DomainItemViewModelContext vmContext,
            ITPSReducedMeasurement tpsReducedMeasurement)
        {
            // A null third argument means the grid row has no child instrument measurements,
            // unlike the setup variant, which passes a list.
            var viewModel = new TPSReducedMeasurementGridViewModel(
                vmContext,
                tpsReducedMeasurement,
                null);

            viewModel.IsNotifying = false;
            viewModel.IsNotifying = true;

            return viewModel;
        }

        /// <summary>
        /// Creates a traverse wizard GRID traverse application view model.
        /// </summary>
        /// <param name="vmContext">domain item view model context</param>
        /// <param name="tpsTraverseApplication">domain traverse application entity</param>
        /// <param name="canOpenWizard">if true then a traverse can be opened in wizard</param>
        public static NodeViewModel<TPSTraverseApplicationGridViewModel> CreateTPSTraverseApplicationViewModel(
            DomainItemViewModelContext vmContext,
            ITPSTraverseApplication tpsTraverseApplication,
            bool canOpenWizard)
        {
            // This query is lazy: setup view models are only built when AddRange enumerates it
            // below, and the cast throws if a setup is not a TPSTraverseSetup.
            var children = tpsTraverseApplication.TraverseSetups.Cast<TPSTraverseSetup>()
                .Select(tpsTraverseSetup => CreateTPSTraverseSetupViewModel(vmContext, tpsTraverseSetup));

            // The cast requires the concrete TPSTraverseApplication type; any other implementation
            // of the interface throws InvalidCastException here.
            var viewModel = new TPSTraverseApplicationGridViewModel(
                vmContext,
                (TPSTraverseApplication)tpsTraverseApplication);

            // Notifications stay off while CanOpenWizard is set and the children are attached, and
            // are turned back on before the view model is returned.
            viewModel.IsNotifying = false;

            viewModel.CanOpenWizard = canOpenWizard;

            // The node wraps the view model to hold the setup children, and the node is returned.
            var nodeViewModel = new NodeViewModel<TPSTraverseApplicationGridViewModel>(viewModel);
            nodeViewModel.Children.AddRange(children);

            viewModel.IsNotifying = true;

            return nodeViewModel;
        }

        /// <summary>
        /// Creates a traverse wizard GRID reduced measurement view model.
        /// </summary>
        /// <param name="vmContext">domain item view model context</param>
        /// <param name="tpsMeasurement">domain measurement entity</param>
        public static TPSMeasurementGridViewModel CreateTPSTraverseSetupReducedMeasurementViewModel(
            DomainItemViewModelContext vmContext,
            ITPSMeasurement tpsMeasurement)
        {
            if (tpsMeasurement == null)
            {
                throw new ArgumentNullException("tpsMeasurement");
            }

            // The list is materialised with ToList so child view models are built once here, not
            // on every enumeration; if the measurement is neither an instrument nor a reduced
            // measurement the helper returns null and ToList throws ArgumentNullException.
            var viewModel = new TPSReducedMeasurementGridViewModel(
                vmContext,
                tpsMeasurement,
                GetSetupInstrumentMeasurementList(vmContext, tpsMeasurement).ToList());

            viewModel.IsNotifying = false;
            viewModel.IsNotifying = true;

            return viewModel;
        }

        /// <summary>
        /// Creates a traverse wizard GRID TraverseSetup view model.
        /// </summary>
        /// <param name="vmContext">domain item view model context</param>
        /// <param name="tpsTraverseSetup">domain TraverseSetup measurement entity</param>
        public static NodeViewModel<TPSTraverseSetupGridViewModel> CreateTPSTraverseSetupViewModel(
            DomainItemViewModelContext vmContext, 
            ITPSTraverseSetup tpsTraverseSetup)
        {
            TPSMeasurementGridViewModel backsightMeasurementViewModel = null;
            TPSMeasurementGridViewModel foresightMeasurementViewModel = null;

            // This list is filled but never passed on; the overload called below builds its own
            // list from the same two view models.
            var nodeViewModel = new List<TPSMeasurementGridViewModel>();

            // Backsight and foresight are each optional: a setup with neither still produces a
            // node, just with no measurement rows.
            if (tpsTraverseSetup.Backsight != null)
            {
                backsightMeasurementViewModel = CreateTPSTraverseSetupReducedMeasurementViewModel(vmContext, tpsTraverseSetup.Backsight);
                backsightMeasurementViewModel.IsBacksight = true;
                nodeViewModel.Add(backsightMeasurementViewModel);
            }

            if (tpsTraverseSetup.Foresight != null)
            {
                foresightMeasurementViewModel = CreateTPSTraverseSetupReducedMeasurementViewModel(vmContext, tpsTraverseSetup.Foresight);
                foresightMeasurementViewModel.IsForesight = true;

                nodeViewModel.Add(foresightMeasurementViewModel);
            }

            return new NodeViewModel<TPSTraverseSetupGridViewModel>(
                CreateTPSTraverseSetupViewModel(
                    vmContext, 
                    tpsTraverseSetup,
                    backsightMeasurementViewModel, 
                    foresightMeasurementViewModel));
        }

        /// <summary>
        /// Creates a traverse wizard GRID TraverseSetup view model.
        /// </summary>
        /// <param name="vmContext">domain item view model context</param>
        /// <param name="tpsTraverseSetup">domain TraverseSetup measurement entity</param>
        /// <param name="backsightMeasurementViewModel">Backsight measurement view model</param>
        /// <param name="foresightMeasurementViewModel">Foresight measurement view model</param>
        public static TPSTraverseSetupGridViewModel CreateTPSTraverseSetupViewModel(
            DomainItemViewModelContext vmContext, 
            ITPSTraverseSetup tpsTraverseSetup,
            TPSMeasurementGridViewModel backsightMeasurementViewModel, 
            TPSMeasurementGridViewModel foresightMeasurementViewModel)
        {
            var setupMeasurements = new List<TPSMeasurementGridViewModel>();

            // IsBacksight and IsForesight are set again here so callers of this overload get the
            // same flags without going through the node builder. Order is backsight first, then
            // foresight.
            if (backsightMeasurementViewModel != null)
            {
                backsightMeasurementViewModel.IsBacksight = true;
                setupMeasurements.Add(backsightMeasurementViewModel);
            }

            if (foresightMeasurementViewModel != null)
            {
                foresightMeasurementViewModel.IsForesight = true;
                setupMeasurements.Add(foresightMeasurementViewModel);
            }

            return new TPSTraverseSetupGridViewModel(vmContext, tpsTraverseSetup, setupMeasurements);
        }

        /// <summary>
        /// Gets a list of measurement view models that belong to the instrument setup.
        /// </summary>
        /// <param name="vmContext">view model context</param>
        /// <param name="measurement">measurement that has the measurements</param>
        /// <returns>list of TPSMeasurementViewModel items</returns>
        private static IEnumerable<TPSMeasurementGridViewModel> GetSetupInstrumentMeasurementList(
            object vmContext, 
            object measurement)
        {
            var vmCtx = (DomainItemViewModelContext)vmContext;

            // A raw instrument measurement yields a single child row for itself.
            var tpsInstrumentMeasurement = measurement as TPSInstrumentMeasurement;
            if (tpsInstrumentMeasurement != null)
            {
                // direct instrument setup relationship
                var instrumentMeasurement = new List<TPSMeasurementGridViewModel>
                {
                    CreateTPSInstrumentMeasurementViewModel(vmCtx, tpsInstrumentMeasurement)
                };

                return instrumentMeasurement;
            }

            var iTpsReducedMeasurement = measurement as ITPSReducedMeasurement;
            if (iTpsReducedMeasurement != null)
            {
                // collect all instrument measurement(s) used to compute this reduced measurement
                var iTpsReducedMeasurementInstrumentMeasurements = new List<TPSMeasurementGridViewModel>(iTpsReducedMeasurement.Measurements.Count);

                // Instrument readings are sorted by DateTime among themselves and added first,
                // then nested reduced measurements sorted separately, so the list is not one
                // overall time order. Any other measurement type is skipped.
                iTpsReducedMeasurementInstrumentMeasurements.AddRange(iTpsReducedMeasurement.Measurements.OfType<TPSInstrumentMeasurement>().Select(m => CreateTPSInstrumentMeasurementViewModel(vmCtx, m)).OrderBy(p => p.DateTime));
                iTpsReducedMeasurementInstrumentMeasurements.AddRange(iTpsReducedMeasurement.Measurements.OfType<TPSReducedMeasurement>().Select(m => CreateTPSReducedMeasurementViewModel(vmCtx, m)).OrderBy(p => p.DateTime));

                return iTpsReducedMeasurementInstrumentMeasurements;
            }

            // Null, not an empty list, for unrecognised measurement types; callers must handle it.
            return null;
        }

    }
}
