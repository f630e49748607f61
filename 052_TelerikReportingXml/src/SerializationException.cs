/*
 * Public exception for serialization failures, distinct from the System.Runtime.Serialization type
 * of the same name; the writer wraps other errors in it, and the protected constructor restores
 * instances from SerializationInfo.
 */
namespace Telerik.Reporting.Xml
{
	using System;
	using System.Runtime.Serialization;
	using System.Security.Permissions;

	[Serializable]
	public class SerializationException : Exception
	{
        public SerializationException(string message)
            : base(message)
        {
        }

        public SerializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SerializationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
	}
}
