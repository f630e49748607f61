/*
 * Runs a docked pane that clips the base map into a new georeferenced image. When the pane becomes
 * visible, OnPaneStateChanged calls OnOpened, which gets the image factory on first use, resets
 * the detail range, proposes a free image name and schedules a preview. Preview requests go
 * through a one-shot timer. Its callback recomputes the allowed detail levels, asks the factory
 * for a preview, and OnPreviewTaskFinished stores the result and refreshes every binding. Create
 * validates the name, starts ClipAndSaveImage with a cancellation token and this object as the
 * progress sink, and OnSaveFinished resets the pane. Project and model events keep activeProject
 * and documentContext current and hide the pane when the project or base layer no longer supports
 * clipping.
 */
using Caliburn.Micro;
using LogManager = NLog.LogManager;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Contracts.Geospatial;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Color = System.Drawing.Color;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
    /// <summary>
    /// Receives pane visibility changes, session and application aggregator messages, and weak
    /// project and history events. It can be called from timer, task-continuation and event
    /// threads, so Close marshals pane changes to the UI thread.
    /// </summary>
    public sealed class ClipAndSaveViewModel :
      ValidatingScreen,
      IValidationRuleProvider,
      IProgress<int>,
      IHandle<ModelChangedEventArgs>,
      IWeakEventListener<ProjectDeactivatingEventArgs>,
      IWeakEventListener<ProjectPostActivatedEventArgs>,
      IWeakEventListener<OperationSucceededEventArgs>
    {
        /// <summary>
        /// Used only to log a save task that ended with an exception.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The background color to be visible behind the image for resulting image pixels that
        /// have been affected by stitching and don't have a color themselves.
        /// </summary>
        private readonly Color backgroundColor;

        /// <summary>
        /// Maintains the document contexts of all open perspectives.
        /// </summary>
        private readonly IDocumentContextManager documentContextManager;

        /// <summary>
        /// One-shot timer. UpdatePreview re-arms it with a 200 ms delay and no period, so requests
        /// that arrive within 200 ms of each other restart the delay and run OnTimerElapsed only
        /// once.
        /// </summary>
        private readonly Timer refreshTimer;

        private ProjectPerspective activeProject;

        /// <summary>
        /// True while a save job runs. UpdatePreview also reads it, so no previews are scheduled
        /// during a save.
        /// </summary>
        private bool canCancel;

        /// <summary>
        /// Created for each Create call, then disposed and set to null in OnSaveFinished. It is
        /// null whenever no save job is running.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        private bool canCreate;

        /// <summary>
        /// Kept between minimumDetailLevel and maximumDetailLevel by RefreshMinMaxDetailLevels each
        /// time the timer fires.
        /// </summary>
        private int detailLevel;

        private IDocumentContext documentContext;

        /// <summary>
        /// Null until the pane is first opened, when Initialize sets it and hooks its
        /// preview-refresh event.
        /// </summary>
        private IGeoreferencedImageFactory georeferencedImageFactory;

        private string imageName;

        /// <summary>
        /// Last known pane visibility. Only OnPaneStateChanged changes it after construction, and
        /// comparing against it filters out repeated notifications.
        /// </summary>
        private bool isOpen;

        private int maximumDetailLevel;

        private int minimumDetailLevel;

        /// <summary>
        /// Cleared when the timer fires and set when the preview task completes. While it is null,
        /// NumTiles returns 0 and Thumbnail and ResultDimensions return null.
        /// </summary>
        private PreviewData previewData;

        /// <summary>
        /// Last tile count passed to Report during a save.
        /// </summary>
        private int tilesDownloaded;

        private List<CrsViewModel> coordinateReferenceSystems;

        private CrsViewModel selectedCoordinateReferenceSystem;

        /// <summary>
        /// Subscribes to the session and application event aggregators. It subscribes to the
        /// project history only if a project is already active; otherwise the ProjectPostActivated
        /// listener does this later.
        /// </summary>
        public ClipAndSaveViewModel()
        {
            this.canCreate = true;
            this.DisplayName = Resources.ClipAndSaveViewModel_Clip_Base_Map;

            DockPaneManagerProvider.Instance.PaneStateChanged += this.OnPaneStateChanged;
            this.refreshTimer = new Timer(this.OnTimerElapsed);
            this.isOpen = false;

            this.CoordinateReferenceSystems = new List<CrsViewModel>
      {
        new CrsViewModel(Resources.ClipAndSaveViewModel_ClipAndSaveViewModel_Local_Grid, CoordinateReferenceSystem.LocalGrid),
        new CrsViewModel(Resources.ClipAndSaveViewModel_ClipAndSaveViewModel_WGS84, CoordinateReferenceSystem.WGS84)
      };

            // The first entry, the local grid, is the default selection.
            this.SelectedCoordinateReferenceSystem = this.CoordinateReferenceSystems.First();

            var session = SessionManager.Instance.ActiveSession;
            if (session == null)
                throw new ActiveSessionRequiredException();

            if (session.ProjectManager.HasActiveProject)
            {
                this.activeProject = session.ProjectManager.ActiveProject;
                // Makes operation-success notifications from the project history reach the
                // OperationSucceeded listener below.
                this.activeProject.Catalog.History.OperationSucceeded.Subscribe(this);
            }

            session.EventAggregator.Subscribe(this);

            ServiceProvider.Current
              .GetExport<IEventAggregator>().Value
              .Subscribe(this);

            //get custom background color from the application configuration or use black as default
            string colorString = ConfigurationManager.AppSettings[Resources.CLIP_AND_SAVE_GEOTIFF_BACKGROUND_COLOR];
            // Color.Empty marks "nothing configured". A missing setting, or a converter result
            // that is not a Color or is empty, falls back to black. For example, the setting "Red"
            // gives Color.Red.
            Color background = Color.Empty;
            if (!string.IsNullOrEmpty(colorString))
            {
                object colorValue = new ColorConverter().ConvertFromString(colorString);
                if (colorValue is Color)
                    background = (Color)colorValue;
            }
            if (background.IsEmpty)
                background = Color.Black;

            //use custom or default background color for future clip and save jobs
            this.backgroundColor = background;

            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            // Without an active project the document context stays null until a project is
            // activated.
            if (this.activeProject != null)
                this.documentContext = this.documentContextManager.GetProjectDocumentContext(this.activeProject);
        }

        public bool CanCancel
        {
            get
            {
                return this.canCancel;
            }
            set
            {
                if (this.canCancel == value)
                    return;

                this.canCancel = value;
                this.NotifyOfPropertyChange(() => CanCancel);
            }
        }

        public bool CanCreate
        {
            get
            {
                return this.canCreate;
            }
            set
            {
                if (object.Equals(this.canCreate, value))
                    return;

                this.canCreate = value;
                this.NotifyOfPropertyChange(() => CanCreate);
            }
        }

        /// <summary>
        /// Under the Caliburn.Micro naming convention this guards the DecreaseDetail action, and
        /// CanIncreaseDetail guards IncreaseDetail. Both derive from detailLevel, so the
        /// DetailLevel setter raises their change notifications.
        /// </summary>
        public bool CanDecreaseDetail
        {
            get
            {
                return this.detailLevel > this.minimumDetailLevel;
            }
        }

        public bool CanIncreaseDetail
        {
            get
            {
                return this.detailLevel < this.maximumDetailLevel;
            }
        }

        public List<CrsViewModel> CoordinateReferenceSystems
        {
            get { return this.coordinateReferenceSystems; }
            private set { this.coordinateReferenceSystems = value; }
        }

        public string DecreaseDetailTooltip
        {
            get
            {
                return this.CanDecreaseDetail
                  ? Resources.ClipAndSaveViewModel_DecreaseDetailTooltip_Decrease_the_detail_level
                  : Resources.ClipAndSaveViewModel_DecreaseDetailTooltip_Cannot_decrease_detail_level;
            }
        }

        /// <summary>
        /// Setting a new level schedules a preview and then notifies the guard and tooltip
        /// properties that depend on it. Setting the same value does nothing, including no preview.
        /// </summary>
        public int DetailLevel
        {
            get
            {
                return this.detailLevel;
            }
            set
            {
                if (this.detailLevel == value)
                    return;

                this.detailLevel = value;
                this.UpdatePreview();
                this.NotifyOfPropertyChange(() => DetailLevel);
                this.NotifyOfPropertyChange(() => CanIncreaseDetail);
                this.NotifyOfPropertyChange(() => CanDecreaseDetail);
                this.NotifyOfPropertyChange(() => IncreaseDetailTooltip);
                this.NotifyOfPropertyChange(() => DecreaseDetailTooltip);
            }
        }

        public string ImageName
        {
            get
            {
                return this.imageName;
            }
            set
            {
                if (this.imageName == value)
                    return;
                this.imageName = value;
                this.NotifyOfPropertyChange(() => ImageName);
            }
        }

        public string IncreaseDetailTooltip
        {
            get
            {
                return this.CanIncreaseDetail
                  ? Resources.ClipAndSaveViewModel_IncreaseDetailTooltip_Increase_the_detail_level
                  : Resources.ClipAndSaveViewModel_IncreaseDetailTooltip_Cannot_increase_detail_level;
            }
        }

        public int MaximumDetailLevel
        {
            get
            {
                return this.maximumDetailLevel;
            }
            set
            {
                if (this.maximumDetailLevel == value)
                    return;

                this.maximumDetailLevel = value;
                this.NotifyOfPropertyChange(() => MaximumDetailLevel);
            }
        }

        public int MinimumDetailLevel
        {
            get
            {
                return this.minimumDetailLevel;
            }
            set
            {
                if (this.minimumDetailLevel == value)
                    return;

                this.minimumDetailLevel = value;
                this.NotifyOfPropertyChange(() => MinimumDetailLevel);
            }
        }

        public int NumTiles
        {
            get
            {
                if (null == this.previewData)
                    return 0;

                return this.previewData.NumTiles;
            }
        }

        public string ProgressText
        {
            get
            {
                if (0 == this.NumTiles)
                    return null;

                // Fraction of the tiles done, formatted as a whole percentage in the current
                // culture. For example, 50 of 200 tiles gives 0.25, shown as "25 %".
                double progress = (double)this.tilesDownloaded / (double)this.NumTiles;

                return progress.ToString("P0", CultureInfo.CurrentCulture);
            }
        }

        public string ResultDimensions
        {
            get
            {
                if (null == this.previewData)
                    return null;

                return string.Format(Resources.ClipAndSaveViewModel_ImageDimensions, this.previewData.TargetImageWidth, this.previewData.TargetImageHeight);
            }
        }

        public CrsViewModel SelectedCoordinateReferenceSystem
        {
            get { return this.selectedCoordinateReferenceSystem; }
            set { this.selectedCoordinateReferenceSystem = value; }
        }

        public byte[] Thumbnail
        {
            get
            {
                if (null == this.previewData)
                    return null;

                return this.previewData.SampleTileData;
            }
        }
        public string UncompressedSize
        {
            get
            {
                // Each tile counts as 256·256·4 = 262144 bytes, which is 0.25 after dividing by
                // 1048576. For example, 100 tiles give 25 in the resource format.
                return string.Format(Resources.ClipAndSaveViewModel_UncompressedSize_MB, this.NumTiles * (256d * 256d * 4d) / (1024d * 1024d));
            }
        }

        /// <summary>
        /// Only signals the token. The running job's continuation, OnSaveFinished, still runs
        /// afterwards and restores CanCreate.
        /// </summary>
        public void Cancel()
        {
            if (this.cancellationTokenSource != null)
                this.cancellationTokenSource.Cancel();

            this.CanCancel = false;
        }

        /// <summary>
        /// EnableValidation makes name errors visible, and any error stops the job from starting.
        /// The continuation runs whatever the outcome. CanCancel set to true also blocks preview
        /// scheduling until the save finishes.
        /// </summary>
        public void Create()
        {
            var validationContext = ((IValidationAggregator)this).ValidationContext;
            validationContext.EnableValidation();
            if (validationContext.HasAnyErrors)
                return;

            this.cancellationTokenSource = new CancellationTokenSource();

            // Passing this as the IProgress<int> argument routes tile counts to Report.
            this.georeferencedImageFactory.ClipAndSaveImage(this.detailLevel, this.imageName, this.SelectedCoordinateReferenceSystem.CoordinateReferenceSystem, this.cancellationTokenSource.Token, this, this.backgroundColor)
                .ContinueWith(this.OnSaveFinished);

            this.CanCreate = false;
            this.CanCancel = true;
        }

        /// <summary>
        /// Goes through the DetailLevel setter so the preview and guards update. There is no
        /// clamping here; the CanDecreaseDetail guard keeps the level at or above the minimum, and
        /// IncreaseDetail relies on CanIncreaseDetail the same way.
        /// </summary>
        public void DecreaseDetail()
        {
            var oldLevel = this.DetailLevel - 1;

            this.DetailLevel = oldLevel;
        }

        public void IncreaseDetail()
        {
            var oldLevel = this.DetailLevel + 1;

            this.DetailLevel = oldLevel;
        }

        /// <summary>
        /// Stores the count and refreshes only ProgressText, whose percentage is computed from
        /// NumTiles.
        /// </summary>
        public void Report(int value)
        {
            this.tilesDownloaded = value;
            this.NotifyOfPropertyChange(() => ProgressText);
        }

        /// <summary>
        /// Hides the pane only when three things hold: the change touches predefined-layer
        /// GenericSettings, the project is still alive, and the layer named by
        /// Resources.БазоваКарта is no longer visible.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (!message.ChangedEntitiesOfType<GenericSettings>().Any(s => s.IsPredefinedLayers()))
                return;
            if (null == activeProject || activeProject.IsDisposed)
                return;
            if (activeProject.LayerProvider.IsLayerVisible(Resources.БазоваКарта))
                return;
            Close();
        }

        /// <summary>
        /// Declares the single rule: ImageName is checked by ValidateImageName, where a null result
        /// means the name is valid.
        /// </summary>
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, () => ImageName, this.ValidateImageName);
        }

        /// <summary>
        /// The pane is hidden when the project's transformation set has no master, and handling
        /// continues after that. For an undo, the first georeferenced image among the new entities
        /// is selected in the project's document context.
        /// </summary>
        void IWeakEventListener<OperationSucceededEventArgs>.Listen(object sender, OperationSucceededEventArgs message)
        {
            var activeProject = this.activeProject;
            if (activeProject != null && !activeProject.IsDisposed && activeProject.TransformationSetProvider.Master == null)
                Close();

            if (message.Mode != OperationMode.Undo)
                return;

            var image = (message.NewEntities.OfType<IImage>()
              .Where(e => e.IsGeoreferenced()))
              .FirstOrDefault();

            if (image == null)
                return;

            var documentContext = this.documentContext;
            if (documentContext == null)
                return;

            var selectionManager = documentContext.SelectionManager;
            if (selectionManager == null)
                return;

            selectionManager.Select(this, new SelectedItem(image));
        }

        /// <summary>
        /// Unsubscribes from the history only while the project is not disposed. The references are
        /// then cleared so the other handlers' null checks stop them from using the old project,
        /// and the pane is hidden.
        /// </summary>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            if ((this.activeProject?.IsDisposed == false))
            {
                this.activeProject.Catalog.History.OperationSucceeded.Unsubscribe(this);
            }

            this.activeProject = null;
            this.documentContext = null;
            this.Close();
        }

        /// <summary>
        /// Mirrors the constructor: subscribes to the new project's history and takes its document
        /// context.
        /// </summary>
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            this.activeProject = message.Project;
            this.activeProject.Catalog.History.OperationSucceeded.Subscribe(this);
            this.documentContext = this.documentContextManager.GetProjectDocumentContext(this.activeProject);
        }

        /// <summary>
        /// Hiding the pane fires PaneStateChanged again, which leads to OnClosed. The call goes
        /// through the UI thread because its callers can run on other threads.
        /// </summary>
        private void Close()
        {
            Execute.BeginOnUIThread(() => DockPaneManagerProvider.Instance.SetPaneVisibility("ClipAndSaveView", false, true));
        }

        /// <summary>
        /// Returns null when there is no usable project, and validation then treats the name as
        /// valid.
        /// </summary>
        private string GetFreeImageName()
        {
            if (this.activeProject == null || this.activeProject.IsDisposed)
                return null;
            return this.activeProject.NameBuilder.CreateNewImageName(null);
        }

        /// <summary>
        /// Called once, because OnOpened calls it only while the factory is null, so the refresh
        /// handler is not attached twice.
        /// </summary>
        private void Initialize()
        {
            this.georeferencedImageFactory = ServiceProvider.Current.GetExport<IGeoreferencedImageFactory>().Value;
            this.georeferencedImageFactory.PreviewRefreshRequired += (s, a) => this.UpdatePreview();
        }

        /// <summary>
        /// Disabling validation stops errors showing while the pane is hidden, and a running save
        /// is cancelled.
        /// </summary>
        private void OnClosed()
        {
            ((IValidationAggregator)this).ValidationContext.DisableValidation();

            if (this.CanCancel)
                Cancel();
        }

        /// <summary>
        /// Zero values are placeholders; the real range comes from RefreshMinMaxDetailLevels when
        /// the timer fires. isOpen is already true here, so the setters can schedule previews. The
        /// explicit UpdatePreview covers the case where DetailLevel was already 0 and its setter
        /// returned early.
        /// </summary>
        private void OnOpened()
        {
            if (this.georeferencedImageFactory == null)
            {
                this.Initialize();
            }

            this.MinimumDetailLevel = 0;
            this.MaximumDetailLevel = 0;
            this.DetailLevel = 0;
            this.ImageName = this.GetFreeImageName();
            this.UpdatePreview();
        }

        /// <summary>
        /// IsVisible returns a nullable value, and an unknown (null) state is ignored.
        /// </summary>
        private void OnPaneStateChanged(object sender, System.EventArgs e)
        {
            var active = DockPaneManagerProvider.Instance.IsVisible("ClipAndSaveView");

            if (!active.HasValue)
                return;

            // Lifted bool comparison that skips notifications where visibility has not changed.
            if (this.isOpen == active)
                return; // no change

            // The assignment inside the condition records the new state before OnOpened or
            // OnClosed runs, so UpdatePreview sees the pane as open.
            if (this.isOpen = active.Value)
                this.OnOpened();
            else
                this.OnClosed();
        }

        /// <summary>
        /// Refresh raises change notifications for every property, so NumTiles, Thumbnail,
        /// ResultDimensions, ProgressText and UncompressedSize rebind to the new preview.
        /// </summary>
        private void OnPreviewTaskFinished(Task<PreviewData> task)
        {
            this.previewData = task.Result;

            base.Refresh();
        }

        /// <summary>
        /// The token source is released first. Success hides the pane, a fault is logged, and a
        /// cancellation does neither. In every case the Create action is enabled again.
        /// </summary>
        private void OnSaveFinished(Task task)
        {
            this.cancellationTokenSource.Dispose();
            this.cancellationTokenSource = null;

            if (task.Status == TaskStatus.RanToCompletion)
            {
                this.Close();
            }
            else if (task.Exception != null)
            {
                Logger.Error(task.Exception, Resources.ClipAndSaveViewModel_Failed_to_clip_and_save_image);
            }

            this.CanCreate = true;
            this.CanCancel = false;
        }

        /// <summary>
        /// Clears the preview and refreshes so the pane shows an empty state. It then recomputes
        /// the level range, which may clamp detailLevel, and requests a preview for the clamped
        /// level.
        /// </summary>
        private void OnTimerElapsed(object state)
        {
            this.previewData = null;

            this.RefreshMinMaxDetailLevels();

            this.Refresh();

            this.georeferencedImageFactory.GetClipAndSavePreview(this.detailLevel)
                .ContinueWith(this.OnPreviewTaskFinished);
        }

        /// <summary>
        /// The minimum is the factory's optimal level. The maximum climbs while the next level
        /// needs fewer than 1300 tiles and stays at most 19. For example, with a minimum of 12 and
        /// tile counts of 400, 1200 and 3000 for levels 13 to 15, the maximum becomes 14. The
        /// fields are written directly, so the Refresh that follows in OnTimerElapsed provides the
        /// notifications.
        /// </summary>
        private void RefreshMinMaxDetailLevels()
        {
            this.minimumDetailLevel = this.georeferencedImageFactory.GetOptimalDetailLevel();

            var tmp = this.minimumDetailLevel;
            while (this.georeferencedImageFactory.GetRequiredTilesForLevel(tmp + 1) < 1300 && tmp < 19)
            {
                ++tmp;
            }

            this.maximumDetailLevel = tmp;

            // For example, a detail level of 16 with the range 12..14 becomes 14, and a level of
            // 10 becomes 12.
            if (this.detailLevel < this.minimumDetailLevel)
                this.detailLevel = this.minimumDetailLevel;
            else if (this.detailLevel > this.maximumDetailLevel)
                this.detailLevel = this.maximumDetailLevel;
        }

        /// <summary>
        /// Does nothing while the pane is hidden or a save is running; otherwise it restarts the
        /// 200 ms timer.
        /// </summary>
        private void UpdatePreview()
        {
            if (!isOpen || canCancel)
                return;

            this.refreshTimer.Change(200, Timeout.Infinite);
        }

        /// <summary>
        /// No project means there is nothing to compare against, so the name passes. Null or
        /// whitespace-only names fail. Existing image names are compared case-insensitively with
        /// the invariant culture, so "Map 1" clashes with "map 1".
        /// </summary>
        private string ValidateImageName()
        {
            if ((this.activeProject == null) || this.activeProject.IsDisposed)
                return null;

            if (ImageName == null)
            {
                return Resources.ClipAndSaveViewModel_Invalid_image_name;
            }
            else if (string.IsNullOrEmpty(ImageName.Trim()))
            {
                return Resources.ClipAndSaveViewModel_Invalid_image_name;
            }
            else if (this.activeProject.QueryCache.Images.Select(l => l.Name)
              .ToList().Any(l => StringComparer.InvariantCultureIgnoreCase.Equals(l, this.ImageName)))
            {
                return Resources.ClipAndSaveViewModel_Name_already_in_use;
            }

            return null;
        }

        /// <summary>
        /// Pairs a display name with a coordinate reference system for the selection list. Both
        /// values are set once in the constructor.
        /// </summary>
        public class CrsViewModel
        {
            private ICoordinateReferenceSystem coordinateReferenceSystem;

            private string name;

            public CrsViewModel(string name, ICoordinateReferenceSystem coordinateReferenceSystem)
            {
                this.Name = name;
                this.CoordinateReferenceSystem = coordinateReferenceSystem;
            }

            public ICoordinateReferenceSystem CoordinateReferenceSystem
            {
                get { return this.coordinateReferenceSystem; }
                private set { this.coordinateReferenceSystem = value; }
            }

            public string Name
            {
                get { return this.name; }
                private set { this.name = value; }
            }
        }
    }
}
