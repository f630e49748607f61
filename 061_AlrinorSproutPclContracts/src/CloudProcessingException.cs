using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Pcl.Contracts
{
    /// <summary>
    /// The CLoud Processing Exception looses the stack, it is NOT SERIALIZABLE, but it keeps
    /// track of the source in the dlls
    /// </summary>
    [Serializable()]
    public class CloudProcessingException : Exception
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudProcessingException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="file">The file.</param>
        /// <param name="function">The function.</param>
        /// <param name="line">The line.</param>
        /// <param name="errorCode">The error code.</param>
        public CloudProcessingException(string message, string file, string function, int line, int errorCode)
            : this(message, null, file, function, line, errorCode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudProcessingException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="file">The file.</param>
        /// <param name="function">The function.</param>
        /// <param name="line">The line.</param>
        /// <param name="errorCode">The error code.</param>
        public CloudProcessingException(string message, Exception innerException, string file, string function, int line, int errorCode)
            : base(message, innerException)
        {
            // The source location is passed in by the caller and is not taken from the stack
            // trace, so it stays accurate even when no stack is available.
            File = file;
            Function = function;
            Line = line;

            //Error code has been added for Windows Phone, where the type name is random, and cannot be used to create the specific exception in UI.
            ErrorCode = errorCode;
        }

        /// <summary>
        /// This constructor is the one the runtime uses when it deserializes the exception. It
        /// reads the four properties back from info.
        /// </summary>
        protected CloudProcessingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // A null info would already fail in the base constructor. This check only guards the
            // reads.
            if (info != null)
            {
                File = info.GetString("File");
                Function = info.GetString("Function");
                Line = info.GetInt32("Line");
                ErrorCode = info.GetInt32("ErrorCode");
            }
        }

        /// <summary>
        /// Stores the four properties in info when the exception is serialized.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("File", File);
            info.AddValue("Function", Function);
            info.AddValue("Line", Line);
            info.AddValue("ErrorCode", ErrorCode);
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        /// <value>The error code.</value>
        public int ErrorCode { get; private set; }

        /// <summary>
        /// Gets or sets the file.
        /// </summary>
        /// <value>The file.</value>
        public string File { get; private set; }

        /// <summary>
        /// Gets or sets the function.
        /// </summary>
        /// <value>The function.</value>
        public string Function { get; private set; }

        /// <summary>
        /// Gets or sets the line.
        /// </summary>
        /// <value>The line.</value>
        public int Line { get; private set; }

        #endregion
    }
}
