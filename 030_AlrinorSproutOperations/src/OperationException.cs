/*
 * Exception type for operation failures, with the standard constructors, including the one used
 * for serialization.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Operations {
    [Serializable]
    public class OperationException : Exception {
        public OperationException() {
        }

        public OperationException(string message) : base(message) {
        }

        public OperationException(string message, Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// Restores the base exception state when the exception is deserialized.
        /// </summary>
        protected OperationException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
