/*
 * Exception for serialization failures, whose constructors supply a default message, prefix a
 * caller's message, or wrap an inner exception.
 */
using System;
using System.Security.Permissions;

namespace Telerik.Reporting.Xml
{
    /// <summary>
    /// The exception that is thrown when an error
    /// occurs while processing a <see cref="XmlSerializer">XmlSerializer</see>.
    /// </summary>
    /// <remarks>
    /// <para>The inner exception is the actual exception which occurred and contains the actual stack trace.</para>
    /// </remarks>
    internal class XmlSerializerExcepion : Exception
    {
        const string shortDefaultMessage = "An error has occurred during xml serialization. ";
        const string defaultMessage = "An error has occurred during xml serialization. Xml serialization not done. Check the InnerException for more information.";

        public XmlSerializerExcepion()
            : base(defaultMessage)
        {
        }

        /// <summary>
        /// The caller's message is appended to the short prefix, so "X" becomes "An error has
        /// occurred during xml serialization. X".
        /// </summary>
        public XmlSerializerExcepion(string message)
            : base(shortDefaultMessage + message)
        {
        }

        public XmlSerializerExcepion(Exception innerException)
            : base(defaultMessage, innerException)
        {
        }

		/// <summary>
		/// Unlike the message-only constructor, this one uses the message as given, with no prefix.
		/// </summary>
		public XmlSerializerExcepion(string message, Exception innerException)
            :base(message, innerException)
        {
        }
    }
}
