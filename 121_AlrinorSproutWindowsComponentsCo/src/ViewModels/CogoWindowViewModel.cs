/*
 * Hosts the COGO dock pane as a conductor over a point-to-point activity and a compute-points
 * activity, with one active at a time. The constructor requires an active session. It registers
 * the "ExecuteCalculation" project command, subscribes to project events and listens for pane
 * state changes. The command routes calculation parameters to the first activity that accepts them
 * and shows the pane. When the pane is shown, the activity matching the current graphical view
 * mode becomes active. When it is hidden, the active activity is reset and deactivated, and the
 * default mode is restored.
 */
namespace Alrinor.Sprout.Windows.Components.Cogo.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Cogo.PointToPoint.ViewModels;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using System;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Core;
    using Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ViewModels;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using System.Linq;
    using Alrinor.Sprout.ComponentModel.Contracts;

    public sealed class CogoWindowViewModel : Conductor<CogoActivityViewModel>.Collection.OneActive, IWeakEventListener<ProjectDeactivatedEventArgs>, IDockableProvider
    {
        public CogoWindowViewModel()
        {
            // The check runs before any registration, so a failed construction leaves no command,
            // subscription or pane handler attached.
            if (SessionManager.Instance.ActiveSession == null)
            {
                throw new ActiveSessionRequiredException();    
            }

            ProjectCommandEnforcer.CreateAndRegister("ExecuteCalculation", this.ExecuteCogoMesure);

            // This subscription lets the explicit Listen implementation receive project
            // deactivation messages from this session's project aggregator.
            SessionManager.Instance.ActiveSession.ProjectManager.EventAggregator.Subscribe(this);

            var documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

            // The order of Items matters, because ExecuteCogoMesure picks the first activity whose
            // CanHandleParameters returns true.
            this.Items.Add(new PointToPointActivityViewModel(documentContextManager, ShapeManager));
            this.Items.Add(new ComputePointsActivityViewModel(documentContextManager, ShapeManager));

            DockPaneManagerProvider.Instance.PaneStateChanged += this.OnPaneStateChanged;
        }

        public DockPosition InitialPosition
        {
            get
            {
                return DockPosition.Right;
            }
        }

        /// <summary>
        /// Gets the image key of the pane; the COGO pane shows no icon.
        /// </summary>
        public string ImageKey => null;

        internal ShapeManager ShapeManager
        {
            get
            {
                return ProjectDisplayManager.ShapeManager;
            }
        }

        #region Event handling

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // BeginOnUIThread makes the pane-visibility change run on the UI thread, whatever
            // thread raised the event.
            Execute.BeginOnUIThread(() =>
            {
                DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.CogoPaneKey, false, true);
            });
        }

        private void ExecuteCogoMesure(object obj)
        {
            var item = obj as BaseCommandParameters;
            if (item == null)
            {
                return;
            }

            // Parameters that are not BaseCommandParameters, or that no activity accepts, are
            // ignored, and the pane is left as it is.
            var group = this.Items.FirstOrDefault(x => x.CanHandleParameters(item));
            if (group == null)
            {
                return;
            }

            this.ActiveItem = group;
            this.ActiveItem.HandleParameters(item);

            DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.CogoPaneKey, true, true);
        }

        private void OnPaneStateChanged(object sender, EventArgs e)
        {
            var args = e as PaneStateChangedEventArgs;
            if (args == null)
            {
                return;
            }

            // The pane manager raises this event for every pane, so events for other panes are
            // ignored.
            if (!string.Equals(args.PaneKey, DockPaneKeys.CogoPaneKey))
            {
                return;
            }

            if (args.IsVisible)
            {
                // If no activity's ViewMode equals the active mode, the current active item stays
                // unchanged.
                var item = this.Items.FirstOrDefault(x => x.ViewMode == ProjectGraphicalViewModeManager.Instance.ActiveMode);

                if (item == null)
                {
                    return;
                }

                this.ActiveItem = item;
            }
            else
            {
                var group = this.ActiveItem;
                if (group != null)
                {
                    group.Reset();
                }

                // Passing false deactivates the item without closing it, so it stays in Items and
                // can be activated again.
                this.DeactivateItem(this.ActiveItem, false);

                // This call runs after deactivation, so hiding the pane always returns the
                // graphical view mode to its default.
                ProjectGraphicalViewModeManager.Instance.SetDefaultMode();
            }
        }

        #endregion
    }
}
