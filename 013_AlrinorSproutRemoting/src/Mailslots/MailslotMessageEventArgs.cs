using Alrinor.Sprout.Persistence.Contracts;
using System;

namespace Alrinor.Sprout.Remoting.Mailslots
{
	/// <summary>
	/// Contains information about a mailslot message.
	/// </summary>
	public sealed class MailslotMessageEventArgs
	{
		/// <summary>
		/// Backing serializer instance. Not intended for external use.
		/// </summary>
		private static readonly Lazy<IPersistenceSerializer> Serializer =
			new Lazy<IPersistenceSerializer>(RemotingServiceProvider.GetPersistenceSerializer);

		/// <summary>
		/// Backing message field.
		/// </summary>
		private readonly byte[] message;

		/// <summary>
		/// Initializes a new instance of the <see cref="MailslotMessageEventArgs"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		internal MailslotMessageEventArgs(byte[] message)
		{
			// Null is refused so Message and GetValue never deal with a missing payload; an empty
			// array is still accepted.
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			// The caller's array is stored without a copy, so later changes to it show through
			// Message.
			this.message = message;
		}

		/// <summary>
		/// Gets the raw message.
		/// </summary>
		/// <remarks>
		/// Should only be used by Sprout internals.
		/// </remarks>
		/// <value>The message.</value>
		public byte[] Message
		{
			get { return this.message; }
		}

		/// <summary>
		/// Returns a typed value.
		/// </summary>
		/// <typeparam name="T">The object type to deserialize the message to.</typeparam>
		/// <returns>The deserialized message.</returns>
		public T GetValue<T>()
		{
			// The shared serializer is created on first use and reused by every instance; each
			// call deserializes the bytes again.
			return Serializer.Value.Deserialize<T>(this.Message);
		}
	}
}
