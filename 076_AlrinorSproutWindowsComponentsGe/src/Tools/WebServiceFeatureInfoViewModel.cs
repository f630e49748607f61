using System;
using System.Linq;
using System.Windows.Threading;
using Esri.ArcGISRuntime.Mapping;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Esri.ArcGISRuntime.Geometry;
using Alrinor.Sprout.Interactivity.Overlay;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    public sealed partial class WebServiceFeatureInfoViewModel :
        Caliburn.Micro.Screen,
        Alrinor.Sprout.Utility.Events.IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>, 
        Alrinor.Sprout.Utility.Events.IWeakEventListener,
        Alrinor.Sprout.Utility.Events.IWeakEventListener<Alrinor.Sprout.Workspace.Project.ProjectDeactivatingEventArgs>,
        Alrinor.Sprout.Utility.Events.IWeakEventListener<Alrinor.Sprout.Workspace.Project.ProjectPostActivatedEventArgs>,
        Alrinor.Sprout.Interactivity.IViewModeHandler
    {
        #region Fields

        private static readonly string DefaultImageName = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
            Alrinor.Sprout.Branding.Product.Name, nameof(WebServiceFeatureInfoViewModel));

        private static readonly System.Lazy<Alrinor.Sprout.Windows.Components.Contracts.IDocumentContextManager>
            DocumentContextManager = new System.Lazy<Alrinor.Sprout.Windows.Components.Contracts.IDocumentContextManager>(() => Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<Alrinor.Sprout.Windows.Components.Contracts.IDocumentContextManager>().Value);

        private new static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private static readonly System.Lazy<string> MapillaryClientIdField =
            new System.Lazy<string>(() => Alrinor.Sprout.Windows.Components.Geospatial.Properties.Settings.Default
                .MapillaryClientID);

        private readonly System.Collections.Generic.List<Alrinor.Sprout.Interactivity.Overlay.OverlayShape>
            overlayShapes;

        private readonly Alrinor.Sprout.Workspace.ISettingGovernor<ServiceSettings> serviceSettingsGovernor;

        private readonly Alrinor.Sprout.Interactivity.ShapeManager shapeManager;

        private readonly System.Collections.Generic.List<Alrinor.Sprout.Interactivity.LayeredStyledShape>
            temporaryShapes;

        private System.Threading.CancellationTokenSource cancellationTokenSource;

        private int currentImageIndex;

        private System.Windows.Input.Cursor cursor;

        private string description;

        private bool isSubscribing;

        private Alrinor.Sprout.Geomatics.Geospatial.WebFeatureInfoKind preferedWebFeatureInfoKind =
            Alrinor.Sprout.Geomatics.Geospatial.WebFeatureInfoKind.None;

        #endregion Fields

        #region Constructors

        public WebServiceFeatureInfoViewModel(
            Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext documentContext,
            Alrinor.Sprout.Windows.Components.Contracts.IShapeManager shapeManager)
        {
            overlayShapes = new System.Collections.Generic.List<OverlayShape>();
            temporaryShapes = new System.Collections.Generic.List<LayeredStyledShape>();
            // Only the concrete ShapeManager is accepted. Any other IShapeManager implementation
            // is rejected with the same ArgumentNullException as a null argument.
            this.shapeManager = shapeManager as Alrinor.Sprout.Interactivity.ShapeManager ??
                                throw new System.ArgumentNullException(nameof(shapeManager));

            DocumentContext = documentContext ?? throw new System.ArgumentNullException(nameof(documentContext));

            DisplayName = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources
                .WebServiceFeatureInfo_DisplayName;

            // A subscription to a static manager event keeps this instance reachable for as long
            // as the handler stays attached.
            Alrinor.Sprout.Windows.DockPaneManagerProvider.Instance.PaneStateChanged += PaneStateChanged;

            serviceSettingsGovernor = Alrinor.Sprout.Workspace.SettingGovernor.Get<ServiceSettings>();

            cursor = null;

            // The cursor is loaded synchronously on the UI thread, because WPF cursor objects
            // belong to the dispatcher thread.
            Caliburn.Micro.Execute.OnUIThread(LoadCursor);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Guards against the index running past the collection. For example, with 3 images,
        /// indices 0 to 2 allow copying and 3 does not.
        /// </summary>
        public bool CanCopyImageToLibrary =>
            currentImageIndex >= 0 && ImageSources != null && ImageSources.Count > currentImageIndex;

        /// <summary>
        /// True when at least one item holds a geospatial object that has ExtraProperties. Null
        /// nodes, values and objects are skipped, and a null collection gives false.
        /// </summary>
        public bool CanCopyToCodeTable => WebFeatureInfoItemViewModels?.Any(n =>
            n?.Value?.CanCopyToCodeTable == true) == true;

        public bool CanCopyToLibrary => WebFeatureInfoItemViewModels?.Any(n =>
            n?.Value?.CanCopyToLibrary == true) == true;

        public bool CanPan => true;

        public bool CanRemove => WebFeatureInfoItemViewModels?.Count > 0;

        public bool CanRotate => true;

        public bool CanZoomIn => true;

        public bool CanZoomOut => true;

        public int CurrentImageIndex
        {
            get => currentImageIndex;
            set
            {
                if (currentImageIndex == value)
                {
                    return;
                }

                currentImageIndex = value;
                NotifyOfPropertyChange(nameof(CurrentImageIndex));
                // CanCopyImageToLibrary depends on the index, so bound command state must be
                // refreshed whenever the index changes.
                NotifyOfPropertyChange(nameof(CanCopyImageToLibrary));
            }
        }

        /// <summary>
        /// Falls back to a freshly created default cursor for as long as LoadCursor has not set
        /// one.
        /// </summary>
        public System.Windows.Input.Cursor Cursor => cursor ?? CreateDefaultCursor();

        public string Description
        {
            get => description;
            set
            {
                // Change notifications are raised even when the value is unchanged.
                description = value;
                NotifyOfPropertyChange(nameof(Description));
                // HasDescription is derived from Description and needs its own change
                // notification.
                NotifyOfPropertyChange(nameof(HasDescription));
            }
        }

        public Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext DocumentContext { get; private set; }

        public bool FocusOnMouseMove => false;

        public bool HasCustomDragBehavior => false;

        public bool HasDescription => !string.IsNullOrEmpty(Description);

        public bool HasDynamicCursor => false;

        public bool HasImageLocation => ImageSources.Count > 0;

        public Caliburn.Micro.BindableCollection<WebImageViewModel> ImageSources { get; } =
            new Caliburn.Micro.BindableCollection<WebImageViewModel>();

        public bool IsSelecting
        {
            // Selecting is not stored in this class. It reflects whether the shared view mode
            // manager has this tool's mode active, and setting it to false restores the default
            // mode.
            get => ProjectGraphicalViewModeManager.Instance.ActiveMode ==
                   Alrinor.Sprout.Interactivity.GraphicalViewMode.WebServiceFeatureInfo;
            set
            {
                if (value)
                {
                    ProjectGraphicalViewModeManager.Instance.ActivateMode(
                        Alrinor.Sprout.Interactivity.GraphicalViewMode.WebServiceFeatureInfo, null);
                }
                else
                {
                    ProjectGraphicalViewModeManager.Instance.SetDefaultMode();
                }

                NotifyOfPropertyChange(nameof(IsSelecting));
            }
        }

        public bool NeedsIntersectionPickPreview => false;

        public bool NeedsPickPreview => false;

        public bool ResetOnOperationComplete => false;

        public Alrinor.Sprout.Interactivity.ViewModeRightClickBehavior RightClickBehavior =>
            Alrinor.Sprout.Interactivity.ViewModeRightClickBehavior.Undo;

        public Alrinor.Sprout.Dom.Persistence.Settings.IGeospatialServiceSettings SelectedGeospatialService
        {
            get;
            private set;
        }

        /// <summary>
        /// Pick tolerance handed to the interaction framework. Its unit is defined by the consumer
        /// of IViewModeHandler.
        /// </summary>
        public float SelectionTolerance => 5f;

        /// <summary>
        /// Without a document context, default unit settings are used instead of null.
        /// </summary>
        public Alrinor.Sprout.Dom.Persistence.Settings.UnitSettings UnitSettings =>
            DocumentContext?.UnitSettings.Current ?? new Alrinor.Sprout.Dom.Persistence.Settings.UnitSettings();

        public System.Collections.Generic.ICollection<Alrinor.Sprout.Interactivity.GraphicalViewMode> ViewModes { get; } =
            new System.Collections.Generic.List<Alrinor.Sprout.Interactivity.GraphicalViewMode>
            {
                Alrinor.Sprout.Interactivity.GraphicalViewMode.WebServiceFeatureInfo
            };


        public Caliburn.Micro.BindableCollection<Alrinor.Sprout.Windows.ViewModels.NodeViewModel<WebFeatureInfoItemViewModel>>
            WebFeatureInfoItemViewModels
        {
            get;
            private set;
        }

        #endregion Properties

        #region Methods

        public void Activate(Alrinor.Sprout.Interactivity.GraphicalViewMode mode, object parameter)
        {
        }

        public void BeginDrag(Alrinor.Sprout.Geometry.Ray3 ray)
        {
        }

        public bool CanDrag(Alrinor.Sprout.Geometry.Ray3 ray) => false;

        public bool CanPickItem(Alrinor.Sprout.Interactivity.IIntersectionResult item)
        {
            // No service selected means nothing can be queried, so every pick is refused.
            if (SelectedGeospatialService is null)
            {
                return false;
            }

            // A pick is accepted only when the item is an image tile point and the selected
            // service has an associated zoom level equal to that tile's zoom level. A service
            // without a zoom level accepts no picks.
            return !(!(item is Alrinor.Sprout.Interactivity.IImageTilePointIntersectionResult imageTilePointItem)
                     || !SelectedGeospatialService.AssociatedZoomLevel.HasValue
                     || SelectedGeospatialService.AssociatedZoomLevel.Value != imageTilePointItem.TileDefinition.ZoomLevel);
        }

        public void Confirm()
        {
        }

#if OTHER_DOMAIN_VERSION // Another version of CopyImageToLibrary (built from WebServiceFeatureInfoViewModel.CopyImageToLibrary.cs): a WebImageViewModel.MediaSource, WebFeatureHelper and IFileBacked that no part holds.
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Unpredictability of Esri.ArcGISRuntime exceptions.")]
        public async void CopyImageToLibrary()
        {
            // The method is async void, so no caller can observe a failure. Every exception,
            // including one raised after the await, is caught and logged here.
            try
            {
                if (!CanCopyImageToLibrary)
                {
                    return;
                }

                string tempDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                    Alrinor.Sprout.Branding.Brand.BrandName, "TemporaryFiles");

                // CanCopyImageToLibrary was checked just above, so currentImageIndex is within
                // ImageSources here.
                var selectedImageViewModel = ImageSources[currentImageIndex] as WebImageViewModel;

                var mediaSource = selectedImageViewModel.MediaSource;
                System.Windows.Media.Imaging.BitmapFrame mediaFrame = null;
                if (mediaSource is MediaSourceBitmapImage mediaSourceBitmapImage)
                {
                    mediaFrame = mediaSourceBitmapImage.BitmapFrame;
                }

                // The image description becomes the file name when it has one, otherwise a
                // resource default is used. GetValidatedFileName is given ".png" to match the PNG
                // encoder used below.
                string defaultFileName = Alrinor.Sprout.IO.FileHelper.GetValidatedFileName(
                    !string.IsNullOrEmpty(selectedImageViewModel?.Description)
                        ? selectedImageViewModel.Description
                        : Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources
                            .WebFeatureInfo_FileSystemSave_ImageFileNameDefault, ".png");

                string filePath = System.IO.Path.Combine(WebFeatureHelper.WebFeatureInfoAssetsDirectoryPath,
                    defaultFileName);
                // An image that already has a file on disk is opened from that file as it is,
                // without re-encoding or copying it into the library.
                if (mediaSource is IFileBacked fileBackedSource && System.IO.File.Exists(fileBackedSource.FilePath))
                {
                    filePath = fileBackedSource.FilePath;
                }
                else
                {
                    try
                    {
                        using (var ms = new System.IO.MemoryStream())
                        {
                            var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                            // mediaFrame is set only when the source is a MediaSourceBitmapImage.
                            // Any other source type reaches the encoder with no frame, and the
                            // resulting exception is caught by the outer handler and logged.
                            encoder.Frames.Add(mediaFrame);
                            encoder.Save(ms);
                            filePath = await WebFeatureHelper.CopyImageToLibrary(this, ms, filePath);
                        }
                    }
                    catch (Alrinor.Sprout.Model.Exceptions.EntityValidationException ex)
                    {
                        // Cancels whatever operation currently holds cancellationTokenSource, so a
                        // library validation failure stops it. The exception is only logged,
                        // filePath keeps the planned asset path, and the file checks below then
                        // decide whether anything opens.
                        cancellationTokenSource.Cancel();
                        Logger.Warn(ex);
                    }
                }

                // The image is opened with the default application only when the path is
                // non-empty, exists on disk and passes FileHelper validation. Otherwise the method
                // ends without a message.
                if (!Alrinor.Sprout.Extensions.StringExtensions.HasValue(filePath) ||
                    !System.IO.File.Exists(filePath) ||
                    !Alrinor.Sprout.IO.FileHelper.IsFilePathValid(filePath))
                {
                    return;
                }

                WebFeatureHelper.OpenImageByDefaultApplication(filePath);
            }

            catch (Exception ex)
            {
                Logger.Warn(ex);
            }
        }
