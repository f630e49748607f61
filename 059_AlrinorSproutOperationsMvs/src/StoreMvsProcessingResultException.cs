/*
 * Thrown when storing an MVS processing result fails. It adds no data of its own to
 * OperationException.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Operations.Mvs
{
    [Serializable]
    public class StoreMvsProcessingResultException : OperationException
    {
        public StoreMvsProcessingResultException()
        {
        }

        public StoreMvsProcessingResultException(string message)
            : base(message)
        {
        }

        public StoreMvsProcessingResultException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// This is the serialization constructor, which the Serializable attribute relies on when
        /// the exception is deserialized.
        /// </summary>
        protected StoreMvsProcessingResultException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
