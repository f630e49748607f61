using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Persistence
{
	/// <summary>
	/// An exception type denoting the missing active session condition.
	/// </summary>
	[Serializable]
	public class ActiveSessionRequiredException : InvalidOperationException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ActiveSessionRequiredException"/> class.
		/// </summary>
		public ActiveSessionRequiredException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActiveSessionRequiredException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public ActiveSessionRequiredException(string message)
			: base(message) 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActiveSessionRequiredException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="inner">The inner.</param>
		public ActiveSessionRequiredException(string message, Exception inner) 
			: base(message, inner) 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActiveSessionRequiredException"/> class.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		protected ActiveSessionRequiredException(SerializationInfo info, StreamingContext context) 
			: base(info, context) 
		{
		}
	}
}
