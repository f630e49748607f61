/*
 * Declares an exception type derived from SettingException, with the usual four constructors, so a
 * handler that catches SettingException also catches this one.
 */
namespace Alrinor.Sprout.Configuration
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class InvalidSettingDefinitionException : SettingException
    {
        public InvalidSettingDefinitionException()
        {
        }

        public InvalidSettingDefinitionException(string message) : base(message)
        {
        }

        public InvalidSettingDefinitionException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data by passing that data to the base class.
        /// </summary>
        protected InvalidSettingDefinitionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
