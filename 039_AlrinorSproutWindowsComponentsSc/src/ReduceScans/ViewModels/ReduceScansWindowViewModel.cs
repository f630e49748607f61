using System;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.Components.Scanning.Properties;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Scanning.Properties.Resources;
    /// <summary>
    /// The view model for the reduce scans dock window
    /// </summary>
    public class ReduceScansWindowViewModel : Conductor<ReduceScansToolViewModel>.Collection.OneActive
    {
        /// <summary>
        /// Created anew on every activation; the pane-state handler reactivates this same instance,
        /// so the tool keeps its state while the pane is only hidden.
        /// </summary>
        private ReduceScansToolViewModel toolViewModel;

        /// <summary>
        /// Registers the reduce command that the scan menus execute (it opens this pane on the chosen method) and follows the
        /// pane's visibility.
        /// </summary>
        public ReduceScansWindowViewModel()
        {
            Interactivity.ProjectCommandEnforcer.CreateAndRegister(Windows.ApplicationCommand.Names.ReduceClouds, this.OpenReduceScansPane);
            DockPaneManagerProvider.Instance.PaneStateChanged += this.OnPaneStateChanged;
        }

        /// <summary>
        /// Cancels the reduce scans process.
        /// </summary>
        public void Cancel()
        {
            // Hide the dockable window
            DockPaneManagerProvider.Instance.SetPaneVisibility(Contracts.DockPaneKeys.ReduceScansPaneKey, false, true);
        }

        /// <summary>
        /// Reduces the scans.
        /// </summary>
        public void ReduceScans()
        {
            // Nothing to reduce while the tool is deactivated, for example while the pane is
            // hidden.
            var scansReductionViewModel = this.ActiveItem;
            if (scansReductionViewModel == null)
            {
                return;
            }

            scansReductionViewModel.ReduceScans();
        }

        /// <summary>
        /// Called when the pane is activated
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            this.toolViewModel = new ReduceScansToolViewModel();
            this.ActivateItem(this.toolViewModel);
        }

        /// <summary>
        /// Pane events arrive for every dock window, so anything not keyed to this window is
        /// ignored.
        /// </summary>
        private void OnPaneStateChanged(object sender, PaneStateChangedEventArgs e)
        {
            if (!Contracts.DockPaneKeys.ReduceScansPaneKey.Equals(e.PaneKey))
            {
                return;
            }

            if (!e.IsVisible)
            {
                // Deactivated without closing so the tool can be reactivated when the pane becomes
                // visible again.
                this.DeactivateItem(this.ActiveItem, close: false);
                return;
            }

            this.ActivateItem(this.toolViewModel);
        }

        /// <summary>
        /// Opens the reduce scans pane.
        /// </summary>
        /// <param name="commandParam">The command parameter.</param>
        /// <exception cref="System.InvalidOperationException">
        /// The active item is not a ReduceScansControlViewModel.
        /// </exception>
        /// <exception cref="ArgumentException">commandParam</exception>
        private void OpenReduceScansPane(object commandParam)
        {
            var reduceParam = commandParam as ReduceCloudsCommandParameter;
            if (reduceParam == null)
            {
                throw new ArgumentException(nameof(commandParam));
            }

            // The preset method is written into the active tool, so the pane must have been
            // activated before it can be opened with a method.
            if (this.ActiveItem == null)
            {
                throw new InvalidOperationException(Resources.NoReduceScansViewModelExceptionMessage);
            }

            ((EnumViewModel)this.ActiveItem.MethodsViewModel).SelectedItem = new EnumValue(reduceParam.ReduceScanMethod);

            // Shown only after the method is selected, so the pane appears with the preset already
            // applied.
            DockPaneManagerProvider.Instance.SetPaneVisibility(Contracts.DockPaneKeys.ReduceScansPaneKey, true, true);
        }
    }
}
