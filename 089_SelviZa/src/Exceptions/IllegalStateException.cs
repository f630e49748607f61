/*
 * Defines the library's state exception on top of System.InvalidOperationException, so existing
 * InvalidOperationException handlers still catch it. ILGException support comes from a Log method
 * and two detail properties stored in Data under the LGExceptionSettings keys.
 * CanceledOperationException derives from this class and inherits those members.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.Exceptions
{
	/// <summary>
	/// This class is used to throw a exception when an external state is not as expected.
	/// For example, when a method is called when the object isn't in the correct state.
	/// </summary>
  [Serializable]
  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  public class IllegalStateException : System.InvalidOperationException , ILGException
	{
    /// <summary>
		/// Constructs an <see cref="IllegalStateException"></see> without any additional data.
		/// </summary>
		public IllegalStateException() {}

    /// <summary>
		/// Constructs an <see cref="IllegalStateException"></see> with a specific message.
		/// </summary>
		public IllegalStateException( string message ) : base( message ) {}

    /// <summary>
		/// Constructs an <see cref="IllegalStateException"></see>.
		/// </summary>
		public IllegalStateException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Constructs an <see cref="IllegalStateException"></see> with custom serialization data.
		/// </summary>
		protected IllegalStateException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}

    /// <summary>
    /// Explicitly logs the exception.
    /// </summary>
    public void Log() { LGExceptionLogging.Log(this); }

    /// <seealso cref="SelviZa.Exceptions.ILGException.DebugDetail"/>
    public string DebugDetail
    {
      // Null when no debug detail has been stored under the tag.
      get { return (string)this.Data[LGExceptionSettings.DebugDetailTag]; }
      // Data.Add rejects an existing key, so a value cannot be overwritten. An exception that
      // SyroNo has already filled with a debug message throws ArgumentException here.
      set { this.Data.Add(LGExceptionSettings.DebugDetailTag, value); }
    }

    /// <seealso cref="SelviZa.Exceptions.ILGException.MachineLocalDetail"/>
    public string MachineLocalDetail
    {
      // Null when no machine-local text is present; SyroNo stores one only when the machine
      // culture differs from the current UI culture.
      get { return (string)this.Data[LGExceptionSettings.MachineLocalDetailTag]; }
      // Throws ArgumentException if the machine-local key is already present.
      set { this.Data.Add(LGExceptionSettings.MachineLocalDetailTag, value); }
    }
	}
}
