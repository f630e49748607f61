/*
 * Declares another SettingException subtype, so a single catch of SettingException handles it
 * along with the other setting errors.
 */
namespace Alrinor.Sprout.Configuration
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class SecureSettingException : SettingException
    {
        public SecureSettingException()
        {
        }

        public SecureSettingException(string message) : base(message)
        {
        }

        public SecureSettingException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Runs when the exception is deserialized, and the base constructors restore all of its
        /// state.
        /// </summary>
        protected SecureSettingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
