using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using System;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// ProjectGraphicalViewModeManager
    /// </summary>
    public sealed class ProjectGraphicalViewModeManager : GraphicalViewModeManager,
        IWeakEventListener<OperationSucceededEventArgs>,
        IWeakEventListener<ProjectActivatingEventArgs>,
        IWeakEventListener<ProjectDeactivatingEventArgs>,
        IWeakEventListener<SessionActivatedEventArgs>
    {

        /// <summary>
        /// Lazy defaults to thread-safe publication, so concurrent first reads of Instance build
        /// exactly one manager and subscribe it to session events once.
        /// </summary>
        private static readonly Lazy<ProjectGraphicalViewModeManager> InstanceField = new Lazy<ProjectGraphicalViewModeManager>(() => new ProjectGraphicalViewModeManager());

        private Session activeSession;

        // The project's 3D view navigates and picks with the default handler until a tool activates its mode.
        private ProjectGraphicalViewModeManager() : base(new DefaultNavigationModeHandler())
        {
            //Listen for event when session is activated
            SessionManager.Instance.EventAggregator.Subscribe(this);

        }

        /// <summary>
        /// Return the Instance of this class
        /// </summary>
        public static ProjectGraphicalViewModeManager Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }


        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            // The as cast yields null when no session is active or it is not a Session; then
            // nothing is subscribed until a session activation arrives.
            this.activeSession = SessionManager.Instance.ActiveSession as Session;
            if (this.activeSession != null)
            {
                //Listen for event when project is activated and deactivated in case active session exists
                this.activeSession.ProjectManager.EventAggregator.Subscribe(this);
            }
        }


        /// <summary>
        /// Switch back to the default mode when user completed an operation on interactiveGeometry or Perfomance Map
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="message"></param>
        void IWeakEventListener<OperationSucceededEventArgs>.Listen(object sender, OperationSucceededEventArgs message)
        {
            // The mode's own handler decides whether a completed operation ends it; modes
            // returning false stay active across operations.
            if (ActiveHandler.ResetOnOperationComplete)
            {
                this.SetDefaultMode();
            }
        }

        /// <summary>
        /// Listen to project activation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="message"></param>
        void IWeakEventListener<ProjectActivatingEventArgs>.Listen(object sender, ProjectActivatingEventArgs message)
        {
           // Completed operations are only observed for projects activated after this manager
           // subscribed to the project manager.
           message.Project.Catalog.History.OperationSucceeded.Subscribe(this);
        }

        /// <summary>
        /// Listen to project deactivation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="message"></param>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            // Unsubscribing before resetting the mode keeps the closing project's history from
            // reaching this listener afterwards.
            message.Project.Catalog.History.OperationSucceeded.Unsubscribe(this);

            //Set the default mode to handle unsaved handles once a project gets deactivated
            this.SetDefaultMode();
        }

        /// <summary>
        /// Listen to active session change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="message"></param>
        void IWeakEventListener<SessionActivatedEventArgs>.Listen(object sender, SessionActivatedEventArgs message)
        {
            // The cast in Initialize may yield null, but here the session is taken from the
            // message as given.
            this.activeSession = message.Session;
            // The previous session's project manager is not unsubscribed here, so this listener
            // stays subscribed to every session it has followed.
            this.activeSession.ProjectManager.EventAggregator.Subscribe(this);
        }
    }
}
