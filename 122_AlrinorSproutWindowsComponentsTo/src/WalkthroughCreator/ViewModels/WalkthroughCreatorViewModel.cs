namespace Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.Caching;
    using System.Windows;

    using global::Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Graphics.Xna;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Caching;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;

    using NLog;

    /// <summary>
    /// Represents a view-model for a camera flight.
    /// </summary>
    public sealed partial class WalkthroughCreatorViewModel
        : Conductor<CameraFlightItemViewModel>.Collection.OneActive,
          IDockableProvider,
          IContainsCameraFlight,
          IWeakEventListener<ProjectDeactivatingEventArgs>,
          IWeakEventListener<ProjectPostActivatedEventArgs>,
          IHandle<CameraChangedEventArgs>,
          IHandle<ModelChangedEventArgs>
    {
        private static readonly CameraFlightTemplate DefaultCameraFlightTemplate;
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager;
        private static readonly Logger Logger;

        private readonly IEventAggregator eventAggregator;
        private readonly IProjectDocumentProvider projectDocumentProvider;
        private ICamera camera;
        private List<CameraFlightTemplateItemViewModel> cameraFlightTemplates;
        private double duration;
        private Int32 framesPerSecond;
        private Boolean isRecordProgressVisible;
        private Boolean isSubscribing;
        private Int32 recorderFrame;
        private Int32 recorderFrameCount;
        private Int32 resolutionHeight;
        private Int32 resolutionWidth;
        private CameraFlightTemplateItemViewModel selectedCameraFlightTemplate;
        private String selectedCameraFlightTemplateName;
        private VideoFormat videoFormat;
        private VideoResolutionKind videoResolutionKind;
        private IDocumentContext documentContext;

        private readonly EnumViewModel videoFormatEnumViewModel;

        private readonly EnumViewModel videoResolutionKindEnumViewModel;

        /// <summary>
        /// Initializes a new instance of the <see>
        ///     <cref>WalkthroughCreatorViewModel</cref>
        /// </see>
        ///  class.
        /// </summary>
        /// <param name="documentContext">
        /// A reference to the associated document context.
        /// </param>
        /// <param name="projectDocumentProvider">
        /// A reference to the project's document provider service that provides certain components
        /// and services to the <see cref="WalkthroughCreatorViewModel"/> and its view.
        /// </param>
        public WalkthroughCreatorViewModel(IDocumentContext documentContext, IProjectDocumentProvider projectDocumentProvider)
        {
            // These defaults match the 1920x1080 resolution kind and MP4 format also selected in
            // the enum view-models below.
            this.duration = 10;
            this.framesPerSecond = 20;
            this.resolutionHeight = 1080;
            this.resolutionWidth = 1920;
#if OTHER_DOMAIN_VERSION
            this.videoFormat = VideoFormat.MP4;
#endif
            this.videoResolutionKind = VideoResolutionKind.Resolution1920X1080;

            this.DocumentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
            this.projectDocumentProvider = projectDocumentProvider ?? throw new ArgumentNullException(nameof(projectDocumentProvider));

            this.DisplayName = Resources.WalkthroughCreator_DisplayName;
            this.DisplayImageKey = "IMAGE_KEY_PLACEHOLDER";

            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            if (this.eventAggregator != null)
            {
                // The constructor subscribes here. Once OnActivate has subscribed as well, further
                // activations do not subscribe again.
                this.eventAggregator.Subscribe(this);
            }

            this.camera = this.projectDocumentProvider.Camera;

#if OTHER_DOMAIN_VERSION
            this.videoFormatEnumViewModel = new EnumViewModel(
                typeof(VideoFormat),
                VideoFormat.MP4,
                o => WalkthroughCreatorViewModel.IsExportable((VideoFormat)o),
                o => WalkthroughCreatorViewModel.FileExtensionDescription((VideoFormat)o));
#endif

            this.videoResolutionKindEnumViewModel = new EnumViewModel(typeof(VideoResolutionKind), VideoResolutionKind.Resolution1920X1080);

            this.ResetCameraFlightTemplates();
        }

        /// <summary>
        /// Gets the active <see cref="CameraFlight"/>.
        /// </summary>
        /// <value>
        /// The active <see cref="CameraFlight"/>.
        /// </value>
        public CameraFlight CameraFlight => this.ActiveItem?.CameraFlight;

        /// <summary>
        /// Gets the list of the available camera flight templates.
        /// </summary>
        public List<CameraFlightTemplateItemViewModel> CameraFlightTemplates => this.cameraFlightTemplates;

        /// <summary>
        /// Gets a value that indicates whether the camera flight template can change.
        /// </summary>
        /// <value>
        /// true if the camera flight template can change; otherwise, false.
        /// </value>
        public Boolean CanChangeTemplate => this.cameraFlightTemplates.Count > 1;

        /// <summary>
        /// Gets a value that indicates whether the selected camera flight template can be stored.
        /// </summary>
        /// <value>
        /// <c>true</c> if the selected camera flight template can be stored; otherwise,
        /// <c>false</c> .
        /// </value>
        public Boolean CanStoreSelectedCameraFlightTemplate
        {
            get
            {
                if (this.selectedCameraFlightTemplate == null)
                {
                    return false;
                }

                // Storing needs a selected template and an active flight to read the settings
                // from.
                return this.CameraFlight != null;
            }
        }

        /// <summary>
        /// Gets a reference to the document context.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }

            private set
            {
                this.documentContext = value;
            }
        }

        /// <summary>
        /// Gets or sets a value of how long to record camera flight.
        /// </summary>
        public Double Duration
        {
            get
            {
                return this.duration;
            }

            set
            {
                // A tolerance comparison is used so that tiny floating-point differences from the
                // view do not raise change notifications.
                if (MathPrecision.AlmostEqual(this.duration, value))
                {
                    return;
                }

                this.duration = value;
                this.NotifyOfPropertyChange("Duration");
            }
        }

        /// <summary>
        /// Gets or sets the frequency at which frames for camera flight should be recorded.
        /// </summary>
        public Int32 FramesPerSecond
        {
            get
            {
                return this.framesPerSecond;
            }

            set
            {
                if (this.framesPerSecond == value)
                {
                    return;
                }

                this.framesPerSecond = value;
                this.NotifyOfPropertyChange("FramesPerSecond");
            }
        }

        /// <summary>
        /// Gets a value that indicates the start position to dock, when this dockable window
        /// opens.
        /// </summary>
        public DockPosition InitialPosition
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return DockPosition.Maximized;
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        /// <summary>
        /// Gets value indicating whether progress bar for camera flight recording progress should
        /// be visible.
        /// </summary>
        public Boolean IsRecordProgressVisible
        {
            get
            {
                return this.isRecordProgressVisible;
            }

            set
            {
                if (this.isRecordProgressVisible == value)
                {
                    return;
                }
                this.isRecordProgressVisible = value;
                this.NotifyOfPropertyChange("IsRecordProgressVisible");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the video resolution is entered by the user.
        /// </summary>
        /// <value>
        /// true if the video resolution is entered by the user; otherwise false.
        /// </value>
        public Boolean IsUserEnteredVideoResolution => this.VideoResolutionKind == VideoResolutionKind.UserEntered;

        /// <summary>
        /// Gets or sets a camera flight recorder frame.
        /// </summary>
        public Int32 RecorderFrame
        {
            get
            {
                return this.recorderFrame;
            }

            set
            {
                if (this.recorderFrame == value)
                {
                    return;
                }
                this.recorderFrame = value;
                this.NotifyOfPropertyChange("RecorderFrame");
            }
        }

        /// <summary>
        /// Gets or sets a camera flight recorder camera frame count.
        /// </summary>
        public Int32 RecorderFrameCount
        {
            get
            {
                return this.recorderFrameCount;
            }

            set
            {
                if (this.recorderFrameCount == value)
                {
                    return;
                }
                this.recorderFrameCount = value;
                this.NotifyOfPropertyChange("RecorderFrameCount");
            }
        }

        /// <summary>
        /// Gets or sets the height of the video resolution that will be record camera flight with.
        /// </summary>
        public Int32 ResolutionHeight
        {
            get
            {
                return this.resolutionHeight;
            }

            set
            {
                if (this.resolutionHeight == value)
                {
                    return;
                }

                this.resolutionHeight = value;
                this.NotifyOfPropertyChange("ResolutionHeight");
            }
        }

        /// <summary>
        /// Gets or sets the width of the video resolution that will be record camera flight with.
        /// </summary>
        public Int32 ResolutionWidth
        {
            get
            {
                return this.resolutionWidth;
            }

            set
            {
                if (this.resolutionWidth == value)
                {
                    return;
                }

                this.resolutionWidth = value;
                this.NotifyOfPropertyChange("ResolutionWidth");
            }
        }

        /// <summary>
        /// Gets or sets the selected <see cref="CameraFlightTemplateItemViewModel" />.
        /// </summary>
        public CameraFlightTemplateItemViewModel SelectedCameraFlightTemplate
        {
            get
            {
                return this.selectedCameraFlightTemplate;
            }

            set
            {
                if (this.selectedCameraFlightTemplate == value)
                {
                    return;
                }
                this.selectedCameraFlightTemplate = value;
#if OTHER_DOMAIN_VERSION
                this.OnSelectedCameraFlightChanged();
#endif
            }
        }

        /// <summary>
        /// Gets or sets the name of the selected camera flight template.
        /// </summary>
        public String SelectedCameraFlightTemplateName
        {
            get
            {
                return this.selectedCameraFlightTemplateName;
            }

            set
            {
                if (String.Equals(this.selectedCameraFlightTemplateName, value))
                {
                    return;
                }
                this.selectedCameraFlightTemplateName = value;
                this.NotifyOfPropertyChange("SelectedCameraFlightTemplateName");
            }
        }

        /// <summary>
        /// Gets or sets the camera flight video format.
        /// </summary>
        public VideoFormat VideoFormat
        {
            get
            {
                return this.videoFormat;
            }

            set
            {
                if (this.videoFormat == value)
                {
                    return;
                }

                this.videoFormat = value;
                this.NotifyOfPropertyChange("VideoFormat");
            }
        }

        /// <summary>
        /// Gets the view-model of the <see cref="VideoFormat" /> enumeration.
        /// </summary>
        public EnumViewModel VideoFormatEnumViewModel
        {
            get
            {
                return this.videoFormatEnumViewModel;
            }
        }

        /// <summary>
        /// Gets or sets the video resolution kind that will be used for the record of camera
        /// flight.
        /// </summary>
        public VideoResolutionKind VideoResolutionKind
        {
            get
            {
                return this.videoResolutionKind;
            }

            set
            {
                if (this.videoResolutionKind == value)
                {
                    return;
                }

                this.videoResolutionKind = value;

                // Choosing a preset overwrites the width and height. UserEntered falls to the
                // default branch and keeps the current values, so they can be edited.
                switch (this.videoResolutionKind)
                {
                    case VideoResolutionKind.Resolution1920X1080:
                        this.ResolutionWidth = 1920;
                        this.ResolutionHeight = 1080;
                        break;
                    case VideoResolutionKind.Resolution1280X1024:
                        this.ResolutionWidth = 1280;
                        this.ResolutionHeight = 1024;
                        break;
                    case VideoResolutionKind.Resolution1280X720:
                        this.ResolutionWidth = 1280;
                        this.ResolutionHeight = 720;
                        break;
                    case VideoResolutionKind.Resolution800X600:
                        this.ResolutionWidth = 800;
                        this.ResolutionHeight = 600;
                        break;
                    default:
                        break;
                }

                this.NotifyOfPropertyChange("VideoResolutionKind");
                // The user-entered flag depends on the resolution kind, so it is announced with
                // it.
                this.NotifyOfPropertyChange(nameof(this.IsUserEnteredVideoResolution));
            }
        }

        /// <summary>
        /// Gets the view-model of the <see cref="VideoResolutionKind" /> enumeration.
        /// </summary>
        public EnumViewModel VideoResolutionKindEnumViewModel
        {
            get
            {
                return this.videoResolutionKindEnumViewModel;
            }
        }

        /// <summary>
        /// The view calls this method to cancel the process of camera flight creation.
        /// </summary>
        public void Cancel()
        {
            // Cancelling reapplies the selected template, which throws away unsaved edits to the
            // settings.
#if OTHER_DOMAIN_VERSION
            this.OnSelectedCameraFlightChanged();
#endif
        }

        /// <summary>
        /// The view calls this method to start the process of camera flight creation.
        /// </summary>
        public void Create()
        {
            // Nothing is recorded when there is no active flight method, or when it has no flight
            // to record.
            if (this.ActiveItem?.CameraFlight == null)
            {
                return;
            }

            // Select proper view point
            this.ActiveItem.PrepareRecord();

            // Ask for file name
            var filePicker = new SaveFileLocationPicker();
            filePicker.FileSystemTreeCustomizer = new FileSystemTreeCustomizer(Resources.WalkthroughCreator_SaveAs);
            ((FilePicker)filePicker).DialogHeader = Resources.WalkthroughCreator_SaveAs;

#if OTHER_DOMAIN_VERSION
            FileSystemCache sugListDDataFileCache = UserFileSystemCache.Default;
#endif
#if OTHER_DOMAIN_VERSION
            String fileName = sugListDDataFileCache.Get("exportPath") as String;
#endif
#if OTHER_DOMAIN_VERSION
            if (fileName != null && File.Exists(fileName))
            {
                // Start with the latest path
                ((FilePicker)filePicker).SelectedFile = fileName;
            }
#endif

            FeedbackProvider.AttachFeedback(filePicker);

            // Select file format and path
            Boolean? result = ((FilePicker)filePicker).ShowDialog(Application.Current.MainWindow);
            if (result != true)
            {
                // Cancel
                return;
            }

            // The extension comes from the view-model's current video format, so choosing MP4
            // gives the MP4 resource extension. FileExtension throws for a value outside its
            // switch.
#if OTHER_DOMAIN_VERSION
            fileName = FileUtils.TryAddFileExtension(((FilePicker)filePicker).SelectedFile, FileExtension(this.videoFormat));
#endif

            // Remember latest path for later
#if OTHER_DOMAIN_VERSION
            sugListDDataFileCache.Set("exportPath", fileName, ObjectCache.InfiniteAbsoluteExpiration);
#endif

            // Record
#if OTHER_DOMAIN_VERSION
            var cameraFlightRecorder =
                this.projectDocumentProvider.CreateCameraFlightRecorder(this.ActiveItem.CameraFlight, fileName, this.videoFormat);
#endif
#if OTHER_DOMAIN_VERSION
            cameraFlightRecorder.Progress += this.OnCameraFlightRecorderProgressChanged;
#endif
            this.IsRecordProgressVisible = true;
            // The first continuation always runs, whatever the outcome of the recording, so the
            // progress handler is detached and the progress bar hidden even when recording fails.
            // The second continuation then writes the audit entry when recording succeeded.
#if OTHER_DOMAIN_VERSION
            cameraFlightRecorder.RecordAsync(this.ResolutionWidth, this.ResolutionHeight)
                .ContinueWith(
                    o =>
                        {
                            cameraFlightRecorder.Progress -= this.OnCameraFlightRecorderProgressChanged;
                            this.IsRecordProgressVisible = false;
                            o.GetAwaiter().GetResult();
                        })
                .ContinueWith(
                    o =>
                        {
#if OTHER_DOMAIN_VERSION
                            o.GetAwaiter().GetResult();
                            var exportResult = new ExportResult(Path.GetDirectoryName(fileName), fileName);
#endif
                            exportResult.DataFormat = Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.DataFormat_WalkthroughVideo;

                            // The audit log entry is written only when the current perspective is
                            // a project perspective. A null document context also returns early
                            // here.
                            if (!(this.DocumentContext?.Perspective is ProjectPerspective))
                            {
                                return;
                            }

                            // This checks fileName, the path with any added extension, which is
                            // the file that was recorded.
                            exportResult.HasDataExported = File.Exists(fileName);

                            ExportResult.CreateAuditLogEntry(DataContextFactory.FromCatalog(this.DocumentContext.Catalog), exportResult);
                        })
                .ContinueWithErrorLogging();
#endif
        }

        /// <summary>
        /// The view calls this method to store the selected camera flight template.
        /// </summary>
        public void StoreSelectedCameraFlightTemplate()
        {
            if (this.selectedCameraFlightTemplate == null)
            {
                return;
            }

            // A transient template has never been saved, so storing it creates a new entity.
            // Otherwise the existing entity is changed to the values built from the current
            // settings. Either way the change goes through the catalog history, so it can be
            // undone.
            IOperation operation =
                this.selectedCameraFlightTemplate.CameraFlightTemplate.IsTransientNoThrow()
                    ? Operation.Factory.NewCreateOperation(this.GetCameraFlightTemplate())
                    : Operation.Factory.NewModifyOperation(this.selectedCameraFlightTemplate.CameraFlightTemplate, this.GetCameraFlightTemplate());

            this.DocumentContext.Catalog.History.Do(operation);
        }

        void IHandle<CameraChangedEventArgs>.Handle(CameraChangedEventArgs message)
        {
            this.camera = message.Camera;
            foreach (CameraFlightItemViewModel item in this.Items)
            {
                item.OnCameraChanged(this.camera);
            }
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // A full reload rebuilds the template list and selects its first entry, which is the
            // first stored template by name, or the default when none are stored.
            if (message.Reload)
            {
                this.ResetCameraFlightTemplates();
                this.SelectedCameraFlightTemplate = this.cameraFlightTemplates.FirstOrDefault();
                return;
            }

            if (message.AnyChangesOfType<CameraFlightTemplate>())
            {
                // The list is rebuilt before a selection is made. After the rebuild the old item
                // view-models are gone, so the new selection must be looked up in the new list.
                ResetCameraFlightTemplates();

                if (message.AnyNewEntityOfType<CameraFlightTemplate>())
                {
                    // A newly created template becomes the selection, so storing a new template
                    // selects it. Transient entries, such as the default, are skipped because they
                    // cannot match a persisted entity.
                    EntitySet<CameraFlightTemplate> newCameraFlightTemplates = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(message.NewEntitiesOfType<CameraFlightTemplate>());

                    this.SelectedCameraFlightTemplate =
                        this.cameraFlightTemplates.FirstOrDefault(
                            t =>
                                !t.CameraFlightTemplate.IsTransientNoThrow()
                                && newCameraFlightTemplates.Contains(t.CameraFlightTemplate));
                }
                else if (message.AnyModifiedEntityOfType<CameraFlightTemplate>())
                {
                    EntitySet<CameraFlightTemplate> modifiedCameraFlightTemplates = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(message.ModifiedEntitiesOfType<CameraFlightTemplate>());

                    this.SelectedCameraFlightTemplate =
                        this.cameraFlightTemplates.FirstOrDefault(
                            t =>
                                !t.CameraFlightTemplate.IsTransientNoThrow()
                                && modifiedCameraFlightTemplates.Contains(t.CameraFlightTemplate));
                }
                else if (message.AnyRemovedEntityOfType<CameraFlightTemplate>())
                {
                    EntitySet<CameraFlightTemplate> removedCameraFlightTemplates = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(message.RemovedEntitiesOfType<CameraFlightTemplate>());

                    // The selection is replaced only when nothing is selected or the selected
                    // template was removed. Any other removal leaves the current selection as it
                    // is.
                    if (this.selectedCameraFlightTemplate == null
                        || (!this.selectedCameraFlightTemplate.CameraFlightTemplate.IsTransientNoThrow()
                            && removedCameraFlightTemplates.Contains(this.selectedCameraFlightTemplate.CameraFlightTemplate)))
                    {
                        this.SelectedCameraFlightTemplate = this.cameraFlightTemplates.FirstOrDefault();
                    }
                }

                return;
            }

            // Layer changes matter only while a flight method is active.
            if (this.ActiveItem == null)
            {
                return;
            }

            if (IsLayerModified(message))
            {
                this.ActiveItem.OnLayerChanged();
            }
        }

        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(Object sender, ProjectDeactivatingEventArgs message)
        {
            // The document context and selection are cleared before the items are told, so each
            // item receives null. The selection field is set directly, bypassing the setter, so no
            // change handling runs while the project is going away.
            this.DocumentContext = null;
            this.selectedCameraFlightTemplate = null;

            foreach (CameraFlightItemViewModel item in this.Items)
            {
                item.OnDocumentContextChanged(this.DocumentContext);
            }

            this.cameraFlightTemplates.Clear();
            this.Refresh();
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(Object sender, ProjectPostActivatedEventArgs message)
        {
            // After a project is activated, the new document context is passed to every item
            // before the templates are rebuilt from it.
            this.DocumentContext = DocumentContextManager.Value.GetProjectDocumentContext(message.Project);
            foreach (CameraFlightItemViewModel item in this.Items)
            {
                item.OnDocumentContextChanged(this.DocumentContext);
            }

            this.ResetCameraFlightTemplates();
            this.SelectedCameraFlightTemplate = this.cameraFlightTemplates.FirstOrDefault();
            this.Refresh();
        }

        /// <inheridoc/>
        /// <see cref="Screen.OnActivate" />
        protected override void OnActivate()
        {
            base.OnActivate();

            // A missing or disposed perspective means the stored context is out of date, so the
            // current project's context is fetched again. If that context is already disposed,
            // activation stops before subscribing or building items.
            IPerspective perspective = this.DocumentContext?.Perspective;
            if (perspective == null || perspective.IsDisposed)
            {
                try
                {
                    if (DocumentContextManager.Value.TryGetProjectDocumentContext(out IDocumentContext dc))
                    {
                        this.DocumentContext = dc;
                    }
                }
                catch (ObjectDisposedException)
                {
                    Logger.Debug("WalkthroughCreator:OnActivate: Document already disposed");
                    return;
                }
            }

            // The flag stops a second subscription when the screen is activated again. The
            // constructor has already subscribed once.
            if (!this.isSubscribing)
            {
                if (this.eventAggregator != null)
                {
                    this.eventAggregator.Subscribe(this);
                }

                this.isSubscribing = true;
            }

            // This handler is added on every activation but removed only when the screen closes.
            // Activating again without closing attaches it once more.
            this.PropertyChanged += this.OnPropertyChanged;

            // The four flight-method items are created once, on first activation, and reused for
            // later activations.
            if (this.Items.Count == 0)
            {
                this.Items.AddRange(
                    new List<CameraFlightItemViewModel>
                        {
                            new CameraFlightByViewPointsItemViewModel(
                                this.DocumentContext,
                                this.projectDocumentProvider.ShapeManager,
                                this.camera),
                            new CameraFlightOrbitViewPointItemViewModel(
                                this.DocumentContext,
                                this.projectDocumentProvider.ShapeManager,
                                this.camera),
                            new CameraFlightLookAroundViewPointItemViewModel(
                                this.DocumentContext,
                                this.projectDocumentProvider.ShapeManager,
                                this.camera),
                            new CameraFlightFlyAlongSelectionItemViewModel(
                                this.DocumentContext,
                                this.projectDocumentProvider.ShapeManager,
                                this.camera)
                        });
            }

            if (this.selectedCameraFlightTemplate == null
                || !this.cameraFlightTemplates.Contains<object>(this.selectedCameraFlightTemplate, IdentityComparer.Instance))
            {
                this.SelectedCameraFlightTemplate = this.cameraFlightTemplates.FirstOrDefault();
            }
        }

        /// <inheridoc/>
        /// <see cref="Screen.OnDeactivate" />
        protected override void OnDeactivate(Boolean close)
        {
            // Only a real close drops the subscriptions and the selection. A plain deactivation
            // keeps them, so the state survives switching tabs.
            if (close)
            {
                this.eventAggregator?.Unsubscribe(this);
                this.PropertyChanged -= this.OnPropertyChanged;
                this.selectedCameraFlightTemplate = null;
                this.isSubscribing = false;
            }

            base.OnDeactivate(close);
        }

        /// <inheridoc/>
        /// <see cref="ConductorBaseWithActiveItem{T}.OnInitialize" />
        protected override void OnInitialize()
        {
            base.OnInitialize();

            Session activeSession = SessionManager.Instance.ActiveSession;
            if (activeSession == null)
            {
                return;
            }

            // This subscribes to the session's own aggregator as well as the global one, so
            // messages published on either one reach this view-model.
            activeSession.EventAggregator.Subscribe(this);
        }

        private static String FileExtension(VideoFormat videoFormat)
        {
            switch (videoFormat)
            {
#if OTHER_DOMAIN_VERSION
                case VideoFormat.None:
                    return String.Empty;
#endif
#if OTHER_DOMAIN_VERSION
                case VideoFormat.AVI:
                    return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.VideoFormat_Extension_AVI;
#endif
#if OTHER_DOMAIN_VERSION
                case VideoFormat.MP4:
                    return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.VideoFormat_Extension_MP4;
#endif
#if OTHER_DOMAIN_VERSION
                case VideoFormat.WindowsMedia:
                case VideoFormat.WMV1:
                case VideoFormat.WMV2:
                case VideoFormat.WVC1:
                    return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.VideoFormat_Extension_WMV;
#endif
            }
            // Enum values not listed in the switch throw.
            throw new ArgumentOutOfRangeException(nameof(videoFormat), videoFormat, null);
        }

        private static String FileExtensionDescription(VideoFormat videoFormat)
        {
            switch (videoFormat)
            {
#if OTHER_DOMAIN_VERSION
                case VideoFormat.None:
                    return String.Empty;
#endif
#if OTHER_DOMAIN_VERSION
                case VideoFormat.AVI:
                    return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.VideoFormat_RGB32;
#endif
#if OTHER_DOMAIN_VERSION
                case VideoFormat.MP4:
                    return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.VideoFormat_H264;
#endif
#if OTHER_DOMAIN_VERSION
                case VideoFormat.WindowsMedia:
                    return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.VideoFormat_WMV1;
#endif
                case VideoFormat.WMV1:
                    return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.VideoFormat_WMV2;
                case VideoFormat.WMV2:
                    return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.VideoFormat_WMV3;
                case VideoFormat.WVC1:
                    return Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.VideoFormat_WVC1;
            }
            throw new ArgumentOutOfRangeException(nameof(videoFormat), videoFormat, null);
        }

        private static VideoResolutionKind GetVideoResolutionKind(Vector2D videoResolution)
        {
            if (videoResolution.Equals(VideoResolution.HD1080))
            {
                return VideoResolutionKind.Resolution1920X1080;
            }
            if (videoResolution.Equals(VideoResolution.HD720))
            {
                return VideoResolutionKind.Resolution1280X720;
            }
            if (videoResolution.Equals(VideoResolution.SVGA))
            {
                return VideoResolutionKind.Resolution800X600;
            }
            if (videoResolution.Equals(VideoResolution.SXGA))
            {
                return VideoResolutionKind.Resolution1280X1024;
            }
            // Any vector that does not match a preset is treated as a user-entered resolution.
            return VideoResolutionKind.UserEntered;
        }

        private static Boolean IsExportable(VideoFormat videoFormat)
        {
#if OTHER_DOMAIN_VERSION
            return videoFormat != VideoFormat.None;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        private static Boolean IsLayerModified(object message)
        {
            // Only persistence-catalog messages can carry settings changes. Any other message
            // counts as unmodified.
            if (!(message is PersistenceCatalogEventArgs par))
            {
                return false;
            }

            if (par.ModifiedSettings == null)
            {
                return false;
            }

            if (!par.ModifiedSettings
                .TryGetValue("AlrinorSprout.Windows.Components.Tools.Modules.ShapeManager.ModuleSettings", out List<DomainObjectDifference> changes))
            {
                return false;
            }

            Boolean changed = false;
            foreach (DomainObjectDifference change in changes)
            {
                // A difference can hold only an old instance (removal) or only a new one
                // (addition), so both sides are checked for the camera-flight-path layer.
                if (!(change.OldInstance is IPredefinedLayer predefinedLayer))
                {
                    predefinedLayer = change.NewInstance as IPredefinedLayer;
                }

                if (predefinedLayer?.Id.Equals("AlrinorSprout.Layers.CameraFlightPath") == true)
                {
                    changed = true;
                    break;
                }
            }

            return changed;
        }

        private CameraFlightTemplate GetCameraFlightTemplate()
        {
            // The result is built from the selected template. The caller must make sure a template
            // is selected, because a null selection throws here before the active-item check is
            // reached.
            CameraFlightTemplate cameraFlightTemplate = this.ActiveItem?.CreateCameraFlightTemplate(this.selectedCameraFlightTemplate.CameraFlightTemplate);
            if (cameraFlightTemplate == null)
            {
                return null;
            }

            cameraFlightTemplate.Name = this.selectedCameraFlightTemplateName;

            if (cameraFlightTemplate.IsTransientNoThrow())
            {
                // The creation time is set only for templates that have not yet been persisted.
                // Modifying an existing template keeps its original timestamp.
                cameraFlightTemplate.Created = DateTime.Now;
            }

            // Duration is stored as seconds, so 10 becomes a 10-second TimeSpan. Resolution is
            // stored as a (width, height) vector, for example (1920, 1080).
            cameraFlightTemplate.Duration = TimeSpan.FromSeconds(this.duration);
            cameraFlightTemplate.FramesPerSeconds = this.framesPerSecond;
            cameraFlightTemplate.VideoFormat = this.videoFormat;
            cameraFlightTemplate.VideoResolution = new Vector2D(this.resolutionWidth, this.resolutionHeight);

            return cameraFlightTemplate;
        }

        private void OnCameraFlightRecorderProgressChanged(Object sender, CameraFlightRecorderProgressEventArgs e)
        {
            this.RecorderFrame = e.Frame;
            this.RecorderFrameCount = e.FrameCount;
        }

        private void OnPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (!string.Equals(e.PropertyName, nameof(this.SelectedCameraFlightTemplate)))
            {
                return;
            }

            foreach (CameraFlightItemViewModel item in this.Items)
            {
                item.Reload();
            }
        }

        private void ResetCameraFlightTemplates()
        {
            // A new list instance is created instead of clearing the old one, so callers holding
            // the previous list keep their old contents. With no document context the list stays
            // empty and the default template is not added.
            this.cameraFlightTemplates = new List<CameraFlightTemplateItemViewModel>();

            if (this.DocumentContext == null)
            {
                return;
            }

            this.cameraFlightTemplates.AddRange(
                this.DocumentContext
                                          .QueryCache.CameraFlightTemplates
                                          .OrderBy(o => o.Name, NaturalStringComparer.DefaultInstance)
                                          .Select(t => new CameraFlightTemplateItemViewModel(this.DocumentContext, t)));
            // The built-in default template is always appended last, after the name-sorted stored
            // templates, so the list has at least one entry whenever a document context exists.
            // CanChangeTemplate relies on this: a count of 1 means only the default is present.
            this.cameraFlightTemplates.Add(new CameraFlightTemplateItemViewModel(this.DocumentContext, DefaultCameraFlightTemplate));
        }

        static WalkthroughCreatorViewModel()
        {
            // DocumentContextManager is resolved lazily on first use, not when the type is loaded.
            Logger = NLog.LogManager.GetCurrentClassLogger();
            DocumentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);
            DefaultCameraFlightTemplate = new CameraFlightTemplate
            {
                Name = Resources.WalkthroughCreator_DefaultCameraFlightTemplate,
                Method = CameraFlightMethod.ViewPoints,
            };
        }

    }
}
