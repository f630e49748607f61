using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// 
    /// </summary>
    [Serializable]
    public class RemotingException : Exception
    {
        /// <summary>
        /// 
        /// </summary>
        public RemotingException()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        public RemotingException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public RemotingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected RemotingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
