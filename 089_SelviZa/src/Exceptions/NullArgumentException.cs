/*
 * Defines a null-argument exception on System.ArgumentNullException with ILGException logging and
 * Data-backed detail properties. The single-string constructor reaches ArgumentNullException's
 * parameter-name constructor, so that string becomes ParamName. This applies also when SyroNo's
 * Construct passes a translated message.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.Exceptions
{
	/// <summary>
	/// This is a public class...
	/// </summary>
  [Serializable]
  [Obfuscation( Exclude = true, ApplyToMembers = true )]
  public class NullArgumentException : System.ArgumentNullException, ILGException
	{
    /// <summary>
		/// Constructs an <see cref="NullArgumentException"></see> without any additional data.
		/// </summary>
		public NullArgumentException() {}

    /// <summary>
		/// Constructs an <see cref="NullArgumentException"></see> with a specific message.
		/// </summary>
		public NullArgumentException( string message ) : base( message ) {}

    /// <summary>
		/// Constructs an <see cref="NullArgumentException"></see>.
		/// </summary>
		public NullArgumentException( string message, Exception innerException ) : base( message, innerException ) {}

		/// <summary>
		/// Constructs an <see cref="NullArgumentException"></see> with custom serialization data.
		/// </summary>
		protected NullArgumentException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}

    /// <summary>
    /// Explicitly logs the exception.
    /// </summary>
    public void Log() { LGExceptionLogging.Log(this); }

    /// <seealso cref="SelviZa.Exceptions.ILGException.DebugDetail"/>
    public string DebugDetail
    {
      // Null unless a debug detail was added under the tag.
      get { return (string)this.Data[LGExceptionSettings.DebugDetailTag]; }
      // A second assignment, or one after factory construction, throws ArgumentException because
      // the key already exists.
      set { this.Data.Add(LGExceptionSettings.DebugDetailTag, value); }
    }

    /// <seealso cref="SelviZa.Exceptions.ILGException.MachineLocalDetail"/>
    public string MachineLocalDetail
    {
      // Null unless a machine-local text was added.
      get { return (string)this.Data[LGExceptionSettings.MachineLocalDetailTag]; }
      // Same duplicate-key failure as DebugDetail.
      set { this.Data.Add(LGExceptionSettings.MachineLocalDetailTag, value); }
    }
	}
}
