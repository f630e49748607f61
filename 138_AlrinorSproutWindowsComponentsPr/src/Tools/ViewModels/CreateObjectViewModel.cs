/*
 * Serves as the base view model for tools that create objects in a graphical document view, and
 * controls which coordinate and quality panels the view shows. A conductor activates the tool
 * through a command registered under a key, and most view-mode hooks return fixed answers. Two
 * manager objects hold the display choices. InitializeCoordinateDisplayManager fills their option
 * lists from coordinate system settings, selects the first entry of each and subscribes to their
 * change events, which then raise notifications for the many CanShow flags. Settings changes
 * arrive through weak event listeners that are subscribed in OnActivate and removed in
 * OnDeactivate. Derived classes supply picking, initialization, reset and error state, and
 * OnOperationExecuted selects the entity a create operation produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    /// <summary>
    /// Derived tools must implement HasErrors, CanPickItem, Initialize, PickItem and Reset; the
    /// remaining interface members have defaults here that are either fixed values or virtual
    /// no-ops.
    /// </summary>
    internal abstract class CreateObjectViewModel : ValidatingScreen, ICreateObjectViewModel, IViewModeHandler,
        IValidationRuleProvider, IWeakEventListener<ISettingsChangedEventArgs<CoordinateSystemSettings>>,
        IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>>,
        IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>,
        IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>
    {
        #region Fields Declaration

        /// <summary>
        /// One static logger is shared by every derived tool type; OnOperationExecuted writes to it
        /// when an operation carries no created entity.
        /// </summary>
        protected static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Kept from construction; when it is non-empty, the constructor registers the create
        /// command under this key.
        /// </summary>
        private readonly string commandKey;
        /// <summary>
        /// Gives DocumentContext on every read, and is the object the registered create command
        /// asks to activate this tool.
        /// </summary>
        private readonly CreateObjectConductorViewModel conductor;
        /// <summary>
        /// Resolved from the service provider at the end of the constructor; OnActivate subscribes
        /// this instance to it and OnDeactivate unsubscribes it.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// The can-execute callbacks of both conversion commands return false by default, so these
        /// commands stay disabled unless a derived class overrides them.
        /// </summary>
        private readonly DelegateCommand convertToSelectedLocalPositionCommand;

        private readonly DelegateCommand convertToSelectedWGS84PositionCommand;

        /// <summary>
        /// Created in the constructor and replaced with a new instance by
        /// InitializeCoordinateDisplayManager when that method gets null settings.
        /// </summary>
        private CoordinateDisplayManager coordinateDisplayManager;
        /// <summary>
        /// The six header fields are filled only by InitializeCoordinateOrder, and stay null until
        /// it runs.
        /// </summary>
        private string firstLocalGridHeader;
        private string firstLocalGridStandardDeviationHeader;
        /// <summary>
        /// Set only by the ProjectSettings change listener, so it is null until the first such
        /// change arrives.
        /// </summary>
        private IProjectSettings projectSettings;
        private QualityDisplayManager qualityDisplayManager;
        private string secondLocalGridHeader;
        private string secondLocalGridStandardDeviationHeader;
        private string thirdLocalGridHeader;
        private string thirdLocalGridStandardDeviationHeader;

        /// <summary>
        /// The tool registers itself in this context as a rule provider; validation is switched off
        /// on activation and by Cancel, and switched on by Create.
        /// </summary>
        private readonly ValidationContext validationContext = new ValidationContext();
        /// <summary>
        /// The tool offers only the rotate/pan view mode; CanPan and CanRotate report true to
        /// match.
        /// </summary>
        private readonly ICollection<GraphicalViewMode> viewModes = new List<GraphicalViewMode>
            { GraphicalViewMode.RotatePan };
        private CoordinateOrder coordinateOrder;

        #endregion

        #region Constructor

        /// <summary>
        /// Setup order: register as rule provider, register the create command, create empty
        /// display managers, set the default order, build the conversion commands, then resolve the
        /// event aggregator.
        /// </summary>
        protected CreateObjectViewModel(CreateObjectConductorViewModel conductor, string commandKey)
        {
            this.conductor = conductor;

            this.validationContext.TryAddValidationRule(this);
            this.commandKey = commandKey;

            // A null or empty key skips command registration, so such a tool has to be activated
            // by some other path than CommandProvider.
            if (!string.IsNullOrEmpty(commandKey))
            {
                // The command parameter is passed on unchanged to the conductor, and the virtual
                // CanRunCommand decides whether the command can execute.
                var createCommand = new DelegateCommand(o => conductor.Activate(this, o), CanRunCommand);
                CommandProvider.Instance.RegisterCommand(commandKey, createCommand);
            }

            // Empty managers are created at once so that the CanShow flags and the selectors do
            // not meet null before InitializeCoordinateDisplayManager runs; with empty lists,
            // every flag except CanShowLocalGridPosition reads false.
            QualityDisplayManager = new QualityDisplayManager();
            CoordinateDisplayManager = new CoordinateDisplayManager();

            // XY is the default order until InitializeCoordinateOrder applies the order from the
            // settings; the grid headers are not filled here.
            CoordinateOrder = CoordinateOrder.XY;

            convertToSelectedLocalPositionCommand =
                new DelegateCommand(ConvertToSelectedLocalPosition, CanConvertToSelectedLocalPosition);
            convertToSelectedWGS84PositionCommand =
                new DelegateCommand(ConvertToSelectedWGS84Position, CanConvertToSelectedWGS84Position);

            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        #endregion
        #region Properties

        public abstract bool HasErrors { get; protected set; }

        public virtual bool CanCancel => true;

        public virtual bool CanCreate => true;

        public bool CanPan => true;

        public bool CanRotate => true;

        /// <summary>
        /// True only when both managers exist and at least one of the local or WGS84 option lists
        /// holds more than one kind; for example, Grid and Geodetic offered locally gives true even
        /// with no WGS84 kinds.
        /// </summary>
        public bool CanShowCoordinateQualitySelector =>
            CoordinateDisplayManager != null && QualityDisplayManager != null &&
            (CoordinateDisplayManager.HasMultipleLocalDisplays || CoordinateDisplayManager.HasMultipleWGS84Displays);

        /// <summary>
        /// The null-conditional access with "== true" turns a missing manager or a null active kind
        /// into false instead of an exception.
        /// </summary>
        public bool CanShowLocalCartesianPosition =>
            CoordinateDisplayManager != null && CoordinateDisplayManager.ActiveLocalPositionDisplayKind
            ?.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian) == true;

        /// <summary>
        /// Each CoordinateQuality, Quality and StandardDeviation flag needs three things: its
        /// position kind is offered, the selected coordinate-quality kind matches it, and the
        /// selected quality kind is the one the flag is named after; for example, LocalCartesian
        /// selected with StandardDeviation chosen makes only the LocalCartesian standard-deviation
        /// flag true.
        /// </summary>
        public bool CanShowLocalCartesianPositionCoordinateQuality =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.LocalPositionDisplayKinds.Any(k =>
                k.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian)) &&
            QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value.Equals(QualityDisplayManager
                .CoordinateQualityDisplayKind.LocalCartesian) == true &&
            QualityDisplayManager?.SelectedQualityKind?.Value.Equals(QualityDisplayManager.QualityDisplayKind
                .CoordinateQuality) == true;

        /// <summary>
        /// The static Equals compares boxed values, so a null selection yields false; the enum
        /// constants are reached through the nested type name, not through the property, so they
        /// cannot throw on null.
        /// </summary>
        public bool CanShowLocalCartesianPositionQuality =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.LocalPositionDisplayKinds.Any(
                k => k.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian)) &&
            Equals(QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value,
                QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian) &&
            Equals(QualityDisplayManager?.SelectedQualityKind?.Value,
                QualityDisplayManager.QualityDisplayKind.Quality);

        public bool CanShowLocalCartesianPositionStandardDeviation =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.LocalPositionDisplayKinds.Any(
                k => k.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian)) &&
            QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value.Equals(QualityDisplayManager
                .CoordinateQualityDisplayKind.LocalCartesian) == true &&
            QualityDisplayManager?.SelectedQualityKind?.Value.Equals(QualityDisplayManager.QualityDisplayKind
                .StandardDeviation) == true;

        public bool CanShowLocalGeodeticPosition =>
            CoordinateDisplayManager?.ActiveLocalPositionDisplayKind
            ?.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Geodetic) == true;

        public bool CanShowLocalGeodeticPositionCoordinateQuality =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.LocalPositionDisplayKinds.Any(k =>
                k.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Geodetic)) &&
            QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value.Equals(QualityDisplayManager
                .CoordinateQualityDisplayKind.LocalGeodetic) == true &&
            QualityDisplayManager?.SelectedQualityKind?.Value.Equals(QualityDisplayManager.QualityDisplayKind
                .CoordinateQuality) == true;

        public bool CanShowLocalGeodeticPositionQuality =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.LocalPositionDisplayKinds.Any(
                k => k.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Geodetic)) &&
            Equals(QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value,
                QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic) &&
            Equals(QualityDisplayManager?.SelectedQualityKind?.Value,
                QualityDisplayManager.QualityDisplayKind.Quality);

        public bool CanShowLocalGeodeticPositionStandardDeviation =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.LocalPositionDisplayKinds.Any(
                k => k.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Geodetic)) &&
            QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value.Equals(QualityDisplayManager
                .CoordinateQualityDisplayKind.LocalGeodetic) == true &&
            QualityDisplayManager?.SelectedQualityKind?.Value.Equals(QualityDisplayManager.QualityDisplayKind
                .StandardDeviation) == true;

        /// <summary>
        /// Unlike the other flags, this one is true when the manager is null, so the grid panel is
        /// the fallback; with a manager present, it is true only when Grid is the active local
        /// kind.
        /// </summary>
        public bool CanShowLocalGridPosition =>
            CoordinateDisplayManager == null ||
            Equals(CoordinateDisplayManager.ActiveLocalPositionDisplayKind?.Value,
                CoordinateDisplayManager.LocalPositionDisplayKind.Grid);

        public bool CanShowLocalGridPositionCoordinateQuality =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.LocalPositionDisplayKinds.Any(k =>
                k.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Grid)) &&
            QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value.Equals(QualityDisplayManager
                .CoordinateQualityDisplayKind.LocalGrid) == true &&
            QualityDisplayManager?.SelectedQualityKind?.Value.Equals(QualityDisplayManager.QualityDisplayKind
                .CoordinateQuality) == true;

        public bool CanShowLocalGridPositionQuality =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.LocalPositionDisplayKinds.Any(
                k => k.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Grid)) &&
            Equals(QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value,
                QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid) &&
            Equals(QualityDisplayManager?.SelectedQualityKind?.Value,
                QualityDisplayManager.QualityDisplayKind.Quality);

        public bool CanShowLocalGridPositionStandardDeviation =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.LocalPositionDisplayKinds.Any(
                k => k.Value.Equals(CoordinateDisplayManager.LocalPositionDisplayKind.Grid)) &&
            QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value.Equals(QualityDisplayManager
                .CoordinateQualityDisplayKind.LocalGrid) == true &&
            QualityDisplayManager?.SelectedQualityKind?.Value.Equals(QualityDisplayManager.QualityDisplayKind
                .StandardDeviation) == true;

        /// <summary>
        /// The property pattern yields false when the manager is null, so the selector is hidden
        /// until there are at least two local kinds.
        /// </summary>
        public bool CanShowLocalPositionSelector =>
            CoordinateDisplayManager is { HasMultipleLocalDisplays: true };

        public bool CanShowWGS84CartesianPosition =>
            CoordinateDisplayManager?.ActiveWGS84PositionDisplayKind
            ?.Value.Equals(CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian) == true;

        /// <summary>
        /// The WGS84 quality flags read QualityDisplayManager without a null check, so they rely on
        /// it being set; the constructor sets it, and InitializeCoordinateDisplayManager never
        /// leaves it null.
        /// </summary>
        public bool CanShowWGS84CartesianPositionCoordinateQuality =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.WGS84PositionDisplayKinds.Any(k =>
                k.Value.Equals(CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian)) &&
            Equals(QualityDisplayManager.SelectedCoordinateQualityDisplayKind?.Value,
                QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian) &&
            Equals(QualityDisplayManager.SelectedQualityKind?.Value,
                QualityDisplayManager.QualityDisplayKind.CoordinateQuality);

        public bool CanShowWGS84CartesianPositionQuality =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.WGS84PositionDisplayKinds.Any(k =>
                k.Value.Equals(CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian)) &&
            Equals(QualityDisplayManager.SelectedCoordinateQualityDisplayKind?.Value,
                QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian) &&
            Equals(QualityDisplayManager.SelectedQualityKind?.Value,
                QualityDisplayManager.QualityDisplayKind.Quality);

        public bool CanShowWGS84CartesianPositionStandardDeviation =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.WGS84PositionDisplayKinds.Any(k =>
                k.Value.Equals(CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian)) &&
            QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value.Equals(QualityDisplayManager
                .CoordinateQualityDisplayKind.WGS84Cartesian) == true &&
            QualityDisplayManager?.SelectedQualityKind?.Value.Equals(QualityDisplayManager.QualityDisplayKind
                .StandardDeviation) == true;

        public bool CanShowWGS84GeodeticPosition =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.ActiveWGS84PositionDisplayKind?.Value.Equals(CoordinateDisplayManager
                .WGS84PositionDisplayKind.Geodetic) == true;

        public bool CanShowWGS84GeodeticPositionCoordinateQuality =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.WGS84PositionDisplayKinds.Any(k =>
                k.Value.Equals(CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic)) &&
            Equals(QualityDisplayManager.SelectedCoordinateQualityDisplayKind?.Value,
                QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic) &&
            Equals(QualityDisplayManager.SelectedQualityKind?.Value,
                QualityDisplayManager.QualityDisplayKind.CoordinateQuality);

        public bool CanShowWGS84GeodeticPositionQuality =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.WGS84PositionDisplayKinds.Any(k =>
                k.Value.Equals(CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic)) &&
            Equals(QualityDisplayManager.SelectedCoordinateQualityDisplayKind?.Value,
                QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic) &&
            Equals(QualityDisplayManager.SelectedQualityKind?.Value,
                QualityDisplayManager.QualityDisplayKind.Quality);

        public bool CanShowWGS84GeodeticPositionStandardDeviation =>
            CoordinateDisplayManager != null &&
            CoordinateDisplayManager.WGS84PositionDisplayKinds.Any(k =>
                k.Value.Equals(CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic)) &&
            QualityDisplayManager?.SelectedCoordinateQualityDisplayKind?.Value.Equals(QualityDisplayManager
                .CoordinateQualityDisplayKind.WGS84Geodetic) == true &&
            Equals(QualityDisplayManager.SelectedQualityKind?.Value,
                QualityDisplayManager.QualityDisplayKind.StandardDeviation);

        /// <summary>
        /// Depends only on whether the manager reports a WGS84 display, not on which WGS84 kind is
        /// active.
        /// </summary>
        public bool CanShowWGS84Position =>
            CoordinateDisplayManager is { HasWGS84Display: true };

        public bool CanShowWGS84PositionSelector =>
            CoordinateDisplayManager is { HasMultipleWGS84Displays: true };

        public bool CanZoomIn => true;

        public bool CanZoomOut => true;

        public DelegateCommand ConvertToSelectedLocalPositionCommand => convertToSelectedLocalPositionCommand;

        public DelegateCommand ConvertToSelectedWGS84PositionCommand => convertToSelectedWGS84PositionCommand;

        /// <summary>
        /// The setter raises no change notification, so code that assigns it must notify itself, as
        /// InitializeCoordinateDisplayManager does.
        /// </summary>
        public CoordinateDisplayManager CoordinateDisplayManager
        {
            get => coordinateDisplayManager;
            protected set => coordinateDisplayManager = value;
        }

        /// <summary>
        /// Null when there is no document context or the context has no coordinate system settings;
        /// it is read through the conductor on every call.
        /// </summary>
        public ICoordinateSystemSettings CoordinateSystemSettings => DocumentContext?.CoordinateSystemSettings?.Current;

        public virtual string CreateButtonText => Resources.PropertyView_Button_Create;

        public virtual Cursor Cursor => Cursors.Arrow;

        /// <summary>
        /// Not cached: each read goes to the conductor, so it follows whichever document the
        /// conductor currently holds.
        /// </summary>
        public IDocumentContext DocumentContext => conductor.DocumentContext;

        public string FirstLocalGridHeader
        {
            get => firstLocalGridHeader;
            private set => firstLocalGridHeader = value;
        }

        public string FirstLocalGridStandardDeviationHeader
        {
            get => firstLocalGridStandardDeviationHeader;
            private set => firstLocalGridStandardDeviationHeader = value;
        }

        public bool FocusOnMouseMove => false;

        public bool HasCustomDragBehavior => false;

        public bool HasDynamicCursor => false;

        /// <summary>
        /// Non-null only when the document's perspective is a ProjectPerspective; any other
        /// perspective, or no context, gives null.
        /// </summary>
        public InfrastructureSettings InfrastructureSettings =>
            (DocumentContext?.Perspective as ProjectPerspective)?.InfrastructureSettings.Current;

        /// <inheritdoc />
        public bool NeedsPickPreview => true;

        /// <inheritdoc />
        public bool NeedsIntersectionPickPreview => false;

        public IProjectSettings ProjectSettings
        {
            get => projectSettings;
            private set => projectSettings = value;
        }

        /// <summary>
        /// Like CoordinateDisplayManager, its setter raises no notification;
        /// RefreshChangeQualityDisplayManager announces it together with the quality flags.
        /// </summary>
        public QualityDisplayManager QualityDisplayManager
        {
            get => qualityDisplayManager;
            protected set => qualityDisplayManager = value;
        }

        public bool ResetOnOperationComplete => true;

        public ViewModeRightClickBehavior RightClickBehavior => ViewModeRightClickBehavior.CustomContextMenu;

        public string SecondLocalGridHeader
        {
            get => secondLocalGridHeader;
            private set => secondLocalGridHeader = value;
        }

        public string SecondLocalGridStandardDeviationHeader
        {
            get => secondLocalGridStandardDeviationHeader;
            private set => secondLocalGridStandardDeviationHeader = value;
        }

        public float SelectionTolerance => 5f;

        public string ThirdLocalGridHeader
        {
            get => thirdLocalGridHeader;
            private set => thirdLocalGridHeader = value;
        }

        public string ThirdLocalGridStandardDeviationHeader
        {
            get => thirdLocalGridStandardDeviationHeader;
            private set => thirdLocalGridStandardDeviationHeader = value;
        }

        /// <summary>
        /// Returns the screen's DisplayName, so setting DisplayName also changes the title the view
        /// reads.
        /// </summary>
        public string Title => DisplayName;

        public IUnitSettings UnitSettings => DocumentContext?.UnitSettings?.Current;

        public ValidationContext ValidationContext => validationContext;

        public ICollection<GraphicalViewMode> ViewModes => viewModes;

        /// <summary>
        /// Written only by the constructor and InitializeCoordinateOrder; derived classes can read
        /// it to order grid ordinates.
        /// </summary>
        protected CoordinateOrder CoordinateOrder
        {
            get => coordinateOrder;
            private set => coordinateOrder = value;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Returns true after activating the object when it implements IActivate; any other object,
        /// null included, is left alone and gives false.
        /// </summary>
        protected static bool ActivateFlyout(object obj)
        {
            if (obj is IActivate flyout)
            {
                flyout.Activate();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The result is the reverse of ActivateFlyout: an object that does not implement
        /// IDeactivate gives true with nothing done, while a deactivatable one is closed
        /// (close=true) and gives false.
        /// </summary>
        protected static bool DeactivateFlyout(object obj)
        {
            if (obj is not IDeactivate flyout)
            {
                return true;
            }

            flyout.Deactivate(true);
            return false;
        }

        /// <summary>
        /// The view-mode activation hook does nothing here; the tool is activated through the
        /// conductor instead.
        /// </summary>
        public void Activate(GraphicalViewMode mode, object parameter) { }

        /// <summary>
        /// Dragging is never allowed, so BeginDrag, Drag and EndDrag below are empty.
        /// </summary>
        public bool CanDrag(Ray3 ray) => false;

        public abstract bool CanPickItem(IIntersectionResult item);

        /// <summary>
        /// Turns validation off before clearing HasErrors; overrides should call the base method so
        /// that error state does not outlive a cancel.
        /// </summary>
        public virtual void Cancel()
        {
            validationContext.DisableValidation();
            HasErrors = false;
        }

        public virtual void Confirm() { }

        /// <summary>
        /// Validation stays off from OnActivate until this point, so rule failures show only once
        /// the user asks to create; Cancel turns it off again.
        /// </summary>
        public virtual void Create()
        {
            validationContext.EnableValidation();
        }

        public virtual void CustomRightClick(Vector3D position, List<IIntersectionResult> intersectedItems) { }

        public void BeginDrag(Ray3 ray) { }

        public void Drag(Ray3 ray) { }

        public void EndDrag() { }

        public Cursor GetCursor(Ray3 worldRay) => Cursor;

        /// <summary>
        /// By default returns a menu with one node whose item has a null command; tools with a real
        /// context menu override this.
        /// </summary>
        public virtual NodeViewModel<ContextMenuItemViewModel> GetCustomContextMenu(Ray3 position,
            IEnumerable<IIntersectionResult> intersectedItems) =>
            new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Test", "Test", (System.Windows.Input.ICommand)null));

        /// <summary>
        /// Yields no rules by default; derived tools override it to add the rules the validation
        /// context checks after Create.
        /// </summary>
        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield break;
        }

        public abstract void Initialize(object o);

        public abstract void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos);

        /// <summary>
        /// Returns the providers it was given unchanged.
        /// </summary>
        public IEnumerable<IObjectProvider> ReplaceRoots(IEnumerable<IObjectProvider> providers) => providers;

        public abstract void Reset();

        public virtual void UnInitialize() { }

        /// <summary>
        /// Preview positions are ignored here, although NeedsPickPreview reports true.
        /// </summary>
        public void UpdatePreviewPickPosition(Vector3D? worldPos, Ray3? worldRay,
            ICollection<IIntersectionResult> intersectionResults) { }

        /// <summary>
        /// Each listener is an explicit interface implementation that raises a notification for the
        /// matching settings property and then calls a virtual hook, so derived classes react by
        /// overriding the hook.
        /// </summary>
        void IWeakEventListener<ISettingsChangedEventArgs<CoordinateSystemSettings>>.Listen(object sender,
            ISettingsChangedEventArgs<CoordinateSystemSettings> message)
        {
            NotifyOfPropertyChange(nameof(CoordinateSystemSettings));
            OnCoordinateSystemSettingsChanged(message);
        }

        void IWeakEventListener<ISettingsChangedEventArgs<InfrastructureSettings>>.Listen(object sender,
            ISettingsChangedEventArgs<InfrastructureSettings> message)
        {
            NotifyOfPropertyChange(nameof(InfrastructureSettings));
            OnInfrastructureSettingsChanged(message);
        }

        /// <summary>
        /// The new settings are stored before the notification and the hook run, so bindings and
        /// overrides both read the updated value.
        /// </summary>
        void IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>.Listen(object sender,
            ISettingsChangedEventArgs<ProjectSettings> message)
        {
            ProjectSettings = message.NewSettings;
            NotifyOfPropertyChange(nameof(ProjectSettings));
            OnProjectSettingsChanged(message);
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(object sender,
            ISettingsChangedEventArgs<UnitSettings> message)
        {
            NotifyOfPropertyChange(nameof(UnitSettings));
            OnUnitSettingsChanged(message);
        }

        /// <summary>
        /// The conversion commands stay disabled unless a derived tool overrides these checks
        /// together with the matching Convert methods.
        /// </summary>
        protected virtual bool CanConvertToSelectedLocalPosition(object arg) => false;

        protected virtual bool CanConvertToSelectedWGS84Position(object arg) => false;

        /// <summary>
        /// The create command can run only while the document context has a perspective that is not
        /// disposed; a null context or perspective gives false.
        /// </summary>
        protected virtual bool CanRunCommand(object o)
        {
            return DocumentContext?.Perspective is { IsDisposed: false };
        }

        protected virtual void ConvertToSelectedLocalPosition(object obj) { }

        protected virtual void ConvertToSelectedWGS84Position(object obj) { }

        /// <summary>
        /// Rebuilds the offered position and quality kinds from the settings, selects the first
        /// kind of each list, hooks the manager events and raises the notifications for all
        /// affected flags. Handlers are attached on every call, so calling it again on the same
        /// manager instances adds another subscription.
        /// </summary>
        protected void InitializeCoordinateDisplayManager(ICoordinateSystemSettings coordinateSystemSettings)
        {
            // These checks make sure both managers exist before the else branch writes into their
            // collections.
            if (CoordinateDisplayManager == null)
            {
                CoordinateDisplayManager = new CoordinateDisplayManager();
            }

            if (QualityDisplayManager == null)
            {
                QualityDisplayManager = new QualityDisplayManager();
            }

            // Without settings, both managers are replaced: the tool offers only the Grid local
            // view and LocalGrid quality, and no WGS84 kinds at all.
            if (coordinateSystemSettings == null)
            {
                CoordinateDisplayManager = new CoordinateDisplayManager();
                CoordinateDisplayManager.LocalPositionDisplayKinds.Add(
                    new EnumValue(CoordinateDisplayManager.LocalPositionDisplayKind.Grid));

                QualityDisplayManager = new QualityDisplayManager();
                QualityDisplayManager.CoordinateQualityDisplayKinds.Add(
                    new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid));
            }
            else
            {
                // Each appender wraps one manager collection and is disposed when this block ends,
                // after every clear and add has been made.
                using (var localDisplayKinds = new BindableCollectionAppender<EnumValue>(CoordinateDisplayManager.LocalPositionDisplayKinds))
                {
                    using var wGS84DisplayKinds = new BindableCollectionAppender<EnumValue>(CoordinateDisplayManager.WGS84PositionDisplayKinds);
                    using var coordinateQualityDisplayKinds = new BindableCollectionAppender<EnumValue>(QualityDisplayManager.CoordinateQualityDisplayKinds);

                    // The local and quality lists are rebuilt from scratch, with Grid added first,
                    // so the FirstOrDefault below always makes Grid the active local view.
                    localDisplayKinds.Clear();
                    coordinateQualityDisplayKinds.Clear();

                    localDisplayKinds.Add(new EnumValue(CoordinateDisplayManager.LocalPositionDisplayKind.Grid));
                    coordinateQualityDisplayKinds.Add(
                        new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid));

                    // Extra local kinds are added only in LocalAndWGS84 mode. For example, with
                    // ShowLocalGeodetic and ShowWGS84Cartesian set, the local list is [Grid,
                    // Geodetic], the WGS84 list is [Cartesian], and the quality list is
                    // [LocalGrid, LocalGeodetic, WGS84Cartesian].
                    if (coordinateSystemSettings.CoordinateDisplay == CoordinateDisplay.LocalAndWGS84)
                    {
                        if (coordinateSystemSettings.ShowLocalGeodetic)
                        {
                            localDisplayKinds.Add(
                                new EnumValue(CoordinateDisplayManager.LocalPositionDisplayKind.Geodetic));
                            coordinateQualityDisplayKinds.Add(
                                new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGeodetic));
                        }

                        if (coordinateSystemSettings.ShowLocalCartesian)
                        {
                            localDisplayKinds.Add(new EnumValue(CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian));
                            coordinateQualityDisplayKinds.Add(
                                new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian));
                        }
                    }

                    // In any mode other than LocalAndWGS84, the WGS84 list is left empty, which
                    // makes the active WGS84 kind null below.
                    wGS84DisplayKinds.Clear();

                    if (coordinateSystemSettings.CoordinateDisplay == CoordinateDisplay.LocalAndWGS84)
                    {
                        if (coordinateSystemSettings.ShowWGS84Geodetic)
                        {
                            wGS84DisplayKinds.Add(
                                new EnumValue(CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic));
                            coordinateQualityDisplayKinds.Add(
                                new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic));
                        }

                        if (coordinateSystemSettings.ShowWGS84Cartesian)
                        {
                            wGS84DisplayKinds.Add(
                                new EnumValue(CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian));
                            coordinateQualityDisplayKinds.Add(
                                new EnumValue(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian));
                        }
                    }
                }
            }

            // The first offered entry of each list becomes the active one; an empty list gives
            // null, which turns the related CanShow flags false.
            CoordinateDisplayManager.ActiveLocalPositionDisplayKind = CoordinateDisplayManager.LocalPositionDisplayKinds.FirstOrDefault();
            CoordinateDisplayManager.ActiveWGS84PositionDisplayKind =
                CoordinateDisplayManager.WGS84PositionDisplayKinds.FirstOrDefault();

            QualityDisplayManager.SelectedCoordinateQualityDisplayKind =
                QualityDisplayManager.CoordinateQualityDisplayKinds.FirstOrDefault();

            CoordinateDisplayManager.LocalDisplayChanged += OnCoordinateDisplayManagerLocalDisplayChanged;

            CoordinateDisplayManager.WGS84DisplayChanged += OnCoordinateDisplayManagerWGS84DisplayChanged;

            QualityDisplayManager.CoordinateQualityKindChanged += OnQualityDisplayManagerCoordinateQualityKindChanged;

            QualityDisplayManager.QualityKindChanged += OnQualityDisplayManagerQualityKindChanged;

            // The CanShow properties are computed and raise no notifications of their own, so
            // every one that depends on the rebuilt lists is announced here.
            NotifyOfPropertyChange(nameof(CoordinateDisplayManager));
            NotifyOfPropertyChange(nameof(CanShowLocalPositionSelector));
            NotifyOfPropertyChange(nameof(CanShowLocalGridPosition));
            NotifyOfPropertyChange(nameof(CanShowLocalCartesianPosition));
            NotifyOfPropertyChange(nameof(CanShowLocalGeodeticPosition));
            NotifyOfPropertyChange(nameof(CanShowWGS84PositionSelector));
            NotifyOfPropertyChange(nameof(CanShowWGS84Position));
            NotifyOfPropertyChange(nameof(CanShowWGS84CartesianPosition));
            NotifyOfPropertyChange(nameof(CanShowWGS84GeodeticPosition));

            // Announces the quality manager and all quality-dependent flags, since the selected
            // coordinate-quality kind has just been reset.
            RefreshChangeQualityDisplayManager();
        }

        /// <summary>
        /// Null settings fall back to XY. In XY order the first column takes DefaultFirstHeader
        /// with the easting deviation; in any other order the first two columns swap headers and
        /// deviations, while the third is always the height column.
        /// </summary>
        protected void InitializeCoordinateOrder(ICoordinateSystemSettings coordinateSystemSettings)
        {
            CoordinateOrder = coordinateSystemSettings?.CoordinateOrder ?? CoordinateOrder.XY;

            FirstLocalGridHeader = CoordinateOrder == CoordinateOrder.XY
                ? OrdinateProvider.DefaultFirstHeader
                : OrdinateProvider.DefaultSecondHeader;

            FirstLocalGridStandardDeviationHeader = CoordinateOrder == CoordinateOrder.XY
                ? Resources.PropertyDefinitionName_StandardDeviation_Easting
                : Resources.PropertyDefinitionName_StandardDeviation_Northing;

            SecondLocalGridHeader = CoordinateOrder == CoordinateOrder.XY
                ? OrdinateProvider.DefaultSecondHeader
                : OrdinateProvider.DefaultFirstHeader;

            SecondLocalGridStandardDeviationHeader = CoordinateOrder == CoordinateOrder.XY
                ? Resources.PropertyDefinitionName_StandardDeviation_Northing
                : Resources.PropertyDefinitionName_StandardDeviation_Easting;

            ThirdLocalGridHeader = OrdinateProvider.DefaultThirdHeader;

            ThirdLocalGridStandardDeviationHeader = Resources.PropertyDefinitionName_StandardDeviation_Height;

            // The header setters are private and raise nothing, so all seven values are announced
            // here after they are set.
            NotifyOfPropertyChange(nameof(CoordinateOrder));
            NotifyOfPropertyChange(nameof(FirstLocalGridHeader));
            NotifyOfPropertyChange(nameof(SecondLocalGridHeader));
            NotifyOfPropertyChange(nameof(ThirdLocalGridHeader));
            NotifyOfPropertyChange(nameof(FirstLocalGridStandardDeviationHeader));
            NotifyOfPropertyChange(nameof(SecondLocalGridStandardDeviationHeader));
            NotifyOfPropertyChange(nameof(ThirdLocalGridStandardDeviationHeader));
        }

        /// <summary>
        /// Subscribes to the document's unit-settings aggregator, when a document context exists,
        /// and to the shared aggregator, and turns validation off so that a fresh activation shows
        /// no errors.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            DocumentContext?.UnitSettings.EventAggregator.Subscribe(this);

            eventAggregator.Subscribe(this);
            validationContext.DisableValidation();
        }

        /// <summary>
        /// A change to the coordinate order rebuilds only the headers; the display lists are
        /// rebuilt only when one of the five display properties changed. For example, a message
        /// that modifies only CoordinateOrder updates the headers and returns early.
        /// </summary>
        protected virtual void OnCoordinateSystemSettingsChanged(ISettingsChangedEventArgs<CoordinateSystemSettings> message)
        {
            if (message.ModifiedProperties.Contains(nameof(CoordinateSystemSettings.CoordinateOrder)))
            {
                InitializeCoordinateOrder(message.NewSettings);
            }

            if (!message.ModifiedProperties.Contains(nameof(CoordinateSystemSettings.CoordinateDisplay)) &&
                !message.ModifiedProperties.Contains(nameof(CoordinateSystemSettings.ShowLocalCartesian)) &&
                !message.ModifiedProperties.Contains(nameof(CoordinateSystemSettings.ShowWGS84Cartesian)) &&
                !message.ModifiedProperties.Contains(nameof(CoordinateSystemSettings.ShowLocalGeodetic)) &&
                !message.ModifiedProperties.Contains(nameof(CoordinateSystemSettings.ShowWGS84Geodetic)))
            {
                return;
            }

            InitializeCoordinateDisplayManager(message.NewSettings);
        }

        /// <summary>
        /// The shared aggregator is always left; the document aggregator is left only when a
        /// context exists at this moment, and that is whatever context the conductor holds now.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            eventAggregator.Unsubscribe(this);

            if (DocumentContext == null)
            {
                return;
            }

            DocumentContext.UnitSettings.EventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// The listener has already raised this notification; this default raises it again, and
        /// overrides may replace it.
        /// </summary>
        protected virtual void OnInfrastructureSettingsChanged(ISettingsChangedEventArgs<InfrastructureSettings> message)
        {
            NotifyOfPropertyChange(nameof(InfrastructureSettings));
        }

        /// <summary>
        /// Finds the first CreateOperation inside a composite, or else takes the operation itself
        /// if it is a CreateOperation. Without a created entity, it logs an error and stops.
        /// Otherwise it selects that entity, with this tool as the source; the cast assumes the
        /// entity is Identifyable and throws InvalidCastException if it is not.
        /// </summary>
        protected virtual void OnOperationExecuted(IOperation operation)
        {
            var compositeOperation = operation as CompositeOperation;

            var createOperation = compositeOperation?.Operations.OfType<CreateOperation>().FirstOrDefault()
                                  ?? operation as CreateOperation;

            if (createOperation?.Context?.Entity == null)
            {
                Logger.Error("Unexpected Operation !!!!!");
                return;
            }

            if (DocumentContext is not { } docContext)
            {
                return;
            }

            docContext.SelectionManager.Select(this,
                new SelectedItem(ObjectReference.Create((Identifyable)createOperation.Context.Entity)));
        }

        /// <summary>
        /// Empty hook; ProjectSettings has already been updated by the listener before this runs.
        /// </summary>
        protected virtual void OnProjectSettingsChanged(ISettingsChangedEventArgs<ProjectSettings> message) { }

        protected virtual void OnUnitSettingsChanged(ISettingsChangedEventArgs<UnitSettings> message)
        {
            NotifyOfPropertyChange(nameof(UnitSettings));
        }

        /// <summary>
        /// Selects the offered entry for the requested kind; a kind that is not offered leaves the
        /// selection unchanged. For example, with null settings only LocalGrid is offered, so a
        /// request for WGS84Geodetic does nothing.
        /// </summary>
        protected void SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind
            coordinateQualityDisplayKind)
        {
            var coordinateQualityDisplayKindEnumValue = QualityDisplayManager.CoordinateQualityDisplayKinds
                .FirstOrDefault(k => Equals(k.Value, coordinateQualityDisplayKind));
            if (coordinateQualityDisplayKindEnumValue == null)
            {
                return;
            }

            QualityDisplayManager.SelectedCoordinateQualityDisplayKind = coordinateQualityDisplayKindEnumValue;
        }

        /// <summary>
        /// Announces the local visibility flags, then aligns the coordinate-quality selection with
        /// the newly active local kind, so the quality panel follows the position panel.
        /// </summary>
        private void OnCoordinateDisplayManagerLocalDisplayChanged(object sender, EventArgs e)
        {
            NotifyOfPropertyChange(nameof(CanShowLocalGridPosition));
            NotifyOfPropertyChange(nameof(CanShowLocalCartesianPosition));
            NotifyOfPropertyChange(nameof(CanShowLocalGeodeticPosition));

            // With no active local kind, only the notifications above are raised.
            if (CoordinateDisplayManager.ActiveLocalPositionDisplayKind is not EnumValue selectedDisplay)
            {
                return;
            }

            switch ((CoordinateDisplayManager.LocalPositionDisplayKind)selectedDisplay.Value)
            {
                case CoordinateDisplayManager.LocalPositionDisplayKind.Cartesian:
                    SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.LocalCartesian);
                    break;
                case CoordinateDisplayManager.LocalPositionDisplayKind.Geodetic:
                    SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind
                        .LocalGeodetic);
                    break;
                case CoordinateDisplayManager.LocalPositionDisplayKind.Grid:
                    SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.LocalGrid);
                    break;
            }
        }

        /// <summary>
        /// Like the local handler, but with just two cases, because WGS84 has no grid kind.
        /// </summary>
        private void OnCoordinateDisplayManagerWGS84DisplayChanged(object sender, EventArgs e)
        {
            NotifyOfPropertyChange(nameof(CanShowWGS84CartesianPosition));
            NotifyOfPropertyChange(nameof(CanShowWGS84GeodeticPosition));

            if (CoordinateDisplayManager.ActiveWGS84PositionDisplayKind is not EnumValue selectedDisplay)
            {
                return;
            }

            switch ((CoordinateDisplayManager.WGS84PositionDisplayKind)selectedDisplay.Value)
            {
                case CoordinateDisplayManager.WGS84PositionDisplayKind.Cartesian:
                    SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Cartesian);
                    break;
                case CoordinateDisplayManager.WGS84PositionDisplayKind.Geodetic:
                    SetCoordinateQualityDisplayKind(QualityDisplayManager.CoordinateQualityDisplayKind.WGS84Geodetic);
                    break;
            }
        }

        /// <summary>
        /// Both quality-manager events lead to the same full refresh, since every quality flag
        /// depends on both selections.
        /// </summary>
        private void OnQualityDisplayManagerCoordinateQualityKindChanged(object sender, EventArgs e)
        {
            RefreshChangeQualityDisplayManager();
        }

        private void OnQualityDisplayManagerQualityKindChanged(object sender, EventArgs e)
        {
            RefreshChangeQualityDisplayManager();
        }

        /// <summary>
        /// Raises notifications for the selector and all fifteen quality flags, five position kinds
        /// times three quality kinds, because none of these computed properties notifies on its
        /// own.
        /// </summary>
        private void RefreshChangeQualityDisplayManager()
        {
            NotifyOfPropertyChange(nameof(QualityDisplayManager));
            NotifyOfPropertyChange(nameof(CanShowCoordinateQualitySelector));

            NotifyOfPropertyChange(nameof(CanShowLocalGridPositionQuality));
            NotifyOfPropertyChange(nameof(CanShowLocalGridPositionCoordinateQuality));
            NotifyOfPropertyChange(nameof(CanShowLocalGridPositionStandardDeviation));

            NotifyOfPropertyChange(nameof(CanShowLocalCartesianPositionQuality));
            NotifyOfPropertyChange(nameof(CanShowLocalCartesianPositionCoordinateQuality));
            NotifyOfPropertyChange(nameof(CanShowLocalCartesianPositionStandardDeviation));

            NotifyOfPropertyChange(nameof(CanShowLocalGeodeticPositionQuality));
            NotifyOfPropertyChange(nameof(CanShowLocalGeodeticPositionCoordinateQuality));
            NotifyOfPropertyChange(nameof(CanShowLocalGeodeticPositionStandardDeviation));

            NotifyOfPropertyChange(nameof(CanShowWGS84CartesianPositionQuality));
            NotifyOfPropertyChange(nameof(CanShowWGS84CartesianPositionCoordinateQuality));
            NotifyOfPropertyChange(nameof(CanShowWGS84CartesianPositionStandardDeviation));

            NotifyOfPropertyChange(nameof(CanShowWGS84GeodeticPositionQuality));
            NotifyOfPropertyChange(nameof(CanShowWGS84GeodeticPositionCoordinateQuality));
            NotifyOfPropertyChange(nameof(CanShowWGS84GeodeticPositionStandardDeviation));
        }

        #endregion
    }
}
