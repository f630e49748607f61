/*
 * Builds the GNSS manager screen from one shared context and three child view models: ribbon,
 * docking area and footer. The constructor creates the context from the document context and
 * command parameters, then passes that same instance to each child, so the children share its
 * state. The conductor activates the children together with this screen. On the first activation
 * only, the type of the context's startup parameters decides which application command is run, if
 * any.
 */
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Services;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    /// <summary>
    /// AllActive keeps every child in Items active together, rather than switching between them one
    /// at a time.
    /// </summary>
    public class GNSSManagerViewModel : Conductor<Screen>.Collection.AllActive
    {
        public GNSSManagerViewModel(Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext documentContext, BaseCommandParameters parameters)
        {
            // The context must exist before the children, because each child receives this same
            // instance in its constructor.
            this.gnssManagerContext = new GNSSManagerContext(documentContext, parameters);
            this.gnssManagerRibbonViewModel = new GNSSManagerRibbonViewModel(this.gnssManagerContext);
            this.gnssManagerDockingViewModel = new GNSSManagerDockingViewModel(this.gnssManagerContext);
            this.gnssManagerFooterViewModel = new GNSSManagerFooterViewModel(this.gnssManagerContext);
            // Adding the children to Items lets the conductor activate and deactivate them along
            // with this screen.
            this.Items.Add(this.gnssManagerRibbonViewModel);
            this.Items.Add(this.gnssManagerDockingViewModel);
            this.Items.Add(this.gnssManagerFooterViewModel);
        }

        private readonly GNSSManagerContext gnssManagerContext;
        private readonly GNSSManagerDockingViewModel gnssManagerDockingViewModel;
        private readonly GNSSManagerFooterViewModel gnssManagerFooterViewModel;
        private readonly GNSSManagerRibbonViewModel gnssManagerRibbonViewModel;
        private bool isInitialized;

        /// <summary>
        /// These properties return the same instances that were added to Items.
        /// </summary>
        public GNSSManagerDockingViewModel GNSSManagerDockingViewModel
        {
            get { return this.gnssManagerDockingViewModel; }
        }

        public GNSSManagerFooterViewModel GNSSManagerFooterViewModel
        {
            get { return this.gnssManagerFooterViewModel; }
        }

        public GNSSManagerRibbonViewModel GNSSManagerRibbonViewModel
        {
            get { return this.gnssManagerRibbonViewModel; }
        }

        protected override void OnActivate()
        {
            DownloadGNSSDataCommandParameters downloadGNSSDataCommandParameters;
            CreateGNSSPlanningParameters createGNSSPlanningParameters;
            ICommand createGNSSPlanningCommand;
            ICommand downloadGNSSDataCommand;
            base.OnActivate();

            // isInitialized is set on the first activation only; startup commands run on the
            // first activation only.
            if (this.isInitialized)
            {
                return;
            }

            this.isInitialized = true;

            // The as cast gives null when StartupParameters is null or of another type, so this
            // branch is skipped.
            downloadGNSSDataCommandParameters = this.gnssManagerContext.StartupParameters as DownloadGNSSDataCommandParameters;

            if (downloadGNSSDataCommandParameters != null)
            {
                if (!downloadGNSSDataCommandParameters.StartDownloadTool)
                {
                    // This early return also skips the planning check below.
                    return;
                }

                // The command is created by key and runs only if CanExecute accepts the
                // parameters; otherwise activation ends quietly.
                downloadGNSSDataCommand = (ICommand)Alrinor.Sprout.Windows.ApplicationCommand.Create("DownloadGNSSData", true);
                if (downloadGNSSDataCommand.CanExecute(downloadGNSSDataCommandParameters))
                {
                    downloadGNSSDataCommand.Execute(downloadGNSSDataCommandParameters);
                }
            }

            // This check is separate from the download check and runs whenever the download branch
            // did not return early.
            createGNSSPlanningParameters = this.gnssManagerContext.StartupParameters as CreateGNSSPlanningParameters;

            if (createGNSSPlanningParameters != null)
            {
                createGNSSPlanningCommand = (ICommand)Alrinor.Sprout.Windows.ApplicationCommand.Create(ApplicationCommandKeys.CreateGNSSPlanning, true);
                if (createGNSSPlanningCommand.CanExecute(createGNSSPlanningParameters))
                {
                    createGNSSPlanningCommand.Execute(createGNSSPlanningParameters);
                }
            }
        }
    }
}
