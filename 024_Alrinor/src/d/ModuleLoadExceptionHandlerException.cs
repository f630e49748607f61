using System;
using System.Runtime.Serialization;
using System.Security;

namespace d
{
  /// <summary>
  /// Represents an exception that occurred while handling the exception
  /// that caused a C++ module to fail to load.
  /// </summary>
  [Serializable]
  internal class ModuleLoadExceptionHandlerException : ModuleLoadException
  {
    /// <summary>
    /// Placeholders are type, message, primary (inner) and nested exception text, in that order.
    /// </summary>
    private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

    protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // The nested exception is kept under its own key, which must match the one in GetObjectData.
      NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
    }

    public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
    {
      NestedException = nestedException;
    }

    /// <summary>
    /// The exception that occurred while handling the primary exception.
    /// </summary>
    public Exception NestedException { get; set; }

    public override string ToString()
    {
      string inner = InnerException != null ? InnerException.ToString() : string.Empty;
      string nested = NestedException != null ? NestedException.ToString() : string.Empty;
      // Null parts become empty strings so the format never prints null.
      return string.Format(formatString, GetType(), Message ?? string.Empty, inner ?? string.Empty, nested ?? string.Empty);
    }

    [SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("NestedException", NestedException, typeof(Exception));
    }
  }
} // namespace
