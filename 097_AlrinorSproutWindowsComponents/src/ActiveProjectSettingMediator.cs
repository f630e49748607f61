using System;

using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Creates a new instance of <see cref="ActiveProjectSettingMediator{T}"/>.
    /// </summary>
    public static class ActiveProjectSettingMediator
    {
        /// <summary>
        /// Creates a new instance of <see cref="ActiveProjectSettingMediator{T}"/>.
        /// </summary>
        /// <param name="settingProvider">Provides the setting governor for the active project.</param>
        public static ActiveProjectSettingMediator<T> Create<T>(Func<ProjectPerspective, ISettingGovernor<T>> settingProvider) where T : PersistenceSettings, new()
        {
            // Lets the caller omit the type argument, which is inferred from the delegate.
            return new ActiveProjectSettingMediator<T>(settingProvider);
        }
    }

    /// <summary>
    /// Provides access to the settings of the active project.
    /// </summary>
    /// <remarks>
    /// This class abstracts the retrieval of the setting governor of the active project and keeps track
    /// of any changes to the active project to provide access to the proper settings.
    /// </remarks>
    public sealed class ActiveProjectSettingMediator<T> : IWeakEventListener<ISettingsChangedEventArgs<T>>, IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener<ProjectDeactivatingEventArgs> where T : PersistenceSettings, new()
    {
        #region private fields
        /// <summary>
        /// <see cref="DefaultSettings"/>
        /// </summary>
        private static readonly T DefaultSettingsField = new T().AsReadOnly<T>();
        /// <summary>
        /// Created before the argument checks, so the field is set even when the constructor
        /// throws.
        /// </summary>
        private readonly WeakEventPublisher<ISettingsRefreshedEventArgs<T>> refreshed;
        private readonly Func<ProjectPerspective, ISettingGovernor<T>> settingProvider;
        /// <summary>
        /// Null whenever no project is active; each project gets a fresh Lazy, so the governor is
        /// resolved at most once per project.
        /// </summary>
        private Lazy<ISettingGovernor<T>> settings;
        private ProjectPerspective activeProject;
        #endregion

        /// <summary>
        /// Initializes an instance of the <see cref="ActiveProjectSettingMediator{T}"/> class.
        /// </summary>
        /// <param name="settingProvider">Provides the setting governor for the active project.</param>
        public ActiveProjectSettingMediator(Func<ProjectPerspective, ISettingGovernor<T>> settingProvider)
        {
            this.refreshed = new WeakEventPublisher<ISettingsRefreshedEventArgs<T>>();

            if (settingProvider == null)
                throw new ArgumentNullException(nameof(settingProvider));

            this.settingProvider = settingProvider;

            var session = SessionManager.Instance.ActiveSession;
            if (session == null)
                throw new ActiveSessionRequiredException();

            var projectManager = session.ProjectManager;
            projectManager.EventAggregator.Subscribe(this);
            // Picks up an already open project, because only later activations raise an event.
            this.activeProject = projectManager.ActiveProject;
            if (this.activeProject != null)
            {
                // Listening on the project's own aggregator is what brings in its settings change
                // events.
                this.activeProject.EventAggregator.Subscribe(this);
                // The lambda reads the field when first evaluated rather than capturing the
                // project now, so it resolves against whichever project is active at that moment.
                this.settings = new Lazy<ISettingGovernor<T>>(() => this.settingProvider(this.activeProject));
            }
        }

        /// <summary>
        /// Gets the current settings of the active project.
        /// </summary>
        public T CurrentSettings
        {
            get
            {
                // Null when no project is open; callers fall back to DefaultSettings.
                if (this.activeProject == null)
                    return default(T);

                // The first access to Settings invokes the provider delegate for the active
                // project.
                return this.Settings.Current;
            }
        }

        /// <summary>
        /// Gets the default settings instances used when no project is active.
        /// </summary>
        /// <remarks>
        /// The instance cannot be modified to ensure settings updates are persisted.
        /// </remarks>
        public T DefaultSettings { get { return DefaultSettingsField; } }

        /// <summary>
        /// An event published when setting updates are available.
        /// </summary>
        public WeakEventPublisher<ISettingsRefreshedEventArgs<T>> Refreshed
        {
            get { return this.refreshed; }
        }

        /// <summary>
        /// Gets the setting governor.
        /// </summary>
        public ISettingGovernor<T> Settings
        {
            // Null when no project is active.
            get { return this.settings?.Value; }
        }

        /// <summary>
        /// Listen for setting updates, forward them to <see cref="Refreshed"/>.
        /// </summary>
        void IWeakEventListener<ISettingsChangedEventArgs<T>>.Listen(object sender, ISettingsChangedEventArgs<T> message)
        {
            // Change events from the project are passed on unchanged as refresh notifications.
            this.Refreshed.Publish(this, message);
        }

        /// <summary>
        /// Listen for project activation.
        /// </summary>
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            // subscribe to events of the new active project
            message.Project.EventAggregator.Subscribe(this);

            // This is set after subscribing and before the Lazy is built, so a settings event
            // raised here is forwarded, and the deferred lookup sees the new project.
            this.activeProject = message.Project;

            // resolve lazily
            this.settings = new Lazy<ISettingGovernor<T>>(() => this.settingProvider(this.activeProject));

            // notify about new settings
            this.Refreshed.Publish(this, new SettingsRefreshedEventArgs<T>(() => this.Settings.Current));
        }


        /// <summary>
        /// Listen for project deactivating.
        /// </summary>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            // unsubscribe from events of the old active project
            message.Project.EventAggregator.Unsubscribe(this);

            // release settings
            this.settings = null;

            // Cleared on deactivating rather than deactivated, so CurrentSettings returns null
            // before the project finishes closing.
            this.activeProject = null;
        }
    }
}
