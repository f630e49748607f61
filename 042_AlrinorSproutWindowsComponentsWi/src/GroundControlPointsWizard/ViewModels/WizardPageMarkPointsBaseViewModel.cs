/*
 * Base view model for a wizard page where the user marks points on images and watches them in a
 * graphical view. Most display options are read from and written to the shared wizard context.
 * OnActivate rebuilds the point and image lists from the image group node's children, creates a
 * view mode handler, and replaces the graphics control host. The host's ShapesLoaded event marks
 * the view as loaded and starts the first shape refresh. After that, filter changes and the
 * point-mark command start further background refreshes. OnDeactivate empties the lists, cancels a
 * running refresh, and disposes the host only when the page is closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using JetBrains.Annotations;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.Misc;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    using LogManager = NLog.LogManager;
    /// <summary>
    /// Derived pages supply the selected observation node, the validation rules, the pick handling
    /// and the mapping from a hit in the graphical view to an observation node; this class handles
    /// activation, context-menu building and shape refresh.
    /// </summary>
    public abstract class WizardPageMarkPointsBaseViewModel : ValidatingScreen, IValidationRuleProvider
    {
        #region static fields

        /// <summary>
        /// Used only to log exceptions thrown inside the background shape refresh.
        /// </summary>
        [NotNull]
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region fields

        /// <summary>
        /// Non-null while a shape refresh task runs. UpdateShapes starts no new refresh while it is
        /// set, the task's finally block clears it, and OnDeactivate cancels through it.
        /// </summary>
        private CancellationTokenSource cancelationTokenSource;

        /// <summary>
        /// Fixed list of three filter items built in the constructor; the selected item decides
        /// which images the graphical view shows.
        /// </summary>
        [NotNull]
        private readonly IList<ImageFilterItem> m_GraphicalViewPointFilterModes;

        [NotNull]
        private readonly IGraphicsControlFactory m_GraphicsControlFactory;

        [NotNull]
        private readonly GroundControlPointsWizardContext m_GroundControlPointsWizardContext;

        [NotNull]
        private readonly NodeViewModel<BaseViewModel> m_ImageGroupNodeViewModel;

        [NotNull]
        private readonly ICommand m_PointMarkChangedCommand;

        /// <summary>
        /// Null until the first OnActivate, and set back to null by OnDeactivate; bindings must
        /// tolerate a null list.
        /// </summary>
        private BindableCollection<NodeViewModel> m_AvailableImages;

        /// <summary>
        /// Filled in OnActivate from the first image's children and emptied and nulled in
        /// OnDeactivate; every observation node in it is sent to the shape manager on each refresh.
        /// </summary>
        private BindableCollection<NodeViewModel> m_AvailableTechnicalPoints;

        /// <summary>
        /// Replaced on every activation that has an image group view model, and disposed and nulled
        /// only when the page closes.
        /// </summary>
        [CanBeNull]
        private IGraphicsControlHost m_ControlHost;

        /// <summary>
        /// Set to true only by the ShapesLoaded handler, and nothing in this class sets it back to
        /// false; UpdateShapes does nothing until it is true.
        /// </summary>
        private bool m_IsGraphicalViewLoaded;

        private ImageFilterItem m_SelectedGraphicalViewPointFilterMode;

        /// <summary>
        /// A new handler is built on every activation and passed to the graphical view mode manager
        /// for the new host.
        /// </summary>
        [CanBeNull]
        private MarkPointsViewModeHandler viewModeHandler;

        #endregion

        /// <param name="imageGroupNodeViewModel">
        /// The image group VM.
        /// </param>
        protected internal WizardPageMarkPointsBaseViewModel([NotNull] GroundControlPointsWizardContext groundControlPointsWizardContext, [NotNull] IValidationAggregator validationAggregator, [NotNull] NodeViewModel<BaseViewModel> imageGroupNodeViewModel)
            : base(validationAggregator)
        {
            // The context holds the magnifier, sorting, filter and search settings, so the wrapper
            // properties below store nothing in this object itself.
            this.m_GroundControlPointsWizardContext = groundControlPointsWizardContext ?? throw new ArgumentNullException("document context");
            // The factory is taken from the global service provider, not from a constructor
            // argument.
            this.m_GraphicsControlFactory = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IGraphicsControlFactory>().Value;

            this.m_ImageGroupNodeViewModel = imageGroupNodeViewModel;

            this.m_GraphicalViewPointFilterModes = new List<ImageFilterItem>
            {
                new ImageFilterItem(ImagesFilterMode.DisplayAll, Resources.Wizard_GroundControlPoints_Tooltip_ShowImages, "ShowImages"),
                new ImageFilterItem(ImagesFilterMode.DisplayNone, Resources.Wizard_GroundControlPoints_Tooltip_HideImages, "HideImages"),
                new ImageFilterItem(ImagesFilterMode.DisplayReprojected, Resources.Wizard_GroundControlPoints_Tooltip_ShowReprojectedImages, "ShowReprojectedImages")
            };
            // Restores the filter item that matches the mode already stored in the context. If
            // none matches, the setter gets null and writes DisplayAll back into the context. The
            // setter's UpdateShapes call returns at once here because the view has not loaded yet.
            this.SelectedGraphicalViewPointFilterMode = GraphicalViewPointFilterModes.Where(c => c.FilterMode == this.GroundControlPointsWizardContext.ImagesGraphicalViewFilterMode).FirstOrDefault();
            // The command parameter is ignored; executing the command only starts a shape refresh.
            this.m_PointMarkChangedCommand = new DelegateCommand(this.Update);
        }

        #region properties

        /// <summary>
        /// Gets the available images
        /// </summary>
        public BindableCollection<NodeViewModel> AvailableImages
        {
            get { return this.m_AvailableImages; }
            private set { this.m_AvailableImages = value; }
        }

        /// <summary>
        /// Gets the available technical points.
        /// </summary>
        [NotNull]
        public BindableCollection<NodeViewModel> AvailableTechnicalPoints
        {
            get { return this.m_AvailableTechnicalPoints; }
            private set { this.m_AvailableTechnicalPoints = value; }
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        /// <value>
        /// The document context.
        /// </value>
        public IDocumentContext DocumentContext
        {
            // Returns the same wizard context object, exposed through the IDocumentContext
            // interface that the selection and graphics code use.
            get { return this.GroundControlPointsWizardContext; }
        }

        public bool FilterByBackProjection
        {
            get { return this.GroundControlPointsWizardContext.FilterByBackProjection; }
            set
            {
                // Acts only on a real change. It raises SortedImages because an override of that
                // property may filter on this flag, and it also refreshes shapes.
                if (this.GroundControlPointsWizardContext.FilterByBackProjection != value)
                {
                    this.GroundControlPointsWizardContext.FilterByBackProjection = value;
                    this.NotifyOfPropertyChange("FilterByBackProjection");
                    this.NotifyOfPropertyChange("SortedImages");
                    this.UpdateShapes();
                }
            }
        }

        [NotNull]
        public IList<ImageFilterItem> GraphicalViewPointFilterModes
        {
            get { return this.m_GraphicalViewPointFilterModes; }
        }

        /// <summary>
        /// Gets the graphics control factory.
        /// </summary>
        [NotNull]
        public IGraphicsControlFactory GraphicsControlFactory
        {
            get { return this.m_GraphicsControlFactory; }
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        public GroundControlPointsWizardContext GroundControlPointsWizardContext
        {
            get { return this.m_GroundControlPointsWizardContext; }
        }

        [NotNull]
        public NodeViewModel<BaseViewModel> ImageGroupNodeViewModel
        {
            get { return this.m_ImageGroupNodeViewModel; }
        }

        public ImageGroupViewModel ImageGroupViewModel
        {
            // A direct cast: a context view model of another type throws InvalidCastException, and
            // null passes through as null.
            get { return (ImageGroupViewModel)GroundControlPointsWizardContext.ImageGroupViewModel; }
        }

        public double MagnifierRadius
        {
            get { return this.GroundControlPointsWizardContext.MagnifierRadius; }
            set
            {
                // Compares with AlmostEqual, so a change smaller than its tolerance neither
                // updates the context nor raises a notification.
                if (!this.GroundControlPointsWizardContext.MagnifierRadius.AlmostEqual(value))
                {
                    this.GroundControlPointsWizardContext.MagnifierRadius = value;
                    this.NotifyOfPropertyChange("MagnifierRadius");
                }
            }
        }

        public double MagnifierZoomLevel
        {
            get { return this.GroundControlPointsWizardContext.MagnifierZoomLevel; }
            set
            {
                // Same tolerance rule as MagnifierRadius: near-equal zoom values are ignored.
                if (!this.GroundControlPointsWizardContext.MagnifierZoomLevel.AlmostEqual(value))
                {
                    this.GroundControlPointsWizardContext.MagnifierZoomLevel = value;
                    this.NotifyOfPropertyChange("MagnifierZoomLevel");
                }
            }
        }

        public Boolean OrderByReprojectionError
        {
            get { return this.GroundControlPointsWizardContext.OrderByReprojectionError; }
            set
            {
                // Raises SortedImages so overrides can re-sort. Unlike FilterByBackProjection, it
                // does not refresh shapes, because only list order is affected.
                if (this.GroundControlPointsWizardContext.OrderByReprojectionError != value)
                {
                    this.GroundControlPointsWizardContext.OrderByReprojectionError = value;
                    this.NotifyOfPropertyChange("OrderByReprojectionError");
                    this.NotifyOfPropertyChange("SortedImages");
                }
            }
        }

        [NotNull]
        public ICommand PointMarkChangedCommand
        {
            get { return this.m_PointMarkChangedCommand; }
        }

        /// <summary>
        /// Hides the base SearchText and stores the value in the context. An ordinal equality check
        /// suppresses repeated notifications, and no shape refresh follows.
        /// </summary>
        public new String SearchText
        {
            get { return GroundControlPointsWizardContext.SearchText; }
            set
            {
                if (string.Equals(GroundControlPointsWizardContext.SearchText, value))
                {
                    return;
                }

                GroundControlPointsWizardContext.SearchText = value;
                this.NotifyOfPropertyChange("SearchText");
            }

        }

        public ImageFilterItem SelectedGraphicalViewPointFilterMode
        {
            get { return this.m_SelectedGraphicalViewPointFilterMode; }
            set
            {
                // Unlike the other setters, this one has no equality check, so assigning the same
                // item still notifies and refreshes. A null item is stored in the field but
                // written to the context as DisplayAll.
                this.m_SelectedGraphicalViewPointFilterMode = value;
                this.GroundControlPointsWizardContext.ImagesGraphicalViewFilterMode = this.m_SelectedGraphicalViewPointFilterMode?.FilterMode 
                    ?? ImagesFilterMode.DisplayAll;
                this.NotifyOfPropertyChange("SelectedGraphicalViewPointFilterMode");
                this.UpdateShapes();
            }
        }

        public Boolean SortByDistanceToPoint
        {
            get { return this.GroundControlPointsWizardContext.SortByDistanceToPoint; }
            set
            {
                // Same pattern as OrderByReprojectionError: it affects only the order of
                // SortedImages, so it triggers no shape refresh.
                if (this.GroundControlPointsWizardContext.SortByDistanceToPoint == value)
                {
                    return;
                }

                this.GroundControlPointsWizardContext.SortByDistanceToPoint = value;
                this.NotifyOfPropertyChange("SortByDistanceToPoint");
                this.NotifyOfPropertyChange("SortedImages");
            }
        }

        [NotNull]
        public virtual IEnumerable<NodeViewModel> SortedImages
        {
            // The base version returns the image group's children in their existing order; derived
            // pages override it to apply the sort and filter flags whose setters raise
            // SortedImages.
            get { return ImageGroupNodeViewModel.Children; }
        }

        [NotNull]
        public IUnitSettings UnitSettings
        {
            // Reads Current on every access, so bindings see whatever unit settings the context
            // holds at that moment.
            get { return this.GroundControlPointsWizardContext.UnitSettings.Current; }
        }

        public bool UseInvertedColorsMagnifier
        {
            get { return this.GroundControlPointsWizardContext.UseInvertedColorsMagnifier; }
            set
            {
                if (this.GroundControlPointsWizardContext.UseInvertedColorsMagnifier == value)
                {
                    return;
                }

                this.GroundControlPointsWizardContext.UseInvertedColorsMagnifier = value;
                this.NotifyOfPropertyChange("UseInvertedColorsMagnifier");
            }
        }

        public bool UseMagnifier
        {
            get { return this.GroundControlPointsWizardContext.UseMagnifier; }
            set
            {
                if (this.GroundControlPointsWizardContext.UseMagnifier == value)
                {
                    return;
                }

                this.GroundControlPointsWizardContext.UseMagnifier = value;
                this.NotifyOfPropertyChange("UseMagnifier");
            }
        }

        [CanBeNull]
        protected internal IGraphicsControlHost ControlHost
        {
            get { return this.m_ControlHost; }
            private set { this.m_ControlHost = value; }
        }

        protected bool IsGraphicalViewLoaded
        {
            get { return this.m_IsGraphicalViewLoaded; }
            private set { this.m_IsGraphicalViewLoaded = value; }
        }

        #endregion

        #region public members

        public void OnSearch(string text)
        {
            // Routes through the SearchText setter, so an unchanged search text raises no
            // notification.
            this.SearchText = text;
        }

        #endregion

        #region protected internal members

        [CanBeNull]
        protected internal IList<NodeViewModel<ContextMenuItemViewModel>> GetCustomContextMenu([CanBeNull] ImageObservationGridViewModel imageObservationGridViewModel)
        {
            // A null result means no custom items, and the view mode handler then offers only Zoom
            // All.
            if (imageObservationGridViewModel == null)
            {
                return null;
            }

            var contextMenuItems = new List<NodeViewModel<ContextMenuItemViewModel>>();

            // Only kinds the point does not already have are offered. For example, a point that is
            // currently a GroundControlPoint gets the verification and do-not-use items, and a
            // point of kind None gets the two use items.
            if (imageObservationGridViewModel.SelectedGroundControlPointKind != GroundControlPointKind.GroundControlPoint)
            {
                // Each lambda captures this particular grid view model and ignores the command
                // parameter.
                contextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.Wizard_GroundControlPoints_UseAsGroundControlPoint, "", "UseControlPointCommand", new DelegateCommand(o => SetGroundControlPointKind(imageObservationGridViewModel, GroundControlPointKind.GroundControlPoint)))));
            }

            if (imageObservationGridViewModel.SelectedGroundControlPointKind != GroundControlPointKind.VerificationGroundControlPoint)
            {
                contextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.Wizard_GroundControlPoints_UseAsVerificationGroundControlPoint, "", "UseVerificationGroundControlPointCommand", new DelegateCommand(o => SetGroundControlPointKind(imageObservationGridViewModel, GroundControlPointKind.VerificationGroundControlPoint)))));
            }

            if (imageObservationGridViewModel.SelectedGroundControlPointKind != GroundControlPointKind.None)
            {
                contextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.Wizard_Georeferencing_Calculation_DoNotUse, "", "CancelPointMeasurementCommand", new DelegateCommand(o => SetGroundControlPointKind(imageObservationGridViewModel, GroundControlPointKind.None)))));
            }

            return contextMenuItems;
        }

        /// <summary>
        /// Walks the hits in the given order and returns the first one that the derived class maps
        /// to an observation node, so the order of the hits decides which point wins.
        /// </summary>
        protected internal bool TryGetImageObservationGridViewModel([CanBeNull] IEnumerable<IIntersectionResult> intersectedItems, [CanBeNull] out ImageObservationGridViewModel imageObservationGridViewModel)
        {
            imageObservationGridViewModel = null;
            if (intersectedItems == null)
            {
                return false;
            }

            foreach (var item in intersectedItems)
            {
                var vm = GetImageObservationNodeViewModel(item);
                if (vm != null)
                {
                    imageObservationGridViewModel = vm.Value;
                    return true;
                }
            }

            return false;
        }

        protected internal void UpdateShapes()
        {
            // Shapes exist only after the host has raised ShapesLoaded, so earlier calls (for
            // example from the constructor) are dropped.
            if (!IsGraphicalViewLoaded)
            {
                return;
            }

            // Can't update if there is no control host
            IGraphicsControlHost controlHost = this.ControlHost;
            ShapeManager shapeManager = controlHost?.ShapeManager;
            if (shapeManager == null)
            {
                return;
            }

            // Only one refresh runs at a time. A call made while one is running is dropped, not
            // queued, so a change made during a refresh shows up only at the next call.
            if (cancelationTokenSource != null)
            {
                return;
            }

            // update scene
            cancelationTokenSource = new CancellationTokenSource();
            CancellationToken token = cancelationTokenSource.Token;

            // The work runs on a thread-pool thread. The same token is passed to Task.Run and
            // checked before the shape manager is touched, so a cancel from OnDeactivate can stop
            // it early.
            Task.Run(() =>
                     {
                         try
                         {
                             // Collects the entity reference of every image node; nodes without a
                             // reference are skipped, so they are neither shown nor hidden.
                             HashSet<IObjectReference> allImages = this.ImageGroupNodeViewModel.Children.OfType<ImageNodeViewModel>().Select(n => n.Value.ERef).WhereNotNull().ToHashSet();
                             HashSet<IObjectReference> visibleImages;
                             HashSet<IObjectReference> hiddenImages;
                             // DisplayNone hides every image, and DisplayAll shows every image.
                             // DisplayReprojected shows only the images that have a position or
                             // back-projection for the selected point, and it reuses allImages as
                             // the hidden set after removing the visible ones.
                             switch (this.SelectedGraphicalViewPointFilterMode.FilterMode)
                             {
                                 case ImagesFilterMode.DisplayNone:
                                     visibleImages = new HashSet<IObjectReference>();
                                     hiddenImages = allImages;
                                     break;
                                 case ImagesFilterMode.DisplayReprojected:
                                 {
                                     // If the selected node is not an observation node, the cast
                                     // yields null. HasBackProjectionPosition is then false for
                                     // every image, so every image is hidden.
                                     var selectedPoint = this.SelectedImageObservationNodeViewModel as NodeViewModel<ImageObservationGridViewModel>;
                                     visibleImages = this.ImageGroupNodeViewModel.Children.Where(n => HasBackProjectionPosition(n, selectedPoint)).OfType<ImageNodeViewModel>().Select(n => n.Value.ERef).WhereNotNull().ToHashSet();
                                     allImages.ExceptWith(visibleImages);
                                     hiddenImages = allImages;
                                     break;
                                 }
                                 case ImagesFilterMode.DisplayAll:
                                 default:
                                     visibleImages = allImages;
                                     hiddenImages = new HashSet<IObjectReference>();
                                     break;
                             }

                             // return immediately if a cancellation was requested
                             token.ThrowIfCancellationRequested();

                             // Visibility is applied before the shapes are updated, so the shape
                             // update runs against the current visible and hidden image sets.
                             this.ControlHost.ShapeManager.UpdateVisibility(visibleImages, hiddenImages);

                             // Every observation node in the point list is passed as a selected
                             // point, and nodes whose technical point is not Identifyable are
                             // dropped.
                             IEnumerable<Identifyable> selectedPoints = this.AvailableTechnicalPoints.OfType<NodeViewModel<ImageObservationGridViewModel>>().Select(c => c.Value.TechnicalPoint as Identifyable).WhereNotNull();
                             this.ControlHost.ShapeManager.UpdateShapes(null, selectedPoints, null);
                             // The selection is applied again after the shapes are rebuilt, so the
                             // selected observation stays highlighted.
                             this.UpdateShapesSelection();
                         }
                         catch (Exception ex)
                         {
                             // Every exception is logged and followed by a full host reload,
                             // including the cancellation exception thrown by
                             // ThrowIfCancellationRequested.
                             Logger.Error(ex);

                             // restore initial state
                             this.ControlHost.Reload(true);
                         }
                         finally
                         {
                             // Clearing the source here lets the next UpdateShapes call start a
                             // new refresh.
                             this.cancelationTokenSource = null;
                         }
                     },
                 token);
        }

        protected internal void UpdateShapesSelection()
        {
            // Clearing first and then appending leaves exactly the page's selected observation
            // node selected, with this view model recorded as the source.
            this.DocumentContext.SelectionManager.ClearSelection();
            this.DocumentContext.SelectionManager.AppendAndRemoveSelection(this, new[] { this.SelectedImageObservationNodeViewModel }, Enumerable.Empty<NodeViewModel>());
        }

        #endregion

        #region protected static members

        /// <summary>
        /// True when the image has an observation of the same technical point and either a measured
        /// position or, if that is NaN, a projected position. For example, measured NaN with
        /// projected (10, 20) gives true, and both NaN gives false.
        /// </summary>
        protected static bool HasBackProjectionPosition([CanBeNull] NodeViewModel imageNodeViewModel, [CanBeNull] NodeViewModel<ImageObservationGridViewModel> imageObservationNodeViewModel)
        {
            if (imageNodeViewModel == null || imageObservationNodeViewModel == null)
            {
                return false;
            }

            var imageObservationViewModel = imageNodeViewModel.Children.OfType<NodeViewModel<ImageObservationGridViewModel>>().FirstOrDefault(n => n.Value.TechnicalPoint.IsIdentical(imageObservationNodeViewModel.Value.TechnicalPoint));

            if (imageObservationViewModel == null)
            {
                return false;
            }

            if (imageObservationViewModel.Value.ImageObservation.Position.IsNaN)
            {
                return !imageObservationViewModel.Value.ProjectedPosition.IsNaN;
            }

            return true;
        }

        [NotNull]
        protected static string ValidateNumberOfMarkedControlPoints([NotNull] IEnumerable<NodeViewModel> nodeViewModels)
        {
            // Counts only points with at least two valid image observations and a kind other than
            // None, grouped by kind.
            List<IGrouping<GroundControlPointKind, NodeViewModel>> markedControlPoints = nodeViewModels.Where(x => x.ValueViewModel is ImageObservationGridViewModel viewModel && viewModel.CountValidImageObservations >= 2 && viewModel.SelectedGroundControlPointKind != GroundControlPointKind.None).GroupBy(x => ((ImageObservationGridViewModel)x.ValueViewModel).SelectedGroundControlPointKind).ToList();
            IGrouping<GroundControlPointKind, NodeViewModel> controlPoints = markedControlPoints.FirstOrDefault(x => x.Key == GroundControlPointKind.GroundControlPoint);
            int numberOfControlPoints = controlPoints?.Count() ?? 0;
            IGrouping<GroundControlPointKind, NodeViewModel> verificationPoints = markedControlPoints.FirstOrDefault(x => x.Key == GroundControlPointKind.VerificationGroundControlPoint);
            int numberOfVerificationPoints = verificationPoints?.Count() ?? 0;

            // Returns the warning when there are fewer than three control points, unless there are
            // no control points and at least one verification point. Traced: 0 and 0 gives the
            // warning, 0 control and 2 verification gives empty, 2 control gives the warning, and
            // 3 control gives empty.
            return numberOfControlPoints < 3 && (numberOfControlPoints != 0 || numberOfVerificationPoints <= 0) ? Resources.Wizard_GroundControlPoints_ToolTip_MinimumImagesMarkedForControlPoint : string.Empty;
        }

        #endregion

        #region Overrides of Screen

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            if (ImageGroupNodeViewModel == null)
            {
                return;
            }

            // The lists are recreated here because OnDeactivate sets them to null; collections
            // that still exist are reused and cleared.
            if (this.AvailableTechnicalPoints == null)
            {
                this.AvailableTechnicalPoints = new BindableCollection<NodeViewModel>();
            }

            if (this.AvailableImages == null)
            {
                this.AvailableImages = new BindableCollection<NodeViewModel>();
            }

            // Both lists are cleared and refilled through appenders scoped by the using block, so
            // the appenders are disposed once filling ends.
            using (var technicalPointsAppender = new BindableCollectionAppender<NodeViewModel>(this.AvailableTechnicalPoints))
            using (var imagesAppender = new BindableCollectionAppender<NodeViewModel>(this.AvailableImages))
            {
                technicalPointsAppender.Clear();
                imagesAppender.Clear();

                bool technicalPointsAdded = false;
                foreach (NodeViewModel<ImageGridViewModel> imageNode in this.ImageGroupNodeViewModel.Children.OfType<NodeViewModel<ImageGridViewModel>>())
                {
                    // Technical points come only from the first image node's children, so the
                    // point list reflects that image alone. The list is sorted with the natural
                    // comparer, so a name like P2 comes before P10.
                    if (!technicalPointsAdded)
                    {
                        technicalPointsAppender.AddRange(imageNode.Children.OrderBy(v => ((IBaseViewModel)v.ValueViewModel).Name, NaturalStringComparer.DefaultInstance));
                        technicalPointsAdded = true;
                    }

                    // Each image gets a new ImageNodeViewModel bound to the wizard context, so
                    // nodes from a previous activation are not reused.
                    imagesAppender.Add(new ImageNodeViewModel(imageNode.Value, this.GroundControlPointsWizardContext));
                }
            }

            // The handler gets a delegate instead of the host itself, so it always reads the
            // current ControlHost, including the one created below.
            this.viewModeHandler = new MarkPointsViewModeHandler(this, this.GetControlHost);
            // The graphical view starts in image-observation creation mode, which is one of the
            // three modes the handler lists.
            GraphicalViewModeManager manager = new GraphicalViewModeManager(this.viewModeHandler)
                                                   {
                                                       ActiveMode = GraphicalViewMode.CreateImageObservation
                                                   };

            // If the image group view model is null, no host is created, and any host from an
            // earlier activation is kept.
            if (this.ImageGroupViewModel != null && this.GraphicsControlFactory != null)
            {
                // The old host is unsubscribed before it is disposed, so its ShapesLoaded event no
                // longer reaches this page.
                if (this.ControlHost != null)
                {
                    this.ControlHost.ShapeManager.ShapesLoaded -= this.ShapeManager_Validating;
                    this.ControlHost.Dispose();
                }

                // The factory receives callbacks for the entities and the styled shape factory,
                // and calls them when it builds the scene.
                this.ControlHost = this.GraphicsControlFactory.Create(this.DocumentContext, this.GetEntities, manager, this.GetStyledShapeFactory);
                this.ControlHost.ShapeManager.ShapesLoaded += this.ShapeManager_Validating;
            }

            // Raised even when no new host was created, so the view re-reads ControlHost on every
            // activation.
            this.NotifyOfPropertyChange("ControlHost");
        }

        /// <summary>
        /// Called when deactivating.
        /// </summary>
        /// <param name="close">
        /// Inidicates whether this instance will be closed.
        /// </param>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            // Emptying and nulling the lists releases the node view models; the next OnActivate
            // rebuilds them.
            if (this.AvailableTechnicalPoints != null)
            {
                this.AvailableTechnicalPoints.Clear();
                this.AvailableTechnicalPoints = null;
            }

            if (this.AvailableImages != null)
            {
                this.AvailableImages.Clear();
                this.AvailableImages = null;
            }

            // clean up contained scene, all caches that are not needed anymore
            IGraphicsControlHost controlHost = ControlHost;
            ShapeManager shapeManager = controlHost?.ShapeManager;
            // Only highlighting is cleared here; the host and its shapes stay alive unless the
            // page is closing.
            shapeManager?.ClearHighlighting();

            // terminate refresh task if requested
            var cancellationTokenSource = this.cancelationTokenSource;
            // Cancels a running refresh. The task stops only if it has not yet passed its
            // cancellation check.
            cancellationTokenSource?.Cancel();

            // On a plain deactivation the host is kept, and OnActivate disposes and replaces it
            // later; on close it is disposed here.
            if (close && this.ControlHost != null)
            {
                this.ControlHost.Dispose();
                this.ControlHost = null;
            }
        }

        /// <summary>
        /// Sets the point as ground control point.
        /// </summary>
        /// <param name="imageObservationGridViewModel"> The image observation grid view model.</param>
        /// <param name="groundControlPointKind"> The kind of the control point.</param>
        private static void SetGroundControlPointKind(object imageObservationGridViewModel, GroundControlPointKind groundControlPointKind)
        {
            // The argument is typed as object, so a value of another type throws at the cast
            // below.
            if (imageObservationGridViewModel == null)
            {
                return;
            }

            ((ImageObservationGridViewModel)imageObservationGridViewModel).SelectedGroundControlPointKind = groundControlPointKind;
        }

        [CanBeNull]
        private IList<NodeViewModel<ContextMenuItemViewModel>> GetCustomContextMenu([CanBeNull] IEnumerable<IIntersectionResult> intersectedItems)
        {
            // Used by the view mode handler's right-click menu; a click that hits no observation
            // yields null.
            if (TryGetImageObservationGridViewModel(intersectedItems, out var imageObservationGridViewModel))
            {
                return GetCustomContextMenu(imageObservationGridViewModel);
            }

            return null;
        }

        private void Update(object s)
        {
            // Ignores the command parameter and starts a shape refresh.
            this.UpdateShapes();
        }

        [CanBeNull]
        private IGraphicsControlHost GetControlHost()
        {
            return ControlHost;
        }

        [NotNull]
        private IEnumerable<IEntity> GetEntities()
        {
            return GroundControlPointsWizardContext.GetEntities();
        }

        /// <summary>
        /// Gets the styled shape factory.
        /// </summary>
        [NotNull]
        private StyledShapeFactory GetStyledShapeFactory([NotNull] ShapeManager s)
        {
            // The lambda reads DrawTransformation on each use, so shapes follow the current
            // transform. This needs a non-null ImageGroupViewModel, which OnActivate checks before
            // it creates a host.
            return new GroundControlWizardStyledShapeFactory(s.Context, () => s.DrawTransformation, this.ImageGroupViewModel.MvsApplication);
        }

        private void ShapeManager_Validating(object s, ShapesLoadedEventArgs e)
        {
            // The first ShapesLoaded event enables refreshes, and the refresh that follows applies
            // the current filter and selection.
            IsGraphicalViewLoaded = true;
            UpdateShapes();
        }

        #endregion

        #region Implementation of interfaces

        /// <summary>
        /// Provided by derived pages; the reprojected filter, selection syncing and
        /// UpdateShapesSelection all read it.
        /// </summary>
        public abstract NodeViewModel SelectedImageObservationNodeViewModel { get; set; }

        /// <inheritdoc/>
        public abstract IEnumerable<ValidationRuleContainer> GetValidationRules();

        public abstract void OnImageObservationPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs);

        /// <summary>
        /// Returns null for hits that are not observations, which makes
        /// TryGetImageObservationGridViewModel move on to the next hit.
        /// </summary>
        protected internal abstract NodeViewModel<ImageObservationGridViewModel> GetImageObservationNodeViewModel(IIntersectionResult intersectionResult);

        /// <summary>
        /// Returning true lets the handler select the picked item's reference after clearing the
        /// selection.
        /// </summary>
        protected internal abstract bool OnPickItem(IIntersectionResult intersectionResult);

        #endregion

        #region nested types

        /// <summary>
        /// Orders image grid view models by straight-line distance from their LocalGridPosition to
        /// a fixed position. For example, from (0, 0), an image at (3, 4) has distance 5 and comes
        /// before one at (6, 8), which has distance 10.
        /// </summary>
        protected internal sealed class DistanceToPositionComparer : IComparer<IBaseViewModel>
        {
            [NotNull]
            private readonly IPosition m_Position;

            /// <summary>
            /// Creates a new instance of the <see cref="DistanceToPositionComparer" /> class.
            /// </summary>
            /// <param name="position">
            /// The position.
            /// </param>
            public DistanceToPositionComparer([NotNull] IPosition position)
            {
                this.m_Position = position;
            }

            [NotNull]
            private IPosition Position
            {
                get { return this.m_Position; }
            }

            #region IComparer<IBaseViewModel> Members

            public int Compare(IBaseViewModel x, IBaseViewModel y)
            {
                var imageGridViewModelX = x as ImageGridViewModel;
                var imageGridViewModelY = y as ImageGridViewModel;

                IPosition xPoint = imageGridViewModelX?.LocalGridPosition;
                IPosition yPoint = imageGridViewModelY?.LocalGridPosition;

                // Any missing position gives NaN deltas, which makes the distance NaN and sends
                // the comparison to the name fallback.
                double xDeltaX = xPoint != null && Position != null ? Position.X - xPoint.X : double.NaN;
                double xDeltaY = xPoint != null && Position != null ? Position.Y - xPoint.Y : double.NaN;
                double yDeltaX = yPoint != null && Position != null ? Position.X - yPoint.X : double.NaN;
                double yDeltaY = yPoint != null && Position != null ? Position.Y - yPoint.Y : double.NaN;

                var diff = System.Math.Sqrt(xDeltaX * xDeltaX + xDeltaY * xDeltaY);
                var diff1 = System.Math.Sqrt(yDeltaX * yDeltaX + yDeltaY * yDeltaY);
                if (double.IsNaN(diff) || double.IsNaN(diff1))
                {
                    // When either distance is NaN (a non-image item or a missing position), the
                    // items are compared by name using natural string order.
                    return NaturalStringComparer.DefaultInstance.Compare(imageGridViewModelX?.Name, imageGridViewModelY?.Name);
                }

                return diff.CompareTo(diff1);
            }

            #endregion
        }

        /// <summary>
        /// Sets up the graphical view for marking: rotation, pick preview, a right-click menu, a
        /// selection tolerance of 10, and three view modes, with picks and menus forwarded to the
        /// owning page.
        /// </summary>
        protected internal sealed class MarkPointsViewModeHandler : ViewModeHandler
        {
            [NotNull]
            private readonly Func<IGraphicsControlHost> m_GraphicsHost;

            [NotNull]
            private readonly ICollection<GraphicalViewMode> m_ViewModes;

            [NotNull]
            private readonly WizardPageMarkPointsBaseViewModel m_Context;

            public MarkPointsViewModeHandler([NotNull] WizardPageMarkPointsBaseViewModel context, [NotNull] Func<IGraphicsControlHost> graphicsHost)
            {
                // The three modes this handler supports; the mode manager built in OnActivate
                // starts in CreateImageObservation.
                this.m_ViewModes = new[]
                                       {
                                           GraphicalViewMode.None,
                                           GraphicalViewMode.Details,
                                           GraphicalViewMode.CreateImageObservation
                                       };
                this.m_Context = context;
                this.m_GraphicsHost = graphicsHost;
            }

            #region Overrides

            public override Boolean CanRotate
            {
                get { return true; }
            }

            [NotNull]
            public Func<IGraphicsControlHost> GraphicsHost
            {
                get { return this.m_GraphicsHost; }
            }

            public override bool NeedsPickPreview
            {
                get { return true; }
            }

            /// <summary>
            /// Gets the right click behavior.
            /// </summary>
            /// <value>The right click behavior.</value>
            public override ViewModeRightClickBehavior RightClickBehavior
            {
                get { return ViewModeRightClickBehavior.Menu; }
            }

            public override float SelectionTolerance
            {
                get { return 10; }
            }

            [NotNull]
            public override ICollection<GraphicalViewMode> ViewModes
            {
                get { return this.m_ViewModes; }
            }

            private WizardPageMarkPointsBaseViewModel Context
            {
                get { return this.m_Context; }
            }

            public override NodeViewModel<ContextMenuItemViewModel> GetCustomContextMenu(Ray3 position, IEnumerable<IIntersectionResult> intersectedItems)
            {
                // The root item has no command and only groups the children added below.
                var menuItems = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Wizard_GroundControlPoints_GraphicalViewer_ContextMenu", "Wizard_GroundControlPoints_GraphicalViewer_ContextMenu", (System.Windows.Input.ICommand)null));
                IList<NodeViewModel<ContextMenuItemViewModel>> customMenuItems = this.Context.GetCustomContextMenu(intersectedItems);
                // Point-kind items replace Zoom All; the Zoom All item appears only when the click
                // hit no observation that offers items.
                if (customMenuItems != null && customMenuItems.Count > 0)
                {
                    menuItems.Children.AddRange(customMenuItems);
                }
                else
                {
                    menuItems.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Resources.Wizard_GroundControlPoints_ZoomAll, "", "ZoomAllCommand", new DelegateCommand(this.ZoomAll))));
                }

                return menuItems;
            }

            private void ZoomAll([CanBeNull] object o)
            {
                // Calls the host delegate at click time, so the camera reset acts on the current
                // host.
                this.GraphicsHost().ResetCamera();
            }

            /// <inheritdoc/>
            public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
            {
                // Clears the selection on every pick, including a click that hits nothing. The
                // hit's reference is selected only when the page's OnPickItem accepts it.
                this.Context.DocumentContext.SelectionManager.ClearSelection();

                if (item != null)
                {
                    if (this.Context.OnPickItem(item) && item.Reference != null)
                    {
                        this.Context.DocumentContext.SelectionManager.Select(this, new List<SelectedItem> { new SelectedItem(item.Reference) });
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Orders image nodes by the length of the reprojection error for one technical point. For
        /// example, an image whose error has length 5 sorts after one whose error has length 1.
        /// </summary>
        protected internal sealed class ReprojectionErrorComparer : IComparer<NodeViewModel>
        {
            [NotNull]
            private readonly ITechnicalPoint m_TechnicalPoint;

            /// <summary>
            /// Creates a new instance of the <see cref="ReprojectionErrorComparer"/> class.
            /// </summary>
            /// <param name="technicalPoint">
            /// The technical point.
            /// </param>
            public ReprojectionErrorComparer([NotNull] ITechnicalPoint technicalPoint)
            {
                this.m_TechnicalPoint = technicalPoint;
            }

            [NotNull]
            private ITechnicalPoint TechnicalPoint
            {
                get { return this.m_TechnicalPoint; }
            }

            #region IComparer<NodeViewModel> Members

            public int Compare(NodeViewModel x, NodeViewModel y)
            {
                // Finds the observation of the same technical point among each image's children; a
                // null node or a missing observation yields null.
                var xValue = x?.Children.OfType<NodeViewModel<ImageObservationGridViewModel>>().FirstOrDefault(n => n.Value.TechnicalPoint.IsIdentical(this.TechnicalPoint));
                var yValue = y?.Children.OfType<NodeViewModel<ImageObservationGridViewModel>>().FirstOrDefault(n => n.Value.TechnicalPoint.IsIdentical(this.TechnicalPoint));

                Vector2D xDiff = xValue?.Value.ImageObservation?.ReprojectionError ?? Vector2D.NaN;
                // A missing observation or error falls back to Vector2D.NaN.
                Vector2D yDiff = yValue?.Value.ImageObservation?.ReprojectionError ?? Vector2D.NaN;

                var xL = xDiff.Length();
                var yL = yDiff.Length();

                // If a length is NaN, double.CompareTo ranks it below every number, so such images
                // come first in ascending order.
                return xL.CompareTo(yL);
            }

            #endregion
        }

        #endregion
    }
}
