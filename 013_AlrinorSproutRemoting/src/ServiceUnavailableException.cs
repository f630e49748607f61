using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting
{
	/// <summary>
	/// The exception that is thrown when a wcf service is not available
	/// </summary>
	[Serializable]
	public partial class ServiceUnavailableException : RemotingException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceUnavailableException"/> class.
		/// </summary>
		public ServiceUnavailableException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceUnavailableException"/> class with a specified error message.
		/// </summary>
		/// <param name="message">
		/// The message that describes the error.
		/// </param>
		public ServiceUnavailableException(string message)
		    : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceUnavailableException"/> class with a specified error message
		/// and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">
		/// The error message that explains the reason for the exception.
		/// </param>
		/// <param name="innerException"> The exception that is the cause of the current exception.
		/// If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.
		/// </param>
		public ServiceUnavailableException(string message, Exception innerException)
		    : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceUnavailableException"/> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected ServiceUnavailableException(SerializationInfo info, StreamingContext context)
		    : base(info, context)
		{
		}

		/// <summary>
		/// Gets the time since when the <see cref="Health"/> had been <see cref="ServiceEndpointHealth.Unavailable"/>.
		/// </summary>
		public DateTime FailingSince { get; private set; }

		/// <summary>
		/// Gets the health of the WCF endpoint when the exception was thrown, i.e. at the time of the failure.
		/// </summary>
		public ServiceEndpointHealth Health { get; private set; }

		/// <summary>
		/// Gets the endpoint when the exception was thrown, i.e. at the time of the failure.
		/// </summary>
		public ServiceIdentity Service { get; private set; }
	}
}
