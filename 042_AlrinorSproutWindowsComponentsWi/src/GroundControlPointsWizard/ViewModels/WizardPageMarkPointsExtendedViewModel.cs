namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Wizards.Properties;
    using Alrinor.Sprout.Windows.ViewModels;
    using NLog;
    using Alrinor.Sprout.Model.Identifyables;
    using LogManager = NLog.LogManager;

    /// <summary>
    /// Mark-points page that shows one selected technical point across every available image and
    /// lets the user size, zoom, sort, filter and pick images or points from a 3D view.
    /// </summary>
    public sealed class WizardPageMarkPointsExtendedViewModel : WizardPageMarkPointsBaseViewModel
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #region fields

        private ImageSize imageSize;
        private double itemScale = 1.0;
        private double itemZoom = 20.0;
        private NodeViewModel selectedImageNodeViewModel;
        private NodeViewModel selectedTechnicalPoint;
        private bool syncZoom = true;
        private readonly IList<ImageSize> sizes = new List<ImageSize>();

        #endregion

        #region constructors and destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPageMarkPointsExtendedViewModel" /> class.
        /// </summary>
        /// <param name="groundControlPointsWizardContext">The ground control points wizard context.</param>
        /// <param name="validationAggregator">The model validation aggregator.</param>
        /// <param name="imageGroupNodeViewModel">The image group node view model.</param>
        public WizardPageMarkPointsExtendedViewModel(
            GroundControlPointsWizardContext groundControlPointsWizardContext,
            IValidationAggregator validationAggregator,
            NodeViewModel<BaseViewModel> imageGroupNodeViewModel) : base(
            groundControlPointsWizardContext, validationAggregator, imageGroupNodeViewModel)
        {
            // The first argument becomes ImageScaleFactor, which multiplies the 200 x 180 base
            // item size: 1 gives 200 x 180, 2 gives 400 x 360 and 5 gives 1000 x 900.
            this.sizes.Add(new ImageSize(1, Resources.Wizard_GroundControlPoints_SmallImageSizeTooltip, "135"));
            this.sizes.Add(new ImageSize(2, Resources.Wizard_GroundControlPoints_MediumImageSizeTooltip, "235"));
            this.sizes.Add(new ImageSize(5, Resources.Wizard_GroundControlPoints_LargeImageSizeTooltip, "435"));

            // Index 1 is the medium entry, so the page opens at a scale of 2 (400 x 360 items).
            // This depends on the three entries above being added in this order.
            this.SelectedImageSize = this.ImageScaleSizes[1];
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the delta first header.
        /// </summary>
        /// <value>The delta first header.</value>
        public string DeltaFirstHeader
        {
            get
            {
                // When DocumentContext is null the null-conditional yields null, and string
                // concatenation treats it as empty, so the header falls back to the bare delta
                // prefix.
                return Resources.Delta
                       + this.DocumentContext?.Perspective.OrdinateProvider.FirstHeader;
            }
        }

        /// <summary>
        /// Gets the delta second header.
        /// </summary>
        /// <value>The delta second header.</value>
        public string DeltaSecondHeader
        {
            get
            {
                return Resources.Delta
                       + this.DocumentContext?.Perspective.OrdinateProvider.SecondHeader;
            }
        }

        /// <summary>
        /// Gets the image size list.
        /// </summary>
        /// <value>The image size list.</value>
        public IList<ImageSize> ImageScaleSizes => this.sizes;

        /// <summary>
        /// Gets the height of the image observations item panel.
        /// </summary>
        /// <value>The height.</value>
        public double ItemHeight => 180.0 * this.itemScale;

        /// <summary>
        /// Gets the width of the image observations item panel.
        /// </summary>
        /// <value>The width.</value>
        public double ItemWidth => 200.0 * this.itemScale;

        /// <summary>
        /// Gets or sets the size of the image zoom scale the slider control which is located on top of the
        /// image observations items panel.
        /// </summary>
        /// <value>The zoom scale of the slider control.</value>
        public double ItemZoom
        {
            get => this.itemZoom;

            set
            {
                // The comparison is tolerance based rather than exact, so slider jitter inside
                // MathPrecision's tolerance raises no change notification.
                if (MathPrecision.AlmostEqual(this.itemZoom, value))
                {
                    return;
                }

                this.itemZoom = value;

                this.NotifyOfPropertyChange(nameof(this.ItemZoom));
            }
        }

        /// <summary>
        /// Gets or sets the selected image node view model.
        /// </summary>
        /// <value>The selected image node view model.</value>
        public NodeViewModel? SelectedImageNodeViewModel
        {
            get => this.selectedImageNodeViewModel;

            set
            {
                if (this.selectedImageNodeViewModel == value)
                {
                    return;
                }

                this.selectedImageNodeViewModel = value;

                this.NotifyOfPropertyChange(nameof(this.SelectedImageNodeViewModel));
            }
        }

        /// <summary>
        /// Gets or sets the selected image observation node view model.
        /// </summary>
        /// <value>The selected image observation node view model.</value>
        public override NodeViewModel? SelectedImageObservationNodeViewModel
        {
            get => this.selectedTechnicalPoint;

            set
            {
                if (this.selectedTechnicalPoint == value)
                {
                    return;
                }

                this.selectedTechnicalPoint = value;

                // Clearing the selection to null skips the whole rebuild below. Each image
                // therefore keeps the children of the previously selected point, but the
                // notifications and the validation call further down still run.
                if (this.selectedTechnicalPoint != null)
                {
                    // The id is stored in the wizard context so that OnActivate can restore this
                    // point when the page is shown again.
                    this.GroundControlPointsWizardContext.LastSelectedTechnicalPointId =
                        this.selectedTechnicalPoint.Id;

                    // Every available image is reduced to at most one child, namely the
                    // observation of the selected point. Images with no group entry, or with no
                    // observation of this point, are left with no children.
                    foreach (var imageNodeViewModel in this.AvailableImages.OfType<ImageNodeViewModel>())
                    {
                        // The using declaration disposes the appender at the end of each loop
                        // pass, including passes that leave early through continue, so the Clear
                        // takes effect even when nothing is added.
                        using var nodeViewModelListAppender = new NodeViewModelListAppender(imageNodeViewModel.Children);

                        nodeViewModelListAppender.Clear();

                        if (!this.ImageGroupNodeViewModel.Children
                            .TryGetValue(imageNodeViewModel.Id, out var groupImageNodeViewModel))
                        {
                            continue;
                        }

                        if (!groupImageNodeViewModel.Children
                            .TryGetValue(this.selectedTechnicalPoint.Id, out var reprojectionNodeViewModel))
                        {
                            continue;
                        }

                        nodeViewModelListAppender.Add(reprojectionNodeViewModel);

                        // Projection is attempted before the node becomes the image's selection,
                        // so the selected node already carries any projected position. When the
                        // value is not an ImageObservationGridViewModel, the call receives null.
                        this.GroundControlPointsWizardContext?.TryProjectPoint(
                            reprojectionNodeViewModel.ValueViewModel as ImageObservationGridViewModel);

                        imageNodeViewModel.SelectedNodeViewModel = reprojectionNodeViewModel;
                    }

                    // Shapes are refreshed once, after all images have been rebuilt, rather than
                    // once per image.
                    this.UpdateShapes();
                }

                this.NotifyOfPropertyChange(nameof(this.SelectedImageObservationNodeViewModel));

                // SortedImages is recomputed from selectedTechnicalPoint, so the bound list is
                // re-sorted and re-filtered whenever the selection changes.
                this.NotifyOfPropertyChange(nameof(this.SortedImages));

                ((IValidationAggregator)this).ValidationContext.DisableValidation();
            }
        }

        /// <summary>
        /// Gets or sets the selected image scale size.
        /// </summary>
        /// <value>The selected image scale size.</value>
        public ImageSize? SelectedImageSize
        {
            get => this.imageSize;

            set
            {
                // No equality check is made here, so setting the same size again still raises all
                // three notifications.
                this.imageSize = value;

                // A null size falls back to a scale of 1, which gives the 200 x 180 base item.
                this.itemScale = this.imageSize?.ImageScaleFactor ?? 1.0;

                this.NotifyOfPropertyChange(nameof(this.ItemWidth));

                this.NotifyOfPropertyChange(nameof(this.ItemHeight));

                this.NotifyOfPropertyChange(nameof(this.SelectedImageSize));
            }
        }

        /// <summary>
        /// Gets the sorted images.
        /// </summary>
        /// <value>The sorted images.</value>
        public override IEnumerable<NodeViewModel> SortedImages
        {
            get
            {
                // This may be null, either when no point is selected or when the node is not the
                // generic observation type. The back-projection filter receives that null as it
                // is.
                var imageObservationNodeViewModel =
                    this.selectedTechnicalPoint as NodeViewModel<ImageObservationGridViewModel>;

                var sortedImages = this.AvailableImages.AsEnumerable();

                if (this.FilterByBackProjection)
                {
                    sortedImages =
                        sortedImages.Where(
                            n => HasBackProjectionPosition(n, imageObservationNodeViewModel));
                }

                // When both distance sorting and reprojection sorting apply, the later OrderBy
                // replaces the distance order as the primary key. Because LINQ ordering is stable,
                // the distance order survives only between images that the reprojection comparer
                // ranks as equal.
                if (this.SortByDistanceToPoint &&
                    this.selectedTechnicalPoint?.ValueViewModel is ImageObservationGridViewModel
                        imageObservationGridViewModel)
                {
                    var distanceToPositionComparer = new DistanceToPositionComparer(
                        imageObservationGridViewModel.LocalGridPosition);

                    sortedImages = sortedImages.OrderBy(n => n.ValueViewModel, distanceToPositionComparer);
                }

                // Without a selected observation that has a technical point, the list is returned
                // with only the filter and the optional distance order applied.
                var observationRepro = imageObservationNodeViewModel?.Value?.TechnicalPoint;
                if (observationRepro == null)
                {
                    return sortedImages;
                }

                var comparer = new ReprojectionErrorComparer(observationRepro);

                // When OrderByReprojectionError is true, images with the larger error under
                // ReprojectionErrorComparer come first.
                return this.OrderByReprojectionError
                    ? sortedImages.OrderByDescending(n => n, comparer)
                    : sortedImages.OrderBy(n => n, comparer);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [sync zoom].
        /// </summary>
        /// <value><c>true</c> if [sync zoom]; otherwise, <c>false</c>.</value>
        public bool SyncZoom
        {
            get => this.syncZoom;

            set
            {
                if (this.syncZoom == value)
                {
                    return;
                }

                this.syncZoom = value;

                this.NotifyOfPropertyChange(nameof(this.SyncZoom));
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Gets the validation rules
        /// </summary>
        /// <returns>Returns an <see cref="IEnumerable{ValidationRuleContainer}" /> containing the different validation rules.</returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // The rule is attached to the selected-observation property, but it counts marks over
            // all AvailableTechnicalPoints, not only the selected one.
            yield return ValidationRuleContainer
                .Simple(this, () => this.SelectedImageObservationNodeViewModel, this.ValidateNumberOfMarkedControlPoints);
        }

        /// <summary>
        /// Called when a property of an image observation changed.
        /// </summary>
        /// <param name="sender">sender rise the event</param>
        /// <param name="propertyChangedEventArgs">property data changed</param>
        public override void OnImageObservationPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only IsMarked and Position changes on observation grid view models trigger a
            // refresh. Position is matched by a string literal and must track that property's real
            // name.
            if (!(sender is ImageObservationGridViewModel))
            {
                return;
            }

            if (!string.Equals(
                    propertyChangedEventArgs.PropertyName,
                    nameof(ImageObservationGridViewModel.IsMarked))
                && !string.Equals(propertyChangedEventArgs.PropertyName, "Position"))
            {
                return;
            }

            var nodeViewModel = this.SelectedImageObservationNodeViewModel as NodeViewModel<ImageObservationGridViewModel>;
            if (null != nodeViewModel)
            {
                // The selected point is refreshed no matter which observation raised the event,
                // because a mark on any image can change what this point displays.
                nodeViewModel.Value.Refresh();
            }
        }

        /// <summary>
        /// Opens the stereo pair fly out by calling the corresponding method of the current
        /// <see cref="ImageObservationGridViewModel" />.
        /// </summary>
        public void OpenStereoPairFlyout()
        {
            // Handle open stereo pair fly out.
            var currentImageObservationViewModel =
                this.SelectedImageObservationNodeViewModel as NodeViewModel<ImageObservationGridViewModel>;
            if (currentImageObservationViewModel is null)
            {
                return;
            }

            currentImageObservationViewModel.Value.OpenStereoPairFlyout();
        }

        /// <summary>
        /// Gets the image observation node view model.
        /// </summary>
        /// <param name="intersectionResult">The intersection result.</param>
        /// <returns>The node view model or null.</returns>
        protected internal override NodeViewModel<ImageObservationGridViewModel>? GetImageObservationNodeViewModel(
            IIntersectionResult intersectionResult)
        {
            // Only hits whose root type is TechnicalPoint or derived from it are resolved. Any
            // other hit yields null.
            if (intersectionResult?.Reference == null ||
                !typeof(TechnicalPoint).IsAssignableFrom(intersectionResult.Reference.RootType))
            {
                return null;
            }

            var technicalPoint = this.DocumentContext.QueryCache.TechnicalPoints.Find(intersectionResult.Reference.RootId);
            if (technicalPoint == null)
            {
                return null;
            }

            var availableTechnicalPoints = this.AvailableTechnicalPoints;
            if (availableTechnicalPoints is null)
            {
                return null;
            }

            // The result is null when the picked point is not in AvailableTechnicalPoints.
            return availableTechnicalPoints
                .OfType<NodeViewModel<ImageObservationGridViewModel>>()
                .FirstOrDefault(n => n.Value.TechnicalPoint.IsIdentical(technicalPoint));
        }

        /// <summary>
        /// Called when the mouse picked on item.
        /// </summary>
        /// <param name="intersectionResult">The intersection result.</param>
        protected internal override bool OnPickItem(IIntersectionResult intersectionResult)
        {
            if (intersectionResult?.Reference == null)
            {
                return false;
            }

            // Find the image observation node view model
            if (typeof(TechnicalPoint).IsAssignableFrom(intersectionResult.Reference.RootType))
            {
                // A technical-point hit that cannot be mapped returns false without falling
                // through to the image lookup below.
                if (this.GetImageObservationNodeViewModel(intersectionResult) is {} nodeViewModel)
                {
                    this.SelectedImageObservationNodeViewModel = nodeViewModel;

                    return true;
                }

                return false;
            }

            // Find the image node view model
            if (!typeof(Image).IsAssignableFrom(intersectionResult.Reference.RootType))
            {
                return false;
            }

            var image = this.DocumentContext.QueryCache.Images.Find(intersectionResult.Reference.RootId);
            if (image == null)
            {
                return false;
            }

            // A picked image is selected only if it is in the current sorted and filtered list and
            // its name contains SearchText, ignoring case. An empty search text matches every
            // image.
            if (this.SortedImages.OfType<ImageNodeViewModel>()
                    .FirstOrDefault(n => n.IsIdentical(image)
                                         && (string.IsNullOrEmpty(this.SearchText)
                                             || n.Value.Name.IndexOf(this.SearchText, StringComparison.InvariantCultureIgnoreCase) >= 0)) is {} nodeViewModel2)
            {
                this.SelectedImageNodeViewModel = nodeViewModel2;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Activate callback method.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Selection is chosen in order: keep the current one, else the point last selected on
            // this page, else the first available point.
            var currentNodeViewModel = this.SelectedImageObservationNodeViewModel
                                       ?? this.AvailableTechnicalPoints.FirstOrDefault(this.IsLastSelectedTechnicalPoint)
                                       ?? this.AvailableTechnicalPoints.FirstOrDefault();

            this.SelectedImageObservationNodeViewModel = currentNodeViewModel;

            // Refresh raises change notification for all properties, so bindings that depend on
            // the restored selection are updated.
            this.Refresh();
        }

        /// <summary>
        /// Deactivate callback method.
        /// </summary>
        /// <param name="close">Close window.</param>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            // Force the Large Object Heap (eventually) to compact during the next blocking garbage collection.
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode =
                System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;

            GC.Collect();
        }

        /// <summary>
        /// Validates if a minimum number of marked control points are present
        /// </summary>
        /// <returns>The validation error as string.</returns>
        private string ValidateNumberOfMarkedControlPoints()
        {
            return ValidateNumberOfMarkedControlPoints(this.AvailableTechnicalPoints);
        }

        /// <summary>
        /// Determines whether the specified node view model is the last selected technical point.
        /// </summary>
        /// <param name="n">The node view model.</param>
        /// <returns><c>true</c> if it is the last selected technical point; otherwise, <c>false</c>.</returns>
        private bool IsLastSelectedTechnicalPoint(NodeViewModel n)
        {
            // The null-forgiving operator assumes a wizard context is present whenever this
            // predicate runs from OnActivate.
            return n.IsIdentical(this.GroundControlPointsWizardContext!.LastSelectedTechnicalPointId);
        }

        #endregion
    }
}
