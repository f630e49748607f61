using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.Exceptions
{
	/// <summary>
	/// This exception is used when the user indicates that he wants to cancel a running operation.
	/// </summary>
  [Serializable]
  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  public class CanceledOperationException : IllegalStateException
	{
    /// <summary>
		/// Constructs an <see cref="CanceledOperationException"></see> without any additional data.
		/// </summary>
		public CanceledOperationException() {}

    /// <summary>
		/// Constructs an <see cref="CanceledOperationException"></see> with a specific message.
		/// </summary>
		public CanceledOperationException( string message ) : base( message ) {}

    /// <summary>
		/// Constructs an <see cref="CanceledOperationException"></see>.
		/// </summary>
		public CanceledOperationException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Constructs an <see cref="CanceledOperationException"></see> with custom serialization data.
		/// </summary>
		protected CanceledOperationException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
	}
}
