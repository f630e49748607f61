using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    internal partial class ExtractTraverseViewModel : WizardPageViewModelBase
    {
        private readonly TraverseWizardViewModel parent;
        private readonly Dictionary<IDomainObject, NodeViewModel<IDomainItemViewModel>> tpsInstrumentSetupDictionary;
        private readonly List<NodeViewModel<TPSTraverseSetupGridViewModel>> tpsTraversSetupViewModels;
        private IAbstractPoint endAbstractPoint;
        private ITechnicalPoint endPoint;
        private string endPointId;
        private PointRole endPointRole;
        private IAbstractPoint endTargetAbstractPoint;
        private ITechnicalPoint endTargetPoint;
        private PointRole endTargetPointRole;
        private List<ITechnicalPoint> endTargetPoints;
        private bool isSelectEndPointFlyoutOpen;
        private bool isSelectEndTargetPointFlyoutOpen;
        private bool isSelectStartPointFlyoutOpen;
        private bool isSelectStartTargetPointFlyoutOpen;
        private bool isReducedMeasurementApplicationUsed;
        private Lazy<ITechnicalPoint> previousEndPoint;
        private Lazy<ITechnicalPoint> previousEndForesightPoint;
        private Lazy<ITechnicalPoint> previousStartPoint;
        private Lazy<ITechnicalPoint> previousStartBacksightPoint;
        private NodeViewModel<IDomainItemViewModel> selectedSource;
        private NodeViewModel<IDomainItemViewModel> selectedTarget;
        private IAbstractPoint startAbstractPoint;
        private ITechnicalPoint startPoint;
        private string startPointId;
        private EntityRepresentation startPointRepresentation;
        private PointRole startPointRole;
        private IAbstractPoint startTargetAbstractPoint;
        private ITechnicalPoint startTargetPoint;
        private PointRole startTargetPointRole;
        private IList<ITechnicalPoint> startTargetPoints;
        private TPSTraverseApplication traverseApplicationObject;
        private string traverseId;
        private ICommand acceptSelectEndPointCommand;
        private ICommand acceptSelectEndTargetPointCommand;
        private ICommand acceptSelectStartPointCommand;
        private ICommand acceptSelectStartTargetPointCommand;
        private ICommand cancelSelectEndPointCommand;
        private ICommand cancelSelectEndTargetPointCommand;
        private ICommand cancelSelectStartPointCommand;
        private ICommand cancelSelectStartTargetPointCommand;
        private readonly List<ITPSTraverseSetup> tpsTraverseSetups;
        private readonly BindableCollection<NodeViewModel<IDomainItemViewModel>> tpsTraverseSetupViewModels;
        private bool isEndPointUserSelected;
        private bool isEndTargetPointUserSelected;
        private SelectTechnicalPointFlyoutViewModel selectEndPointFlyoutViewModel;
        private SelectTechnicalPointFlyoutViewModel selectEndTargetPointFlyoutViewModel;
        private SelectTechnicalPointFlyoutViewModel selectStartPointFlyoutViewModel;
        private SelectTechnicalPointFlyoutViewModel selectStartTargetPointFlyoutViewModel;
        private readonly BindableCollection<NodeViewModel<IDomainItemViewModel>> sourceSetupViewModels;

        #region Public Properties

        /// <summary>
        /// Command invoked when end-point is selected.
        /// </summary>
        public ICommand AcceptSelectEndPointCommand
        {
            get => this.acceptSelectEndPointCommand;
            private set => this.acceptSelectEndPointCommand = value;
        }

        /// <summary>
        /// Command invoked when forepoint is selected.
        /// </summary>
        public ICommand AcceptSelectEndTargetPointCommand
        {
            get => this.acceptSelectEndTargetPointCommand;
            private set => this.acceptSelectEndTargetPointCommand = value;
        }

        /// <summary>
        /// Command invoked when start-point is selected.
        /// </summary>
        public ICommand AcceptSelectStartPointCommand
        {
            get => this.acceptSelectStartPointCommand;
            private set => this.acceptSelectStartPointCommand = value;
        }

        /// <summary>
        /// Command invoked when backsight-point is selected.
        /// </summary>
        public ICommand AcceptSelectStartTargetPointCommand
        {
            get => this.acceptSelectStartTargetPointCommand;
            private set => this.acceptSelectStartTargetPointCommand = value;
        }

        public bool CanAdd
        {
            get
            {
                if (this.selectedSource != null)
                {
                    // A source can be added only while it is not already among the current setups.
                    // This keeps each setup at most once in the ordered traverse. With nothing
                    // selected, adding is never allowed.
                    return !TraverseValidation.IsAdded(this.selectedSource, this.CurrentTraverseSetups);
                }

                return false;
            }
        }
        /// <summary>
        /// Automatic adding follows exactly the same rule as manual adding.
        /// </summary>
        public bool CanAddAuto => this.CanAdd;

        /// <summary>
        /// Command invoked when end-point selection is cancelled.
        /// </summary>
        public ICommand CancelSelectEndPointCommand
        {
            get => this.cancelSelectEndPointCommand;
            private set => this.cancelSelectEndPointCommand = value;
        }

        /// <summary>
        /// Command invoked when foresight-point selection is cancelled.
        /// </summary>
        public ICommand CancelSelectEndTargetPointCommand
        {
            get => this.cancelSelectEndTargetPointCommand;
            private set => this.cancelSelectEndTargetPointCommand = value;
        }

        /// <summary>
        /// Command invoked when start-point selection is cancelled.
        /// </summary>
        public ICommand CancelSelectStartPointCommand
        {
            get => this.cancelSelectStartPointCommand;
            private set => this.cancelSelectStartPointCommand = value;
        }

        /// <summary>
        /// Command invoked when backsight-point selection is cancelled.
        /// </summary>
        public ICommand CancelSelectStartTargetPointCommand
        {
            get => this.cancelSelectStartTargetPointCommand;
            private set => this.cancelSelectStartTargetPointCommand = value;
        }

        public bool CanOnSelectEndPoint
        {
            // End point selection can be accepted only once an end point is set.
            get { return EndPoint != null; }
        }

        public bool CanOnSelectEndTargetPoint
        {
            get
            {
                IList<ITechnicalPoint> foresightPoints = this.EndTargetPoints;
                // A missing foresight list and an empty foresight list both disable foresight
                // selection.
                if (foresightPoints == null)
                {
                    return false;
                }

                return foresightPoints.Count > 0;
            }
        }

        public bool CanOnSelectStartPoint
        {
            // Start point selection can be accepted only once a start point is set.
            get { return this.StartPoint != null; }
        }

        public bool CanOnSelectStartTargetPoint
        {
            get
            {
                IList<ITechnicalPoint> backsightPoints = this.StartTargetPoints;
                // A missing backsight list and an empty backsight list both disable backsight
                // selection.
                if (backsightPoints == null)
                {
                    return false;
                }

                return backsightPoints.Count > 0;
            }
        }

        public bool CanRemove
        {
            get
            {
                if (this.SelectedTarget != null)
                {
                    // Only the last setup in the list can be removed, so setups are taken off from
                    // the end and the order of the rest stays intact. The check compares against
                    // the last view model in CurrentTraverseSetupViewModels. A selection anywhere
                    // else in the list disables removal.
                    return this.SelectedTarget == GetLastCollectionItem(this.CurrentTraverseSetupViewModels);
                }

                return false;
            }
        }

        public bool CanRemoveAll
        {
            get 
            { 
                // Remove-all is offered only while at least one setup exists.
                return this.CurrentTraverseSetups.Count > 0; 
            }
        }

        /// <summary>
        /// This exposes the live list, not a copy. Changes made by callers directly affect CanAdd,
        /// CanRemoveAll and the foresight label.
        /// </summary>
        public List<ITPSTraverseSetup> CurrentTraverseSetups => this.tpsTraverseSetups;

        /// <summary>
        /// This is the bound collection of setup view models. CanRemove treats its last item as the
        /// only one that can be removed.
        /// </summary>
        public BindableCollection<NodeViewModel<IDomainItemViewModel>> CurrentTraverseSetupViewModels =>
            this.tpsTraverseSetupViewModels;

        public IAbstractPoint EndAbstractPoint
        {
            get { return this.endAbstractPoint; }
            set
            {
                if (this.endAbstractPoint != value)
                {
                    this.endAbstractPoint = value;
                    NotifyOfPropertyChange(nameof(this.EndAbstractPoint));
                }
            }
        }

        public string EndImageKey
        {
            get
            {
                // A point with no role, including a cleared end point, falls back to the generic
                // point icon instead of a role icon.
                if (this.endPointRole == PointRole.None)
                {
                    return IconResources.TPS_FilterPoints_16x16;
                }

                return EntityRepresentationProvider.GetImageKeyForPointRole(this.EndPointRole);
            }
        }

        public ITechnicalPoint EndPoint
        {
            get { return this.endPoint; }
            set
            {
                // AreDifferent guards the whole block. Assigning the same point again causes no
                // notifications and does not recompute the derived abstract point, id or role.
                if (AreDifferent(this.endPoint, value))
                {
                    this.endPoint = value;
                    NotifyOfPropertyChange(nameof(this.EndPoint));
                    // EndPointRoleLabel reads IsValidTraverse, so the validity notification has to
                    // go out whenever the end point changes.
                    NotifyOfPropertyChange(nameof(this.IsValidTraverse));

                    // The abstract point is taken from CopyRecentTechnicalPoint rather than from
                    // the point itself. When the end point is cleared, the abstract point, id and
                    // role all follow it back to null, empty and None.
#if OTHER_DOMAIN_VERSION
                    EndAbstractPoint = this.endPoint?.CopyRecentTechnicalPoint()?.AbstractPoint;
#else
                    EndAbstractPoint = this.endPoint?.AbstractPoint;
#endif

                    EndPointId = this.endPoint?.PointId() ?? string.Empty;

                    // Assigning through the property rather than the field raises the label and
                    // icon notifications tied to the role.
                    this.EndPointRole = this.endPoint?.PointRole ?? PointRole.None;
                }
            }
        }

        public string EndPointId
        {
            get { return this.endPointId; }
            set
            {
                // There is no equality check here, so every assignment notifies, even when the
                // value is unchanged.
                this.endPointId = value;
                NotifyOfPropertyChange(nameof(this.EndPointId));
            }
        }

        public PointRole EndPointRole
        {
            get { return this.endPointRole; }
            set
            {
                // This setter always notifies, together with the dependent label and icon
                // properties. It also runs when EndPoint resets the role to None.
                this.endPointRole = value;
                NotifyOfPropertyChange(nameof(this.EndPointRole));
                NotifyOfPropertyChange(nameof(this.EndPointRoleLabel));
                NotifyOfPropertyChange(nameof(this.EndImageKey));
            }
        }

        public string EndPointRoleLabel
        {
            get
            {
                // The role label is hidden whenever the traverse is not valid, whatever role the
                // end point has.
                if (!this.IsValidTraverse)
                {
                    return string.Empty;
                }

                return string.Format(CultureInfo.CurrentUICulture, Resources.LabelTraverseRole, this.EndPointRole);
            }
        }

        public IAbstractPoint EndTargetAbstractPoint
        {
            get { return this.endTargetAbstractPoint; }
            set
            {
                if (this.endTargetAbstractPoint != value)
                {
                    this.endTargetAbstractPoint = value;
                    // The foresight is resolved from the abstract point only when one is present.
                    // CheckTraverseType still runs after the foresight is cleared, so the traverse
                    // type is re-evaluated in both cases.
                    if (this.endTargetAbstractPoint != null)
                    {
                        SetForesightByAbstractPoint(this.endTargetAbstractPoint);
                    }

                    CheckTraverseType();
                    NotifyOfPropertyChange(nameof(this.EndTargetAbstractPoint));
                    NotifyOfPropertyChange(nameof(this.EndTargetPointRoleLabel));
                }
            }
        }
        public string EndTargetImageKey
        {
            get
            {
                return EntityRepresentationProvider.GetImageKeyForPointRole(this.endTargetPointRole);
            }
        }

        public ITechnicalPoint EndTargetPoint
        {
            get { return this.endTargetPoint; }
            set
            {
                // Update end-target-point only if a new point is receieved from ViewModel
                // If same point is received from Global-Selection, do not modify the end-target-point.

                if (!object.Equals(this.endTargetPoint, value))
                {
                    this.endTargetPoint = value;
                    this.EndTargetAbstractPoint = this.endTargetPoint?.AbstractPoint;
                    NotifyOfPropertyChange(nameof(this.EndTargetPoint));
                }
            }
        }

        public PointRole EndTargetPointRole
        {
            get { return this.endTargetPointRole; }
            set
            {
                // This setter always notifies, together with the dependent foresight label and
                // icon. No equality check is made.
                this.endTargetPointRole = value;
                NotifyOfPropertyChange(nameof(this.EndTargetPointRole));
                NotifyOfPropertyChange(nameof(this.EndTargetPointRoleLabel));
                NotifyOfPropertyChange(nameof(this.EndTargetImageKey));
            }
        }

        public string EndTargetPointRoleLabel
        {
            get
            {
                // The foresight role label stays empty until a foresight abstract point exists and
                // more than two setups have been added. With 0, 1 or 2 setups it shows nothing,
                // and from 3 setups on it shows the formatted role.
                if (this.EndTargetAbstractPoint == null || this.CurrentTraverseSetups.Count <= 2)
                {
                    return string.Empty;
                }

                return string.Format(CultureInfo.CurrentUICulture, Resources.LabelTraverseRole, this.EndTargetPointRole);
            }
        }

        public List<ITechnicalPoint> EndTargetPoints
        {
            get { return endTargetPoints; }
            set
            {
                // Assume end-target-points are not same if list is different
                if (endTargetPoints != value)
                {
                    this.endTargetPoints = value;
                    NotifyOfPropertyChange(nameof(this.EndTargetPoints));
                }
            }
        }

        public bool HasReducedMeasurementApplications
            => this.parent.HasReducedMeasurementApplications;

        public bool IsEndPointUserSelected
        {
            get => this.isEndPointUserSelected;
            // This is a plain flag and raises no change notification, so bindings will not observe
            // updates to it.
            set => this.isEndPointUserSelected = value;
        }

        public bool IsSelectEndPointFlyoutOpen
        {
            get
            {
                return this.isSelectEndPointFlyoutOpen;
            }
            set
            {
                // Notification is raised only on an actual change, so setting the same open state
                // again does not trigger the flyout binding a second time.
                if (this.isSelectEndPointFlyoutOpen != value)
                {
                    this.isSelectEndPointFlyoutOpen = value;
                    NotifyOfPropertyChange(() => this.IsSelectEndPointFlyoutOpen);
                }
            }
        }

        public bool IsSelectEndTargetPointFlyoutOpen
        {
            get
            {
                return this.isSelectEndTargetPointFlyoutOpen;
            }
            set
            {
                // Notification is raised only when the open state actually changes.
                if (this.isSelectEndTargetPointFlyoutOpen != value)
                {
                    this.isSelectEndTargetPointFlyoutOpen = value;
                    NotifyOfPropertyChange(() => this.IsSelectEndTargetPointFlyoutOpen);
                }
            }
        }

        public bool IsSelectStartPointFlyoutOpen
        {
            get
            {
                return this.isSelectStartPointFlyoutOpen;
            }
            set
            {
                // Notification is raised only when the open state actually changes.
                if (this.isSelectStartPointFlyoutOpen != value)
                {
                    this.isSelectStartPointFlyoutOpen = value;
                    NotifyOfPropertyChange(() => this.IsSelectStartPointFlyoutOpen);
                }
            }
        }
        #endregion Public Properties
    }
}
