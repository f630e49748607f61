/*
 * Hosts the property grid for the active project. It registers a fixed list of entity presenters
 * and loads a unit-aware resource dictionary. It listens for project post-activation and
 * deactivation messages and for dock pane state changes. Post-activation attaches the project's
 * document context and selection manager. Deactivation clears the grid and detaches them again.
 * Create commands build a new, not yet stored domain object, switch the grid into create mode and
 * select that object so the user can fill it in before Apply. The grid's routed command bindings
 * handle control point creation, library conversion, scan-to-point and station scale reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Telerik.Windows.Controls;
using ModuleResources = Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    [SproutExport(typeof(IDockableProvider))]
    public sealed partial class ProjectPropertyGridViewModel : PropertyGridViewModel, IWeakEventListener<ProjectPostActivatedEventArgs>, IDisposable, IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        /// <summary>
        /// Resolved once in the constructor from the current service provider. It is only queried
        /// on project post-activation to find the project's document context.
        /// </summary>
        private readonly IDocumentContextManager documentContextManager;

        /// <summary>
        /// Set on project post-activation and cleared on deactivation. The create methods read its
        /// NameBuilder to generate ids, so they need a project to be active.
        /// </summary>
        private ProjectPerspective activeProject;
        /// <summary>
        /// Cache for the reflector used by observations created here. Deactivation clears it, so
        /// the lookup runs again against the next project's reflectors.
        /// </summary>
        private TPSReflector reflectorlessReflector;
        /// <summary>
        /// Assigned once in the constructor and handed out unchanged through
        /// UnitAwareControlsDictionary.
        /// </summary>
        private readonly ResourceDictionary unitAwareControlsDictionary;

        /// <summary>
        /// Starts without a document context. One is attached later, when a project post-activated
        /// message arrives and the context manager can supply the project's context.
        /// </summary>
        public ProjectPropertyGridViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Builds the presenter list and the resource dictionary, then hooks the view model into
        /// the session's project events and the dock pane manager. All of this happens during
        /// construction, before any project message can be handled.
        /// </summary>
        public ProjectPropertyGridViewModel(IDocumentContext documentContext)
            : base(documentContext)
        {
            // Every presenter receives this view model as its owner. They are appended to
            // Presenters in exactly this order, with GenericPresenter as the last entry.
            Presenters.AddRange(new List<IEntityPresenter>
                                {
                                    new GNSSReferenceStationPresenter(this),
                                    new GNSSChainPresenter(this),
                                    new GNSSPositionPresenter(this),
                                    new GNSSIntervalPresenter(this),
                                    new GNSSTrackPresenter(this),
                                    new GNSSProcessingResultPresenter(this),
                                    new GNSSPlanningPresenter(this),
                                    new GNSSKernelResultPresenter(this),
                                    new MeshPresenter(this),
                                    new ContourPresenter(this),
                                    new TechnicalPointPresenter(this),
                                    new TraversePresenter(this),
                                    new ScanPresenter(this),
                                    new ScanGroupPresenter(this),
                                    new BlockReferencePresenter(this),
                                    new AlignmentPresenter(this),
                                    new HorizontalAlignmentPresenter(this),
                                    new HorizontalAlignmentSegmentPresenter(this),
                                    new StationEquationPresenter(this),
                                    new VerticalAlignmentPresenter(this),
                                    new VerticalAlignmentSegmentPresenter(this),
                                    new SitePresenter(this),
                                    new CutFillMapPresenter(this),
                                    new ComparisonMapPresenter(this),
                                    new ComparisonMapReferencePresenter(this),
                                    new FeaturePresenter(this),
                                    new InstrumentSetupPresenter(this),
                                    new MeasurementPresenter(this),
                                    new DataSourcePresenter(this),
                                    new ArchiveAuditLogEntryPresenter(this),
                                    new AdjustmentResultPresenter(this),
                                    new AdjustedMeasurementResultPresenter(this),
                                    new SetsOfAnglesPresenter(this),
                                    new ForesightApplicationPresenter(this),
                                    new ForesightTargetPresenter(this),
                                    new ForesightObservationPresenter(this),
                                    new GNSSInstrumentSetupPresenter(this),
                                    new GNSSBaselinePresenter(this),
                                    new GNSSProposedBaselinePresenter(this),
                                    new GNSSMeasurementPresenter(this),
                                    new TransformationSetPresenter(this),
                                    new EllipsoidPresenter(this),
                                    new ProjectionPresenter(this),
                                    new CscsModelPresenter(this),
                                    new GeoidModelPresenter(this),
                                    new TransformationPresenter(this),
                                    new CodeGroupPresenter(this),
                                    new CodePresenter(this),
                                    new CodeAttributePresenter(this),
                                    new TPSTraverseSetupPresenter(this),
                                    new TPSSetsOfAnglesTargetPresenter(this),
                                    new TPSSetsOfAnglesObservationPresenter(this),
                                    new StereoPairPresenter(this),
                                    new ImageGroupPresenter(this),
                                    new ImageObservationPresenter(this),
                                    new InteriorOrientationPresenter(this),
                                    new MvsProcessingResultPresenter(this),
                                    new LevelLineApplicationPresenter(this),
                                    new LevelMeasureApplicationPresenter(this),
                                    new LevelMeasurementPresenter(this),
                                    new LevelTargetPresenter(this),
                                    new ImagePresenter(this),
                                    new GNSSAntennaCalibrationPresenter(this),
                                    new GNSSMessageGroupPresenter(this),
                                    new IfcObjectPresenter(this),
                                    new FreeCodePresenter(this),
                                    new CrossSectionPresenter(this),
                                    new CrossSectionTemplatePresenter(this),
                                    new CrossSectionComponentPresenter(this),
                                    new CrossSectionComponentTemplatePresenter(this),
                                    new CrossSectionConstructionPointPresenter(this),
                                    new RoadPresenter(this),
                                    new RoadElementPresenter(this),
                                    new LayerPresenter(this),
                                    new OperationAuditLogEntryPresenter(this),
                                    new MvsAerialTrajectoryPresenter(this),
                                    new TimeSeriesPointResultPresenter(this),
                                    new GNSSObstructionPresenter(this),
                                    new GenericPresenter(this)
                                });

            // The dictionary is loaded from a XAML resource inside the PropertyViewer component
            // assembly, addressed by a relative component URI.
            SharedResourceDictionary dictionary = new SharedResourceDictionary();
            dictionary.Source = new Uri("Alrinor.Sprout.Windows.Components.PropertyViewer;component/UnitAwareAccessDictionary.xaml", UriKind.Relative);
            unitAwareControlsDictionary = dictionary;

            // Registers this instance with the active session's project manager aggregator. The
            // class implements the listeners for project post-activation and deactivation, and
            // Dispose and UnsubscribeAllEvents undo this registration.
            SessionManager.Instance.ActiveSession.ProjectManager.EventAggregator.Subscribe(this);
            // Resolved eagerly, so a missing IDocumentContextManager export shows up while this
            // view model is being constructed rather than at project activation.
            documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            // Lets the view model cancel a pending create or convert operation when the property
            // grid pane stops being visible.
            DockPaneManagerProvider.Instance.PaneStateChanged += OnDockPaneStateChanged;
        }

        /// <summary>
        /// Gets the selection manager.
        /// </summary>
        /// <value>The selection manager.</value>
        protected override ISelectionManager SelectionManager
        {
            get
            {
                // Before any project has been post-activated, and again after deactivation,
                // DocumentContext is null. In those states callers get null here instead of an
                // exception.
                if (this.DocumentContext == null)
                {
                    return null;
                }

                return this.DocumentContext.SelectionManager;
            }
        }

        /// <summary>
        /// Gets the unit aware controls dictionary.
        /// </summary>
        /// <value>The unit aware controls dictionary.</value>
        protected override ResourceDictionary UnitAwareControlsDictionary
        {
            get
            {
                // Always the same instance, loaded in the constructor.
                return unitAwareControlsDictionary;
            }
        }

        /// <summary>
        /// Converts to library object.
        /// </summary>
        /// <param name="containsShape">The contains shape.</param>
        public void ConvertToLibraryObject(IContainsShape containsShape)
        {
            // Copies the shape into the library and then selects the result in the document.
            // Single() in the callback throws unless exactly one feature is passed back.
            LibraryConverter.CopyFeatureToLibrary(this.DocumentContext, containsShape, features =>
                                                                                       this.DocumentContext.SelectionManager.Select(this,
                                                                                                                                    new SelectedItem(
                                                                                                                                        features.Single())));
        }

        /// <summary>
        /// Unsubscribes from the event aggregators.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Undoes both registrations, on the active session's project manager aggregator and on
            // the globally exported IEventAggregator.
            SessionManager.Instance.ActiveSession.ProjectManager.EventAggregator.Unsubscribe(this);
            ServiceProvider.Current.GetExport<IEventAggregator>().Value
                .Unsubscribe(this);
        }

        /// <summary>
        /// Listens the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            ((Perspective<IProjectCatalog>) message.Project).EventAggregator
                .Unsubscribe(this);

            // The grid contents and selection are dropped before the project-specific state below
            // is released.
            PropertyGridItems.Clear();
            SelectedItem = null;
            // Unloading the grid control is marshalled to the UI thread. The unload handler only
            // runs if a grid is still attached, and the reference is cleared afterwards in either
            // case.
            Execute.OnUIThread(() =>
                               {
                                   if (PropertyGrid != null)
                                   {
                                       this.PropertyGridUnloaded(null, null);
                                   }

                                   PropertyGrid = null;
                               });

            // Mirrors post-activation: the selection handler is removed from the old context's
            // selection manager before the context itself is dropped.
            if (this.DocumentContext != null)
            {
                this.DocumentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;
                this.DocumentContext = null;
            }

            // Clearing these makes CanCreateObjects return false. It also forces the reflectorless
            // reflector to be looked up again for the next project.
            activeProject = null;
            reflectorlessReflector = null;
            // Re-evaluates command availability now that no project is active.
            RefreshCommands();
            IsCreateObjectMode = false;
            IsConvertObjectMode = false;

            // Raised by name so bindings to IsAppliesPropertySetOfShape re-read it after the grid
            // was cleared.
            this.NotifyOfPropertyChange("IsAppliesPropertySetOfShape");
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            // Filled by TryGetProjectDocumentContext below.
            IDocumentContext documentContext;
            ((Perspective<IProjectCatalog>) message.Project).EventAggregator
                .Subscribe(this);
            // The message is cast to ProjectPerspectiveEventArgs, and its project to
            // ProjectPerspective. This view model expects that concrete project type.
            activeProject = (ProjectPerspective)(((ProjectPerspectiveEventArgs)message).Project);

            // If no project document context is available, DocumentContext keeps its previous
            // value and no selection handler is attached.
            if (documentContextManager.TryGetProjectDocumentContext(out documentContext))
            {
                this.DocumentContext = documentContext;
                // Paired with the removal in the deactivation listener, so each context gets
                // exactly one handler while it is active.
                this.DocumentContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;
            }

            // Commands depending on the active project or context re-check their availability.
            RefreshCommands();
        }

        /// <summary>
        /// Determines if the create command can execute.
        /// </summary>
        /// <returns>True if the create command can execute.</returns>
        protected override bool CanCreateObjects()
        {
            // Example: with no project active, this returns false even when the base view model
            // would allow creation.
            return activeProject != null && base.CanCreateObjects();
        }

        /// <summary>
        /// Ensures that the property grid is visible
        /// </summary>
        protected override void EnsurePropertyGridVisible()
        {
            // Asks the dock pane manager to show the property grid pane identified by its key.
            DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.PropertyGridPaneKey, true, true);
        }

        /// <summary>
        /// Returns the command bindings associated with the property grid view.
        /// </summary>
        /// <returns>The command bindings.</returns>
        protected override ICollection GetPropertyGridCommandBindings()
        {
            // Only ConvertToLibraryObject and ResetStationScale have can-execute handlers. The
            // other two bindings are always enabled and check the grid item themselves when they
            // run.
            return new[]
                   {
                       new CommandBinding(Commands.CreateControlPoint, CreateControlPoint),
                       new CommandBinding(Commands.ConvertToLibraryObject, ConvertToLibraryObject, CanConvertToLibraryObject),
                       new CommandBinding(Commands.ScanToLibraryPoint, ScanToLibraryPoint),
                       new CommandBinding(Commands.ResetStationScale, ResetStationScale, CanResetStationScale)
                   };
        }

        /// <summary>
        /// Raises the CreateOperationExecuted event.
        /// </summary>
        /// <param name="operation">The operation.</param>
        protected override void OnCreateOperationExecuted(IOperation operation)
        {
            // Composite operations bypass the base handling. Instead, the object reference of the
            // currently selected grid item is selected again in the document.
            if (operation is CompositeOperation)
            {
                // The null-conditional lets a missing selected item fall through to the early
                // return.
                IObjectReference objRef = SelectedItem?.ERef;
                if (objRef == null)
                {
                    return;
                }

                this.SelectionManager.Select(this, new SelectedItem(objRef));
                return;
            }

            // Every non-composite operation uses the base view model's handling.
            base.OnCreateOperationExecuted(operation);
        }

        /// <summary>
        /// Unsubscribes all events.
        /// </summary>
        protected override void UnsubscribeAllEvents()
        {
            base.UnsubscribeAllEvents();

            // The session may already be gone or disposed when events are torn down. The project
            // manager is only touched while the session is alive.
            if (this.ActiveSession != null && !this.ActiveSession.IsDisposed)
            {
                this.ActiveSession.ProjectManager
                    .EventAggregator
                    .Unsubscribe(this);
            }
        }

        private void CanConvertToLibraryObject(object sender, CanExecuteRoutedEventArgs e)
        {
            var containsShape = this.GetCurrentContainsShape();
            // With no shape found, CanExecute is left untouched, so it keeps its default of false
            // and the command stays disabled.
            if (containsShape != null)
            {
                e.CanExecute = LibraryConverter.CanCopyFeature(containsShape);
            }
        }

        private void CanResetStationScale(object sender, CanExecuteRoutedEventArgs e)
        {
            // Three grid item kinds can enable the reset; any other item disables it. The grid is
            // dereferenced directly, so a property grid must be attached when this is queried.
            if (!(PropertyGrid.Item is TPSInstrumentSetupViewModel selectedInstrumentSetup))
            {
                if (PropertyGrid.Item is TPSTraverseSetupViewModel selectedTraverseSetup)
                {
                    // For a traverse setup, its instrument setup must exist, take its orientation
                    // azimuth from a traverse measurement, and carry a horizontal distance scale
                    // not almost equal to 1. Example: a scale of exactly 1 keeps the command
                    // disabled.
                    var traverseInstrumentSetup = (ITPSInstrumentSetup) selectedTraverseSetup.InstrumentSetup;
                    e.CanExecute = traverseInstrumentSetup != null
                                   && traverseInstrumentSetup.OrientationAzimuthSource == OrientationAzimuthSource.TraverseMeasurement
                                   && !MathPrecision.AlmostEqual(traverseInstrumentSetup.AppliedHorizontalDistanceScale, 1);
                    return;
                }

                // Neither an instrument setup, a traverse setup nor a traverse application is
                // shown, so there is nothing to reset.
                if (!(PropertyGrid.Item is TPSTraverseApplicationViewModel selectedTraverse))
                {
                    e.CanExecute = false;
                    return;
                }

                // A traverse application only checks its own applied scale; it has no orientation
                // source condition.
                e.CanExecute = !MathPrecision.AlmostEqual(selectedTraverse.AppliedHorizontalDistanceScale, 1);
            }
            else
            {
                // A standalone instrument setup follows the same two conditions as a traverse
                // setup's instrument.
                e.CanExecute = selectedInstrumentSetup.OrientationAzimuthSource == OrientationAzimuthSource.TraverseMeasurement
                               && !MathPrecision.AlmostEqual(selectedInstrumentSetup.AppliedHorizontalDistanceScale, 1);
            }
        }

        /// <summary>
        /// Chooses a copy routine by the kind of shape currently shown. Block references and
        /// technical points are copied as feature points; everything else is copied as a feature.
        /// </summary>
        private void ConvertToLibraryObject(object sender, ExecutedRoutedEventArgs e)
        {
            var containsShape = this.GetCurrentContainsShape();
            if (containsShape == null)
            {
                return;
            }

            if (containsShape is BlockReferenceEntity)
            {
                // Block references are copied without a completion callback, so the selection
                // stays unchanged afterwards.
                LibraryConverter.CopyFeaturePointsToLibrary(this.DocumentContext, new[] { containsShape }, null);
            }
            else if (containsShape is ITechnicalPoint)
            {
                // For technical points, the first created library point is selected once the copy
                // completes.
                LibraryConverter.CopyFeaturePointsToLibrary(this.DocumentContext, new[] { containsShape }, points =>
                                                                                                            this.SelectionManager.Select(this,
                                                                                                                                         new SelectedItem(
                                                                                                                                             points.First())));
            }
            else
            {
                // IFC objects are first transformed through the model held by the selected grid
                // item. The callback replaces containsShape, so the conversion below uses the
                // transformed object if the callback has run by then.
                var ifcObject = containsShape as IIfcObject;
                if (ifcObject != null)
                {
                    // The selected item's entity is expected to be an IIfcModel whenever an IFC
                    // object is shown.
                    var ifcModel = SelectedItem.Entity as IIfcModel;

                    ifcModel.Transform(new[] { ifcObject }.ToList(), transformedObject => { containsShape = (IContainsShape) transformedObject; });
                }

                ConvertToLibraryObject(containsShape);
            }
        }

        /// <summary>
        /// Creates a new control point at the same position as the technical point shown in the
        /// grid. The point is then submitted through the CreateNewEntity command.
        /// </summary>
        private void CreateControlPoint(object sender, ExecutedRoutedEventArgs e)
        {
            // Anything other than a technical point in the grid makes this a no-op.
            var selectedPoint = this.PropertyGrid.Item as ITechnicalPoint;
            if (selectedPoint == null)
            {
                return;
            }

            // The position is built as a new Position from the selected point's position. The
            // quality change below is applied to this new point's position.
            TechnicalPoint point = new TechnicalPoint
                                   {
                                       Position = new Position(selectedPoint.Position),
                                       PointRole = PointRole.Control,
                                       DataSource = DataSource.UserEntered,
                                       DateTime = DateTime.Now
                                   };

            // The selected point's abstract point is a domain view model; the domain object itself
            // is unwrapped from its BoxedObject.
            IAbstractPoint abstractPoint =
                ((ISproutDomainViewModel) selectedPoint.AbstractPoint).BoxedObject as IAbstractPoint;

            // When IsEntity is false, a new abstract point with a freshly generated point id is
            // created, copying only the code instances. Otherwise the existing abstract point is
            // shared by the new control point.
            if (!selectedPoint.AbstractPoint.IsEntity())
            {
                point.AbstractPoint = new AbstractPoint(this.activeProject.NameBuilder.CreateNewPointId())
                                      {
                                          CodeInstances = abstractPoint.CodeInstances
                                      };
            }
            else
            {
                point.AbstractPoint = abstractPoint;
            }

            var position = point.Position;
            // Only applies when the source point has the CrossSectionConstruction role and the
            // copied position carries quality.
            if (position.Quality != null && selectedPoint.PointRole == PointRole.CrossSectionConstruction)
            {
                //
                // remove quality so adjustments are updated
                //
                position.Quality = null;
            }

            // The new point is handed over through the CreateNewEntity command rather than added
            // directly.
            CommandProvider.Instance.ExecuteCommand("CreateNewEntity", point);
        }

        private IContainsShape GetCurrentContainsShape()
        {
            // For an unconstrained mesh, the shape comes from the mesh's surface, not from the
            // mesh view model itself. A mesh without a surface yields null.
            var meshViewModel = this.CurrentViewModel as UnconstrainedMeshViewModel;
            if (meshViewModel != null)
            {
                return meshViewModel.Surface?.BoxedObject as IContainsShape;
            }

            // Returns null when there is no current view model or its boxed object is not an
            // IContainsShape.
            return this.CurrentViewModel?.BoxedObject as IContainsShape;
        }

        private void OnDockPaneStateChanged(object sender, PaneStateChangedEventArgs e)
        {
            // Changes to any other pane are ignored.
            if (e.PaneKey != DockPaneKeys.PropertyGridPaneKey)
            {
                return;
            }

            // When the PropertyGrid window goes off-screen, cancel the create or convert object operation if any.
            if (e.IsVisible)
            {
                // Becoming visible needs no action; only hiding the pane matters.
                return;
            }

            // Cancel is only called when a create or convert operation is in progress.
            if (IsCreateObjectMode || IsConvertObjectMode)
            {
                this.Cancel();
            }
        }

        /// <summary>
        /// Checks the grid item in the same order as CanResetStationScale: instrument setup,
        /// traverse setup, traverse application. It does not repeat the azimuth source or scale
        /// checks and relies on the binding's can-execute handler for them.
        /// </summary>
        private void ResetStationScale(object sender, ExecutedRoutedEventArgs e)
        {
            // set scale to unity.
            if (!(this.PropertyGrid.Item is TPSInstrumentSetupViewModel instrumentSetup))
            {
                if (!(this.PropertyGrid.Item is TPSTraverseSetupViewModel traverseSetup))
                {
                    if (!(this.PropertyGrid.Item is TPSTraverseApplicationViewModel traverse))
                    {
                        // No other item kind supports a scale reset.
                        return;
                    }

                    traverse.ResetScale();
                }
                else
                {
                    traverseSetup.ResetScale();
                }
            }
            else
            {
                instrumentSetup.ResetScale();
            }
        }

        /// <summary>
        /// Turns the point picked on the scan shown in the grid into a new control point.
        /// </summary>
        private void ScanToLibraryPoint(object sender, ExecutedRoutedEventArgs e)
        {
            ScanViewModel selectedScan = this.PropertyGrid.Item as ScanViewModel;
            // Nothing happens unless a scan is shown and a point has actually been picked on it.
            if (selectedScan == null || selectedScan.PickedPoint == null)
            {
                return;
            }

            // The picked point is stored in the local grid coordinate system, and the point gets a
            // newly generated id from the active project.
            TechnicalPoint point = new TechnicalPoint
                                   {
                                       Position = new Position(CoordinateReferenceSystem.LocalGrid, selectedScan.PickedPoint),
                                       PointRole = PointRole.Control,
                                       AbstractPoint = new AbstractPoint(activeProject.NameBuilder.CreateNewPointId(null)),
                                       DataSource = DataSource.UserEntered,
                                       DateTime = DateTime.Now
                                   };

            // Submitted through the same CreateNewEntity command as CreateControlPoint.
            CommandProvider.Instance.ExecuteCommand("CreateNewEntity", point);
        }

        protected override DelegateCommand AddCommand(string commandId, Action createAction, Func<bool> canExecute)
        {
            // Each of the four AddCommand and AddCreateCommand overrides registers through the
            // base class and then ties the command to ProjectCommandEnforcer, so its availability
            // is refreshed on project change.
            var command = base.AddCommand(commandId, createAction, canExecute);
            ProjectCommandEnforcer.RefreshOnProjectChange(command);
            return command;
        }

        protected override DelegateCommand AddCommand(string commandId, Action<object> createAction, Func<object, bool> canExecute)
        {
            var command = base.AddCommand(commandId, createAction, canExecute);
            ProjectCommandEnforcer.RefreshOnProjectChange(command);
            return command;
        }

        protected override DelegateCommand AddCreateCommand(string commandId, Action createAction)
        {
            var command = base.AddCreateCommand(commandId, createAction);
            ProjectCommandEnforcer.RefreshOnProjectChange(command);
            return command;
        }

        protected override DelegateCommand AddCreateCommand(string commandId, Action<object> createAction)
        {
            var command = base.AddCreateCommand(commandId, createAction);
            ProjectCommandEnforcer.RefreshOnProjectChange(command);
            return command;
        }

        /// <summary>
        /// Registers the commands.
        /// </summary>
        protected override void RegisterCommands()
        {
            // RegisterCommands uses the overrides above, so every command registered here is
            // refreshed on project change. Cancel is always available.
            AddCommand("AcceptPropertyGrid", AcceptPropertyGrid, CanAcceptPropertyGrid);
            AddCommand("CancelPropertyGrid", CancelPropertyGrid, o => true);

            // These create commands have no can-execute predicate of their own; the level line
            // command is gated by a license check.
            AddCreateCommand("CreateStation", CreateStation);
            AddCreateCommand("CreateObservation", CreateObservation);
            AddCommand("CreateLevelLine", CreateLevelLine, CanCreateNewLevelLine);
            AddCreateCommand("CreateLine", CreateLine);
            AddCreateCommand("CreateArea", CreateArea);

            // These three commands depend on the current selection, so they are also refreshed
            // whenever the selection changes.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(AddCommand("CreateNewStereoPair", CreateStereoPair, CanCreateNewStereoPoint));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(AddCommand("UpdateCurrentShape", UpdateCurrentShape, CanUpdateCurrentShape));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(AddCommand("CopyFeatureToLibrary", CopyFeatureToLibrary, CanCopyFeatureToLibrary));
        }

        /// <summary>
        /// Unregisters the commands.
        /// </summary>
        protected override void UnregisterCommands()
        {
            // After the base cleanup, the five create commands and CopyFeatureToLibrary are
            // unregistered by id.
            base.UnregisterCommands();

            CommandProvider.Instance.UnregisterCommand("CreateStation");
            CommandProvider.Instance.UnregisterCommand("CreateObservation");
            CommandProvider.Instance.UnregisterCommand("CreateLevelLine");
            CommandProvider.Instance.UnregisterCommand("CreateLine");
            CommandProvider.Instance.UnregisterCommand("CreateArea");

            CommandProvider.Instance.UnregisterCommand("CopyFeatureToLibrary");
        }

        private void AcceptPropertyGrid()
        {
            // The pane is made visible before Apply runs.
            EnsurePropertyGridVisible();
            this.Apply();
        }

        private bool CanAcceptPropertyGrid()
        {
            // Mirrors the base view model's CanApply.
            return this.CanApply;
        }

        private void CancelPropertyGrid(object o)
        {
            this.Cancel();
        }

        /// <summary>
        /// True when at least one referenced feature or IFC object can be copied to the library.
        /// Block references are never counted.
        /// </summary>
        private bool CanCopyFeatureToLibrary(object arg)
        {
            var parameters = arg as CopyFeatureToLibraryParameters;
            if (parameters == null)
            {
                return false;
            }

            // Without an active project, nothing can be resolved.
            if (activeProject == null)
            {
                return false;
            }

            // Features are resolved and de-duplicated by entity id, and only shapes are kept. IFC
            // objects are resolved and cast to IContainsShape directly. Example: two references to
            // one copyable feature plus one block reference yield true from the feature alone.
            return parameters.Features.Select(f => f.GetObject(activeProject.Resolver))
                .Distinct(EntityIdComparer<IFeature>.Instance)
                .OfType<IContainsShape>()
                .Concat(parameters.IfcObjects.Select(p => (IContainsShape) p.GetObject(activeProject.Resolver)))
                .Any(f => LibraryConverter.CanCopyFeature(f) && !(f is IBlockReference));
        }

        private bool CanCreateNewLevelLine(object obj)
        {
            // The license check runs on every can-execute evaluation, and CreateLevelLine checks
            // it again when the command executes.
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_Level);
        }

        /// <summary>
        /// Stereo pairs need the imaging license, a document context, an image group that resolves
        /// to an ImageGroup, and more than one image station holding images.
        /// </summary>
        private bool CanCreateNewStereoPoint(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Imaging))
            {
                return false;
            }

            ImageGroupViewerParameters parameters = obj as ImageGroupViewerParameters;
            if (parameters == null ||
                parameters.DocumentContext == null ||
                parameters.ImageGroup == null)
            {
                return false;
            }

            var imageGroup =
                parameters.ImageGroup.GetObject(parameters.DocumentContext.Resolver) as ImageGroup;
            if (imageGroup == null)
            {
                return false;
            }

            // Example: stations with 3, 0 and 2 images give two qualifying stations, so this
            // returns true. Counts of 3, 0 and 0 give false.
            return imageGroup.ImageStations.Count(imageStation => imageStation.Images.Count > 0) > 1;
        }

        private bool CanUpdateCurrentShape(object arg)
        {
            // Only the parameter type is checked here. UpdateCurrentShape does the remaining
            // checks.
            return arg is UpdateShapeParameters;
        }

        /// <summary>
        /// Starts an unsaved area with a new area id, user-entered source and the current time. The
        /// grid shows it in create mode until the user applies or cancels.
        /// </summary>
        private void CreateArea(object o)
        {
            this.EnsurePropertyGridVisible();

            Area area = new Area
                        {
                            FeatureId = activeProject.NameBuilder.CreateNewAreaId(null),
                            DateTime = DateTime.Now,
                            DataSource = DataSource.UserEntered
                        };

            // Every create method sets create mode before pushing the new item into the grid and
            // selecting it.
            this.IsCreateObjectMode = true;
            PropertyGridItem item = new PropertyGridItem(area, new EntityRepresentation(ModuleResources.PropertyGrid_Create_New_Area));

            this.UpdateEntities(item);
            this.SelectedItem = item;
            // SelectedItem change notification is raised explicitly after the assignment.
            this.NotifyOfPropertyChange(() => this.SelectedItem);
        }

        private void CreateLevelLine(object obj)
        {
            // The license is checked again at execution time, not only in CanCreateNewLevelLine.
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_Level))
            {
                return;
            }

            this.EnsurePropertyGridVisible();
            // The graphical view is reset to its default mode before the new level line is shown.
            ProjectGraphicalViewModeManager.Instance.SetDefaultMode();

            // New level lines start with the single standard level method and a newly generated
            // line id.
            LevelLineApplication levelLine = new LevelLineApplication
                                             {
                                                 LineId = activeProject.NameBuilder.CreateNewLevelLineId(null),
                                                 DateTime = DateTime.Now,
                                                 DataSource = DataSource.UserEntered,
                                                 Method = LevelMethod.SingleStandard
                                             };

            this.IsCreateObjectMode = true;
            PropertyGridItem item = new PropertyGridItem(levelLine, new EntityRepresentation(ModuleResources.PropertyGrid_Create_New_Height_Observation));

            this.UpdateEntities(item);
            this.SelectedItem = item;
            this.NotifyOfPropertyChange(() => this.SelectedItem);
        }

        /// <summary>
        /// Same create flow as CreateArea, with a new line id.
        /// </summary>
        private void CreateLine(object o)
        {
            this.EnsurePropertyGridVisible();

            Line line = new Line
                        {
                            FeatureId = activeProject.NameBuilder.CreateNewLineId(null),
                            DateTime = DateTime.Now,
                            DataSource = DataSource.UserEntered
                        };

            this.IsCreateObjectMode = true;
            PropertyGridItem item = new PropertyGridItem(line, new EntityRepresentation(ModuleResources.PropertyGrid_Create_New_Line));

            this.UpdateEntities(item);
            this.SelectedItem = item;
            this.NotifyOfPropertyChange(() => this.SelectedItem);
        }

        /// <summary>
        /// Builds a new reflectorless observation: a geometric point at the local grid origin, a
        /// target on that point with reflector height 0, and a measurement using a copy of the
        /// default correction.
        /// </summary>
        private void CreateObservation()
        {
            this.EnsurePropertyGridVisible();
            ProjectGraphicalViewModeManager.Instance.SetDefaultMode();

            TechnicalPoint reflectorlessPoint = new TechnicalPoint
                                                {
                                                    Position = new Position(0, 0, 0, DimensionKind.XY)
                                                               {
                                                                   CRS = CoordinateReferenceSystem.LocalGrid
                                                               },
                                                    PointRole = PointRole.Geometric,
                                                    AbstractPoint = new AbstractPoint(activeProject.NameBuilder.CreateNewPointId(null)),
                                                    DateTime = DateTime.Now,
                                                    DataSource = DataSource.UserEntered
                                                };

            // The reflectorless reflector is looked up once per project and reused. A reflector from the
            // project that matches Reflectorless is preferred, so the new target shares it rather
            // than adding a duplicate.
            if (reflectorlessReflector == null)
            {
                // The project's reflectors come from the document context's query cache, so a
                // document context must be attached.
                var reflectors = this.DocumentContext.QueryCache.TPSReflectors;
                reflectorlessReflector = reflectors.FirstOrDefault(r => TPSReflectorComparer.Instance.Equals(r, TPSReflector.Reflectorless))
                                         ?? TPSReflector.Reflectorless;
            }

            // The target shares the cached reflectorless reflector, so repeated observations in
            // one project all use the same reflector.
            TPSTarget tarReflectorlessTarget = new TPSTarget
                                               {
                                                   TechnicalPoint = reflectorlessPoint,
                                                   DateTime = DateTime.Now,
                                                   Reflector = reflectorlessReflector,
                                                   ReflectorHeight = 0.0
                                               };

            TPSInstrumentMeasurement measurement = new TPSInstrumentMeasurement
                                                   {
                                                       DateTime = DateTime.Now,
                                                       Target = tarReflectorlessTarget,
                                                       DataSource = DataSource.UserEntered,
                                                       Correction =
                                                           new TPSCorrection(TPSCorrection.Default)
                                                   };

            this.IsCreateObjectMode = true;
            PropertyGridItem item = new PropertyGridItem(measurement, new EntityRepresentation(ModuleResources.PropertyGrid_Create_New_Observation));

            this.UpdateEntities(item);
            this.SelectedItem = item;
            this.NotifyOfPropertyChange(() => this.SelectedItem);
        }

        /// <summary>
        /// Builds a new station: a known setup application with azimuth 0, and an instrument setup
        /// with height 0 and orientation azimuth 0. The orientation source is a traverse
        /// measurement, and the instrument is named with a default unknown-instrument label.
        /// </summary>
        private void CreateStation()
        {
            this.EnsurePropertyGridVisible();
            ProjectGraphicalViewModeManager.Instance.SetDefaultMode();

            TPSSetupApplication setupApplication = new TPSSetupApplication
                                                   {
                                                       DateTime = DateTime.Now,
                                                       SetupMethod = TPSSetupMethod.Known,
                                                       UserEnteredAzimuth = 0
                                                   };
            TPSInstrumentInfo instrumentInfo = new TPSInstrumentInfo
                                               {
                                                   Name = ModuleResources.PropertyViewModel_CreateStation_DefaultInstrumentName_Unknown
                                               };

            TPSInstrumentSetup instrumentSetup = new TPSInstrumentSetup
                                                 {
                                                     DateTime = DateTime.Now,
                                                     DataSource = DataSource.UserEntered,
                                                     SetupApplication = setupApplication,
                                                     InstrumentHeight = 0.0,
                                                     OrientationAzimuth = 0.0,
                                                     OrientationAzimuthSource = OrientationAzimuthSource.TraverseMeasurement,
                                                     InstrumentInfo = instrumentInfo
                                                 };

            this.IsCreateObjectMode = true;

            PropertyGridItem item = new PropertyGridItem(instrumentSetup, new EntityRepresentation(ModuleResources.PropertyGrid_Create_New_Station));

            this.UpdateEntities(item);
            this.SelectedItem = item;
            this.NotifyOfPropertyChange(() => this.SelectedItem);
        }

        private void CreateStereoPair(object obj)
        {
            // Repeats the checks of CanCreateNewStereoPoint except the station count.
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Imaging))
            {
                return;
            }

            ImageGroupViewerParameters parameters = obj as ImageGroupViewerParameters;
            if (parameters == null ||
                parameters.DocumentContext == null ||
                parameters.ImageGroup == null)
            {
                return;
            }

            var imageGroup = parameters.ImageGroup.GetObject(parameters.DocumentContext.Resolver) as ImageGroup;
            if (imageGroup == null)
            {
                return;
            }

            this.EnsurePropertyGridVisible();

            // The workspace command creating the stereo pair gets the same parameter object. If it
            // refuses to execute, nothing is placed in the grid.
            var command = ApplicationCommand.Create("WorkSpace_CreateNewStereoPair", true);
            if (!command.CanExecute(obj))
            {
                return;
            }

            command.Execute(obj);

            // The new point has an XY position in the local grid. Its mean error and all Q values
            // are NaN, so the position starts without usable quality values.
            TechnicalPoint technicalPoint = new TechnicalPoint
                                            {
                                                Position = new Position
                                                           {
                                                               CRS = CoordinateReferenceSystem.LocalGrid,
                                                               Dimension = DimensionKind.XY,
                                                               Quality = new Quality
                                                                         {
                                                                             MeanError = double.NaN,
                                                                             Q11 = double.NaN,
                                                                             Q12 = double.NaN,
                                                                             Q13 = double.NaN,
                                                                             Q22 = double.NaN,
                                                                             Q23 = double.NaN,
                                                                             Q33 = double.NaN
                                                                         }
                                                           },
                                                PointRole = PointRole.StereoPairObject,
                                                AbstractPoint = new AbstractPoint(activeProject.NameBuilder.CreateNewPointId(null)),
                                                DataSource = DataSource.UserEntered,
                                                DateTime = DateTime.Now,
                                            };

            StereoPair stereoPair = new StereoPair
                                    {
                                        TechnicalPoint = technicalPoint
                                    };

            this.IsCreateObjectMode = true;
            // The grid item wraps the image group, not the stereo pair. The new stereo pair
            // travels in the item's selection extension.
            var item = new PropertyGridItem(imageGroup, new EntityRepresentation(ModuleResources.PropertyGrid_Create_New_Point));

            item.SelectionItem.SelectionExtension = new CreateNewStereopairSelectionExtension
                                                    {
                                                        StereoPair = stereoPair
                                                    };
            this.UpdateEntities(item);
            this.SelectedItem = item;
            this.NotifyOfPropertyChange(() => this.SelectedItem);
        }

        /// <summary>
        /// Replaces the shape of the feature shown in the grid with the shape carried by the
        /// parameters.
        /// </summary>
        private void UpdateCurrentShape(object obj)
        {
            UpdateShapeParameters parameters = obj as UpdateShapeParameters;
            if (parameters == null)
            {
                return;
            }

            // Only a feature presenter can update a shape; with any other active presenter, the
            // request is ignored.
            FeaturePresenter presenter = this.ActivePresenter as FeaturePresenter;
            if (presenter == null)
            {
                return;
            }

            presenter.UpdateShape(parameters.Shape);
        }
    }
}
