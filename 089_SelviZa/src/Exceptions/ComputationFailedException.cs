using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.Exceptions
{
  /// <summary>
  /// Arguments produced too large or too low a result.
  /// </summary>
  [Serializable]
  [Obfuscation(Exclude=true, ApplyToMembers=true)]
  public class ComputationFailedException : MathException
  {
		/// <summary>
		/// Constructs an <see cref="ComputationFailedException"></see> without any additional data.
		/// </summary>
    public ComputationFailedException() : base() { }

		/// <summary>
		/// Constructs an <see cref="ComputationFailedException"></see> with a specific message.
		/// </summary>
    public ComputationFailedException(string message)
      : base(message) { }

		/// <summary>
		/// Constructs an <see cref="ComputationFailedException"></see>.
		/// </summary>
    public ComputationFailedException(string message, Exception innerException)
      : base(message, innerException) { }

		/// <summary>
		/// Constructs an <see cref="ComputationFailedException"></see> with custom serialization data.
		/// </summary>
    protected ComputationFailedException(SerializationInfo info, StreamingContext context)
      : base(info, context) { }
  }
}
