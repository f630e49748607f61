/*
 * Lazily created singleton that exposes the active project's predefined layers and tells bound
 * views to refresh when they may have changed. It subscribes to the session's project manager
 * events, to the active project's event aggregator and to the application-wide aggregator. Project
 * activation and deactivation move the project subscription and the activeProject reference to the
 * current project. Layer changes or predefined-layer settings changes raise a notification with an
 * empty property name, which signals that all properties changed.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using System;
using System.Linq;

namespace Alrinor.Sprout.Interactivity {
    public sealed class ProjectPredefinedLayersViewModel : PropertyChangedBase, IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener, IWeakEventListener<ProjectDeactivatingEventArgs>, IHandle<ModelChangedEventArgs> {
        private static readonly Lazy<ProjectPredefinedLayersViewModel> InstanceField = new Lazy<ProjectPredefinedLayersViewModel>(() => new ProjectPredefinedLayersViewModel());

        private ProjectPerspective activeProject;

        private ProjectPredefinedLayersViewModel() {
            // Without an active session this throws; with the default Lazy mode the exception is
            // cached, so later reads of Instance rethrow it.
            ProjectManager projectManager = (SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException()).ProjectManager;
            projectManager.EventAggregator.Subscribe(this);
            this.activeProject = projectManager.ActiveProject;
            // A project may not be open yet; in that case the subscription comes later from the
            // post-activated listener.
            if (this.activeProject != null) {
                this.activeProject.EventAggregator.Subscribe(this);
            }
            ((IServiceLocator)ServiceProvider.Current).GetExport<IEventAggregator>().Value.Subscribe(this);
        }

        /// <summary>
        /// Design mode gets null without running the constructor, so no session is needed there.
        /// </summary>
        public static ProjectPredefinedLayersViewModel Instance => Execute.InDesignMode ? null : ProjectPredefinedLayersViewModel.InstanceField.Value;

        /// <summary>
        /// Null whenever no project is active, for example after a deactivation.
        /// </summary>
        public PredefinedLayers PredefinedLayers => !(this.activeProject == null) ? this.activeProject.PredefinedLayers : null;

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message) {
            if (message.AnyChangesOfType<Layer>() || message.ChangedEntitiesOfType<GenericSettings>().Any(GenericSettingsExtensions.IsPredefinedLayers)) {
                this.NotifyOfPropertyChange(String.Empty);
            }
        }

        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(Object sender, ProjectDeactivatingEventArgs message) {
            // Unsubscribing from the outgoing project stops its model changes from reaching this
            // instance after it is cleared.
            message.Project.EventAggregator.Unsubscribe(this);
            this.activeProject = null;
            this.NotifyOfPropertyChange(String.Empty);
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(Object sender, ProjectPostActivatedEventArgs message) {
            // Subscribing to the new project's aggregator is what routes its ModelChangedEventArgs
            // to the Handle method.
            message.Project.EventAggregator.Subscribe(this);
            this.activeProject = message.Project;
            NotifyOfPropertyChange(String.Empty);
        }
    }
}
