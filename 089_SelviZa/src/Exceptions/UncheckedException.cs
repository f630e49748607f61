using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.Exceptions
{
	/// <summary>
	/// The base unchecked exception used with LG code.  Thrown 
	/// when a programming error has occurred.  This is NEVER 
	/// thrown for data that is collected at run-time.  This 
	/// exception is akin to logic assertions.
	/// </summary>
  [Serializable]
  [Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class UncheckedException : LGException
	{
    /// <summary>
		/// Constructs an <see cref="UncheckedException"></see> without any additional data.
		/// </summary>
		public UncheckedException() {}

    /// <summary>
		/// Constructs an <see cref="UncheckedException"></see> with a specific message.
		/// </summary>
		public UncheckedException( string message ) : base( message ) {}

    /// <summary>
		/// Constructs an <see cref="UncheckedException"></see>.
		/// </summary>
		public UncheckedException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Constructs an <see cref="UncheckedException"></see> with custom serialization data.
		/// </summary>
		protected UncheckedException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
	}
}
