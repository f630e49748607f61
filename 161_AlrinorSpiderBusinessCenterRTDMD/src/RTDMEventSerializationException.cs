/*
 * Exception type for failures while serializing or deserializing RTDM events, with the standard
 * constructors, including the protected one that runtime serialization uses to rebuild it.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    [Serializable]
    public class RTDMEventSerializationException : Exception
    {
        public RTDMEventSerializationException()
        {
        }

        public RTDMEventSerializationException(string message)
            : base(message)
        {
        }

        public RTDMEventSerializationException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected RTDMEventSerializationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
