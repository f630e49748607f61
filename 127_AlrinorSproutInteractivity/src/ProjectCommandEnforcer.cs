namespace Alrinor.Sprout.Interactivity
{
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Cache;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// The effective enforcer of project-based commands.
    /// </summary>
    public sealed class ProjectCommandEnforcer : CommandEnforcerBase,
                                                 IWeakEventListener<ProjectPostActivatedEventArgs>,
                                                 IWeakEventListener<ProjectDeactivatingEventArgs>,
                                                 IWeakEventListener<ProjectDeactivatedEventArgs>,
                                                 IWeakEventListener<SessionActivatedEventArgs>,
                                                 IWeakEventListener<QueryCacheLoadedEventArgs>
    {
        /// <summary>
        /// The static singleton access point to the project command enforcer.
        /// </summary>
        private static readonly Lazy<ProjectCommandEnforcer> InstanceField = new Lazy<ProjectCommandEnforcer>(() => new ProjectCommandEnforcer());

        /// <summary>
        /// The object for providing synchronization access to entities that aren't thread-safe.
        /// </summary>
        private readonly object syncRoot;

        /// <summary>
        /// The active project being monitored for the project command enforcer.
        /// </summary>
        private ProjectPerspective activeProject;

        /// <summary>
        /// The active session being monitored for the project command enforcer.
        /// </summary>
        private Session activeSession;

        /// <summary>
        /// Prevents a default instance of the <see cref="ProjectCommandEnforcer"/> class from being
        /// created.
        /// </summary>
        private ProjectCommandEnforcer()
        {
            // The lock object is created first because the listeners and the readiness property
            // lock on it.
            this.syncRoot = new object();

            var sessionManager = SessionManager.Instance;
            this.activeSession = sessionManager.ActiveSession;
            // The session manager is always subscribed to; with no session yet, the first
            // SessionActivated event is what wires up the project manager.
            sessionManager.EventAggregator.Subscribe(this);
            if (this.activeSession == null)
            {
                return;
            }

            var projectManager = this.activeSession.ProjectManager;
            projectManager.EventAggregator.Subscribe(this);
            // A project already open at construction is tracked and its own aggregator is
            // subscribed to here.
            this.activeProject = (ProjectPerspective)projectManager.ActiveProject;
            if (this.activeProject != null)
            {
                this.activeProject.EventAggregator.Subscribe(this);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the active project is ready, i.e., is non-null and its
        /// <see cref="ProjectPerspective.QueryCache"/> is loaded.
        /// </summary>
        private bool IsProjectActiveAndReady
        {
            get
            {
                lock (this.syncRoot)
                {
                    // IsDisposed is checked before QueryCache so a project torn down between
                    // deactivating and the next activation reads as not ready instead of touching
                    // a disposed cache.
                    return this.activeProject != null &&
                           !this.activeProject.IsDisposed &&
                           this.activeProject.QueryCache.IsLoaded;
                }
            }
        }

        /// <summary>
        /// Workflow method for creating a command with the given id and execute action, and
        /// automatically registering it for refresh when the active project changes.
        /// </summary>
        /// <param name="id">The id for the <see cref="ICommand"/> not to be confused with the
        /// object's reference hash code.</param>
        /// <param name="execute">The execute action delegate to use for the command.</param>
        /// <returns>An instance of the new <see cref="DelegateCommand"/>.</returns>
        public static DelegateCommand CreateAndRegister(string id, Action<object> execute)
        {
            var command = DelegateCommand.CreateAndRegister(id, execute);

            RefreshOnProjectChange(command);

            return command;
        }

        /// <summary>
        /// Workflow method for creating a command with the given id, execute action and
        /// <paramref name="canExecute"/> action, and automatically registering it for refresh when
        /// the active project changes.
        /// </summary>
        /// <param name="id">The id for the <see cref="ICommand"/> not to be confused with the
        /// object's reference hash code.</param>
        /// <param name="execute">The execute action delegate to use for the command.</param>
        /// <param name="canExecute">The canExecute predicate delegate to use for the command, null
        /// to use default.</param>
        /// <returns>An instance of the new <see cref="DelegateCommand"/>.</returns>
        public static DelegateCommand CreateAndRegister(string id, Action<object> execute, Func<object, bool> canExecute)
        {
            var command = DelegateCommand.CreateAndRegister(id, execute, canExecute);

            RefreshOnProjectChange(command);

            return command;
        }

        /// <summary>
        /// Workflow method for creating a command with the given id, execute action, canExecute
        /// predicate, and asynchronous canExecute preparation action and predicate, and
        /// automatically registering it for refresh when the active project changes.
        /// </summary>
        /// <remarks>
        /// If you use asynchronous preparation, you do so at the risk of the underlying UI
        /// framework (e.g. WPF or WinForms) calling the command's canExecute predicate and the
        /// predicate disallows a sync fallback. When the asynchronous preparation result finally
        /// becomes available, the underlying UI framework may choose to call the command's
        /// canExecute predicate yet again.
        /// </remarks>
        /// <param name="id">The id for the <see cref="ICommand"/> not to be confused with the
        /// object's reference hash code.</param>
        /// <param name="execute">The execute action delegate to use for the command.</param>
        /// <param name="canExecute">The canExecute predicate delegate to use for the command, null
        /// to use default.</param>
        /// <param name="prepareCanExecute">The asynchronous preperation action delegate to use for
        /// the command, @null is not allowed.</param>
        /// <param name="isCanExecutePreparedPredicate">The
        /// <see cref="ICommand.CanExecute(Object)"/> predicate to use to indicate if the command's
        /// internal state has been prepared, @null is not allowed.</param>
        /// <returns>An instance of the new <see cref="DelegateCommand"/>.</returns>
        public static DelegateCommand CreateAndRegister(string id, Action<object> execute, Func<object, bool> canExecute, Func<object, System.Threading.CancellationToken, Task<bool>> prepareCanExecute, Predicate<object> isCanExecutePreparedPredicate)
        {
            // Both asynchronous delegates are required for this overload; a null one fails here
            // before any command is created or registered.
            if (prepareCanExecute == null)
            {
                throw new ArgumentNullException(nameof(prepareCanExecute));
            }

            if (isCanExecutePreparedPredicate == null)
            {
                throw new ArgumentNullException(nameof(isCanExecutePreparedPredicate));
            }

            var command = DelegateCommand.CreateAndRegister(id, execute, canExecute, prepareCanExecute, isCanExecutePreparedPredicate);

            RefreshOnProjectChange(command);

            return command;
        }

        /// <summary>
        /// Helper method for a command to know if the active project is ready.
        /// </summary>
        /// <returns>True if the <see cref="ProjectPerspective"/> is ready, false if not.</returns>
        public static bool IsProjectReady()
        {
            // Goes through the lazy singleton so a prerequisite called before any registration
            // still creates the enforcer and its subscriptions.
            return InstanceField.Value.IsProjectActiveAndReady;
        }

        /// <summary>
        /// Subscribes the <see cref="DelegateCommand"/> to be refreshed when the active project
        /// changes.
        /// </summary>
        /// <param name="command">The automatically-registered command.</param>
        public static void RefreshOnProjectChange(DelegateCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }

            // The readiness check is added as a prerequisite, so the command's own canExecute
            // applies only while a project is open and its query cache is loaded.
            command.AddCanExecutePrerequisite(IsProjectReady);

            // Touching InstanceField.Value creates the singleton on first registration, which is
            // when its event subscriptions are made.
            InstanceField.Value.AddCommand(command);
        }

        /// <summary>
        /// Listener method for responding to messages that a query cache has been loaded for the
        /// subscribed Perspective or its descendents.
        /// </summary>
        /// <param name="sender">The <see cref="Perspective{T}"/> that dispatched the query cache
        /// loaded event.</param>
        /// <param name="message">The information about the event.</param>
        void IWeakEventListener<QueryCacheLoadedEventArgs>.Listen(object sender, QueryCacheLoadedEventArgs message)
        {
            // Only a cache load from the currently tracked project changes readiness; loads from
            // any other perspective are ignored so commands do not refresh needlessly.
            if (Object.ReferenceEquals(sender, this.activeProject))
            {
                this.RefreshCommands(false);
            }
        }

        /// <summary>
        /// Listener method for responding to messages that a Perspective has been deactivated.
        /// </summary>
        /// <param name="sender">The <see cref="Project.ProjectManager"/> that dispatched the project activated
        /// event.</param>
        /// <param name="message">The information about the event.</param>
        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // Cleanup is only scheduled here; the command set itself was already refreshed when
            // the project was deactivating.
            DelegateCommand.SchedulePurge();
        }

        /// <summary>
        /// Listener method for responding to messages that a Perspective is deactivating.
        /// </summary>
        /// <param name="sender">The <see cref="Project.ProjectManager"/> that dispatched the project activated
        /// event.</param>
        /// <param name="message">The information about the event.</param>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            lock (this.syncRoot)
            {
                // The field is read and cleared under the same lock so the unsubscribe targets the
                // project that is being replaced, not one set by a concurrent activation.
                var currentProject = this.activeProject;
                if (currentProject != null)
                {
                    currentProject.EventAggregator.Unsubscribe(this);
                }

                this.activeProject = null;
            }

            // Refresh runs outside the lock because the refresh can re-enter
            // IsProjectActiveAndReady, which takes the same lock; passing true marks this refresh
            // as happening during deactivation.
            this.RefreshCommands(true);
        }

        /// <summary>
        /// Listener method for responding to messages that a Perspective has been activated.
        /// </summary>
        /// <param name="sender">The <see cref="Project.ProjectManager"/> that dispatched the project activated
        /// event.</param>
        /// <param name="message">The information about the event.</param>
        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
        {
            lock (this.syncRoot)
            {
                // Subscribing to the project's own aggregator is what delivers
                // QueryCacheLoadedEventArgs; without it commands would stay disabled until some
                // other event refreshed them.
                this.activeProject = message.Project;
                this.activeProject.EventAggregator.Subscribe(this);
            }

            // Commands are refreshed after activation even though the cache may not be loaded yet,
            // so they re-evaluate promptly and again later when the cache-loaded event arrives.
            this.RefreshCommands(false);
        }

        /// <summary>
        /// Listener method for responding to messages that a Session has been activated.
        /// </summary>
        /// <param name="sender">The <see cref="Session"/> that dispatched the session activated
        /// event.</param>
        /// <param name="message">The information about the event.</param>
        void IWeakEventListener<SessionActivatedEventArgs>.Listen(object sender, SessionActivatedEventArgs message)
        {
            lock (this.syncRoot)
            {
                var session = message.Session;
                this.activeSession = session;

                var projectManager = this.activeSession.ProjectManager;
                projectManager.EventAggregator.Subscribe(this);
                // The project already active in the new session is adopted here and its
                // aggregator subscribed to, so a cache-loaded event from it is heard.
                this.activeProject = (ProjectPerspective)projectManager.ActiveProject;
                if (this.activeProject != null)
                {
                    this.activeProject.EventAggregator.Subscribe(this);
                }
            }

            this.RefreshCommands(false);
        }
    }
}
