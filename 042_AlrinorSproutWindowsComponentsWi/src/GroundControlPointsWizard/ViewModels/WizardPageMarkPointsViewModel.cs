/*
 * Drives the marking page of a ground control points wizard, which builds a tree of image nodes
 * and point observations and hosts a sub-view-model chosen by marking mode. Each time the page
 * activates, it rebuilds the tree under one reused root: one node per non-null image, sorted by
 * name, with one child per stereo pair that has a technical point, taken from the ground control
 * point list and then the verification list. A missing observation for an image is created and
 * added to the stereo pair. The active marking item is Basic or Extended, is rebuilt whenever the
 * mode changes, and supplies the page's validation rules. When one observation's selected point
 * kind changes, observations of the same point in other images are synced and the stereo pair is
 * moved between the ground control and verification lists, under a reentrancy flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Model.Identifyables;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    /// <summary>
    /// Acts as the last wizard page and as the validation aggregator passed to its marking items.
    /// </summary>
    public sealed class WizardPageMarkPointsViewModel : WizardPageViewModelBase
    {
        #region Fields

        /// <summary>
        /// Shared wizard state: the source of the image group, unit settings, statistics and the
        /// bundle adjustment flag, and also passed to each marking item.
        /// </summary>
        private readonly GroundControlPointsWizardContext groundControlPointsWizardContext;

        /// <summary>
        /// Set in the constructor from the orientation result and changed only through MarkingMode,
        /// which swaps the marking item.
        /// </summary>
        private MarkingMode markingMode;

        /// <summary>
        /// Set while the handler writes the selected kind into other observations, so the
        /// PropertyChanged events those writes raise return at once instead of re-entering the
        /// handler.
        /// </summary>
        private bool notifiesOfImageObservationPropertyChanged;

        /// <summary>
        /// Null until the first activation and again after every deactivation; at most one marking
        /// item is active at a time.
        /// </summary>
        private WizardPageMarkPointsBaseViewModel activeItem;

        /// <summary>
        /// Created on the first activation and kept afterwards; only its children are rebuilt on
        /// each activation.
        /// </summary>
        private NodeViewModel<BaseViewModel> imageGroupNodeViewModel;

        /// <summary>
        /// Built once from the initial mode; later mode changes do not recreate it.
        /// </summary>
        private readonly EnumViewModel markingModeViewModel;

        #endregion

        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref = "WizardPageMarkPointsViewModel" /> class.
        /// </summary>
        public WizardPageMarkPointsViewModel(GroundControlPointsWizardContext groundControlPointsWizardContext)
        {
            DisplayName = Resources.Wizard_Georeferencing_Calculation_PageName;

            // The null check must come before the next line, which reaches the image group through
            // this context.
            this.groundControlPointsWizardContext = groundControlPointsWizardContext ?? throw new ArgumentNullException(nameof(groundControlPointsWizardContext));

            // Example: a null image group, a null application, or an OrientationResult that is
            // null or "" gives Basic, and any non-empty result gives Extended.
            markingMode = string.IsNullOrEmpty(ImageGroupViewModel?.MvsApplication?.OrientationResult) ? MarkingMode.Basic : MarkingMode.Extended;
            markingModeViewModel = new EnumViewModel(typeof(MarkingMode), markingMode);
        }

        #endregion

        #region Properties

        public WizardPageMarkPointsBaseViewModel ActiveItem
        {
            get => activeItem;
            private set => activeItem = value;
        }

        public IDocumentContext DocumentContext => groundControlPointsWizardContext;

        /// <summary>
        /// Reads and writes go straight to the shared context; a change is announced only when the
        /// value really differs.
        /// </summary>
        public bool ExecuteBundleAdjustmentOperation
        {
            get
            {
                return groundControlPointsWizardContext.ExecuteBundleAdjustmentOperation;
            }
            set
            {
                if (groundControlPointsWizardContext.ExecuteBundleAdjustmentOperation != value)
                {
                    groundControlPointsWizardContext.ExecuteBundleAdjustmentOperation = value;
                    NotifyOfPropertyChange(nameof(ExecuteBundleAdjustmentOperation));
                }
            }
        }

        public NodeViewModel<BaseViewModel> ImageGroupNodeViewModel
        {
            get => imageGroupNodeViewModel;
            private set => imageGroupNodeViewModel = value;
        }

        public ImageGroupViewModel ImageGroupViewModel => groundControlPointsWizardContext.ImageGroupViewModel;

        /// <summary>
        /// Uses the same test as the constructor's mode choice, so the option is visible exactly
        /// when the initial mode was Extended.
        /// </summary>
        public bool IsExecuteBundleAdjustmentOperationVisible => !string.IsNullOrEmpty(ImageGroupViewModel?.MvsApplication?.OrientationResult);

        public override bool IsLastPage => true;

        /// <summary>
        /// The marking item is swapped before listeners hear of the new mode.
        /// </summary>
        public MarkingMode MarkingMode
        {
            get => markingMode;
            set
            {
                if (markingMode != value)
                {
                    markingMode = value;
                    OnMarkingModeChanged();

                    NotifyOfPropertyChange(nameof(MarkingMode));
                }
            }
        }

        public EnumViewModel MarkingModeViewModel => markingModeViewModel;

        public IUnitSettings UnitSettings => groundControlPointsWizardContext.UnitSettings.Current;

        private DomainItemViewModelContext DomainItemViewModelContext => groundControlPointsWizardContext.DomainItemViewModelContext;

        #endregion

        #region Public methods

        /// <summary>
        /// Validation is switched on first, because the observation handler can switch it off; the
        /// page cannot advance while any error remains.
        /// </summary>
        public override bool CanGoNext()
        {
            ValidationContext.EnableValidation();

            return !ValidationContext.HasAnyErrors;
        }

        /// <summary>
        /// Only the active marking item contributes rules, and only if it implements
        /// IValidationRuleProvider; otherwise the list is empty.
        /// </summary>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            var rules = new List<ValidationRuleContainer>();

            if (ActiveItem != null)
            {
                var validationRuleProvider = ActiveItem as IValidationRuleProvider;
                if (validationRuleProvider != null)
                {
                    rules.AddRange(validationRuleProvider.GetValidationRules());
                }
            }

            return rules;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Runs on every activation and rebuilds the observation tree each time, so it picks up
        /// changes to images and stereo pairs made elsewhere.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // On later activations, the handlers are detached from the old observation nodes
            // before those nodes are cleared, so the discarded grid view models can no longer call
            // into this page.
            if (ImageGroupNodeViewModel == null)
            {
                ImageGroupNodeViewModel = new NodeViewModel<BaseViewModel>(new BaseViewModel(ImageGroupViewModel.Name));
            }
            else
            {
                UnregisterEvents();
            }

            // The appender wraps the root's children; they are cleared and then refilled in image
            // order.
            using (var nodeViewModelListAppender = new NodeViewModelListAppender(ImageGroupNodeViewModel.Children))
            {
                nodeViewModelListAppender.Clear();

                // Images are flattened across all stations, nulls are dropped, and the rest are
                // sorted by name; for example, "B" on one station and "A" on another appear as A,
                // B.
                using (var images = ImageGroupViewModel.ImageStations.SelectMany(i => i.Images.WhereNotNull()).OrderBy(i => i.Name).GetEnumerator())
                {
                    while (images.MoveNext())
                    {
                        var image = images.Current;

                        nodeViewModelListAppender.Add(CreateImageNodeViewModel(DomainItemViewModelContext, image));
                    }
                }
            }

            // An existing marking item is kept; a new one is created only on the first activation
            // or after OnDeactivate has cleared it.
            if (ActiveItem == null)
            {
                ActivateMarkingModeItem();
            }

            // Raises change notifications for every property, so bindings pick up the rebuilt tree
            // and the new marking item.
            Refresh();
        }

        /// <summary>
        /// Handlers are detached only on close, but the marking item is always torn down, so the
        /// next activation builds a fresh one for the current mode.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            if (close)
            {
                UnregisterEvents();
            }

            DeactivateMarkingItem();

            base.OnDeactivate(close);
        }

        #endregion

        #region Class methods
        
        /// <summary>
        /// Takes its arguments as object and casts them to the needed types; any MarkingMode other
        /// than Basic or Extended throws.
        /// </summary>
        private static WizardPageMarkPointsBaseViewModel GetMarkingModeItem(object groundControlPointsWizardContext, object validationAggregator, NodeViewModel<BaseViewModel> imageGroupNodeViewModel, MarkingMode markingMode)
        {
            switch (markingMode)
            {
                case MarkingMode.Basic:
                    return new WizardPageMarkPointsBasicViewModel((GroundControlPointsWizardContext)groundControlPointsWizardContext, (IValidationAggregator)validationAggregator, imageGroupNodeViewModel);
                case MarkingMode.Extended:
                    return new WizardPageMarkPointsExtendedViewModel((GroundControlPointsWizardContext)groundControlPointsWizardContext, (IValidationAggregator)validationAggregator, imageGroupNodeViewModel);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The page passes itself as the validation aggregator and sets Parent before activating
        /// the new item.
        /// </summary>
        private void ActivateMarkingModeItem()
        {
            ActiveItem = GetMarkingModeItem(groundControlPointsWizardContext, this, ImageGroupNodeViewModel, markingMode);
            ActiveItem.Parent = this;
            ((Caliburn.Micro.IActivate)ActiveItem).Activate();
        }

        /// <summary>
        /// Creates a new view model for an image in this wizard.
        /// </summary>
        /// <param name="domainItemViewModelContext">A domain item view model context</param>
        /// <param name="image">A image to create a view model for</param>
        /// <returns>The created view model</returns>
        private NodeViewModel<ImageGridViewModel> CreateImageNodeViewModel(DomainItemViewModelContext domainItemViewModelContext, IImage image)
        {
            // Wraps the image in a grid view model; the observation nodes for each stereo pair
            // become its children.
            var nodeViewModel = new ImageNodeViewModel(new ImageGridViewModel(domainItemViewModelContext, image), groundControlPointsWizardContext);

            var mvsApplication = ImageGroupViewModel.MvsApplication;

            // Both lists are optional; ground control point observations are added before
            // verification ones, which fixes the child order.
            if (mvsApplication.GroundControlPoints != null)
            {
                nodeViewModel.Children.AddRange(CreateImageObservationNodeViewModels(image, mvsApplication.GroundControlPoints, GroundControlPointKind.GroundControlPoint));
            }

            if (mvsApplication.VerificationGroundControlPoints != null)
            {
                nodeViewModel.Children.AddRange(CreateImageObservationNodeViewModels(image, mvsApplication.VerificationGroundControlPoints, GroundControlPointKind.VerificationGroundControlPoint));
            }

            return nodeViewModel;
        }

        /// <summary>
        /// Creates a new view model for an image observation in this wizard.
        /// </summary>
        /// <param name="domainItemViewModelContext">A domain item view model context</param>
        /// <param name="stereoPair">A stereo pair to create a view model for</param>
        /// <param name="imageObservation">A image observation to create a view model for</param>
        /// <param name="groundControlPointKind">A ground control point kind</param>
        /// <returns>The created view model</returns>
        private NodeViewModel CreateImageObservationNodeViewModel(DomainItemViewModelContext domainItemViewModelContext, IStereoPair stereoPair, IImageObservation imageObservation, GroundControlPointKind groundControlPointKind)
        {
            // The grid view model is given both the stereo pair and its technical point, together
            // with the kind of the list that the pair came from.
            var imageObservationGridViewModel = new ImageObservationGridViewModel(
                domainItemViewModelContext,
                ImageGroupViewModel, 
                stereoPair,
                stereoPair.TechnicalPoint,
                imageObservation,
                groundControlPointKind);

            // Unsubscribed again only by UnregisterEvents, which reaches this node only after it
            // has been placed under an image node.
            imageObservationGridViewModel.PropertyChanged += OnImageObservationPropertyChanged;

            var nodeViewModel = new NodeViewModel<ImageObservationGridViewModel>(imageObservationGridViewModel);

            // The tolerance check and rule update run on a background task, so the node is
            // returned before they finish.
            Task.Factory.StartNew(() =>
                                  {
                                      imageObservationGridViewModel.CheckTolerance();

                                      NotificationCenter.Instance.CheckRulesAndUpdateImageKey(domainItemViewModelContext.DocumentContext, nodeViewModel);
                                  });

            return nodeViewModel;
        }

        /// <summary>
        /// Creates a new view model for an image observation in this wizard.
        /// </summary>
        /// <param name="image">A image to create a view model for</param>
        /// <param name="stereoPairs">A list of stereo pairs to create a view model for</param>
        /// <param name="groundControlPointKind">A ground control point kind</param>
        /// <returns>The created view model</returns>
        private IEnumerable<NodeViewModel> CreateImageObservationNodeViewModels(IImage image, IEnumerable<IStereoPair> stereoPairs, GroundControlPointKind groundControlPointKind)
        {
            var nodeViewModels = new List<NodeViewModel>();

            // Stereo pairs without a technical point get no node at all.
            foreach (var stereoPair in stereoPairs.Where(sp => sp.TechnicalPoint != null))
            {
                var found = false;

                // Only the first observation that refers to this image is used; the loop stops at
                // the match.
                foreach (var imageObservation in stereoPair.ImageObservations)
                {
                    if (imageObservation.Image.IsIdentical(image))
                    {
                        nodeViewModels.Add(CreateImageObservationNodeViewModel(DomainItemViewModelContext, stereoPair, imageObservation, groundControlPointKind));
                        found = true;
                        break;
                    }
                }

                // Example: a pair observed on images A and B has no observation for image C, so
                // building C's node adds a new active observation for C to the pair's own list,
                // which changes the model.
                if (!found)
                {
                    var imageObservation = ImageGroupViewModel.TryBoxAdditional<ImageObservationViewModel>(new ImageObservation { Image = image, IsActive = true });

                    stereoPair.ImageObservations.Add(imageObservation);

                    nodeViewModels.Add(CreateImageObservationNodeViewModel(DomainItemViewModelContext, stereoPair, imageObservation, groundControlPointKind));
                }
            }

            return nodeViewModels;
        }

        /// <summary>
        /// Validations aimed at the item are cleared before it is closed, and Parent is unlinked so
        /// that nothing refers back to the page.
        /// </summary>
        private void DeactivateMarkingItem()
        {
            if (ActiveItem != null)
            {
                ValidationContext.ClearValidationsOnTarget(ActiveItem);

                ((Caliburn.Micro.IDeactivate)ActiveItem).Deactivate(true);

                ActiveItem.Parent = null;
                ActiveItem = null;
            }
        }

        /// <summary>
        /// An event handler for notifications of changes of an image observation.
        /// </summary>
        /// <param name="sender">A sender object of this event</param>
        /// <param name="e">Event-specific arguments</param>
        private void OnImageObservationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Writes made below to other observations land here while the flag is set and are
            // dropped.
            if (notifiesOfImageObservationPropertyChanged)
            {
                return;
            }

            var imageObservationGridViewModel = sender as ImageObservationGridViewModel;

            if (imageObservationGridViewModel == null)
            {
                return;
            }

            // The active marking item, if any, sees every observation change, including ones
            // ignored further down.
            ActiveItem?.OnImageObservationPropertyChanged(sender, e);

            // A property name equal to a MarkingMode value's name turns validation off and
            // refreshes statistics, but leaves the kind handling below untouched.
            if (string.Equals(e.PropertyName, Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.MarkingMode.Basic.ToString()) ||
                string.Equals(e.PropertyName, Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.MarkingMode.Extended.ToString()))
            {
                ValidationContext.DisableValidation();

                groundControlPointsWizardContext.UpdateStatistics();

                return;
            }

            // From here on, only a change of the selected ground control point kind is handled.
            if (!string.Equals(e.PropertyName, nameof(ImageObservationGridViewModel.SelectedGroundControlPointKind)))
            {
                return;
            }

            // Must be set before the sibling observations are written, because each write raises
            // PropertyChanged again.
            notifiesOfImageObservationPropertyChanged = true;

            // Finds the observations in all images that share the sender's Id but still hold a
            // different kind; the sender itself never matches, because its kind is equal.
            using (var nodeViewModels = ImageGroupNodeViewModel.Children.OfType<ImageNodeViewModel>().GetEnumerator())
            {
                while (nodeViewModels.MoveNext())
                {
                    using (var subNodeViewModels = nodeViewModels.Current.Children.OfType<NodeViewModel<ImageObservationGridViewModel>>().Where(n => n.IsIdentical(imageObservationGridViewModel.Id) && n.Value.SelectedGroundControlPointKind != imageObservationGridViewModel.SelectedGroundControlPointKind).GetEnumerator())
                    {
                        while (subNodeViewModels.MoveNext())
                        {
                            var subNodeViewModel = subNodeViewModels.Current;

                            // Example: switching the sender to None deactivates every other
                            // observation of that point and sets it to None; any other kind
                            // activates them.
                            subNodeViewModel.Value.ImageObservation.IsActive = !(imageObservationGridViewModel.SelectedGroundControlPointKind == GroundControlPointKind.None);

                            subNodeViewModel.Value.SelectedGroundControlPointKind = imageObservationGridViewModel.SelectedGroundControlPointKind;
                        }
                    }
                }
            }

            // Finds the stereo pair whose technical point matches the sender in each list; a pair
            // missing from a list, or a null list, gives null.
            var groundControlPoint = ImageGroupViewModel.MvsApplication.GroundControlPoints?.FirstOrDefault(s => imageObservationGridViewModel.IsIdentical(s.TechnicalPoint.Id()));
            var verficationGroundControlPoint = ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints?.FirstOrDefault(s => imageObservationGridViewModel.IsIdentical(s.TechnicalPoint.Id()));

            switch (imageObservationGridViewModel.SelectedGroundControlPointKind)
            {
                // Both pairs are activated; a pair found among the verification points is moved
                // into the ground control point list, which is created if needed, and removed from
                // the verification list by its technical point.
                case GroundControlPointKind.GroundControlPoint:
                {
                    if (groundControlPoint != null)
                    {
                        groundControlPoint.IsActive = true;
                    }

                    if (verficationGroundControlPoint != null)
                    {
                        verficationGroundControlPoint.IsActive = true;

                        if (ImageGroupViewModel.MvsApplication.GroundControlPoints == null)
                        {
                            ImageGroupViewModel.MvsApplication.GroundControlPoints = new List<IStereoPair>();
                        }

                        ImageGroupViewModel.MvsApplication.GroundControlPoints.Add(verficationGroundControlPoint);

                        ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints.RemoveWhere(s => s.TechnicalPoint.IsIdentical(verficationGroundControlPoint.TechnicalPoint));
                    }

                    break;
                }
                // Mirrors the case above: a pair found among the ground control points is moved
                // into the verification list, which is created if needed.
                case GroundControlPointKind.VerificationGroundControlPoint:
                {
                    if (groundControlPoint != null)
                    {
                        groundControlPoint.IsActive = true;

                        if (ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints == null)
                        {
                            ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints = new List<IStereoPair>();
                        }

                        ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints.Add(groundControlPoint);

                        ImageGroupViewModel.MvsApplication.GroundControlPoints.RemoveWhere(s => s.TechnicalPoint.IsIdentical(groundControlPoint.TechnicalPoint));
                    }

                    if (verficationGroundControlPoint != null)
                    {
                        verficationGroundControlPoint.IsActive = true;
                    }

                    break;
                }
                // Deactivates the matching pairs without moving them, so they keep their list and
                // can be re-enabled later.
                case GroundControlPointKind.None:
                {
                    if (groundControlPoint != null)
                    {
                        groundControlPoint.IsActive = false;
                    }

                    if (verficationGroundControlPoint != null)
                    {
                        verficationGroundControlPoint.IsActive = false;
                    }

                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Cleared only after every sibling write and list move, so later user edits are
            // handled normally.
            notifiesOfImageObservationPropertyChanged = false;

            // Statistics are recalculated after list membership has changed, then the active item
            // redraws its shapes.
            groundControlPointsWizardContext.UpdateStatistics();

            var activeItem = ActiveItem;
            activeItem?.UpdateShapes();
        }

        /// <summary>
        /// When the marking mode changed
        /// </summary>
        private void OnMarkingModeChanged()
        {
            // The setter has already stored the new mode, so the item created here matches it.
            DeactivateMarkingItem();
            ActivateMarkingModeItem();

            NotifyOfPropertyChange(nameof(MarkingMode));
        }

        /// <summary>
        /// Walks only the image nodes and their direct observation children, which are the nodes
        /// that CreateImageObservationNodeViewModel subscribed.
        /// </summary>
        private void UnregisterEvents()
        {
            using (var nodeViewModels = ImageGroupNodeViewModel.Children.OfType<ImageNodeViewModel>().GetEnumerator())
            {
                while (nodeViewModels.MoveNext())
                {
                    using (var subNodeViewModels = nodeViewModels.Current.Children.OfType<NodeViewModel<ImageObservationGridViewModel>>().GetEnumerator())
                    {
                        while (subNodeViewModels.MoveNext())
                        {
                            subNodeViewModels.Current.Value.PropertyChanged -= OnImageObservationPropertyChanged;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
