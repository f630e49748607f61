using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Persistence
{
	/// <summary>
	/// An exception type denoting the missing active project condition.
	/// </summary>
	[Serializable]
	public class ActiveProjectRequiredException : InvalidOperationException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ActiveProjectRequiredException"/> class.
		/// </summary>
		public ActiveProjectRequiredException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActiveProjectRequiredException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public ActiveProjectRequiredException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActiveProjectRequiredException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="inner">The inner.</param>
		public ActiveProjectRequiredException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ActiveProjectRequiredException"/> class.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		protected ActiveProjectRequiredException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
