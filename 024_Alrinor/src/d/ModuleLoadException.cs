using System;
using System.Runtime.Serialization;
  
namespace d
{
  /// <summary>
  /// Represents an exception that occurs when a C++ module cannot be loaded
  /// due to a problem outside the managed-code domain.
  /// </summary>
  [Serializable]
  internal class ModuleLoadException : Exception
  {
    /// <SUMMARY>
    /// Used to indicate that a managed exception is a nested exception,
    /// the nested exception should not be displayed in error dialogs.
    /// </SUMMARY>
    public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

    /// <summary>
    /// Deserializes an instance of a ModuleLoadException class from a
    /// serialization stream.
    /// </summary>
    ///
    /// <param name="info">
    /// The SerializationInfo holding the serialized data.
    /// </param>
    /// <param name="context">
    /// The source and destination of the stream.
    /// </param>
    protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    /// <summary>
    /// Initializes a new instance of the ModuleLoadException class with
    /// a specified error message and a reference to the inner exception
    /// that is the cause of this exception.
    /// </summary>
    ///
    /// <param name="message">
    /// The message that describes the error.
    /// </param>
    /// <param name="innerException">
    /// The exception that is the cause of the current exception.  If the
    /// innerException parameter is not a null reference (Nothing in
    /// Visual Basic), the current exception is raised in a catch block
    /// that handles the inner exception.
    /// </param>
    public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }

    /// <summary>
    /// Initializes a new instance of the ModuleLoadException class with
    /// a specified error message.
    /// </summary>
    ///
    /// <param name="message">
    /// The message that describes the error.
    /// </param>
    public ModuleLoadException(string message) : base(message) { }
  }
} // namespace
