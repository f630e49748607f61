/*
 * Exception raised for modularity failures, with constructors that follow the usual Exception
 * pattern. The extra overloads tie a failure to a module name and an integer module version.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Core.Modularity
{
    [Serializable]
    public partial class ModularityException : Exception
    {
        public ModularityException()
        {
        }

        public ModularityException(string message) : base(message)
        {
        }

        public ModularityException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Delegates to the four-argument overload with a null inner exception.
        /// </summary>
        public ModularityException(string moduleName, int moduleVersion, string message) : this(moduleName, moduleVersion, message, null)
        {
        }

        /// <summary>
        /// Serialization constructor, so the [Serializable] exception can be rebuilt from
        /// SerializationInfo.
        /// </summary>
        protected ModularityException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Private setters mean only constructors of this class can assign the module fields.
        /// </summary>
        public string ModuleName { get; private set; }

        public int ModuleVersion { get; private set; }
    }
}
