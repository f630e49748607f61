/*
 * A view model for a strip of 3D-view controls. It exposes choice lists and current selections for
 * camera mode, projection, predefined direction, shading style and vertical exaggeration. It also
 * holds flags for lighting, relief, grid, look-around, look-at lock and IsGoogleEarthSyncronized,
 * plus a two-value coordinate readout. User changes go out as events on a service-provided
 * Caliburn event aggregator, and the same event types come back into this object's own IHandle
 * methods. Equality guards at the top of the setters end each round trip. Project activation and
 * deactivation events from the session's project manager attach and detach the active project and
 * its document context. Update copies camera state in under the isUpdatingCamera flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.GraphicalView.Events;
using Alrinor.Sprout.Windows.Controls.GraphicalView.Properties;
using Alrinor.Sprout.Windows.Controls.Xna;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Besides the handlers, only the constructor, the two view-item methods and the property
    /// setters change state. Most setters return early when the value is unchanged, so an event
    /// published here and received back by the matching handler does not publish again.
    /// </summary>
    public sealed class ViewStripViewModel : PropertyChangedBase, IWeakEventListener<ProjectPostActivatedEventArgs>,
                                             IHandle<CoordinateTrackingEventArgs>, IWeakEventListener<ProjectDeactivatingEventArgs>,
                                             IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>,
                                             IHandle<SetPredefinedDirectionEventArgs>, IHandle<SetProjectionEventArgs>,
                                             IHandle<SetCameraModeEventArgs>, IHandle<SetLightIntensityEventArgs>,
                                             IHandle<ISettingsChangedEventArgs<UserSettings>>, IHandle<SceneLoadedEventArgs>,
                                             IHandle<SceneClearedEventArgs>, IHandle<ResetCameraEventArgs>, IHandle<ModelChangedEventArgs>,
                                             IHandle<SynchronizeGoogleEarthEventArgs>, IHandle<SetReliefStateEventArgs>
    {
        /// <summary>
        /// Aggregator taken from the service provider; every Publish in this class goes through it.
        /// It is separate from the session project manager's aggregator, which the constructor
        /// subscribes to for project events.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Set when a project is post-activated and cleared on deactivation. Members that touch the
        /// project first check it for null or IsDisposed.
        /// </summary>
        private ProjectPerspective        activeProject;
        /// <summary>
        /// Combined camera flags. The view-mode bits, the Solid/Wireframe bits and the Lighting bit
        /// are each replaced separately through Modify, and the whole value is published in
        /// SetCameraModeEventArgs.
        /// </summary>
        private CameraMode                cameraMode;

        /// <summary>
        /// Document context of the active project. Its UnitSettings aggregator is subscribed on
        /// activation and unsubscribed on deactivation.
        /// </summary>
        private IDocumentContext        documentContext;
        private IDocumentContextManager documentContextManager;
        private bool                    hasActiveProject;
        private bool                    hasMasterTransformationSet;

        /// <summary>
        /// Direction saved by OnCurrentViewItemOpen, which clears the selection.
        /// OnCurrentViewItemClosed restores it if nothing was picked in between.
        /// </summary>
        private IBaseViewModel<PredefinedDirection> initialPredefinedDirection;

        private bool isGoogleEarthSyncronized;
        private bool isGridVisible;
        private bool isLookAroundEnabled;
        private bool isLookAtLocked;
        private bool isReliefEnabled;
        /// <summary>
        /// True only while Update copies a camera into the selections. The camera-mode and
        /// projection setters then leave look-around alone, and Update recomputes it once at the
        /// end.
        /// </summary>
        private bool isUpdatingCamera;
        /// <summary>
        /// Stored as a fraction. LightIntensity exposes it multiplied by 100, so 0.75f appears as
        /// 75.
        /// </summary>
        private float lightIntensity = 0.75f;

        private PositionViewModel                    position;
        private IBaseViewModel<CameraMode>           selectedCameraMode;
        private IBaseViewModel<CameraMode>           selectedModelView;
        private IBaseViewModel<PredefinedDirection>  selectedPredefinedDirection;
        private IBaseViewModel<Projection>           selectedProjection;
        private IBaseViewModel<double>               selectedVerticalExaggeration;
        private bool                                 showTrackedCoordinates;
        /// <summary>
        /// Last world position received from CoordinateTrackingEventArgs; NaN until the first
        /// message arrives.
        /// </summary>
        private Vector3D                             worldPos;
        private readonly List<IBaseViewModel<CameraMode>>           cameraModes                = new List<IBaseViewModel<CameraMode>>();
        private          string                                     coordinateFirstPrefix;
        /// <summary>
        /// NaN until a tracked position has been copied in by UpdateCoordinateTrackingValues.
        /// </summary>
        private          double                                     coordinateFirstValue       = double.NaN;
        private          string                                     coordinateSecondPrefix;
        private          double                                     coordinateSecondValue      = double.NaN;
        private readonly List<IBaseViewModel<CameraMode>>           modelViews                 = new List<IBaseViewModel<CameraMode>>();
        private readonly List<IBaseViewModel<PredefinedDirection>>  predefinedDirections       = new List<IBaseViewModel<PredefinedDirection>>();
        private readonly List<IBaseViewModel<Projection>>           projections                = new List<IBaseViewModel<Projection>>();
        private readonly List<IBaseViewModel<double>>               verticalExaggerations      = new List<IBaseViewModel<double>>();

        /// <summary>
        /// Requires an active session. It builds the fixed choice lists, picks the defaults through
        /// fields so nothing is published, then subscribes to the two aggregators and registers the
        /// look-around command.
        /// </summary>
        public ViewStripViewModel()
        {
            // In the designer the constructor stops here, so the lists stay empty and
            // eventAggregator stays null.
            if (Execute.InDesignMode)
            {
                return;
            }

            Session activeSession = SessionManager.Instance.ActiveSession;
            if(activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }
            // The session project manager's aggregator delivers the project activation and
            // deactivation events handled by the Listen methods.
            activeSession.ProjectManager.EventAggregator.Subscribe(this);

            // The default camera mode is the 3D entry, the second in the list, not the first. The
            // SelectedCameraMode getter only falls back to the first entry when the field is null.
            this.selectedCameraMode = new BaseViewModel<CameraMode>(CameraMode.View3D, Resources.ViewStrip_3D, string.Empty, Resources.ViewStrip_Group_Mode);
            this.CameraModes.Add(new BaseViewModel<CameraMode>(CameraMode.View2D, Resources.ViewStrip_2DPlanView, string.Empty, Resources.ViewStrip_Group_Mode));
            this.CameraModes.Add(this.selectedCameraMode);
            this.CameraModes.Add(new BaseViewModel<CameraMode>(CameraMode.ViewClampToGround, Resources.ViewStrip_3DClamped, string.Empty, Resources.ViewStrip_Group_Mode));

            // Perspective is the default and sits second. Orthometric comes first, which is what
            // the deactivation handler and the lazy getter fall back to.
            this.selectedProjection = new BaseViewModel<Projection>(Projection.Perspective, Resources.ViewStrip_Perspective, string.Empty, Resources.ViewStrip_GroupTitle_Projection);
            this.Projections.Add(new BaseViewModel<Projection>(Projection.Orthometric, Resources.ViewStrip_Parallel, string.Empty, Resources.ViewStrip_GroupTitle_Projection));
            this.Projections.Add(this.selectedProjection);

            // Ten directions and no default selection; SelectedPredefinedDirection stays null
            // until project activation selects Top.
            this.PredefinedDirections.Add(new BaseViewModel<PredefinedDirection>(PredefinedDirection.SwIsometric, Resources.ViewStrip_SW_Isometric, string.Empty, Resources.ViewStrip_Group_Isometric));
            this.PredefinedDirections.Add(new BaseViewModel<PredefinedDirection>(PredefinedDirection.SeIsometric, Resources.ViewStrip_SE_Isometric, string.Empty, Resources.ViewStrip_Group_Isometric));
            this.PredefinedDirections.Add(new BaseViewModel<PredefinedDirection>(PredefinedDirection.NeIsometric, Resources.ViewStrip_NE_Isometric, string.Empty, Resources.ViewStrip_Group_Isometric));
            this.PredefinedDirections.Add(new BaseViewModel<PredefinedDirection>(PredefinedDirection.NwIsometric, Resources.ViewStrip_NW_Isometric, string.Empty, Resources.ViewStrip_Group_Isometric));
            this.PredefinedDirections.Add(new BaseViewModel<PredefinedDirection>(PredefinedDirection.Top, Resources.ViewStrip_Top, string.Empty, Resources.ViewStrip_Group_Top));
            this.PredefinedDirections.Add(new BaseViewModel<PredefinedDirection>(PredefinedDirection.Front, Resources.ViewStrip_Front, string.Empty, Resources.ViewStrip_Group_Top));
            this.PredefinedDirections.Add(new BaseViewModel<PredefinedDirection>(PredefinedDirection.Right, Resources.ViewStrip_Right, string.Empty, Resources.ViewStrip_Group_Top));
            this.PredefinedDirections.Add(new BaseViewModel<PredefinedDirection>(PredefinedDirection.Left, Resources.ViewStrip_Left, string.Empty, Resources.ViewStrip_Group_Top));
            this.PredefinedDirections.Add(new BaseViewModel<PredefinedDirection>(PredefinedDirection.Back, Resources.ViewStrip_Back, string.Empty, Resources.ViewStrip_Group_Top));
            this.PredefinedDirections.Add(new BaseViewModel<PredefinedDirection>(PredefinedDirection.Bottom, Resources.ViewStrip_Bottom, string.Empty, Resources.ViewStrip_Group_Top));

            // Twelve exaggeration entries. None is selected here, so SelectedVerticalExaggeration
            // starts as null.
            this.VerticalExaggerations.Add(new BaseViewModel<double>(5, Resources.ViewStrip_VerticalExaggeration_50X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(4, Resources.ViewStrip_VerticalExaggeration_10X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(3, Resources.ViewStrip_VerticalExaggeration_5X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(2.5, Resources.ViewStrip_VerticalExaggeration_4X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(2, Resources.ViewStrip_VerticalExaggeration_3X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(1.75, Resources.ViewStrip_VerticalExaggeration_25X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(1.5, Resources.ViewStrip_VerticalExaggeration_20X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(1.25, Resources.ViewStrip_VerticalExaggeration_15X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(1, Resources.ViewStrip_VerticalExaggeration_1X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(0.75, Resources.ViewStrip_VerticalExaggeration_075X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(0.5, Resources.ViewStrip_VerticalExaggeration_05X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));
            this.VerticalExaggerations.Add(new BaseViewModel<double>(0.25, Resources.ViewStrip_VerticalExaggeration_025X, string.Empty, Resources.ViewStrip_GroupTitle_VerticalExaggeration));

            // The default style combines Solid and Wireframe, and it is the first entry in
            // ModelViews.
            this.selectedModelView = new BaseViewModel<CameraMode>(CameraMode.Solid | CameraMode.Wireframe, Resources.ViewStrip_Shaded_With_Edges, string.Empty, Resources.ViewStrip_Group_Style);
            this.ModelViews.Add(this.selectedModelView);
            this.ModelViews.Add(new BaseViewModel<CameraMode>(CameraMode.Solid, Resources.ViewStrip_Shaded, string.Empty, Resources.ViewStrip_Group_Style));
            this.ModelViews.Add(new BaseViewModel<CameraMode>(CameraMode.Wireframe, Resources.ViewStrip_Wireframe, string.Empty, Resources.ViewStrip_Group_Style));

            // Assigned to the field rather than the property because the IsReliefEnabled setter
            // publishes through eventAggregator, which is only set two lines below.
            this.isReliefEnabled = (SettingGovernor.Get<UserSettings>()?.Current?.ReliefEnabled ?? false);

            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            this.eventAggregator.Subscribe(this);

            // Goes through the property after the aggregator exists. A true setting therefore
            // publishes LookAroundChangeRequestEventArgs, and the setter also clears
            // IsLookAtLocked, which is already false at this point.
            this.IsLookAroundEnabled = (SettingGovernor.Get<UserSettings>()?.Current?.LookAroundEnabled ?? false);

            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

            // The field is already false, so the setter returns at once and computes no coordinate
            // values.
            this.ShowTrackedCoordinates = false;

            this.worldPos = Vector3D.NaN;

            // Binds the command name "EnableLookAround" to ToggleLookAround, which ignores its
            // parameter.
            Alrinor.Sprout.Windows.DelegateCommand.CreateAndRegister("EnableLookAround", this.ToggleLookAround);
        }

        public List<IBaseViewModel<CameraMode>> CameraModes
        {
            get { return cameraModes; }
        }

        /// <summary>
        /// The coordinate setters raise no change notification. UpdateCoordinateTrackingPrefixes
        /// and UpdateCoordinateTrackingValues notify explicitly after setting both values of a
        /// pair.
        /// </summary>
        public string CoordinateFirstPrefix
        {
            get { return this.coordinateFirstPrefix; }
            set
            {
                this.coordinateFirstPrefix = value;
            }
        }

        public double CoordinateFirstValue
        {
            get { return coordinateFirstValue; }
            set
            {
                coordinateFirstValue = value;
            }
        }

        public string CoordinateSecondPrefix
        {
            get { return coordinateSecondPrefix; }
            set
            {
                coordinateSecondPrefix = value;
            }
        }

        public double CoordinateSecondValue
        {
            get { return coordinateSecondValue; }
            set
            {
                coordinateSecondValue = value;
            }
        }

        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged.
        /// </summary>
        public bool HasActiveProject
        {
            get { return this.hasActiveProject; }
            set
            {
                this.hasActiveProject = value;
                this.NotifyOfPropertyChange(nameof(this.HasActiveProject));
            }
        }

        /// <summary>
        /// Both the IsReliefEnabled getter and its tooltip depend on this flag, so they are
        /// re-notified here. Losing the master transformation set also turns synchronization off
        /// through the IsGoogleEarthSyncronized setter, which publishes the new state.
        /// </summary>
        public bool HasMasterTransformationSet
        {
            get { return this.hasMasterTransformationSet; }
            private set
            {
                if(Equals(this.hasMasterTransformationSet, value))
                {
                    return;
                }

                this.hasMasterTransformationSet = value;
                this.NotifyOfPropertyChange(() => this.HasMasterTransformationSet);
                this.NotifyOfPropertyChange(() => this.IsReliefEnabled);
                this.NotifyOfPropertyChange(() => this.IsReliefEnabledToolTip);
                if(!value)
                {
                    this.IsGoogleEarthSyncronized = false;
                }
            }
        }

        public bool IsGoogleEarthSyncronized
        {
            // Reports false whenever no master transformation set exists, whatever the stored flag
            // holds.
            get
            {
                if(this.hasMasterTransformationSet)
                {
                    return isGoogleEarthSyncronized;
                }

                return false;
            }
            // The guard compares with the stored field, not with the getter. When enabling, a
            // missing executable path or a missing master transformation set each show a dialog,
            // and either one stores false. For example, value true with an empty path stores false
            // and publishes false. The notification and the publish run even after a failure, so
            // listeners see the final state. The published event comes back through the
            // SynchronizeGoogleEarthEventArgs handler and stops at the guard.
            set
            {
                if(this.isGoogleEarthSyncronized == value)
                {
                    return;
                }

                bool hasError = false;
                if(value)
                {
                    string googleEarthExePath = SynchronizeViewConfiguration.GetGoogleEarthExePath();
                    if(string.IsNullOrEmpty(googleEarthExePath))
                    {
                        TaskDialog.ShowError(Resources.ViewData_GoogleEarth_Message_InstalationLocationNotFound);
                        hasError = true;
                    }

                    // Enabling needs an active project, because its transformation sets are read
                    // here.
                    if(!this.activeProject.TransformationSetProvider.TransformationSets.Any(transformationSet => transformationSet.IsMaster()))
                    {
                        TaskDialog.ShowInfo(Resources.ViewData_GoogleEarth_Message_InvalidData);
                        hasError = true;
                    }
                }

                this.isGoogleEarthSyncronized = !hasError && value;

                this.NotifyOfPropertyChange(() => IsGoogleEarthSyncronized);
                this.eventAggregator.Publish(new SynchronizeGoogleEarthEventArgs(this.isGoogleEarthSyncronized));
            }
        }

        /// <summary>
        /// Updates the field, then pushes the value into the grid-lines layer. This happens only
        /// with a live project and only when the layer's visibility differs. The layer check means
        /// a value that was itself read from the layer, as in the ModelChanged handler, causes no
        /// save.
        /// </summary>
        public bool IsGridVisible
        {
            get { return this.isGridVisible; }
            set
            {
                if(!Equals(this.isGridVisible, value))
                {
                    this.isGridVisible = value;
                    this.NotifyOfPropertyChange(() => this.IsGridVisible);
                }

                if(this.activeProject == null)
                {
                    return;
                }

                if(this.activeProject.IsDisposed)
                {
                    return;
                }

                if(this.activeProject.LayerProvider.IsLayerVisible(PredefinedLayers.GridLinesLayerId) == this.isGridVisible)
                {
                    return;
                }

                ILayer layer;
                if(this.activeProject.LayerProvider.TryGetLayer(PredefinedLayers.GridLinesLayerId, out layer))
                {
                    layer.IsVisible = this.isGridVisible;
                    // The changed layer is passed as the middle of the three lists; the other two
                    // are empty.
                    this.activeProject.LayerProvider.SaveChanges(new List<ILayer>(), new List<ILayer>(){layer}, new List<ILayer>());
                }
            }
        }

        /// <summary>
        /// Derived from the Lighting bit of cameraMode. The setter flips only that bit through
        /// Modify and publishes the whole mode.
        /// </summary>
        public bool IsLightingEnabled
        {
            get { return this.cameraMode.IsLightingEnabled(); }
            set
            {
                if (this.IsLightingEnabled == value)
                {
                    return;
                }

                this.cameraMode = this.cameraMode.Modify(value, CameraMode.Lighting);
                // With no argument, Caliburn's NotifyOfPropertyChange takes the calling member's
                // name, here IsLightingEnabled.
                this.NotifyOfPropertyChange();
                this.eventAggregator.Publish(new SetCameraModeEventArgs(this.cameraMode));
            }
        }

        /// <summary>
        /// Look-around and look-at lock exclude each other. Enabling one clears the other through
        /// that property's setter, which publishes its own event. For example, with the lock on,
        /// setting look-around true stores true first, then IsLookAtLocked = false publishes
        /// LockLookAtEventArgs(false). That nested setter sees look-around already true and does
        /// not recurse, and the outer setter then publishes the look-around request.
        /// </summary>
        public bool IsLookAroundEnabled
        {
            get { return this.isLookAroundEnabled; }
            set
            {
                if (this.isLookAroundEnabled == value)
                {
                    return;
                }

                this.isLookAroundEnabled = value;

                if (this.isLookAroundEnabled)
                {
                    this.IsLookAtLocked = false;
                }

                this.NotifyOfPropertyChange();

                this.eventAggregator.Publish(new LookAroundChangeRequestEventArgs(this.isLookAroundEnabled));
            }
        }

        public bool IsLookAtLocked
        {
            get { return this.isLookAtLocked; }
            set
            {
                if (this.isLookAtLocked == value)
                {
                    return;
                }

                this.isLookAtLocked = value;

                if (this.isLookAtLocked)
                {
                    this.IsLookAroundEnabled = false;
                }

                this.NotifyOfPropertyChange();

                this.eventAggregator.Publish(new LockLookAtEventArgs(this.isLookAtLocked));
            }
        }

        /// <summary>
        /// The getter also requires a master transformation set, while the setter's guard compares
        /// only the raw field. The published SetReliefStateEventArgs comes back through the handler
        /// and stops at the guard.
        /// </summary>
        public bool IsReliefEnabled
        {
            get { return this.isReliefEnabled && this.HasMasterTransformationSet; }
            set
            {
                if (this.isReliefEnabled == value)
                {
                    return;
                }
                this.isReliefEnabled = value;
                this.NotifyOfPropertyChange(()=>IsReliefEnabled);
                this.NotifyOfPropertyChange(() => IsReliefEnabledToolTip);
                this.eventAggregator.Publish(new SetReliefStateEventArgs(this.isReliefEnabled));
            }
        }

        /// <summary>
        /// The missing master transformation set takes priority; otherwise the text offers the
        /// opposite of the current relief state.
        /// </summary>
        public string IsReliefEnabledToolTip
        {
            get
            {
                if (!this.HasMasterTransformationSet)
                {
                    return Resources.ViewStrip_Relief_MissingMasterCoordinateSystem;
                }

                if (this.isReliefEnabled)
                {
                    return Resources.ViewStrip_DisableRelief;
                }

                return Resources.ViewStrip_EnableRelief;
            }
        }

        /// <summary>
        /// Works in percent on top of the fractional field. Setting 50 stores 0.5f, and the getter
        /// returns the float times 100 as a double.
        /// </summary>
        public double LightIntensity
        {
            get { return this.lightIntensity*100; }
            set
            {
                // AlmostEqual stops a rebroadcast when the light-intensity handler or Update feed
                // back the value already stored.
                if (MathPrecision.AlmostEqual(this.lightIntensity, (float)(value / 100)))
                {
                    return;
                }

                this.lightIntensity = (float) (value/100);
                this.NotifyOfPropertyChange();
                this.eventAggregator.Publish(new SetLightIntensityEventArgs(this.lightIntensity));
            }
        }

        public List<IBaseViewModel<CameraMode>> ModelViews
        {
            get { return modelViews; }
        }

        /// <summary>
        /// Assigns and notifies without checking for equality.
        /// </summary>
        public PositionViewModel Position
        {
            get { return this.position; }
            set
            {
                this.position = value;
                this.NotifyOfPropertyChange(() => this.Position);
            }
        }

        public List<IBaseViewModel<PredefinedDirection>> PredefinedDirections
        {
            get { return predefinedDirections; }
        }

        public List<IBaseViewModel<Projection>> Projections
        {
            get { return this.projections; }
        }

        /// <summary>
        /// The getter lazily falls back to the first entry, the 2D plan view, when the field is
        /// null. The setter replaces only the view-mode bits and publishes. In 2D it forces
        /// Orthometric and Top, then recomputes the coordinate readout and look-around.
        /// </summary>
        public IBaseViewModel<CameraMode> SelectedCameraMode
        {
            get { return this.selectedCameraMode ?? (this.selectedCameraMode = this.CameraModes.FirstOrDefault()); }
            set
            {
                if (Equals(value, this.selectedCameraMode))
                {
                    return;
                }

                this.selectedCameraMode = value;
                // The new value must not be null, because its Value is read here.
                this.cameraMode = this.cameraMode.Modify(CameraMode.ViewModes, this.selectedCameraMode.Value);

                this.eventAggregator.Publish(new SetCameraModeEventArgs(this.cameraMode));

                if (this.selectedCameraMode != null && this.selectedCameraMode.Value.Is2D())
                {
                    // These nested changes do not bounce back. The projection setter only switches
                    // modes for a non-Orthometric projection in 2D, and the direction setter only
                    // for a non-Top direction in 2D.
                    if (this.selectedProjection != null && this.selectedProjection.Value != Projection.Orthometric)
                    {
                        this.SelectedProjection = this.Projections.FirstOrDefault(item => item.Value == Projection.Orthometric);
                    }
                    if (this.selectedPredefinedDirection != null && this.selectedPredefinedDirection.Value != PredefinedDirection.Top)
                    {
                        this.SelectedPredefinedDirection = this.PredefinedDirections.FirstOrDefault(item => item.Value == PredefinedDirection.Top);
                    }
                }

                // The coordinate readout is shown only in a 2D mode with an active project.
                this.ShowTrackedCoordinates = this.selectedCameraMode != null && this.selectedCameraMode.Value.Is2D() && this.HasActiveProject;
                this.NotifyOfPropertyChange(() => this.SelectedCameraMode);
                if (!this.isUpdatingCamera)
                {
                    // Keeps look-around on only when the new mode still supports it. During Update
                    // this is skipped and done once at the end.
                    this.IsLookAroundEnabled = this.SupportsLookAround && this.IsLookAroundEnabled;
                }
                this.NotifyOfPropertyChange(() => this.SupportsLookAround);
            }
        }

        /// <summary>
        /// Replaces only the Solid and Wireframe bits, so the view-mode and Lighting bits are kept.
        /// The getter lazily falls back to the first style.
        /// </summary>
        public IBaseViewModel<CameraMode> SelectedModelView
        {
            get { return this.selectedModelView ?? (this.selectedModelView = this.ModelViews.FirstOrDefault()); }
            set
            {
                if (Equals(value, this.selectedModelView))
                {
                    return;
                }

                this.selectedModelView = value;
                this.cameraMode = this.cameraMode.Modify((CameraMode.Solid | CameraMode.Wireframe), value.Value);
                this.NotifyOfPropertyChange(() => this.SelectedModelView);
                this.eventAggregator.Publish(new SetCameraModeEventArgs(this.cameraMode));
            }
        }

        /// <summary>
        /// Null is accepted, as OnCurrentViewItemOpen uses it, and null publishes nothing. A
        /// non-Top direction while in 2D switches to the first camera mode whose value reports
        /// Is3D. That setter then leaves the direction alone because the mode is no longer 2D.
        /// </summary>
        public IBaseViewModel<PredefinedDirection> SelectedPredefinedDirection
        {
            get { return this.selectedPredefinedDirection; }
            set
            {
                if (Equals(value, this.selectedPredefinedDirection))
                {
                    return;
                }

                this.selectedPredefinedDirection = value;
                if (this.selectedPredefinedDirection != null)
                {
                    this.eventAggregator.Publish(new SetPredefinedDirectionEventArgs(value.Value));
                }

                if (this.selectedPredefinedDirection != null &&  this.selectedPredefinedDirection.Value !=PredefinedDirection.Top && this.selectedCameraMode != null && this.selectedCameraMode.Value.Is2D())
                {
                    this.SelectedCameraMode = this.CameraModes.FirstOrDefault(item => item.Value.Is3D());
                }
                this.NotifyOfPropertyChange(() => SelectedPredefinedDirection);
            }
        }

        /// <summary>
        /// The getter lazily falls back to the first entry, Orthometric. The setter publishes the
        /// projection, and a non-Orthometric projection in 2D switches to the first 3D camera mode.
        /// Look-around is turned off when no longer supported, except during Update.
        /// </summary>
        public IBaseViewModel<Projection> SelectedProjection
        {
            get { return this.selectedProjection ?? (this.selectedProjection = this.Projections.FirstOrDefault()); }
            set
            {
                if (Equals(value, this.selectedProjection))
                {
                    return;
                }

                this.selectedProjection = value;
                this.eventAggregator.Publish(new SetProjectionEventArgs(this.selectedProjection.Value));

                if (this.selectedProjection != null && this.selectedProjection.Value != Projection.Orthometric && this.selectedCameraMode != null && this.selectedCameraMode.Value.Is2D())
                {
                    this.SelectedCameraMode = this.CameraModes.FirstOrDefault(item => item.Value.Is3D());
                }

                if (!this.isUpdatingCamera && !this.SupportsLookAround)
                {
                    this.IsLookAroundEnabled = false;
                }

                this.NotifyOfPropertyChange(() => this.SelectedProjection);
                this.NotifyOfPropertyChange(() => this.SupportsLookAround);
            }
        }

        /// <summary>
        /// Stored and notified only; nothing is published for exaggeration here.
        /// </summary>
        public IBaseViewModel<double> SelectedVerticalExaggeration
        {
            get { return this.selectedVerticalExaggeration; }
            set
            {
                this.selectedVerticalExaggeration = value;
                this.NotifyOfPropertyChange(() => this.SelectedVerticalExaggeration);
            }
        }

        /// <summary>
        /// A change refreshes the values. Turning the readout on fills them from the last worldPos,
        /// while turning it off returns early inside the refresh, so the old values remain.
        /// </summary>
        public bool ShowTrackedCoordinates
        {
            get { return this.showTrackedCoordinates; }
            set
            {
                if (value == this.showTrackedCoordinates)
                {
                    return;
                }

                this.showTrackedCoordinates = value;
                this.UpdateCoordinateTrackingValues();
                this.NotifyOfPropertyChange(() => this.ShowTrackedCoordinates);
            }
        }

        /// <summary>
        /// True only for a 3D mode with Perspective projection. For example, 2D gives false, and 3D
        /// with Orthometric gives false. Reading through the getters fills any null selection
        /// lazily.
        /// </summary>
        public bool SupportsLookAround
        {
            get { return this.SelectedCameraMode != null && this.SelectedCameraMode.Value.Is3D() && this.SelectedProjection != null && this.SelectedProjection.Value == Projection.Perspective; }
        }

        /// <summary>
        /// Null while no project document context is attached.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                if (this.documentContext == null)
                {
                    return null;
                }

                return this.documentContext.UnitSettings.Current;
            }
        }

        public List<IBaseViewModel<double>> VerticalExaggerations
        {
            get { return verticalExaggerations; }
        }

        /// <summary>
        /// Counterpart of OnCurrentViewItemOpen. The saved direction comes back only if the
        /// selection is still null, so a direction picked in between is kept. The restore writes
        /// the field, so nothing is published.
        /// </summary>
        public void OnCurrentViewItemClosed()
        {
            if (this.selectedPredefinedDirection == null)
            {
                this.selectedPredefinedDirection = this.initialPredefinedDirection;
            }

            this.NotifyOfPropertyChange(() => this.SelectedPredefinedDirection);
        }

        /// <summary>
        /// Saves the direction and clears it through the setter, which publishes nothing for null.
        /// </summary>
        public void OnCurrentViewItemOpen()
        {
            this.initialPredefinedDirection = this.selectedPredefinedDirection;
            this.SelectedPredefinedDirection = null;
        }

        /// <summary>
        /// Stores the position even when the readout is hidden; the refresh itself returns early in
        /// that case.
        /// </summary>
        void IHandle<CoordinateTrackingEventArgs>.Handle(CoordinateTrackingEventArgs message)
        {
            this.worldPos = message.WorldPosition;
            this.UpdateCoordinateTrackingValues();
        }

        /// <summary>
        /// Follows the saved look-around setting, but only while the current mode and projection
        /// support it.
        /// </summary>
        void IHandle<ISettingsChangedEventArgs<UserSettings>>.Handle(ISettingsChangedEventArgs<UserSettings> message)
        {
            this.IsLookAroundEnabled = this.SupportsLookAround && (SettingGovernor.Get<UserSettings>()?.Current?.LookAroundEnabled == true);
        }

        /// <summary>
        /// Three independent checks: master transformation set, grid-layer visibility and unit
        /// settings. Each runs only when the matching kind of change is in the message.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (this.activeProject == null)
            {
                return;
            }

            if (this.activeProject.IsDisposed)
            {
                return;
            }

            if (message.AnyModifiedEntityOfType<TransformationSet>())
            {
                this.HasMasterTransformationSet = this.activeProject.TransformationSetProvider.TransformationSets.Any(transformationSet => transformationSet.IsMaster());
            }
            if (message.ChangedEntitiesOfType<GenericSettings>().Any(GenericSettingsExtensions.IsPredefinedLayers))
            {
                // The value is read from the layer, so the IsGridVisible setter finds them equal
                // and saves nothing.
                this.IsGridVisible = this.activeProject.LayerProvider.IsLayerVisible(PredefinedLayers.GridLinesLayerId);
            }

            if (message.ModifiedSettings != null)
            {
                List<DomainObjectDifference> list;
                if(message.ModifiedSettings.TryGetValue(nameof(UserSettings), out list))
                {
                    if(list.Any(s=>s.ModifiedProperty.Property.Name == nameof(UserSettings.UnitSettings)))
                    {
                        // Prefixes and values are refreshed together so the readout matches the
                        // new units.
                        this.UpdateCoordinateTrackingPrefixes();
                        this.UpdateCoordinateTrackingValues();
                    }
                }
            }
        }

        /// <summary>
        /// Camera state is copied in through Update without reacting to each piece.
        /// </summary>
        void IHandle<ResetCameraEventArgs>.Handle(ResetCameraEventArgs message)
        {
            if (message == null)
            {
                return;
            }

            this.Update(message.Camera);
        }

        void IHandle<SceneClearedEventArgs>.Handle(SceneClearedEventArgs message)
        {
            if (message == null)
            {
                return;
            }

            this.Update(message.Camera);
        }

        /// <summary>
        /// Needs a viewport in the message; without one the camera is not applied.
        /// </summary>
        void IHandle<SceneLoadedEventArgs>.Handle(SceneLoadedEventArgs message)
        {
            if (message == null)
            {
                return;
            }

            IXnaRenderViewport viewport = message.Viewport;
            if (viewport == null)
            {
                return;
            }

            this.Update(message.Camera);
        }

        /// <summary>
        /// Adopts the whole mode, then selects the matching camera-mode and style entries by
        /// masking out their bits. A masked value with no entry falls back to the first one. A
        /// selection change there publishes the same mode again, and the second pass finds equal
        /// entries and stops.
        /// </summary>
        void IHandle<SetCameraModeEventArgs>.Handle(SetCameraModeEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(Resources.Question_InvalidArgument_Null);
            }

            this.cameraMode = message.CameraMode;
            this.SelectedCameraMode = this.CameraModes.Find(i => i.Value.Equals(message.CameraMode & CameraMode.ViewModes)) ?? this.CameraModes.First();
            this.SelectedModelView = this.ModelViews.FirstOrDefault(i => i.Value.Equals(message.CameraMode & (CameraMode.Solid | CameraMode.Wireframe))) ?? this.ModelViews.First();
            this.NotifyOfPropertyChange(() => this.IsLightingEnabled);
        }

        void IHandle<SetLightIntensityEventArgs>.Handle(SetLightIntensityEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(Resources.Question_InvalidArgument_Null);
            }

            // The message carries a fraction. Multiplying by 100 suits the percent setter, so 0.4
            // becomes 40 and is stored back as 0.4f.
            this.LightIntensity = message.LightIntensity*100;
        }

        void IHandle<SetReliefStateEventArgs>.Handle(SetReliefStateEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(Resources.Question_InvalidArgument_Null);
            }

            this.IsReliefEnabled = message.IsEnabled;
        }

        void IHandle<SetPredefinedDirectionEventArgs>.Handle(SetPredefinedDirectionEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(Resources.Question_InvalidArgument_Null);
            }

            // Find yields null when no entry matches, which leaves no selection and publishes
            // nothing.
            this.SelectedPredefinedDirection = this.PredefinedDirections.Find(i => i.Value.Equals(message.Direction));
        }

        void IHandle<SetProjectionEventArgs>.Handle(SetProjectionEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(Resources.Question_InvalidArgument_Null);
            }

            // The matching projection entry is selected; the setter's guard ends the cycle when it
            // is already current.
            this.SelectedProjection = this.Projections.Find(i => i.Value.Equals(message.Projection));
        }

        void IHandle<SynchronizeGoogleEarthEventArgs>.Handle(SynchronizeGoogleEarthEventArgs message)
        {
            // The setter's guard stops the message this object published itself.
            this.IsGoogleEarthSyncronized = message.IsSyncronized;
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(object sender, ISettingsChangedEventArgs<UnitSettings> message)
        {
            // Only re-notifies UnitSettings, which is read from the document context on demand.
            this.NotifyOfPropertyChange(() => this.UnitSettings);
        }

        /// <summary>
        /// Resets the selections to Top, the first camera mode and the first projection through
        /// their fields, so nothing is published and no change notifications are raised for them.
        /// Post-activation raises those notifications later.
        /// </summary>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            this.HasActiveProject = false;
            this.activeProject = null;
            // Must run before documentContext is cleared, because the unsubscribe goes through it.
            this.documentContext.UnitSettings.EventAggregator.Unsubscribe(this);
            this.documentContext = null;
            this.selectedPredefinedDirection = this.PredefinedDirections.Find(i => i.Value.Equals(PredefinedDirection.Top));
            this.selectedCameraMode = this.CameraModes.FirstOrDefault();
            this.selectedProjection = this.Projections.FirstOrDefault();
            this.ShowTrackedCoordinates = false;
        }

        /// <summary>
        /// HasActiveProject is set first because the readout flag and the prefixes check it.
        /// Broadcasting the current look-around state keeps listeners in line with this strip. Then
        /// the project, master flag, grid state and document context are attached.
        /// </summary>
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            this.HasActiveProject = true;
            this.selectedPredefinedDirection = this.PredefinedDirections.Find(item => item.Value == PredefinedDirection.Top);
            this.NotifyOfPropertyChange(() => this.SelectedPredefinedDirection);
            this.NotifyOfPropertyChange(() => this.SelectedCameraMode);
            this.NotifyOfPropertyChange(() => this.SelectedProjection);
            this.NotifyOfPropertyChange(() => this.IsLookAtLocked);
            this.NotifyOfPropertyChange(() => this.IsLookAroundEnabled);
            this.eventAggregator.Publish(new LookAroundChangeRequestEventArgs(this.IsLookAroundEnabled));
            this.activeProject = message.Project;

            this.HasMasterTransformationSet = (this.activeProject != null && this.activeProject.TransformationSetProvider.TransformationSets.Any(transformationSet => transformationSet.IsMaster()));
            // The value is read from the layer, so the setter sees no difference and saves
            // nothing.
            this.IsGridVisible = this.activeProject != null && this.activeProject.LayerProvider.IsLayerVisible(PredefinedLayers.GridLinesLayerId);

            this.documentContext = this.documentContextManager.GetProjectDocumentContext(message.Project);
            this.documentContext.UnitSettings.EventAggregator.Subscribe(this);
            this.NotifyOfPropertyChange(() => this.UnitSettings);
            // The getter supplies the first camera mode if none is selected; only 2D modes show
            // the readout.
            this.ShowTrackedCoordinates = this.SelectedCameraMode.Value.Is2D();
            // Prefixes are filled after the values may already have been refreshed by the line
            // above.
            this.UpdateCoordinateTrackingPrefixes();
        }

        /// <summary>
        /// Does nothing while the current mode and projection do not support look-around.
        /// </summary>
        private void ToggleLookAround(object obj)
        {
            if (!this.SupportsLookAround)
            {
                return;
            }

            this.IsLookAroundEnabled = !this.IsLookAroundEnabled;
        }

        /// <summary>
        /// Copies a camera into the selections. isUpdatingCamera keeps the nested setters from
        /// recomputing look-around, and it is done once before the flag is cleared. Any projection
        /// type other than Orthometric maps to Perspective. A light intensity of 0.75 becomes 75
        /// and matches the stored 0.75f, so nothing is republished.
        /// </summary>
        private void Update(ICamera camera)
        {
            if (camera == null)
            {
                return;
            }

            this.isUpdatingCamera = true;
            this.cameraMode = camera.CameraMode;
            this.SelectedCameraMode = this.CameraModes.Find(i => i.Value.Equals(camera.CameraMode & CameraMode.ViewModes)) ?? this.CameraModes.First();
            this.SelectedModelView = this.ModelViews.FirstOrDefault(i => i.Value.Equals(camera.CameraMode & (CameraMode.Solid | CameraMode.Wireframe))) ?? this.ModelViews.First();
            Projection projection = camera.ProjectionType == ProjectionType.Orthometric ? Projection.Orthometric : Projection.Perspective;
            this.SelectedProjection = this.Projections.Find(i => i.Value.Equals(projection));
            this.LightIntensity = camera.LightIntensity * 100;
            this.NotifyOfPropertyChange(() => this.IsLightingEnabled);
            this.IsLookAroundEnabled = this.SupportsLookAround && this.IsLookAroundEnabled;
            this.isUpdatingCamera = false;
        }

        /// <summary>
        /// Header texts come from the project's ordinate provider; nothing is changed without an
        /// active project.
        /// </summary>
        private void UpdateCoordinateTrackingPrefixes()
        {
            if (!this.hasActiveProject)
            {
                return;
            }

            this.CoordinateFirstPrefix = this.activeProject.OrdinateProvider.FirstHeaderShort;
            this.CoordinateSecondPrefix = this.activeProject.OrdinateProvider.SecondHeaderShort;
            this.NotifyOfPropertyChange(() => this.CoordinateFirstPrefix);
            this.NotifyOfPropertyChange(() => this.CoordinateSecondPrefix);
        }

        /// <summary>
        /// Copies worldPos into the two values in the project's coordinate order. For example,
        /// position (100, 200) under NorthingEasting gives first 200 and second 100, and any other
        /// order gives first 100 and second 200. A NaN position yields NaN values.
        /// </summary>
        private void UpdateCoordinateTrackingValues()
        {
            if (!this.ShowTrackedCoordinates)
            {
                return;
            }

            if (this.activeProject.ProjectSettings.Current.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.NorthingEasting)
            {
                this.CoordinateFirstValue = this.worldPos.Y;
                this.CoordinateSecondValue = this.worldPos.X;
            }
            else
            {
                this.CoordinateFirstValue = this.worldPos.X;
                this.CoordinateSecondValue = this.worldPos.Y;
            }
            this.NotifyOfPropertyChange(() => this.CoordinateFirstValue);
            this.NotifyOfPropertyChange(() => this.CoordinateSecondValue);
        }
    }
}
