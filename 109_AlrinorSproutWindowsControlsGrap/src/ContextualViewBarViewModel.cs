/*
 * Tracks whether the active project has any clip constraints and whether any are enabled, and lets
 * the bar switch all of them on or off together. The constructor subscribes to the active
 * session's project events. After a project activates, the flags are computed from its current
 * clip settings and its settings-change events are followed; on deactivation that subscription is
 * dropped and the flags are cleared. The property setters raise no notifications, so Update and
 * Refresh do it.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.Linq;

    using Caliburn.Micro;
    using Dom.Persistence.Settings;
    using Dom.Persistence.Settings.ClipConstraints;
    using Utility.Events;
    using Workspace;
    using Workspace.Project;
    using Workspace.Session;

    /// <summary>
    /// Contextual bar view model for the 3D scene.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Utility.Events.IWeakEventListener&lt;Alrinor.Sprout.Workspace.Project.ProjectDeactivatingEventArgs&gt;" />
    /// <seealso cref="Alrinor.Sprout.Utility.Events.IWeakEventListener&lt;Alrinor.Sprout.Workspace.Project.ProjectPostActivatedEventArgs&gt;" />
    /// <seealso cref="Alrinor.Sprout.Utility.Events.IWeakEventListener&lt;Alrinor.Sprout.Dom.Persistence.Settings.ISettingsChangedEventArgs&lt;Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraintSettings&gt;&gt;" />
    public sealed class ContextualViewBarViewModel : PropertyChangedBase,
        IWeakEventListener<ProjectPostActivatedEventArgs>,
        IWeakEventListener,
        IWeakEventListener<ProjectDeactivatingEventArgs>,
        IWeakEventListener<ISettingsChangedEventArgs<ClipConstraintSettings>>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContextualViewBarViewModel" /> class.
        /// </summary>
        public ContextualViewBarViewModel()
        {
            // A view model can only be built while a session is active; otherwise construction
            // throws.
            var session = SessionManager.Instance.ActiveSession ?? throw new ActiveSessionRequiredException();
            session.ProjectManager.EventAggregator.Subscribe(this);
        }

        public bool HasActiveClips
        {
            get { return this.hasActiveClips; }
            set { this.hasActiveClips = value; }
        }

        public bool HasClips
        {
            get { return this.hasClips; }
            set { this.hasClips = value; }
        }

        /// <summary>
        /// Needs an activated project, since activeProject is only assigned by the post-activated
        /// handler.
        /// </summary>
        public void ToggleClipPlanes(bool state)
        {
            var settings = activeProject.ClipConstraintSettings.GetWritableSettings();
            // True when the request already matches the aggregate state. For example, state true
            // with one of three constraints enabled gives Any true, so nothing changes and the two
            // disabled constraints stay off; state false in that case disables all three.
            bool hasBooleanState = state == settings.ClipConstraints.Any(c => c.IsEnabled);
            if (!hasBooleanState)
            {
                foreach (var constraint in settings.ClipConstraints)
                {
                    if (constraint.IsEnabled != state)
                    {
                        constraint.IsEnabled = state;
                    }
                }

                // Settings are written back only when the aggregate state flips.
                activeProject.ClipConstraintSettings.Update(settings);
            }
        }

        void IWeakEventListener<ISettingsChangedEventArgs<ClipConstraintSettings>>.Listen(object sender, ISettingsChangedEventArgs<ClipConstraintSettings> message)
        {
            this.Update(message.Settings);
        }

        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            // Null-conditional because deactivation may arrive when no project was recorded.
            this.activeProject?.ClipConstraintSettings.EventAggregator.Unsubscribe(this);
            this.activeProject = null;
            this.HasClips = false;
            this.HasActiveClips = false;
            // Refresh notifies every property, which is needed because the setters above raise
            // nothing.
            this.Refresh();
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            this.activeProject = message.Project;
            // Flags are computed before subscribing, so the bar reflects the settings as they
            // stand before any change event arrives.
            this.Update(this.activeProject.ClipConstraintSettings.Current);
            this.activeProject.ClipConstraintSettings.EventAggregator.Subscribe(this);
        }

        private void Update(ClipConstraintSettings settings)
        {
            this.HasClips = settings.ClipConstraints.Any();
            this.HasActiveClips = settings.ClipConstraints.Any(c => c.IsEnabled);
            // HasActiveClips is notified here as well.
            this.NotifyOfPropertyChange("CanClipPlanes");
            this.NotifyOfPropertyChange(nameof(ContextualViewBarViewModel.HasActiveClips));
            this.NotifyOfPropertyChange(nameof(ContextualViewBarViewModel.HasClips));
        }

        /// <summary>
        /// Null whenever no project is active.
        /// </summary>
        private ProjectPerspective activeProject;
        private bool hasActiveClips;
        private bool hasClips;
    }
}
