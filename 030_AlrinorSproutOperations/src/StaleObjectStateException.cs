/*
 * Operation exception that adds nothing to OperationException except its own type, so callers can
 * catch it apart from other operation failures. Every constructor passes its arguments straight to
 * the base class.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    [Serializable]
    public class StaleObjectStateException : OperationException
    {
        public StaleObjectStateException()
            : base()
        {
        }

        public StaleObjectStateException(string message)
            : base(message)
        {
        }

        public StaleObjectStateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// This constructor lets the serializable exception be rebuilt from serialized data; it
        /// needs the same formatter permission as serialization.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected StaleObjectStateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
