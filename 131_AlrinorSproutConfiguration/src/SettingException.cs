/*
 * Base exception type for setting errors, derived directly from Exception; the other setting
 * exceptions here derive from it and forward their constructors to it.
 */
namespace Alrinor.Sprout.Configuration
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class SettingException : Exception
    {
        public SettingException()
        {
        }

        public SettingException(string message) : base(message)
        {
        }

        public SettingException(string message, Exception inner) : base(message, inner)
        {
        }

        protected SettingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
