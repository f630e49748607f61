namespace Alrinor.Sprout.Persistence
{
    using global::System;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Runtime.Serialization;
    using Alrinor.Sprout.Utility.Events;

    /// <summary>
    /// Manages <see cref="Session"/>-instances in a multi-threaded environment.
    /// </summary>
    public sealed class SessionManager :
        IWeakEventListener<SessionClosedEventArgs>,
        IWeakEventListener<SessionClosingEventArgs>,
        IWeakEventListener
    {
        /// <summary>
        /// Created eagerly with the type; the private constructor keeps this the only instance.
        /// </summary>
        private static readonly SessionManager instance = new SessionManager();
        private readonly WeakEventAggregator eventAggregator = new WeakEventAggregator();
        private readonly WeakEventPublisher<SessionActivatedEventArgs> sessionActivatedPublisher;
        private readonly WeakEventPublisher<SessionActivatingEventArgs> sessionActivatingPublisher;
        private readonly WeakEventPublisher<SessionDeactivatedEventArgs> sessionDeactivatedPublisher;
        private readonly WeakEventPublisher<SessionDeactivatingEventArgs> sessionDeactivatingPublisher;
        private readonly WeakEventPublisher<SessionInstantiatedEventArgs> sessionInstantiatedPublisher;
        private readonly object syncRoot = new object();
        /// <summary>
        /// Read without taking the lock, so readers may briefly see a stale value while another
        /// thread opens or closes a session.
        /// </summary>
        private Session? activeSession;

        [SuppressMessage("Style", "IDE0051:Remove unused private members")]
        private SessionManager()
        {
        }

        /// <summary>
        /// Gets the singleton instance of the session manager.
        /// </summary>
        /// <value>
        /// The singleton instance of the session manager.
        /// </value>
        public static SessionManager Instance => instance;

        /// <summary>
        /// Gets the currently active session or null if no session is active.
        /// </summary>
        /// <value>
        /// The currently active session or null if no session is active.
        /// </value>
        public Session? ActiveSession => this.activeSession;

        /// <summary>
        /// Gets the event aggregator used for communication between loosely coupled sessions.
        /// Use the <see cref="WeakEventSubscriber{TEventArgs}"/> to receive these messages. 
        /// </summary>
        /// <value>
        /// The event aggregator.
        /// </value>
        public WeakEventAggregator EventAggregator => this.eventAggregator;

        /// <summary>
        /// Gets a a value indicating whether this instance has an active session.
        /// </summary>
        /// <returns>
        /// A value indicating whether this instance has an active session.
        /// </returns>
        public bool HasActiveSession => null != this.activeSession;

        /// <summary>
        /// Opens the specified session.
        /// </summary>
        /// <param name="sessionDefinition">The session definition.</param>
        /// <returns>
        /// The opened session.
        /// </returns>
        [SuppressMessage("Naming", "CA1716", Justification = "Semantic not clouding to VB-classification")]
        public Session Open(SessionDefinition sessionDefinition)
        {
            // Serialises opens so that two threads never construct and initialise sessions at the
            // same time.
            lock (this.syncRoot)
            {
                return PerformOpen(sessionDefinition);
            }
        }

        /// <summary>
        /// Opens and activates the specified session.
        /// </summary>
        /// <param name="sessionDefinition">The session definition.</param>
        /// <returns>
        /// The opened session.
        /// </returns>
        public Session OpenAndActivate(SessionDefinition sessionDefinition)
        {
            // Opening and activating happen under one lock, so no other open can run between the
            // two steps.
            lock (this.syncRoot)
            {
                var session = PerformOpen(sessionDefinition);
                session.Activate();
                return session;
            }
        }

        void IWeakEventListener<SessionClosedEventArgs>.Listen(object? sender, SessionClosedEventArgs message)
        {
            // Notices from any sender other than a Session are ignored and not relayed.
            if (sender is Session session)
            {
                // Only the active reference is cleared; closing a session that is not active
                // leaves the current one in place.
                if (ReferenceEquals(this.activeSession, session))
                {
                    this.activeSession = null;
                }

                // We need to inform all subscribers with a weak subscription to that session that the session was closed so they can unsubscribe.
                this.eventAggregator.Publish(session, message);
            }
        }

        /// <summary>
        /// Runs without the manager's lock, unlike Open and OpenAndActivate.
        /// </summary>
        void IWeakEventListener<SessionClosingEventArgs>.Listen(object? sender, SessionClosingEventArgs message)
        {
            if (sender is Session session)
            {
                // Deactivates before relaying the closing notice, so subscribers see the session
                // already deactivated.
                if (ReferenceEquals(this.activeSession, session))
                {
                    session.Deactivate();
                }

                // We need to inform all subscribers with a weak subscription to that session that the session was closing so they can unsubscribe.
                this.eventAggregator.Publish(session, message);
            }
        }

        private Session PerformOpen(SessionDefinition sessionDefinition)
        {
            // The session is initialised but not activated; callers must activate it themselves or
            // use OpenAndActivate.
            var session = new Session(sessionDefinition);

            session.InitializeInternal();
            return session;
        }
    }
}
