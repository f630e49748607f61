/*
 * Hosts one active COGO method view model and serves as the graphical view-mode handler used while
 * measuring. The project document context is tracked through event-aggregator messages, and "Cogo"
 * report descriptions are loaded into a selectable list used by ShowReport. Picking, reset and
 * preview calls are forwarded to the active item, while most drag and camera members are constants
 * or no-ops. Measuring is toggled by switching the global view-mode manager between this handler's
 * ViewMode and the default mode. FinishContinueText is re-notified on activation, deactivation,
 * global mode changes and FinishContinue, because IsMeasuring depends on global state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Cogo.ViewModels
{
    public abstract class CogoActivityViewModel : Conductor<ICogoMethodViewModel>.Collection.OneActive,
        IHandle<ProjectPostActivatedEventArgs>, IHandle<ProjectDeactivatingEventArgs>, IViewModeHandler
    {
        private readonly IDocumentContextManager documentContextManager;
        /// <summary>
        /// Set to null while no project is active, and ShowReport returns early in that state.
        /// </summary>
        private IDocumentContext documentContext;

        private ReportDescription selectedReportDescription;

        protected CogoActivityViewModel(IDocumentContextManager documentContextManager, ShapeManager shapeManager)
        {
            ShapeManager = shapeManager;

            this.documentContextManager = documentContextManager;
            // The boolean result is ignored, so whatever the out parameter holds is stored and
            // later replaced by the project activation handlers.
            documentContextManager.TryGetProjectDocumentContext(out var projDocContext);
            DocumentContext = projDocContext;

            // The subscription lets the two Handle overloads receive project activation and
            // deactivation messages for the life of the instance.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            var sharedResourceDictionary = new SharedResourceDictionary();
            sharedResourceDictionary.Source = new Uri("pack://application:,,,/Alrinor.Sprout.Windows.Components.Cogo;component/CogoWorkflow/Styles/Widgets.xaml");
            // The cursor is copied from the "CogoLine" resource, and the cast throws if that
            // resource is not a FrameworkElement.
            Cursor = ((FrameworkElement)sharedResourceDictionary["CogoLine"]).Cursor;

            var commandBinding = new CommandBindingCollection();
            // Routes the CloseCategory command to OnCloseResult, which removes a result from the
            // active method.
            commandBinding.Add(new CommandBinding(Commands.CloseCategory, OnCloseResult));
            CommandBindings = commandBinding;

            // IsMeasuring reads the global active mode, so this handler is what refreshes the
            // button label when another component changes the mode.
            ProjectGraphicalViewModeManager.Instance.OnViewModeChanged += OnViewModeChanged;

            // init REPORTS
            LoadReports();
        }

        public abstract ICollection<GraphicalViewMode> ViewModes { get; }

        public abstract bool CanHandleParameters(BaseCommandParameters commandParameters);

        public abstract void HandleParameters(BaseCommandParameters commandParameters);

        public bool CanPan => true;
        public bool CanRotate => true;
        public bool CanZoomIn => true;
        public bool CanZoomOut => true;

        public List<ReportDescription> CogoReports { get; private set; }

        public CommandBindingCollection CommandBindings { get; }

        public Cursor Cursor { get; }

        public IDocumentContext DocumentContext
        {
            get => documentContext;
            private set
            {
                if (!Equals(value, documentContext))
                {
                    documentContext = value;
                    NotifyOfPropertyChange(() => DocumentContext);
                }
            }
        }

        /// <summary>
        /// Has no backing field, so every change to the global mode or to this conductor's state
        /// must raise a notification for this name.
        /// </summary>
        public string FinishContinueText => IsMeasuring ? Resources.Cogo_Cancel : Resources.Cogo_Measure;

        public bool FocusOnMouseMove => false;

        public bool HasCustomDragBehavior => false;

        public bool HasDynamicCursor => false;

        /// <summary>
        /// While CogoReports is null the lifted comparison yields false, so a missing report
        /// directory reads as "not many".
        /// </summary>
        public bool HasManyReports => CogoReports?.Count > 1;

        /// <summary>
        /// ViewMode is assigned by subclasses, and until then it stays at its default value.
        /// </summary>
        public bool IsMeasuring => ProjectGraphicalViewModeManager.Instance.ActiveMode == ViewMode;

        public virtual bool NeedsIntersectionPickPreview => false;

        public bool NeedsPickPreview => true;

        public bool ResetOnOperationComplete => false;

        public ViewModeRightClickBehavior RightClickBehavior => ViewModeRightClickBehavior.CustomContextMenu;

        public ReportDescription SelectedReport
        {
            get => selectedReportDescription;
            set
            {
                if (!Equals(value, selectedReportDescription))
                {
                    selectedReportDescription = value;
                    NotifyOfPropertyChange(() => SelectedReport);
                }
            }
        }

        public float SelectionTolerance => 5;

        public GraphicalViewMode ViewMode { get; protected set; }

        protected ShapeManager ShapeManager { get; }

        public void Activate(GraphicalViewMode mode, object parameter)
        {
        }

        public void BeginDrag(Ray3 ray)
        {
        }

        public virtual bool CanDrag(Ray3 ray)
        {
            return false;
        }

        public bool CanPickItem(IIntersectionResult item)
        {
            // The comparison with true turns the null result for a missing active item into false.
            return ActiveItem?.CanPickItem(item) == true;
        }

        public void Confirm()
        {
        }

        public void CustomRightClick(Vector3D position, List<IIntersectionResult> intersectedItems)
        {
        }

        public void Drag(Ray3 ray)
        {
        }

        public void EndDrag()
        {
        }

        public Cursor GetCursor(Ray3 worldRay)
        {
            return Cursor;
        }

        public virtual NodeViewModel<ContextMenuItemViewModel> GetCustomContextMenu(Ray3 position,
            IEnumerable<IIntersectionResult> intersectedItems)
        {
            return new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("ACC_TEMP_ID", "ACC_TEMP_ID", (ICommand)null));
        }

        public void FinishContinue()
        {
            // Alternates between measuring and idle: a call while measuring restores the default
            // mode, and otherwise it re-enters this ViewMode.
            if (IsMeasuring)
            {
                EndMeasuring();
            }
            else
            {
                ContinueMeasuring();
            }

            NotifyOfPropertyChange(() => FinishContinueText);
        }

        public void Handle(ProjectPostActivatedEventArgs message)
        {
            // The setter raises a change notification only when the new context differs from the
            // current one.
            DocumentContext = documentContextManager.GetProjectDocumentContext(message.Project);
        }

        public void Handle(ProjectDeactivatingEventArgs message)
        {
            DocumentContext = null;
        }

        public void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            if (ActiveItem == null)
            {
                return;
            }

            ActiveItem.PickItem(item, worldRay, worldPos);
        }

        public virtual IEnumerable<IObjectProvider> ReplaceRoots(IEnumerable<IObjectProvider> providers)
        {
            return providers;
        }

        public void Reset()
        {
            if (ActiveItem == null)
            {
                return;
            }

            ActiveItem.Reset();
        }

        public void ShowReport(IEnumerable<ICogoApplication> applications)
        {
            // Any missing piece (active method, report support, selected report or project
            // context) makes the call do nothing.
            if (ActiveItem == null ||
                !ActiveItem.CanShowReport ||
                SelectedReport == null ||
                documentContext == null)
            {
                return;
            }

            var reportName = SelectedReport.Name;

            var parameters =
                CommandParametersFactory.NewCogoResultsReportCommandParameter(documentContext, reportName, applications);

            // The report parameters are built from the applications held by the command
            // parameters, not directly from the argument.
            parameters.ShowReport(ReportFactory.GetCogoResultReportParameters(parameters.CogoApplications()));
        }

        public void UpdatePreviewPickPosition(Vector3D? worldPos, Ray3? worldRay,
            ICollection<IIntersectionResult> intersectionResults)
        {
            // Only the world position reaches the active method, and the ray and intersection
            // results are not used.
            ActiveItem?.UpdateVisualIndicators(worldPos);
        }

        internal void ContinueMeasuring()
        {
            // With no active method, measuring cannot resume and the global mode is left
            // unchanged.
            if (ActiveItem == null)
            {
                return;
            }

            ProjectGraphicalViewModeManager.Instance.ActiveMode = ViewMode;
        }

        internal void EndMeasuring()
        {
            // Unlike ContinueMeasuring, this runs without an active-item check.
            ProjectGraphicalViewModeManager.Instance.SetDefaultMode();
        }

        protected void LoadReports()
        {
            // If the lookup fails, CogoReports and SelectedReport keep their previous values.
            if (!ReportDirectory.Instance.TryGetReportDescriptions("Cogo", out var reports))
            {
                return;
            }

            // A fresh list is built on each call, so SelectedReport moves to its first entry, or
            // to null when the directory returns none.
            CogoReports = new List<ReportDescription>();
            foreach (var rd in reports)
            {
                CogoReports.Add(rd);
            }

            SelectedReport = CogoReports.FirstOrDefault();
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // Activating the conductor starts measuring at once, even when no method is active.
            ProjectGraphicalViewModeManager.Instance.ActiveMode = ViewMode;
            NotifyOfPropertyChange(nameof(FinishContinueText));
        }

        protected virtual void OnCloseResult(object sender, ExecutedRoutedEventArgs e)
        {
            // Parameters of other types leave the event unhandled so that routing continues.
            if (!(e.Parameter is ICogoResultViewModel result))
            {
                return;
            }

            if (ActiveItem != null)
            {
                ActiveItem.RemoveResult(result);
            }

            // Marked handled even when there is no active method to remove the result from.
            e.Handled = true;
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            // Deactivation does not restore the default mode, and only the label is refreshed.
            NotifyOfPropertyChange(nameof(FinishContinueText));
        }

        private void OnViewModeChanged(object sender, ViewModeChangedEventArgs e)
        {
            NotifyOfPropertyChange(nameof(FinishContinueText));
        }
    }
}
