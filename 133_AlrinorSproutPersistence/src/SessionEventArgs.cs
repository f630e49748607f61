using System;

namespace Alrinor.Sprout.Persistence
{
	/// <summary>
	/// A session involved event argument.
	/// </summary>
	public class SessionEventArgs : EventArgs
	{
		/// <summary>
		/// The field is readonly, so the session set at construction stays for the life of the
		/// event data.
		/// </summary>
		private readonly Session session;

		/// <summary>
		/// Initializes a new instance of the <see cref="SessionEventArgs"/> class.
		/// </summary>
		/// <param name="session">The session.</param>
		protected SessionEventArgs(Session session)
		{
			// The constructor is protected, so only derived event types can create this.
			this.session = session;
		}

		/// <summary>
		/// Gets the session.
		/// </summary>
		/// <value>
		/// The session.
		/// </value>
		public Session Session
		{
			get { return session; }
		}
	}
}
