using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace SelviZa.Exceptions
{
  /// <summary>
  /// Thrown when a computation has failed do to a
  /// singularity (divide by zero for example).
  /// </summary>
  [Serializable]
  [Obfuscation(Exclude=true, ApplyToMembers=true)]
  public class SingularityException : ComputationFailedException
  {
		/// <summary>
		/// Constructs an <see cref="SingularityException"></see> without any additional data.
		/// </summary>
    public SingularityException() : base() { }

		/// <summary>
		/// Constructs an <see cref="SingularityException"></see> with a specific message.
		/// </summary>
    public SingularityException(string message)
      : base(message) { }

		/// <summary>
		/// Constructs an <see cref="SingularityException"></see>.
		/// </summary>
    public SingularityException(string message, Exception innerException)
      : base(message, innerException) { }

		/// <summary>
		/// Constructs an <see cref="SingularityException"></see> with custom serialization data.
		/// </summary>
    protected SingularityException(SerializationInfo info, StreamingContext context)
      : base(info, context) { }

  }
}
