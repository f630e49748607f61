/*
 * Builds the coordinate system manager screen as a Caliburn.Micro conductor whose child screens
 * are all active together. The constructor creates the footer, ribbon and docking child view
 * models from one shared context and adds them to Items. It then clears that context's selection.
 * Read-only properties expose each child so views can bind to them.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.Ribbon.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    /// <summary>
    /// With the AllActive conductor, every screen in Items is activated and deactivated along with
    /// this one, so all three panels run side by side.
    /// </summary>
    public class CoordinateSystemManagerViewModel : Conductor<Screen>.Collection.AllActive
    {
        internal CoordinateSystemManagerViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
        {
            this.DisplayName = Properties.Resources.CSysManager_DisplayName;

            /* Footer View */
            this.footerViewModel = new CoordinateSystemManagerFooterViewModel(coordinateSystemManagerContext);

            /* Ribbon View */
            this.ribbonViewModel = new CoordinateSystemManagerRibbonViewModel(coordinateSystemManagerContext);

            this.dockingViewModel = new CoordinateSystemManagerDockingViewModel(coordinateSystemManagerContext);

            // The properties return the fields assigned just above. Adding the children to Items
            // ties their lifecycle to this conductor.
            this.Items.Add(this.CsysMgrFooterViewModel);
            this.Items.Add(this.CsysMgrRibbonViewModel);
            this.Items.Add(this.CsysMgrDockingViewModel);

            // The shared selection is emptied, so the manager opens with nothing selected.
            coordinateSystemManagerContext.SelectionManger.ClearSelection();

            this.DisplayImageKey = "TaskRibbon.CoordinateSystemManager.CSysImage16";
        }

        public CoordinateSystemManagerDockingViewModel CsysMgrDockingViewModel
        {
            get { return this.dockingViewModel; }
        }

        public CoordinateSystemManagerFooterViewModel CsysMgrFooterViewModel
        {
            get { return this.footerViewModel; }
        }

        public CoordinateSystemManagerRibbonViewModel CsysMgrRibbonViewModel
        {
            get { return this.ribbonViewModel; }
        }

        #region Private members

        private readonly CoordinateSystemManagerDockingViewModel dockingViewModel;

        private readonly CoordinateSystemManagerFooterViewModel footerViewModel;

        private readonly CoordinateSystemManagerRibbonViewModel ribbonViewModel;

        #endregion
    }
}
