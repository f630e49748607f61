using System;
using System.Threading;

using Caliburn.Micro;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Provides the ordinate provider associated with the active project.
    /// </summary>
    public sealed class ActiveProjectOrdinateProvider : IWeakEventListener<ProjectActivatingEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        #region private fields
        
        /// <summary>
        /// Define a singleton factory instance.
        /// </summary>
        private static readonly Lazy<ActiveProjectOrdinateProvider> ActiveProjectCoordinatesProviderFactory = new Lazy<ActiveProjectOrdinateProvider>(() => new ActiveProjectOrdinateProvider(), LazyThreadSafetyMode.PublicationOnly);
        
        /// <summary>
        /// Field to reference the active project.
        /// </summary>
        private ProjectPerspective activeProject = null;
        #endregion

        #region constructor, destructor

        /// <summary>
        /// Private constructor so that it can not be instantiated, subscribe for project activate / deactivate events.
        /// </summary>
        private ActiveProjectOrdinateProvider()
        {
            // bail out during design mode to prevent loading of database providers as needed by session manager
            if (Execute.InDesignMode)
                return;

            // Reading the active session throws when there is none; the Lazy factory does not cache
            // that exception, so a later call to Instance tries construction again.
            var session = SessionManager.Instance.ActiveSession;
            if (session == null)
                throw new ActiveSessionRequiredException();

            // Takes the project already open at construction, since only activations after this
            // point raise an event.
            activeProject = session.ProjectManager.ActiveProject;

            // Without this subscription the cached project would stay frozen at whatever was open
            // when the singleton was first built.
            session.ProjectManager.EventAggregator.Subscribe(this);
        }

        #endregion construction, destruction

        #region public properties

        public static ActiveProjectOrdinateProvider Instance
        {
            get { return ActiveProjectCoordinatesProviderFactory.Value; }
        }

        public static OrdinateProvider Provider
        {
            // Null when no project is active, and also in design mode, where the constructor
            // returns before any project is recorded.
            get { return Instance?.activeProject?.OrdinateProvider; }
        }

        public string FirstHeader
        {
            get
            {
                var p = Provider;
                // Falls back to the default header when no project is open, so bound column
                // captions always have text.
                return p != null ? p.FirstHeader : OrdinateProvider.DefaultFirstHeader;
            }
        }

        public string SecondHeader
        {
            get
            {
                var p = Provider;
                return p != null ? p.SecondHeader : OrdinateProvider.DefaultSecondHeader;
            }
        }

        public string ThirdHeader
        {
            get
            {
                var p = Provider;
                return p != null ? p.ThirdHeader : OrdinateProvider.DefaultThirdHeader;
            }
        }
        #endregion
        #region IWeakEventListener<ProjectActivatingEventArgs> Members
        /// <summary>
        /// This function time handles the events raised by the Session while project activation.
        /// </summary>
        void IWeakEventListener<ProjectActivatingEventArgs>.Listen(object sender, ProjectActivatingEventArgs message)
        {
            // Picked up on activating rather than after activation, so the provider already points
            // at the new project while it finishes opening.
            this.activeProject = message.Project;
        }

        #endregion

        #region IWeakEventListener<ProjectDeactivatedEventArgs> Members

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // Cleared only once deactivation is complete, so the closing project's headers stay
            // available during deactivation.
            this.activeProject = null;
        }
        #endregion
    }
}
