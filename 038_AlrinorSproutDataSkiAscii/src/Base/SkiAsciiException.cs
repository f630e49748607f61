namespace Alrinor.Sprout.Data.SkiAscii.Base
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The ski ascii exception.
    /// </summary>
    [Serializable]
    public class SkiAsciiException : Exception
    {
        /// <summary>
        /// Holds the line number information about the ski ascii file
        /// where the exception occured.
        /// </summary>
        private int lineNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="SkiAsciiException"/> class.
        /// Without specifying a message string.
        /// </summary>
        public SkiAsciiException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SkiAsciiException"/> class.
        /// Constructor with the message parameter.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public SkiAsciiException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SkiAsciiException"/> class.
        /// Constructor with the message and line number string parameter's.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="lineNumber">The exception lineNumber.</param>
        public SkiAsciiException(string message, int lineNumber)
            : base(message)
        {
            // Only this constructor sets the line number. Every other constructor leaves it at the
            // default of zero, so zero means no line was given.
            FileLineNumber = lineNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SkiAsciiException"/> class.
        /// Constructor with the message string and exception parameter's.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="exception">The related exception.</param>
        public SkiAsciiException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SkiAsciiException"/> class.
        /// Constructor.
        /// </summary>
        /// <param name="serializationInfo">The information required to serialize this exception. </param>
        /// <param name="streamingContext">The serialization context.</param>
        protected SkiAsciiException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }

        /// <summary>
        /// Simple property of type int which defines the numeric value of the erroneous line of a SKI file.
        /// </summary>
        public int FileLineNumber
        {
            // The value is always zero unless the message and line number constructor was used.
            // The serialization constructor does not restore it from the serialization info.
            get
            {
                return lineNumber;
            }

            // The setter is private, so the line number is fixed once the exception is built and
            // cannot be changed by a catch block.
            private set
            {
                lineNumber = value;
            }
        }
    }
}
