using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Data.AntInfo
{
    /// <summary>
    /// The serialization constructor lets the exception cross serialization boundaries.
    /// </summary>
    [Serializable]
    internal sealed class AntInfoException : Exception
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the AntInfoException class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected AntInfoException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AntInfoException class with a specified error message.
        /// </summary>
        /// <param name="msg">The message that describes the error.</param>
        internal AntInfoException(string msg)
            : base(msg)
        {
        }

        internal AntInfoException()
            : base()
        {
        }
        #endregion
    }
}
