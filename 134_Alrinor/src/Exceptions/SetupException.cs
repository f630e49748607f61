/*
 * Exception type for setup failures. It offers message-only and message-with-inner-exception
 * constructors, plus the protected serialization constructor used by the standard Exception
 * serialization pattern.
 */
using System;
using System.Runtime.Serialization;

namespace Exceptions {
    [Serializable]
    internal class SetupException : Exception {
        protected SetupException(
            SerializationInfo info,
            StreamingContext  context
        ) : base(info, context) {
        }

        public SetupException(
            string    message,
            Exception innerException
        ) : base(message, innerException) {
        }

        public SetupException(
            string    message
        ) : base(message) {
        }
    }
}
