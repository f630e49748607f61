using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Defines the exception which is thrown when the selected type is not handled.
    /// </summary>
    [Serializable]
    public class ArgumentNotOfExceptedTypeException : ArgumentException
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ArgumentNotOfExceptedTypeException"/> class.
        /// </summary>
        public ArgumentNotOfExceptedTypeException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArgumentNotOfExceptedTypeException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ArgumentNotOfExceptedTypeException(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArgumentNotOfExceptedTypeException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public ArgumentNotOfExceptedTypeException(string message, Exception inner)
            : base(message, inner) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArgumentNotOfExceptedTypeException"/> class for an argument that is not of the expected type.
        /// </summary>
        /// <param name="paramName">The name of the argument.</param>
        /// <param name="expectedType">The type the argument was expected to have.</param>
        public ArgumentNotOfExceptedTypeException(string paramName, Type expectedType)
            : base("The argument is not of the expected type " + expectedType + ".", paramName) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArgumentNotOfExceptedTypeException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected ArgumentNotOfExceptedTypeException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion
    }
}
