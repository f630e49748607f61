using System;

using Caliburn.Micro;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Provides the transformation set provider associated with the active project.
    /// </summary>
    public sealed class ActiveProjectTransformationSetProvider : IWeakEventListener<ProjectActivatingEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs>
    {
        #region private fields
        
        /// <summary>
        /// Define a singleton factory instance.
        /// </summary>
        private static readonly Lazy<ActiveProjectTransformationSetProvider> ActiveProjectCoordinatesProviderFactory = new Lazy<ActiveProjectTransformationSetProvider>(() => new ActiveProjectTransformationSetProvider());
        
        /// <summary>
        /// Field to reference the active session.
        /// </summary>
        private readonly Session activeSession = null;

        /// <summary>
        /// Field to reference the active project.
        /// </summary>
        private ProjectPerspective activeProject = null;
        #endregion

        #region constructor, destructor

        /// <summary>
        /// Private constructor so that it can not be instantiated, subscribe for project activate / deactivate events.
        /// </summary>
        private ActiveProjectTransformationSetProvider()
        {
            // bail out during design mode (as implictly invoked by sprout UI components) 
            // to prevent loading of database providers as needed by the session manager
            if (Execute.InDesignMode)
                return;
                
            // Unlike the ordinate provider, a missing session does not throw; the instance stays
            // unsubscribed, and Provider stays null for the life of the process.
            activeSession = SessionManager.Instance.ActiveSession;
            if (activeSession == null)
                return;

            ((WeakEventAggregator)activeSession.ProjectManager.EventAggregator).Subscribe(this);
        }

        #endregion construction, destruction

        #region public properties

        public static ActiveProjectTransformationSetProvider Instance
        {
            get { return ActiveProjectCoordinatesProviderFactory.Value; }
        }

        public static ITransformationSetProvider Provider
        {
            // Null when no project is open, in design mode, or when there was no session at first
            // access.
            get { return Instance?.activeProject?.TransformationSetProvider; }
        }
        #endregion
        #region IWeakEventListener<ProjectActivatingEventArgs> Members
        /// <summary>
        /// This function time handles the events raised by the Session while project activation.
        /// </summary>
        void IWeakEventListener<ProjectActivatingEventArgs>.Listen(object sender, ProjectActivatingEventArgs message)
        {
            // Set while the project is still activating, so lookups made during activation already
            // see the new transformation sets.
            activeProject = message.Project;
        }

        #endregion

        #region IWeakEventListener<ProjectDeactivatedEventArgs> Members

        /// <summary>
        /// This function time handles the events raised by the Session while project deactivation.
        /// </summary>
        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
        {
            // Cleared only after deactivation, so the old project's transformation sets stay
            // reachable while it closes.
            activeProject = null;
        }
        #endregion
    }
}
