/*
 * Builds and maintains the antenna tab of the GNSS manager tree, with one child node per
 * calibration of each antenna. CreateNodes fills the tree from the perspective's query cache.
 * Reload then patches it from persistence change events: it drops the nodes of removed or modified
 * antennas and appends freshly built nodes for new or modified ones. One flag backs ShowDetails,
 * and its setter raises notifications so the tooltip text follows the current grouping mode.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    public class GNSSAntennaTabViewModel : GNSSManagerBaseTabViewModel
    {
        /// <summary>
        /// Backs ShowDetails and starts true, so grouping by antenna is on when the tab opens.
        /// </summary>
        private bool isGroupingEnabled;
        private readonly IList<string> groups;

        internal GNSSAntennaTabViewModel(GNSSManagerContext gnssManagerContext)
            : base(gnssManagerContext)
        {
            isGroupingEnabled = true;
            // The single group label is the same resource string that the root node receives as
            // its grouping key below.
            groups = new List<string> { Properties.Resources.GNSSManager_Inspector_GNSSAntenna_Interfaces };
            this.NodeViewModel = new NodeViewModel<IBaseViewModel>(new BaseViewModel(Properties.Resources.GNSSManager_Inspector_GNSSAntenna_TabTitle), new[] { Properties.Resources.GNSSManager_Inspector_GNSSAntenna_Interfaces });
        }

        public override bool CanDelete
        {
            get
            {
                // Deletion is offered only when at least one selected antenna has a calibration
                // that is not predefined. An antenna whose calibration list is null never enables
                // it.
                return this.GNSSManagerContext.GetSelectedGNSSAntennas(true).Any(a => a.Calibrations != null && a.Calibrations.Any(c => !c.IsPredefined()));
            }
        }

        public override bool CanShowDetails
        {
            get
            {
                // Ths is still needed even if antenna grouping is enforced,
                // since this controls the calibration set grouping.
                return true;
            }
        }

        public IList<string> Groups
        {
            get
            {
                return groups;
            }
        }

        public override bool ShowDetails
        {
            get
            {
                return isGroupingEnabled;
            }

            set
            {
                isGroupingEnabled = value;
                // The tooltip is derived from ShowDetails and has no setter of its own, so its
                // change must be announced here as well.
                this.NotifyOfPropertyChange("ShowDetails");
                this.NotifyOfPropertyChange("ShowDetailsTooltip");
            }
        }

        public override string ShowDetailsTooltip
        {
            get
            {
                return ShowDetails
                    ? Properties.Resources.GNSSManager_ToolTip_ToggleGrouping_Antenna
                    : Properties.Resources.GNSSManager_ToolTip_ToggleGrouping_CalibrationSets;
            }
        }

        public override void Reload(PersistenceCatalogEventArgs message)
        {
            // If there are no changes, forget it
            if (!message.AnyChangesOfType<GNSSAntenna>())
            {
                return;
            }

            // Locate and remove the dead ones
            foreach (var antenna in message.RemovedEntitiesOfType<GNSSAntenna>())
            {
                string removedId = antenna.Id;
                // Each child whose Id, read as a string, starts with the removed antenna's Id is
                // dropped, so all of that antenna's calibration nodes go at once.
                var itemsToRemove = NodeViewModel.Children.Where(vm => ((string)vm.Id).StartsWith(removedId)).ToList();
                NodeViewModel.Children.RemoveRange(itemsToRemove);
            }

            foreach (var antenna in message.NewEntitiesOfType<GNSSAntenna>())
            {
                // New antennas' nodes are appended after the existing children.
                NodeViewModel.Children.AddRange(CreateGNSSAntennaCalibrationNodes(this.GNSSManagerContext.DomainItemViewModelContext, antenna));
            }

            foreach (var antenna in message.ModifiedEntitiesOfType<GNSSAntenna>())
            {
                // Modified ones we need to remove and add again
                string modifiedId = antenna.Id;
                // A modified antenna is handled by removal and rebuild, so its node count matches
                // its current calibrations. The rebuilt nodes land at the end of the children
                // rather than in their old position.
                var itemsToRemove = NodeViewModel.Children.Where(vm => ((string)vm.Id).StartsWith(modifiedId)).ToList();
                NodeViewModel.Children.RemoveRange(itemsToRemove);

                NodeViewModel.Children.AddRange(CreateGNSSAntennaCalibrationNodes(this.GNSSManagerContext.DomainItemViewModelContext, antenna));
            }
        }

        public override void ToggleDetails()
        {
            // Assigning through the property rather than the field makes the setter raise both
            // change notifications.
            ShowDetails = !isGroupingEnabled;
        }

        protected override void CreateNodes()
        {
            foreach (var antenna in this.GNSSManagerContext.Perspective.QueryCache.GNSSAntennas)
            {
                NodeViewModel.Children.AddRange(CreateGNSSAntennaCalibrationNodes(this.GNSSManagerContext.DomainItemViewModelContext, antenna));
            }
        }

        protected override bool EnforceCreate(PersistenceCatalogEventArgs persistenceCatalogEventArgs)
        {
            // Returns true only when the event carries no antenna changes, which is the same test
            // Reload uses to return early.
            return !persistenceCatalogEventArgs.AnyChangesOfType<GNSSAntenna>();
        }

        /// <summary>
        /// Both arguments are typed object and cast inside, so they must be a
        /// DomainItemViewModelContext and an IGNSSAntenna, or the casts throw. An antenna with
        /// three calibrations yields three nodes with indexes 0, 1 and 2. An empty but non-null
        /// list yields no nodes at all.
        /// </summary>
        private static IEnumerable<NodeViewModel<GNSSAntennaCalibrationGridViewModel>> CreateGNSSAntennaCalibrationNodes(object domainItemViewModelContext, object gnssAntenna)
        {
            var result = new List<NodeViewModel<GNSSAntennaCalibrationGridViewModel>>();

            if (((IGNSSAntenna)gnssAntenna).Calibrations != null)
            {
                for (int i = 0; i < ((IGNSSAntenna)gnssAntenna).Calibrations.Count; i++)
                {
                    IGNSSAntennaCalibration calibration = ((IGNSSAntenna)gnssAntenna).Calibrations[i];
                    NodeViewModel<GNSSAntennaCalibrationGridViewModel> calibrationViewModel = new NodeViewModel<GNSSAntennaCalibrationGridViewModel>(new GNSSAntennaCalibrationGridViewModel((DomainItemViewModelContext)domainItemViewModelContext, (IGNSSAntenna)gnssAntenna, calibration, i));
                    result.Add(calibrationViewModel);
                }
            }
            else
            {
                // With a null calibration list, the antenna still gets one node, carrying a null
                // calibration and index -1.
                result.Add(new NodeViewModel<GNSSAntennaCalibrationGridViewModel>(new GNSSAntennaCalibrationGridViewModel((DomainItemViewModelContext)domainItemViewModelContext, (IGNSSAntenna)gnssAntenna, null, -1)));
            }

            return result;
        }
    }
}
