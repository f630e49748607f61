namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    using Caliburn.Micro;
    using ComponentModel.Contracts;
    using Contracts;
    using System;

    /// <summary>
    /// Panel conductor holding the seven GNSS steps; only one step is active, and Apply, Cancel and
    /// their Can flags always refer to that step.
    /// </summary>
    public class GNSSManagerActivityToolViewModel : Conductor<IActivityItemViewModel>.Collection.OneActive
    {
        private readonly IDocumentContext documentContext;
        private readonly GNSSManagerContext gnssManagerContext;

        internal GNSSManagerActivityToolViewModel(GNSSManagerContext gnssManagerContext)
        {
            if (gnssManagerContext == null)
                throw new ArgumentNullException("gnssManagerContext");

            this.gnssManagerContext = gnssManagerContext;
            this.documentContext = gnssManagerContext.DocumentContext;
        }

        /// <summary>
        /// False when no step is active.
        /// </summary>
        public bool CanApply => ActiveItem != null && ActiveItem.CanApply;

        public bool CanCancel => ActiveItem != null && ActiveItem.CanCancel;

        public void Apply()
        {
            var activeItem = ActiveItem;
            if (activeItem == null)
                return;

            activeItem.Apply();
        }

        public void Cancel()
        {
            var activeItem = ActiveItem;
            activeItem?.Cancel();
        }

        internal void Activate(IActivityItemViewModel activityItemViewModel, object o)
        {
            // Switching happens only when a different step is requested, but the step is
            // initialized with the new argument in every case.
            if (ActiveItem == null || ActiveItem != activityItemViewModel)
            {
                ActiveItem = activityItemViewModel;
            }
            ActiveItem.Initialize(o);
            // The pane is shown after initialization, so opening a step always brings the panel
            // into view.
#if OTHER_DOMAIN_VERSION
            DockPaneManagerProvider.Instance.SetPaneVisibility(GNSSManagerContext.DockActivityPaneNameID, true, true);
#endif
        }

        /// <summary>
        /// The steps are rebuilt on every activation because deactivation clears them.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            Items.Clear();
            Items.Add(new GNSSManagerAddAntennaViewModel(gnssManagerContext, this, "Alrinor.Sprout.Windows.Tools.GNSSManager.EditAntenna.Title"));
            Items.Add(new GNSSManagerAddCalibrationViewModel(gnssManagerContext, this, "Alrinor.Sprout.Windows.Tools.GNSSManager.EditCalibration.Title"));
            Items.Add(new GNSSManagerDownloadGNSSDataViewModel(gnssManagerContext, this, "Alrinor.Sprout.Windows.Tools.GNSSManager.DownloadGNSSData"));
            Items.Add(new GNSSManagerAddReferenceStationViewModel(gnssManagerContext, this, "Alrinor.Sprout.Windows.Tools.GNSSManagerContext.AddReferenceStation.Title"));
            Items.Add(new GNSSManagerCreateSiteViewModel(gnssManagerContext, this, "Alrinor.Sprout.Windows.Tools.GNSSManagerContext.CreateSite.Title"));
            Items.Add(new GNSSManagerCreatePlanningViewModel(gnssManagerContext, this, "Alrinor.Sprout.Windows.Tools.GNSSManagerContext.CreatePlanning.Title"));
            Items.Add(new GNSSManagerCreateObstructionViewModel(gnssManagerContext, this, "Alrinor.Sprout.Windows.Tools.GNSSManagerContext.CreateObstructionList.Title"));

            // The first step (antennas) is active by default.
            ActiveItem = Items[0];
        }

        /// <summary>
        /// Clearing ActiveItem first leaves no step active while all steps are uninitialized and
        /// removed.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            ActiveItem = null;
            foreach (IActivityItemViewModel item in Items)
                item.UnInitialize();
            Items.Clear();

            base.OnDeactivate(close);
        }
    }
}
