using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using Caliburn.Micro;
using NLog;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Behaviors
{
    ///<summary>
    /// Selects a specific selector item if a specific project is activated (e.g. when loading the project)
    ///</summary>
    public sealed class SwitchToIndexOnProjectActivatedBehavior : Behavior<Selector>, IWeakEventListener<ProjectActivatedEventArgs>
    {
        private Session activeSession;

        /// <summary>
        /// Gets or sets the index on activated.
        /// </summary>
        public int IndexOnActivated { get; set; }

        #region Overrides of Behavior

        /// <summary>
        ///   Called after the behavior is attached to an AssociatedObject.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the AssociatedObject.
        /// </remarks>
        protected override void OnAttached()
        {
            base.OnAttached();

            // A control that is already loaded never raises Loaded again, so it subscribes
            // straight away.
            if (!AssociatedObject.IsLoaded)
            {
                AssociatedObject.Loaded += AssociatedObjectLoaded;
            }
            else
            {
                RegisterProjectEvents();
            }

            AssociatedObject.Unloaded += AssociatedObjectUnloaded;
        }

        /// <summary>
        ///   Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
        /// </summary>
        /// <remarks>
        /// Override this to unhook functionality from the AssociatedObject.
        /// </remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= AssociatedObjectLoaded;

            AssociatedObject.Unloaded -= AssociatedObjectUnloaded;
        }

        #endregion

        #region Uncommon registration

        /// <summary>
        /// This can happen if we attach the behavior before the window is loaded
        /// E.g. if we switch through markup extensions instead of using a final property value
        /// </summary>
        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            RegisterProjectEvents();

            // Unhooked after use so each load subscribes exactly once; Unloaded hooks it again.
            AssociatedObject.Loaded -= AssociatedObjectLoaded;
        }

        /// <summary>
        /// This should happen when a window opened by stack pages gets closed
        /// </summary>
        private void AssociatedObjectUnloaded(object sender, RoutedEventArgs e)
        {
            UnregisterProjectEvents();

            // Re-arms Loaded so that a control unloaded and later loaded again subscribes afresh.
            AssociatedObject.Loaded += AssociatedObjectLoaded;
        }

        #endregion

        #region Handling of project activation

        private void RegisterProjectEvents()
        {
            // The session is kept so that unsubscribing goes to the same aggregator even after the
            // active session has changed.
            activeSession = SessionManager.Instance.ActiveSession;

            if (activeSession == null)
            {
                // Subscribing needs an active session; with none, attaching or loading the control
                // throws.
                throw new ActiveSessionRequiredException();
            }

            // Register to project manager events
            activeSession.ProjectManager.EventAggregator.Subscribe(this);
        }

        private void UnregisterProjectEvents()
        {
            // Unsubscribing from a disposed session's project manager throws, so that case and a
            // session that was never set are both skipped.
            if (activeSession == null || activeSession.IsDisposed)
            {
                // It can happen that the project manager is disposed twice.
                // Dont know why.
                // Then subscription of class to event will throw an exception.
                return;
            }
            
            // Unregister from project manager events
            activeSession.ProjectManager.EventAggregator.Unsubscribe(this);
        }

        void IWeakEventListener<ProjectActivatedEventArgs>.Listen(object sender, ProjectActivatedEventArgs message)
        {
            // The event can arrive off the UI thread, and SelectedIndex may only be set on the UI
            // thread.
            Execute.BeginOnUIThread(() =>
            {
                try
                {
                    // The same preset index is applied on every activation and overrides whatever
                    // the user last selected.
                    AssociatedObject.SelectedIndex = IndexOnActivated;
                }
                catch (IndexOutOfRangeException ex)
                {
                    // Logs the failure without rethrowing, so the queued UI action never brings
                    // down the dispatcher.
                    NLog.LogManager.GetCurrentClassLogger(GetType()).Error(ex);
                }
            });
        }

        #endregion
    }
}
