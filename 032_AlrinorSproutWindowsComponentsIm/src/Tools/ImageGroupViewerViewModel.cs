/*
 * Shows the images of the active image group in up to four station viewer slots, laid out as one,
 * two or four panes, together with a grid of the group's stereo pairs and an image filter
 * selector. Setting ActiveImageGroup releases the old group's forward intersection and remote
 * point, clears the reprojection cache, rebuilds the filter selector, the station slots and the
 * stereo pair list, and then fetches the new group's intersection and remote point from the
 * Coordinator. Station slots can only be laid out once OnViewAttached has found the pane templates
 * in the view's resources. Project activation and deactivation messages attach and detach the
 * document context. Coordinator updates decide whether a newly active stereo pair is shown or the
 * existing stations are only refreshed. ProjectPoint computes pixel positions of 3D points off the
 * UI thread and keeps the results in a cache shared under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Imaging.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
    public sealed partial class ImageGroupViewerViewModel : Conductor<ImageStationViewerViewModel>.Collection.AllActive, IHandle<ProjectPostActivatedEventArgs>, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>, IHandle<ProjectDeactivatingEventArgs>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Cache of projected pixels keyed by 3D point, each entry mapping an image to its pixel or
        /// to NaN when projection failed. ProjectPoint fills it on a thread-pool thread, so every
        /// access locks on this object. It is emptied whenever the active group changes or the
        /// project deactivates, because the cached pixels come from that group's forward
        /// intersection.
        /// </summary>
        private readonly Point3KdTree<EntityDictionary<IImage, Vector2D>> pointsReprojectionResults;
        private readonly ISettingGovernor<UserSettings> settingsGovernor;
        private readonly UserSettings settings;
        private readonly ViewSettingsCache viewSettingsCache;
        /// <summary>
        /// Gates OnSelectionChanged. It is false while LoadStereoPairs rebuilds the grid, so
        /// selection events raised by clearing and refilling the collection are not pushed into the
        /// document context.
        /// </summary>
        private bool canForwardSelectionChanged;
        private object content;
        private ImageStationViewerViewModel firstStation;
        private ImageStationViewerViewModel fourthStation;
        private ImageGroup imageGroup;
        /// <summary>
        /// Group the slots were last built for. LoadStations compares it with imageGroup to decide
        /// whether existing station view models can be kept or must all be replaced.
        /// </summary>
        private IImageGroup lastImageGroup;
        /// <summary>
        /// When the coordinator's active stereo pair has one of these technical points,
        /// OnViewModelUpdated skips showing that pair and only refreshes the stations.
        /// </summary>
        private EntitySet<TechnicalPoint> lastCreatedTechnicalPoints;
        /// <summary>
        /// Stereo pair shown last. GetAvailableStationViewModel gives its observations first claim
        /// on empty slots, and OnViewModelUpdated compares its technical point to avoid showing the
        /// same pair again.
        /// </summary>
        private IStereoPair lastStereoPair;
        private double magnifierRadius;
        private double magnifierZoomLevel;
        private RemotePoint remotePoint;
        private ImageStationViewerViewModel secondStation;
        private ImageFilterKind selectedImageFilterKind;
        private ImageStationViewerViewModel thirdStation;
        private bool useInvertedColorsMagnifier;
        private ImageGroupViewerWindowArrangement windowArrangement;
        private bool useMagnifier;
        /// <summary>
        /// Lazy singleton, created on first access to Instance.
        /// </summary>
        private static readonly Lazy<ImageGroupViewerViewModel> InstanceField = new(() => new ImageGroupViewerViewModel());
        private EnumViewModel imageFilterViewModel;
        private List<IImageStation> stations;
        private readonly BindableCollection<NodeViewModel<StereoPairGridViewModel>> stereoPairs;
        private EnumViewModel windowArrangementViewModel;

        /// <summary>
        /// Forward intersection the Coordinator supplies for the active group; while it is null,
        /// ProjectPoint returns NaN for every point.
        /// </summary>
        private ForwardIntersection forwardIntersection;

        /// <summary>
        /// Data templates resolved from the view's resources in OnViewAttached; LoadStations
        /// assigns one of them to Content according to the arrangement. While oneStation is null,
        /// LoadStations does not lay out any slots.
        /// </summary>
        private object oneStation;
        private object twoStations;
        private object fourStations;

        public static ImageGroupViewerViewModel Instance => InstanceField.Value;

        /// <summary>
        /// Reads the dock pane manager's visibility for the viewer's pane key; only a result equal
        /// to true counts as visible.
        /// </summary>
        public static bool IsVisible
        {
            get 
            { 
                return DockPaneManagerProvider.Instance.IsVisible(DockPaneKeys.ImageGroupViewerPaneKey) == true;
            }
        }

        public ImageGroup ActiveImageGroup
        {
            get { return imageGroup; }
            set
            {
                // Reassigning the same group is a no-op, so nothing is released, reloaded or
                // raised.
                if (imageGroup == value)
                {
                    return;
                }

                if (imageGroup is not null)
                {
                    // The old group's forward intersection and remote point are released only if
                    // they were obtained, and this happens before imageGroup is replaced so the
                    // release uses the group they came from.
                    if (forwardIntersection is not null)
                    {
                        Coordinator.ReleaseForwardIntersection(imageGroup);
                    }

                    if(this.remotePoint is not null)
                    {
                        Coordinator.ReleaseRemotePoint(imageGroup);
                    }
                }

                this.imageGroup = value;

                // Locked because ProjectPoint may be filling the tree on a worker thread at the
                // same moment.
                lock (pointsReprojectionResults)
                {
                    pointsReprojectionResults.Clear();
                }

                // The filter selector, station slots and stereo pair list are rebuilt for the new
                // group before the Coordinator is told about it.
                this.LoadContent();

                Coordinator.ActiveImageGroup = imageGroup;

                // Only a non-null group gets a new intersection and remote point; these are the
                // objects the release block above frees on the next change.
                if (imageGroup is not null)
                {
                    this.forwardIntersection = Coordinator.GetForwardIntersection(imageGroup);

                    remotePoint = Coordinator.GetRemotePoint(imageGroup);
                }

                // Listeners are notified only after the Coordinator and all content reflect the
                // new group.
                NotifyOfPropertyChange(nameof(ActiveImageGroup));

                ActiveImageGroupChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public GridLength AvailableStereoPairsTableRowHeight
        {
            // The grid row collapses to zero height while the table is hidden, but the cached
            // height is kept, so showing the table again restores the previous size.
            get
            {
                if (!ShowAvailableStereoPairsTable)
                {
                    return new GridLength(0d);
                }

                return new GridLength(viewSettingsCache.RowHeight);
            }
            set
            {
                // AlmostEqual avoids storing and notifying on tiny floating-point differences, for
                // example while a splitter is dragged. Only the numeric part of the GridLength is
                // stored and its unit type is dropped.
                if (MathPrecision.AlmostEqual(viewSettingsCache.RowHeight, value.Value))
                {
                    return;
                }

                viewSettingsCache.RowHeight = value.Value;

                NotifyOfPropertyChange(nameof(AvailableStereoPairsTableRowHeight));
            }
        }

        internal IImageObservationCoordinator Coordinator { get; private set; }

        public bool CanFilterByBackProjection
        {
            // True only when the document has a perspective, the active stereo pair's technical
            // point has XYZ coordinates, and that point has a local grid position in the
            // perspective. Any missing link along the null-conditional chain gives false.
            get
            {
                if (this.DocumentContext?.Perspective is null)
                {
                    return false;
                }

                var technicalPoint = Coordinator?.ActiveStereoPair?.TechnicalPoint;

                if (technicalPoint is null || !technicalPoint.HasXYZ())
                {
                    return false;
                }

                return ExtendedTechnicalPoint.HasLocalGridPosition(Coordinator.ActiveStereoPair.TechnicalPoint, this.DocumentContext.Perspective);
            }
        }

        /// <summary>
        /// The Observation filter is enabled under exactly the same condition as the Reprojection
        /// filter.
        /// </summary>
        public bool CanFilterByUsedInComputation => this.CanFilterByBackProjection;

        public event EventHandler ActiveImageGroupChanged;

        public object Content
        {
            get => content;
            set
            {
                // HasContent is derived from content, so both properties are notified together.
                if (Equals(content, value))
                {
                    return;
                }

                content = value;
                this.NotifyOfPropertyChange(nameof(Content));
                this.NotifyOfPropertyChange(nameof(HasContent));
            }
        }

        /// <summary>
        /// The four slot properties are filled in this order by LoadStations. ShowImage and
        /// ShowStereoPair also use them in this order when they pick a slot.
        /// </summary>
        public ImageStationViewerViewModel FirstStation
        {
            get => firstStation;
            set
            {
                if (firstStation == value)
                {
                    return;
                }

                firstStation = value;

                NotifyOfPropertyChange(nameof(FirstStation));
            }
        }

        public ImageStationViewerViewModel FourthStation
        {
            get => fourthStation;
            set
            {
                if (fourthStation == value)
                {
                    return;
                }

                fourthStation = value;

                NotifyOfPropertyChange(nameof(FourthStation));
            }
        }

        public bool HasContent => content is not null;

        public EnumViewModel ImageFilterViewModel
        {
            get => imageFilterViewModel;
            private set => imageFilterViewModel = value;
        }

        public bool IsFourStations
        {
            // Getter and setter work like a radio button. A false value while the layout is
            // already Quarter reassigns Quarter, which WindowArrangement ignores through its
            // equality check, so only true values change the layout.
            get => windowArrangement == ImageGroupViewerWindowArrangement.Quarter;
            set
            {
                if (value == (windowArrangement == ImageGroupViewerWindowArrangement.Quarter))
                {
                    return;
                }

                this.WindowArrangement = ImageGroupViewerWindowArrangement.Quarter;
            }
        }

        public bool IsOneStation
        {
            get => windowArrangement == ImageGroupViewerWindowArrangement.SingleWindow;
            set
            {
                if (value == (windowArrangement == ImageGroupViewerWindowArrangement.SingleWindow))
                {
                    return;
                }

                this.WindowArrangement = ImageGroupViewerWindowArrangement.SingleWindow;
            }
        }

        public bool IsTwoStations
        {
            get => windowArrangement == ImageGroupViewerWindowArrangement.SplitVertically;
            set
            {
                if (value == (windowArrangement == ImageGroupViewerWindowArrangement.SplitVertically))
                {
                    return;
                }

                this.WindowArrangement = ImageGroupViewerWindowArrangement.SplitVertically;
            }
        }

        public double MagnifierRadius
        {
            get => magnifierRadius;
            set
            {
                // The magnifier radius and zoom setters both compare with AlmostEqual, so
                // near-identical values raise no change notification.
                if (MathPrecision.AlmostEqual(magnifierRadius, value))
                {
                    return;
                }

                magnifierRadius = value;

                this.NotifyOfPropertyChange(nameof(MagnifierRadius));
            }
        }

        public double MagnifierZoomLevel
        {
            get => magnifierZoomLevel;
            set
            {
                if (MathPrecision.AlmostEqual(magnifierZoomLevel, value))
                {
                    return;
                }

                magnifierZoomLevel = value;

                this.NotifyOfPropertyChange(nameof(MagnifierZoomLevel));
            }
        }

        public ImageStationViewerViewModel SecondStation
        {
            get => secondStation;
            set
            {
                if (secondStation == value)
                {
                    return;
                }

                secondStation = value;

                NotifyOfPropertyChange(nameof(SecondStation));
            }
        }

        public ImageFilterKind SelectedImageFilterKind
        {
            get => selectedImageFilterKind;
            set
            {
                if (selectedImageFilterKind == value)
                {
                    return;
                }

                selectedImageFilterKind = value;

                // The enum view model mirrors the selection so its own display stays in step when
                // the kind is set from code.
                if(ImageFilterViewModel is not null)
                {
                    ImageFilterViewModel.Value = value;
                }

                // Each station re-evaluates its image status against the new filter kind.
                foreach(var stationViewerViewModel in Items)
                {
                    stationViewerViewModel.RefreshImagesStatus();
                }

                NotifyOfPropertyChange(nameof(SelectedImageFilterKind));
            }
        }

        public bool ShowAvailableStereoPairsTable
        {
            get { return viewSettingsCache.ShowDetail; }
            set
            {
                if (viewSettingsCache.ShowDetail == value)
                {
                    return;
                }

                // The visibility flag lives in the view settings cache next to the row height.
                // Both the row height and the tooltip are derived from it, so they are notified as
                // well.
                viewSettingsCache.ShowDetail = value;

                NotifyOfPropertyChange(nameof(ShowAvailableStereoPairsTable));

                NotifyOfPropertyChange(nameof(AvailableStereoPairsTableRowHeight));

                this.NotifyOfPropertyChange(nameof(ShowAvailableStereoPairsTableTooltip));
            }
        }

        public string ShowAvailableStereoPairsTableTooltip =>
                ShowAvailableStereoPairsTable
                    ? Properties.Resources.ImageGroupViewer_ClosePointTable
                    : Properties.Resources.ImageGroupViewer_OpenPointTable;

        public List<IImageStation> Stations
        {
            get => stations;
            set => stations = value;
        }

        public BindableCollection<NodeViewModel<StereoPairGridViewModel>> StereoPairs => stereoPairs;
        public ImageStationViewerViewModel ThirdStation
        {
            get => thirdStation;
            set
            {
                if (thirdStation == value)
                {
                    return;
                }

                thirdStation = value;

                NotifyOfPropertyChange(nameof(ThirdStation));
            }
        }

        public bool UseInvertedColorsMagnifier
        {
            get => useInvertedColorsMagnifier;
            set
            {
                if (useInvertedColorsMagnifier == value)
                {
                    return;
                }

                useInvertedColorsMagnifier = value;

                NotifyOfPropertyChange(nameof(UseInvertedColorsMagnifier));
            }
        }

        public bool UseMagnifier
        {
            get => useMagnifier;
            set
            {
                if (useMagnifier == value)
                {
                    return;
                }

                useMagnifier = value;

                NotifyOfPropertyChange(nameof(UseMagnifier));
            }
        }

        /// <summary>
        /// Order matters here: the selector view model is updated, the choice is stored in user
        /// settings when they are loaded, the slots are relaid out, and then the three boolean
        /// views are notified.
        /// </summary>
        public ImageGroupViewerWindowArrangement WindowArrangement
        {
            get => windowArrangement;
            set
            {
                if (Equals(windowArrangement, value))
                {
                    return;
                }

                windowArrangement = value;

                // WindowArrangementViewModel is dereferenced without a null check, so it has to
                // exist before the arrangement first changes.
                WindowArrangementViewModel.Value = value;

                if (settings is not null)
                {
                    settings.ImageGroupViewerWindowArrangement = windowArrangement;
                    settingsGovernor.Update(settings);
                }

                // LoadStations keeps the existing slot view models when the group is unchanged and
                // only fills or clears slots to match the new count.
                LoadStations();

                NotifyOfPropertyChange(nameof(IsOneStation));
                NotifyOfPropertyChange(nameof(IsTwoStations));
                NotifyOfPropertyChange(nameof(IsFourStations));
            }
        }

        public EnumViewModel WindowArrangementViewModel
        {
            get => windowArrangementViewModel;
            private set => windowArrangementViewModel = value;
        }

        internal IDocumentContext DocumentContext { get; set; }

        private IDocumentContextManager DocumentContextManager { get; set; }

        /// <summary>
        /// Unsubscribes from the old document's unit settings aggregator before the context
        /// reference is dropped, then forgets the remembered pair, group and created points and
        /// empties the projection cache.
        /// </summary>
        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            var documentContext = DocumentContext;
            if (documentContext != null)
            {
                documentContext.UnitSettings.EventAggregator.Unsubscribe(this);
            }

            DocumentContext = null;
            lastCreatedTechnicalPoints = null;
            lastStereoPair = null;
            lastImageGroup = null;

            lock (pointsReprojectionResults)
            {
                pointsReprojectionResults.Clear();
            }

            // Hide is queued to the UI thread rather than run inline inside the message handler.
            Execute.BeginOnUIThread(Hide);
        }

        /// <summary>
        /// Resolves the document context of the newly activated project and subscribes to its unit
        /// settings aggregator. The deactivation handler undoes this subscription.
        /// </summary>
        void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
        {
            DocumentContext = DocumentContextManager.GetProjectDocumentContext(message.Project);

            var documentContext = DocumentContext;
            if (documentContext != null)
            {
                documentContext.UnitSettings.EventAggregator.Subscribe(this);
            }
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(object sender, ISettingsChangedEventArgs<UnitSettings> message)
        {
            // Unit setting changes are acted on only in edit mode; each station then recomputes
            // its pick locations.
            if (!Coordinator.IsEditMode)
            {
                return;
            }

            foreach (var stationViewerViewModel in Items)
            {
                stationViewerViewModel.RefreshPickLocations();
            }
        }

        /// <summary>
        /// True when the projection returns a pixel that is not NaN. It goes through ProjectPoint,
        /// so the result is cached, and a later ProjectPoint call for the same point and image does
        /// not project again.
        /// </summary>
        internal async Task<bool> CanProjectPoint(ITechnicalPoint technicalPoint, IImage image)
        {
            return (await this.ProjectPoint(technicalPoint, image)).IsNaN is false;
        }

        /// <summary>
        /// False when the Coordinator has no active group view model or that group has no stereo
        /// pair application. Otherwise the viewer's group and the Coordinator's group are compared
        /// by their IdNoThrow strings.
        /// </summary>
        internal bool IsViewModelActive()
        {
            if (Coordinator.ActiveImageGroupViewModel is null)
            {
                return false;
            }

            if (Coordinator.ActiveImageGroupViewModel.StereoPairApplication is null)
            {
                return false;
            }

            return string.Equals(ActiveImageGroup.IdNoThrow(), Coordinator.ActiveImageGroupViewModel.IdNoThrow());
        }

        internal async Task<Vector2D> ProjectPoint(ITechnicalPoint technicalPoint, IImage image)
        {
            // NaN is the result for every case that cannot be projected: no forward intersection,
            // a point without XYZ coordinates, or no image.
            var projectedPixel = Vector2D.NaN;

            if (this.forwardIntersection is null)
            {
                return projectedPixel;
            }

            if (!technicalPoint.HasXYZ())
            {
                return projectedPixel;
            }

            if (image is null)
            {
                return projectedPixel;
            }

            // The projection runs on the thread pool while holding the cache lock, so concurrent
            // calls are handled one at a time. The technical point must also implement IPoint3 and
            // IGroupable, because both casts are unchecked.
            await Task.Run(() =>
            {
                lock (this.pointsReprojectionResults)
                {
                    IDictionary<IImage, Vector2D> projectedPixelsByImage = this.pointsReprojectionResults
                        .GetOrAdd((IPoint3)technicalPoint, _ => new EntityDictionary<IImage, Vector2D>());

                    // A failed projection is cached as NaN and is not retried until the cache is
                    // cleared. For example, the first call for point P and image A runs
                    // TryProjectPoint, a second call for P and A returns the cached pixel, and a
                    // call for P and B projects only for B.
                    projectedPixel = projectedPixelsByImage.GetOrAdd(
                        image,
                        key => this.forwardIntersection.TryProjectPoint(key, ((IGroupable)technicalPoint).DataSource, technicalPoint.Position, out var pixel)
                                   ? pixel
                                   : Vector2D.NaN);
                }
            });

            return projectedPixel;
        }

        /// <summary>
        /// Looks up the three pane templates in the attached view. FindResource throws if a key is
        /// missing, so the view has to define all three.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            var element = (FrameworkElement)view;
            oneStation = element.FindResource("OneStationTemplate");
            twoStations = element.FindResource("TwoStationsTemplate");
            fourStations = element.FindResource("FourStationsTemplate");
        }

        /// <summary>
        /// Every ImageFilterKind except the enum's default value is offered in the selector; any
        /// other argument type is hidden.
        /// </summary>
        private static bool ImageFilterKindDisplayPredicate(object arg)
        {
            if (arg is not ImageFilterKind imageFilterKind)
            {
                return false;
            }

            return imageFilterKind != default;
        }

        /// <summary>
        /// Reprojection and Observation have their own image keys, and every other kind maps to
        /// "None". A non-ImageFilterKind argument yields null.
        /// </summary>
        private static string ImageFilterKindImageKeySelector(object arg)
        {
            if (arg is not ImageFilterKind imageFilterKind)
            {
                return null;
            }

            if (imageFilterKind == ImageFilterKind.Reprojection)
            {
                return "Reprojection";
            }

            if (imageFilterKind == ImageFilterKind.Observation)
            {
                return "Observation";
            }

            return "None";
        }

        /// <summary>
        /// Uses the same three-way split as the image key selector, but returns localized tooltip
        /// texts.
        /// </summary>
        private static string ImageFilterKindToolTipSelector(object arg)
        {
            if (arg is not ImageFilterKind imageFilterKind)
            {
                return null;
            }

            if (imageFilterKind == ImageFilterKind.Reprojection)
            {
                return Properties.Resources.ImageFilterKind_Reprojection;
            }

            if (imageFilterKind == ImageFilterKind.Observation)
            {
                return Properties.Resources.ImageFilterKind_Observation;
            }

            return Properties.Resources.ImageFilterKind_None;
        }

        /// <summary>
        /// Each known arrangement maps to an image key. An unknown enum value throws, while an
        /// argument of another type yields null.
        /// </summary>
        private static string WindowArrangementImageKeySelector(object arg)
        {
            if (arg is not ImageGroupViewerWindowArrangement windowArrangement)
            {
                return null;
            }

            switch (windowArrangement)
            {
                case ImageGroupViewerWindowArrangement.Quarter:
                    return "FourStations";
                case ImageGroupViewerWindowArrangement.SplitVertically:
                    return "TwoStations";
                case ImageGroupViewerWindowArrangement.SingleWindow:
                    return "OneStation";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns localized screen tips for the same three arrangements; an unknown value throws
        /// here as well.
        /// </summary>
        private static string WindowArrangementToolTipSelector(object arg)
        {
            if (arg is not ImageGroupViewerWindowArrangement windowArrangement)
            {
                return null;
            }

            switch (windowArrangement)
            {
                case ImageGroupViewerWindowArrangement.Quarter:
                    return Properties.Resources.ImageGroupView_Quarter_ScreenTip;
                case ImageGroupViewerWindowArrangement.SplitVertically:
                    return Properties.Resources.ImageGroupView_SplitVertically_ScreenTip;
                case ImageGroupViewerWindowArrangement.SingleWindow:
                    return Properties.Resources.ImageGroupView_Single_ScreenTip;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Picks what an empty slot shows, judged against the slots already filled. With no active
        /// group, an empty viewer with index 0 is returned.
        /// </summary>
        private ImageStationViewerViewModel GetAvailableStationViewModel()
        {
            if (imageGroup is null)
            {
                return new ImageStationViewerViewModel(this, null, 0);
            }

            var availableStations = new List<ImageStationViewerViewModel>()
                                        {
                                            FirstStation,
                                            SecondStation,
                                            ThirdStation,
                                            FourthStation
                                        }.WhereNotNull()
                                         .ToList();

            // Observations of the last shown stereo pair are tried first. An observation is
            // skipped when its image has no instrument setup, when it comes from a camera pose
            // whose image is already the only image of a filled slot, or when a filled slot
            // already shows its setup. The index passed on is the observation's index.
            if (lastStereoPair is not null)
            {
                for (var i = 0; i < lastStereoPair.ImageObservations.Count; i++)
                {
                    var imageObservation = lastStereoPair.ImageObservations[i];

                    var image = imageObservation.Panorama ?? imageObservation.Image;

                    if (image?.InstrumentSetup is null)
                    {
                        continue;
                    }

                    if (image.InstrumentSetup is ICameraPose &&
                        availableStations.Any(s => s.ImageStation is not null &&
                                                   s.ImageStation.Images.Count == 1 &&
                                                   s.ImageStation.Images[0].IsIdentical(imageObservation.Image)))
                    {
                        continue;
                    }

                    if (availableStations.Any(s => s.ImageStation is not null && s.ImageStation.Setup.IsIdentical(image.InstrumentSetup)))
                    {
                        continue;
                    }

                    var stationViewModel = new ImageStationViewerViewModel(this, null, i);
                    stationViewModel.ShowObservation(imageObservation);

                    return stationViewModel;
                }
            }

            // Filled slots are indexed by station setup and, for slots without a setup, by
            // panorama image. The keys are deduplicated so that repeated images or setups cannot
            // break the lookup.
            var availableSetups = availableStations.Where(s => s.ImageStation?.Setup is not null)
                                                   .ToDictionaryDistinct(s => s.ImageStation.Setup);

            var availableImages = availableStations.Where(s => s.ImageStation?.Setup is null && s.Panorama?.Image is not null)
                                                   .ToDictionaryDistinct(s => s.Panorama.Image);

            // Falls back to the group's stations in order and takes the first one whose setup, or
            // first image when it has no setup, is not already shown. For example, with stations
            // S0 to S2 in a Quarter layout, the four successive calls from LoadStations return S0,
            // S1, S2 and then an empty viewer.
            for (var i = 0; i < imageGroup.ImageStations.Count; i++)
            {
                var imageStation = imageGroup.ImageStations[i];

                if (imageStation.Setup is not null)
                {
                    if (availableSetups.ContainsKey(imageStation.Setup))
                    {
                        continue;
                    }
                }
                else
                {
                    var firstImage = imageStation.Images.FirstOrDefault();

                    if (firstImage is not null && availableImages.ContainsKey(firstImage))
                    {
                        continue;
                    }
                }

                return new(this, imageGroup.ImageStations[i], i);
            }

            // Every station is already shown, so the slot gets an empty viewer.
            return new ImageStationViewerViewModel(this, null, 0);
        }

        private void OnPaneStateChanged(object sender, EventArgs e)
        {
            // Check if this view model is affected
            if (e is not PaneStateChangedEventArgs args)
            {
                return;
            }

            // Only hiding the image group viewer's own pane is handled; showing it, or events for
            // other panes, are ignored.
            if (!string.Equals(args.PaneKey, DockPaneKeys.ImageGroupViewerPaneKey))
            {
                return;
            }

            if (args.IsVisible)
            {
                return;
            }

            // The setter returns early when the group is already null, so LoadContent is also
            // called directly to make sure the content is rebuilt after the pane is hidden.
            ActiveImageGroup = null;

            LoadContent();
        }

        private void OnViewModelUpdated(object sender, EventArgs e)
        {
            // Both filter flags depend on the coordinator's active stereo pair, so they are
            // re-raised and the filter selector is rebuilt to re-evaluate its enabled states.
            NotifyOfPropertyChange(nameof(CanFilterByUsedInComputation));
            NotifyOfPropertyChange(nameof(CanFilterByBackProjection));

            InitializeImageFilterViewModel();

            var coordinator = sender as ImageObservationCoordinator;

            // A new active stereo pair outside edit mode, whose technical point differs from the
            // last shown one and is not among the last created points, is displayed. This happens
            // only when the coordinator's active group is this viewer's group.
            if (coordinator?.ActiveStereoPair is not null &&
                !coordinator.IsEditMode &&
                !coordinator.ActiveStereoPair.TechnicalPoint.IsIdentical(lastStereoPair?.TechnicalPoint))
            {
                if (lastCreatedTechnicalPoints is null ||
                    lastCreatedTechnicalPoints.Count == 0 ||
                    !lastCreatedTechnicalPoints.Contains<ITechnicalPoint>(coordinator.ActiveStereoPair.TechnicalPoint))
                {
                    if (coordinator.ActiveImageGroupViewModel.IsIdentical(this.ActiveImageGroup))
                    {
                        ShowStereoPair(coordinator.ActiveStereoPair);
                    }

                    // Returns without the refresh below whether or not the groups matched;
                    // ShowStereoPair refreshes the stations itself.
                    return;
                }
            }

            // In every other case the stations are only refreshed in place.
            foreach (var items in base.Items)
            {
                items.RefreshImagesStatus();
                items.RefreshPickLocations();
            }
        }

        /// <summary>
        /// A new EnumViewModel is built on every call, so the enabled selector is evaluated again
        /// against the current CanFilter flags, and the current selection is carried over.
        /// </summary>
        private void InitializeImageFilterViewModel()
        {
            ImageFilterViewModel = new(
                typeof(ImageFilterKind),
                selectedImageFilterKind,
                ImageFilterKindDisplayPredicate,
                _ => null,
                ImageFilterKindToolTipSelector,
                ImageFilterKindEnabledSelector,
                ImageFilterKindImageKeySelector);

            NotifyOfPropertyChange(nameof(ImageFilterViewModel));
        }

        private void LoadContent()
        {
            // The filter selector is rebuilt first, then the slots, then the stereo pair grid.
            // LoadStations resets lastStereoPair when the group changes, and that value affects
            // which observations claim the slots.
            InitializeImageFilterViewModel();

            LoadStations();

            this.LoadStereoPairs();
        }

        private void LoadStations()
        {
            // Works on a copy, because deactivating with close removes each item from Items during
            // the loop.
            foreach (var imageStationViewModel in Items.ToList())
            {
                DeactivateItem(imageStationViewModel, true);
            }

            // Without an attached view there are no templates. The last group is forgotten so that
            // the first load after attaching treats the group as new.
            if (this.oneStation is null)
            {
                this.lastImageGroup = null;

                return;
            }

            // With no group all slots are cleared; Content keeps its previous template.
            if (imageGroup is null)
            {
                FirstStation = null;
                SecondStation = null;
                ThirdStation = null;
                FourthStation = null;

                return;
            }

            // A group that is not deep-equal to the previous one discards every slot and the
            // remembered stereo pair, so all slots are chosen again. With the same group, filled
            // slots survive a layout change.
            if (this.lastImageGroup is null || !DomainObject.AreDomainObjectsDeepEqual(this.imageGroup, this.lastImageGroup))
            {
                this.lastStereoPair = null;

                Items.Clear();

                FirstStation = null;
                SecondStation = null;
                ThirdStation = null;
                FourthStation = null;
            }

            // Slots beyond the layout's count are cleared and empty slots are filled in order. For
            // example, switching from Quarter to SingleWindow on the same group keeps
            // FirstStation, clears the other three and shows the one-station template.
            switch (this.windowArrangement)
            {
                case ImageGroupViewerWindowArrangement.SingleWindow:
                    FirstStation = FirstStation ?? GetAvailableStationViewModel();
                    SecondStation = null;
                    ThirdStation = null;
                    FourthStation = null;
                    Content = this.oneStation;
                    break;
                case ImageGroupViewerWindowArrangement.SplitVertically:
                    FirstStation = FirstStation ?? GetAvailableStationViewModel();
                    SecondStation = SecondStation ?? GetAvailableStationViewModel();
                    ThirdStation = null;
                    FourthStation = null;
                    Content = this.twoStations;
                    break;
                case ImageGroupViewerWindowArrangement.Quarter:
                    FirstStation = FirstStation ?? GetAvailableStationViewModel();
                    SecondStation = SecondStation ?? GetAvailableStationViewModel();
                    ThirdStation = ThirdStation ?? GetAvailableStationViewModel();
                    FourthStation = FourthStation ?? GetAvailableStationViewModel();
                    Content = this.fourStations;
                    break;
            }

            // Items is rebuilt from the non-null slots in slot order, and each item is activated
            // under this conductor.
            Items.Clear();

            Items.AddIfNotNull(FirstStation);
            Items.AddIfNotNull(SecondStation);
            Items.AddIfNotNull(ThirdStation);
            Items.AddIfNotNull(FourthStation);

            foreach (var imageStationViewModel in Items)
            {
                ActivateItem(imageStationViewModel);
            }

            this.lastImageGroup = this.imageGroup;
        }

        /// <summary>
        /// Selection forwarding is switched off during the rebuild and switched back on once the
        /// grid notification has been raised.
        /// </summary>
        private void LoadStereoPairs()
        {
            canForwardSelectionChanged = false;

            var domainItemViewModelContext = new DomainItemViewModelContext(this.DocumentContext);

            using (var nodeCollectionAppender = new BindableCollectionAppender<NodeViewModel<StereoPairGridViewModel>>(StereoPairs))
            {
                nodeCollectionAppender.Clear();

                if (this.imageGroup?.StereoPairApplication is not null)
                {
                    // Null entries are skipped, but each view model keeps its index in the
                    // application's list, so indices can have gaps. Every node gets a fresh GUID
                    // key.
                    for (var i = 0; i < this.imageGroup.StereoPairApplication.StereoPairs.Count; i++)
                    {
                        var stereoPair = this.imageGroup.StereoPairApplication.StereoPairs[i];
                        if(stereoPair is null)
                        {
                            continue;
                        }

                        nodeCollectionAppender.Add(
                            new(System.Guid.NewGuid().ToString(),
                                new StereoPairGridViewModel(domainItemViewModelContext, this.imageGroup, this.imageGroup.StereoPairApplication, stereoPair, i)));
                    }
                }
            }

            NotifyOfPropertyChange(nameof(StereoPairs));

            canForwardSelectionChanged = true;
        }

        public void OnSelectionChanged(RoutedEventArgs args)
        {
            // Selection changes are ignored while the stereo pair grid is rebuilt and while no
            // document is open.
            if (!this.canForwardSelectionChanged)
            {
                return;
            }

            if(DocumentContext is null)
            {
                return;
            }

            args.AppendAndRemoveSelection(DocumentContext);

            // The selection may change the active stereo pair, which controls whether the
            // Reprojection and Observation filters are enabled.
            InitializeImageFilterViewModel();
        }

        /// <summary>
        /// Reprojection and Observation are enabled only when their CanFilter flags are true; every
        /// other kind, including the default, is always enabled.
        /// </summary>
        private bool ImageFilterKindEnabledSelector(object arg)
        {
            if (arg is not ImageFilterKind imageFilterKind)
            {
                return false;
            }

            if (imageFilterKind == ImageFilterKind.Reprojection)
            {
                return this.CanFilterByBackProjection;
            }

            if (imageFilterKind == ImageFilterKind.Observation)
            {
                return this.CanFilterByUsedInComputation;
            }

            return true;
        }

        public void Hide()
        {
            DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.ImageGroupViewerPaneKey, false, true);
        }

        public void PublishImagePointPickEvent(object sender, ImagePointPickedEventArgs pickedEvent)
        {
            // Picks go straight to the Coordinator.
            Coordinator.PickImagePoint(pickedEvent);
        }

        public void Show()
        {
            DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.ImageGroupViewerPaneKey, true, true);
        }

        public void ShowImage(IImage image)
        {
            // When a filled slot already shows the image as its panorama image, nothing changes.
            // Otherwise the first filled slot switches to the image, which needs at least one
            // filled slot, since indexing an empty list throws.
            if (image is null)
            {
                return;
            }

            var stationViewModels = new List<ImageStationViewerViewModel>()
                                        {
                                            FirstStation,
                                            SecondStation,
                                            ThirdStation,
                                            FourthStation
                                        }.WhereNotNull()
                                         .ToList();

            if(stationViewModels.Where(s => s.Panorama is not null)
                                 .ToDictionaryDistinct(s => s.Panorama.Image).TryGetValue(image, out _))
            {
                return;
            }

            stationViewModels[0].ShowImage(image);

            // Every station is refreshed, not only the one whose image changed.
            foreach (var imageStationViewerViewModel in Items)
            {
                imageStationViewerViewModel.RefreshImagesStatus();

                imageStationViewerViewModel.RefreshPickLocations();
            }
        }

        public void ShowStereoPair(IStereoPair stereoPair)
        {
            if (stereoPair is null)
            {
                return;
            }
            // Works on a copy so that matched observations can be removed while the stereo pair's
            // own list is enumerated.
            var imageObservations = new List<IImageObservation>(stereoPair.ImageObservations);

            var stationViewModels = new List<ImageStationViewerViewModel>()
                                        {
                                            FirstStation,
                                            SecondStation,
                                            ThirdStation,
                                            FourthStation
                                        }.WhereNotNull()
                                         .ToList();

            // Slots whose panorama image matches an observation's image, with the panorama
            // preferred over the raw image, keep showing it. Matched slots and observations are
            // set aside, and the image key is removed so a second observation on the same image
            // cannot claim the same slot.
            var observationViewModels = stationViewModels.Where(s => s.Panorama is not null)
                                                          .ToDictionaryDistinct(s => s.Panorama.Image);

            foreach (var imageObservation in stereoPair.ImageObservations)
            {
                var image = imageObservation.Panorama ?? imageObservation.Image;

                if (!observationViewModels.TryGetValue(image, out var stationViewModel))
                {
                    continue;
                }

                imageObservations.Remove(imageObservation);

                stationViewModels.Remove(stationViewModel);
                
                observationViewModels.Remove(image);
            }

            // Observations that are left go to the remaining slots in slot order, and extra
            // observations are dropped once the slots run out. For example, with observations on
            // A, B and C and four slots showing B, X, Y and Z, B stays, the second slot gets A,
            // the third gets C and the fourth is unchanged.
            foreach (var imageObservation in imageObservations)
            {
                if (stationViewModels.Count <= 0)
                {
                    break;
                }

                stationViewModels[0].ShowObservation(imageObservation);

                stationViewModels.RemoveAt(0);
            }

            foreach (var imageStationViewerViewModel in Items)
            {
                imageStationViewerViewModel.RefreshImagesStatus();

                imageStationViewerViewModel.RefreshPickLocations();
            }

            // Stored so that OnViewModelUpdated does not show the same pair again and so that
            // GetAvailableStationViewModel prefers its observations.
            lastStereoPair = stereoPair;
        }
    }
}
