using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Mvs;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using NLog;
using IdentityComparer = Alrinor.Sprout.Utility.Comparer.IdentityComparer;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    internal partial class ExtractTraverseViewModel : WizardPageViewModelBase
    {
        #region Methods

        /// <summary>
        /// Builds one tree node for an instrument setup, with one child per target point group
        /// whose abstract point passes the project check. A setup whose groups are all skipped
        /// still gets a node, with no children.
        /// </summary>
        private NodeViewModel<IDomainItemViewModel> CreateTPSInstrumentSetupSproutHierarchicalItemViewModel(KeyValuePair<ISetup,IEnumerable<IGrouping<IAbstractPoint,IMeasurement>>> targetAbstractPointGroupsCollection)
        {
            var instrumentSetup = targetAbstractPointGroupsCollection.Key;
            var instrumentSetupDomainObject = instrumentSetup as IDomainObject;

            var targetAbstractPointGroups = targetAbstractPointGroupsCollection.Value;

            var selectedAbstractPointViewModels = new List<NodeViewModel<IDomainItemViewModel>>();

            // iterate over target point groups and add target point if used
            foreach (var targetPointGroup in targetAbstractPointGroups)
            {
                // check if abstract point is included in project
                if (!parent.ContainsProjectInstrumentSetupId(targetPointGroup.Key))
                {
                    continue;
                }

                // The child's role text and image come from the highest point of the abstract
                // point, not from the measurements in the group.
                var highestPoint = parent.GetHighestPoint(targetPointGroup.Key);
                var targetAbstractPointRole = highestPoint.PointRole;
                var targetAbstractPointViewModel = new DomainItemViewModel(parent.ViewModelContext, instrumentSetupDomainObject, targetPointGroup.Key.PointId, targetAbstractPointRole.GetTranslation(), highestPoint.Representation().ImageKey);
                var childViewModel = new NodeViewModel<IDomainItemViewModel>(targetAbstractPointViewModel);
                selectedAbstractPointViewModels.Add(childViewModel);
            }

            var instrumentSetupRepresentation = instrumentSetup.Representation();
            // The node's date comes from the technical point when there is one, else from the
            // setup itself.
            var instrumentSetupHierarchyViewModel = new DomainItemViewModel(parent.ViewModelContext, instrumentSetupDomainObject, instrumentSetupRepresentation, instrumentSetupRepresentation.Label, instrumentSetup.TechnicalPoint != null ? instrumentSetup.TechnicalPoint.DateTime : instrumentSetup.DateTime);
            
            var nodeViewModelForTreeView = new NodeViewModel<IDomainItemViewModel>(instrumentSetupHierarchyViewModel);
            nodeViewModelForTreeView.Children.AddRange(selectedAbstractPointViewModels);
            return nodeViewModelForTreeView;
        }

        /// <summary>
        /// Always clears the current selection first, so a disabled setup never stays selected.
        /// When disabling, nodes are also collapsed so their target points are hidden.
        /// </summary>
        private void EnableAllSourceSetups(bool state = true)
        {
            this.SelectedSource = null;

            foreach (var viewModel in this.SourceInstrumentSetupViewModels)
            {
                if (!state)
                {
                    viewModel.IsExpanded = false;
                }

                viewModel.IsEnabled = state;
            }
        }

        /// <summary>
        /// Returns null, not an empty set, when there are no traverse setups; callers must treat
        /// null as "nothing to offer". Otherwise the result holds each distinct instrument setup
        /// that has a technical point, whose highest point role is below P2P, and that is not
        /// already used by the given traverse application.
        /// </summary>
        private ISet<ITPSInstrumentSetup> FindUsedInstrumentSetups(IList<TPSTraverseSetup> tpsTraverseSetups, TPSTraverseApplication traverseApplication)
        {
            if (tpsTraverseSetups == null || tpsTraverseSetups.Count == 0)
            {
                return null;
            }

            // Stays null when there is no existing traverse application, which the filter below
            // treats as "no setup is used yet".
            HashSet<ITPSInstrumentSetup> usedTPSInstrumentSetupsCollection = null;
            if (traverseApplication != null && traverseApplication.TraverseSetups != null)
            {
                usedTPSInstrumentSetupsCollection = new EntitySet<ITPSInstrumentSetup>();
                foreach (var application in traverseApplication.TraverseSetups)
                {
                    usedTPSInstrumentSetupsCollection.Add(application.InstrumentSetup);
                }
            }

            var validTPSInstrumentSetupCollection = new EntitySet<ITPSInstrumentSetup>();

            foreach (var tpsTraverseSetup in tpsTraverseSetups)
            {
                // The Contains check keeps a setup listed by several traverse setups from being
                // tested and added more than once.
                if (tpsTraverseSetup.InstrumentSetup != null && !validTPSInstrumentSetupCollection.Contains(tpsTraverseSetup.InstrumentSetup))
                {
                    if (tpsTraverseSetup.InstrumentSetup != null && tpsTraverseSetup.InstrumentSetup.TechnicalPoint != null)
                    {
                        var instrumentSetupHighestPoint = parent.GetHighestPoint(tpsTraverseSetup.InstrumentSetup.TechnicalPoint.AbstractPoint);

                        // The comparison relies on the declared order of PointRole: only roles
                        // ordered before P2P are offered.
                        if (instrumentSetupHighestPoint.PointRole < PointRole.P2P)
                        {
                            if (usedTPSInstrumentSetupsCollection == null || !usedTPSInstrumentSetupsCollection.Contains(tpsTraverseSetup.InstrumentSetup))
                            {
                                validTPSInstrumentSetupCollection.Add(tpsTraverseSetup.InstrumentSetup);
                            }
                        }
                    }                    
                }

            }

            return validTPSInstrumentSetupCollection;
        }

        /// <summary>
        /// Null when the point management service reports no free traverse id.
        /// </summary>
        private string GetDefaultTraverseId()
        {
#if OTHER_DOMAIN_VERSION
            return this.parent.cataloguesService.PointManagementService.GetFreeTraverseIds().FirstOrDefault();
#else
            return null;
#endif
        }

        /// <summary>
        /// The flag is only ever set here, never cleared: once the user picks a point other than
        /// the current one, the end point counts as user selected for good. Choosing the point
        /// already set does not set it.
        /// </summary>
        private void OnAcceptSelectEndPoint(object obj)
        {
            if (SelectEndPointFlyout.SelectedTechnicalPoint != null)
            {
                if (!IdentityComparer.Instance.Equals(EndPoint, SelectEndPointFlyout.SelectedTechnicalPoint) && !IsEndPointUserSelected)
                {
                    IsEndPointUserSelected = true;
                }

                EndPoint = SelectEndPointFlyout.SelectedTechnicalPoint;
            }

            // The flyout is closed even when nothing was selected, and the current end point is
            // then kept.
            IsSelectEndPointFlyoutOpen = false;
            (SelectEndPointFlyout as IDeactivate)?.Deactivate(true);
        }

        private void OnAcceptSelectEndTargetPoint(object obj)
        {
            if (SelectEndTargetPointFlyout.SelectedTechnicalPoint != null)
            {
                EndTargetPoint = SelectEndTargetPointFlyout.SelectedTechnicalPoint;
            }

            IsSelectEndTargetPointFlyoutOpen = false;
            (SelectEndTargetPointFlyout as IDeactivate)?.Deactivate(true);
        }

        /// <summary>
        /// Same rule as for the end point: picking a different point marks the start point as user
        /// selected, and the flag is never reset here.
        /// </summary>
        private void OnAcceptSelectStartPoint(object obj)
        {
            if (SelectStartPointFlyout.SelectedTechnicalPoint != null)
            {
                if (!IdentityComparer.Instance.Equals(StartPoint, SelectStartPointFlyout.SelectedTechnicalPoint) && !IsStartPointUserSelected)
                {
                    IsStartPointUserSelected = true;
                }

                StartPoint = SelectStartPointFlyout.SelectedTechnicalPoint;
            }

            IsSelectStartPointFlyoutOpen = false;
            (SelectStartPointFlyout as IDeactivate)?.Deactivate(true);
        }

        private void OnAcceptSelectStartTargetPoint(object obj)
        {
            if (SelectStartTargetPointFlyout.SelectedTechnicalPoint != null)
            {
                StartTargetPoint = SelectStartTargetPointFlyout.SelectedTechnicalPoint;
                // Only accepting a start target point raises these notifications, so the finish
                // and next commands can be evaluated again.
                NotifyOfPropertyChange("CanFinish");
                NotifyOfPropertyChange("CanGoNext");
            }

            IsSelectStartTargetPointFlyoutOpen = false;
            (SelectStartTargetPointFlyout as IDeactivate)?.Deactivate(true);
        }

        /// <summary>
        /// Cancelling leaves the point already chosen unchanged and only closes the flyout.
        /// </summary>
        private void OnCancelSelectEndPoint(object obj)
        {
            (SelectEndPointFlyout as IDeactivate)?.Deactivate(true);
            IsSelectEndPointFlyoutOpen = false;
        }

        private void OnCancelSelectEndTargetPoint(object obj)
        {
            (SelectEndTargetPointFlyout as IDeactivate)?.Deactivate(true);
            IsSelectEndTargetPointFlyoutOpen = false;
        }

        private void OnCancelSelectStartPoint(object obj)
        {
            (SelectStartPointFlyout as IDeactivate)?.Deactivate(true);
            IsSelectStartPointFlyoutOpen = false;
        }

        private void OnCancelSelectStartTargetPoint(object obj)
        {
            (SelectStartTargetPointFlyout as IDeactivate)?.Deactivate(true);
            IsSelectStartTargetPointFlyoutOpen = false;
        }

        #endregion
    }
}
