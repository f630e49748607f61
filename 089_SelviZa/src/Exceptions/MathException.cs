using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.Exceptions
{
  /// <summary>
  /// Generic Math Exception.  Designed to be used as a base exception to all
  /// math exceptions.
  /// </summary>
  [Serializable]
  [Obfuscation(Exclude=true, ApplyToMembers=true)]
  public class MathException : LGException
  {
		/// <summary>
		/// Constructs an <see cref="MathException"></see> without any additional data.
		/// </summary>
    public MathException() : base() { }

		/// <summary>
		/// Constructs an <see cref="MathException"></see> with a specific message.
		/// </summary>
    public MathException(string message)
      : base(message) { }

		/// <summary>
		/// Constructs an <see cref="MathException"></see>.
		/// </summary>
    public MathException(string message, Exception innerException)
      : base(message, innerException) { }

		/// <summary>
		/// Constructs an <see cref="MathException"></see> with custom serialization data.
		/// </summary>
    protected MathException(SerializationInfo info, StreamingContext context)
      : base(info, context) { }
  }
}
