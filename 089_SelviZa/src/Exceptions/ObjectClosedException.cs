/*
 * Defines a closed-object exception on System.ObjectDisposedException with ILGException logging
 * and Data-backed details. It has no parameterless constructor. The one-string constructor
 * forwards a null inner exception, so the string is used as the message rather than as an object
 * name.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.Exceptions
{
	/// <summary>
	/// This exception is used when an object that has been closed is accessed.
	/// </summary>
  [Serializable]
  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  public class ObjectClosedException : System.ObjectDisposedException, ILGException
	{
		/// <summary>
		/// Constructs an <see cref="ObjectClosedException"></see>.
		/// </summary>
		public ObjectClosedException(string message) : this(message, null) {}

    /// <summary>
		/// Constructs an <see cref="ObjectClosedException"></see>.
		/// </summary>
    public ObjectClosedException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Constructs an <see cref="ObjectClosedException"></see> with custom serialization data.
		/// </summary>
		protected ObjectClosedException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}

    /// <summary>
    /// Explicitly logs the exception.
    /// </summary>
    public void Log() { LGExceptionLogging.Log(this); }

    /// <seealso cref="SelviZa.Exceptions.ILGException.DebugDetail"/>
    public string DebugDetail
    {
      // Null when the exception carries no debug detail.
      get { return (string)this.Data[LGExceptionSettings.DebugDetailTag]; }
      // Throws ArgumentException if a debug detail is already present.
      set { this.Data.Add(LGExceptionSettings.DebugDetailTag, value); }
    }

    /// <seealso cref="SelviZa.Exceptions.ILGException.MachineLocalDetail"/>
    public string MachineLocalDetail
    {
      // Null when no machine-local text was stored.
      get { return (string)this.Data[LGExceptionSettings.MachineLocalDetailTag]; }
      // Throws ArgumentException if the key is already present.
      set { this.Data.Add(LGExceptionSettings.MachineLocalDetailTag, value); }
    }
	}
}
