/*
 * Defines a cast exception that derives from System.InvalidCastException and adds ILGException
 * logging and detail properties backed by Data. Inside this namespace the unqualified name
 * InvalidCastException means this class, which is why the base type is written with its full
 * System name.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.Exceptions
{
	/// <summary>
	/// This exception is used when trying to cast an instance to the wrong type.
	/// </summary>
  [Serializable]
  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  public class InvalidCastException : System.InvalidCastException, ILGException
	{
    /// <summary>
		/// Constructs an <see cref="InvalidCastException"></see> without any additional data.
		/// </summary>
		public InvalidCastException() {}

    /// <summary>
		/// Constructs an <see cref="InvalidCastException"></see> with a specific message.
		/// </summary>
		public InvalidCastException( string message ) : base( message ) {}

    /// <summary>
		/// Constructs an <see cref="InvalidCastException"></see>.
		/// </summary>
		public InvalidCastException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Constructs an <see cref="InvalidCastException"></see> with custom serialization data.
		/// </summary>
		protected InvalidCastException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}

    /// <summary>
    /// Explicitly logs the exception.
    /// </summary>
    public void Log() { LGExceptionLogging.Log(this); }

    /// <seealso cref="SelviZa.Exceptions.ILGException.DebugDetail"/>
    public string DebugDetail
    {
      // Casts the stored object to string; returns null when the tag is absent.
      get { return (string)this.Data[LGExceptionSettings.DebugDetailTag]; }
      // Add rather than the indexer, so assigning twice, or after SyroNo has loaded a debug
      // message, throws ArgumentException.
      set { this.Data.Add(LGExceptionSettings.DebugDetailTag, value); }
    }

    /// <seealso cref="SelviZa.Exceptions.ILGException.MachineLocalDetail"/>
    public string MachineLocalDetail
    {
      // Returns whatever string is stored under the machine-local tag, or null.
      get { return (string)this.Data[LGExceptionSettings.MachineLocalDetailTag]; }
      // Also Data.Add, with the same duplicate-key failure.
      set { this.Data.Add(LGExceptionSettings.MachineLocalDetailTag, value); }
    }
	}
}
