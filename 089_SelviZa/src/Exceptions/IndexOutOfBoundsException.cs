using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.Exceptions
{
	/// <summary>
	/// Used to communicate that an index or a range of indexes is out of bounds.
	/// </summary>
  [Serializable]
  [Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class IndexOutOfBoundsException : IllegalArgumentException
	{
		/// <summary>
		/// Constructs an <see cref="IndexOutOfBoundsException"></see> without any additional data.
		/// </summary>
		public IndexOutOfBoundsException() {}

		/// <summary>
		/// Constructs an <see cref="IndexOutOfBoundsException"></see> with a specific message.
		/// </summary>
		public IndexOutOfBoundsException( string message ) : base( message ) {}

		/// <summary>
		/// Constructs an <see cref="IndexOutOfBoundsException"></see>.
		/// </summary>
		public IndexOutOfBoundsException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Constructs an <see cref="IndexOutOfBoundsException"></see> with custom serialization data.
		/// </summary>
		protected IndexOutOfBoundsException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
	}
}
