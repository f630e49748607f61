using System;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Workspace.Session
{
  /// <summary>
  /// Provides <see langword="global"/> session management covering opening, activation, deactivation, and closing all sessions.
  /// </summary>
  /// <remarks>
  /// <para>Any session managed by this class can only have one of three possible states: <i>active</i>, <i>inactivated</i>, and <i>closed</i>.</para>
  /// <para>To receive notifications when a session is becoming or has become active, subscribe to the <see cref="SessionManager.SessionActivating"/> and <see cref="SessionManager.SessionActivated"/> events.
  /// To receive notifications when a session is being or has been deactivated, subscribe to the <see cref="SessionManager.SessionDeactivating"/> and <see cref="SessionManager.SessionDeactivated"/> events.</para>
  /// </remarks>
  public sealed class SessionManager :
    IWeakEventListener<SessionClosedEventArgs>,
    IWeakEventListener<SessionClosingEventArgs>
  {
    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="SessionManager"/> class.
    /// </summary>
    private SessionManager()
      : base()
    {
      eventAggregator = new WeakEventAggregator();
      syncRoot = new object();
      sessionActivated = new WeakEventPublisher<SessionActivatedEventArgs>(eventAggregator);
      sessionActivating = new WeakEventPublisher<SessionActivatingEventArgs>(eventAggregator);
      sessionDeactivated = new WeakEventPublisher<SessionDeactivatedEventArgs>(eventAggregator);
      sessionDeactivating = new WeakEventPublisher<SessionDeactivatingEventArgs>(eventAggregator);
      sessionInstantiated = new WeakEventPublisher<SessionInstantiatedEventArgs>(eventAggregator);
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets the <see cref="SessionManager"/> singleton.
    /// </summary>
    /// <value>
    /// A singleton instance of <see cref="SessionManager"/>.
    /// </value>
    public static SessionManager Instance
    {
      get
      {
        return SessionManagerInstance;
      }
    }

    /// <summary>
    /// Gets the active session or <see langword="null"/> if there is no active session.
    /// </summary>
    /// <value>
    /// The active session or <see langword="null"/> if there is no active session.
    /// </value>
    public Session ActiveSession
    {
      get
      {
        lock (syncRoot)
        {
          return activeSession;
        }
      }
    }

    /// <summary>
    /// Gets the <see cref="WeakEventAggregator"/> reference.
    /// </summary>
    /// <value>
    /// The <see cref="WeakEventAggregator"/> reference.
    /// </value>
    public WeakEventAggregator EventAggregator
    {
      get
      {
        return eventAggregator;
      }
    }

    /// <summary>
    /// Gets a value indicating whether an active session exists.
    /// </summary>
    /// <value>
    ///   <c>true</c> if an active session exists; otherwise, <c>false</c>.
    /// </value>
    public bool HasActiveSession
    {
      get
      {
        return ActiveSession != null;
      }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Opens and activates a new session based on a supplied <paramref name="sessionDefinition"/>.
    /// </summary>
    /// <param name="sessionDefinition">The session definition.</param>
    /// <returns>The newly activated session.</returns>
    /// <exception cref="ArgumentNullException">sessionDefinition</exception>
    public Session OpenAndActivate(SessionDefinition sessionDefinition)
    {
      if (sessionDefinition == null)
      {
        throw new ArgumentNullException("sessionDefinition");
      }

      Session session;

      lock (syncRoot)
      {
        // The previous session is disposed before the new one is created, so at most one session
        // is held as active; with no active session there is nothing to dispose.
        activeSession.TryDispose();
        session = CreateSession(sessionDefinition);
        // Subscribing to the session's own closing and closed events is what lets the manager
        // clear the active reference and publish deactivation when the session closes itself.
        session.SessionClosing.Subscribe(this);
        session.SessionClosed.Subscribe(this);
        // Activating is published before the field changes, so subscribers to it still see the
        // previous value through ActiveSession.
        sessionActivating.Publish(this, new SessionActivatingEventArgs(session));
        activeSession = session;
        sessionActivated.Publish(this, new SessionActivatedEventArgs(activeSession));
        // Reading the field back while the lock is held returns the session that was just
        // activated, whatever happens after the lock is released.
        session = activeSession;
      }

      return session;
    }

    /// <summary>
    /// Opens a new session based on a supplied <paramref name="sessionDefinition"/>.
    /// </summary>
    /// <param name="sessionDefinition">The session definition.</param>
    /// <returns>The newly opened session. Note that the session definition is not activated.</returns>
    /// <exception cref="ArgumentNullException">sessionDefinition</exception>
    public Session Open(SessionDefinition sessionDefinition)
    {
      if (sessionDefinition == null)
      {
        throw new ArgumentNullException("sessionDefinition");
      }

      // Open creates and announces the session but neither subscribes to its closing events nor
      // changes the active session, so closing it never publishes deactivation.
      return CreateSession(sessionDefinition);
    }
    #endregion

    #region IWeakEventListener Members
    /// <summary>
    /// This runs without taking syncRoot.
    /// </summary>
    void IWeakEventListener<SessionClosedEventArgs>.Listen(object sender, SessionClosedEventArgs message)
    {
      // Only the active session is subscribed, so a non-null field here is the session that
      // closed; the reference is cleared before deactivated is published, so subscribers already
      // see no active session.
      if (activeSession != null)
      {
        Session session;

        activeSession.SessionClosing.Unsubscribe(this);
        activeSession.SessionClosed.Unsubscribe(this);
        session = activeSession;
        activeSession = null;
        sessionDeactivated.Publish(this, new SessionDeactivatedEventArgs(session));
        return;
      }
    }

    void IWeakEventListener<SessionClosingEventArgs>.Listen(object sender, SessionClosingEventArgs message)
    {
      // The active session is passed without a null check, so a closing notification after the
      // field has been cleared throws ArgumentNullException from the event arguments.
      sessionDeactivating.Publish(this, new SessionDeactivatingEventArgs(activeSession));
    }
    #endregion

    #region Helper Methods
    private Session CreateSession(SessionDefinition sessionDefinition)
    {
      Session session;

      session = Session.Create(sessionDefinition);
      // Instantiation is announced for every session created, whether or not it is later
      // activated.
      sessionInstantiated.Publish(this, new SessionInstantiatedEventArgs(session));
      return session;
    }
    #endregion

    #region Fields
    /// <summary>
    /// A static readonly initializer makes the single instance at type initialization; the
    /// constructor is private, so no other instance can exist.
    /// </summary>
    private static readonly SessionManager SessionManagerInstance = new SessionManager();
    private readonly WeakEventAggregator eventAggregator;
    private readonly WeakEventPublisher<SessionActivatedEventArgs> sessionActivated;
    private readonly WeakEventPublisher<SessionActivatingEventArgs> sessionActivating;
    private readonly WeakEventPublisher<SessionDeactivatedEventArgs> sessionDeactivated;
    private readonly WeakEventPublisher<SessionDeactivatingEventArgs> sessionDeactivating;
    private readonly WeakEventPublisher<SessionInstantiatedEventArgs> sessionInstantiated;
    private readonly object syncRoot;
    private Session activeSession;
    #endregion
  }
}