#endif

        public void CopyToCodeTable(object arg)
        {
            Alrinor.Sprout.Operations.Operation operation = GetCreateCodeOperation();

            // create and run operation
            if (operation != null)
            {
                // Running the operation through the history makes code creation undoable. When no
                // operation can be built, nothing happens.
                DocumentContext.Catalog.History.Do(operation);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Action has been Logged.")]
        public void CopyToLibrary(object arg)
        {
            try
            {
                if (WebFeatureInfoItemViewModels is null)
                {
                    return;
                }

                // Only items that hold at least one WebFeatureInfoGeospatialObjectViewModel are
                // copied. Their entities are collected, and the code-table operation is placed
                // first.
                System.Collections.Generic.List<Alrinor.Sprout.Windows.ViewModels.NodeViewModel<WebFeatureInfoItemViewModel>>
                    vm = WebFeatureInfoItemViewModels
                        .Where(n =>
                            n?.Value?.CanCopyToLibrary == true).ToList();

                if (vm.Count == 0)
                {
                    return;
                }

                System.Collections.Generic.List<Alrinor.Sprout.Model.Entity> entities =
                    new System.Collections.Generic.List<Alrinor.Sprout.Model.Entity>();

                foreach (Alrinor.Sprout.Windows.ViewModels.NodeViewModel<WebFeatureInfoItemViewModel> viewModel in vm)
                {
                    // An item's entities are taken in full, even when only some of its geospatial
                    // objects matched the filter.
                    entities.AddRange(viewModel.Value.Entities);
                }

                if (entities.Count == 0)
                {
                    return;
                }

                System.Collections.Generic.List<Alrinor.Sprout.Operations.Operation> entityOperations =
                    new System.Collections.Generic.List<Alrinor.Sprout.Operations.Operation>();

                // Code creation is queued before the entity additions, so codes exist before
                // entities that may refer to them. A null operation is left out.
                Alrinor.Sprout.Extensions.CollectionExtensions.AddIfNotNull(entityOperations, GetCreateCodeOperation());

                entityOperations.AddRange(entities.Select(entity =>
                    Alrinor.Sprout.Operations.Operation.Factory.NewCreateOperation(entity)));

                // created operation for adding to library
                DocumentContext.Catalog.History.Do(
                    Alrinor.Sprout.Operations.Operation.Factory.NewSingleOrCompositeOperation(
                        entityOperations));
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        }
        public void CustomRightClick(Alrinor.Sprout.Math.Vector3D position, System.Collections.Generic.List<Alrinor.Sprout.Interactivity.IIntersectionResult> intersectedItems)
        {
        }

        public void Drag(Alrinor.Sprout.Geometry.Ray3 ray)
        {
        }

        public void EndDrag()
        {
        }

        public System.Windows.Input.Cursor GetCursor(Alrinor.Sprout.Geometry.Ray3 worldRay) => Cursor;

        #endregion Methods
    }
}
