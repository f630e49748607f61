#region Imports

using System;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

#endregion

namespace b {
    /// <summary>
    /// Represents the exception that is thrown when module loader fails to load a module
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception {
        #region Constants

        /// <summary>
        /// Exception nested in the exception was user allocated and assigned
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for module load exception
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
          : base(info, context) { }

        /// <summary>
        /// Constructor for module load exception
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="innerException">Inner exception</param>
        public ModuleLoadException(string message, Exception innerException)
          : base(message, innerException) { }

        /// <summary>
        /// Constructor for module load exception
        /// </summary>
        /// <param name="message">Message</param>
        public ModuleLoadException(string message)
          : base(message) { }

        #endregion
    }

    /// <summary>
    /// Represents the exception that is thrown when one or more module loader fails to load a module
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
        #region Constants

        /// <summary>
        /// Human readable exception format string
        /// </summary>
        private const string formatString = "\n" +
                    "{0}: {1}\n" +
                    "--- Start of primary exception ---\n" +
                    "{2}\n" +
                    "--- End of primary exception ---\n" +
                    "\n" +
                    "--- Start of nested exception ---\n" +
                    "{3}\n" +
                    "--- End of nested exception ---\n";
        #endregion

        #region Fields

        /// <summary>
        /// Field for NestedException property
        /// </summary>
        private Exception fieldNestedException;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for module load exception handler exception
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
          : base(info, context) {
            // The nested exception is not carried by the base state, so it is restored from the
            // extra serialization entry written in GetObjectData.
            NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        /// <summary>
        /// Constructor for module load exception handler exception
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="innerException">Inner exception</param>
        /// <param name="nestedException">Nested exception</param>
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
          : base(message, innerException) { NestedException = nestedException; }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets NestedException
        /// </summary>
        public Exception NestedException { get { return fieldNestedException; } set { fieldNestedException = value; } }
        #endregion

        #region Methods

        /// <summary>
        /// ToString override
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            // Formats as type and message, then the inner exception as primary and the nested one
            // as nested, leaving a section empty when either is null.
            return string.Format(formatString, GetType(),
                                               Message ?? string.Empty,
                                               InnerException != null ? InnerException.ToString() : string.Empty,
                                               NestedException != null ? NestedException.ToString() : string.Empty);
        }

        /// <summary>
        /// Get object data override
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            // The key must match the one read in the serialization constructor, or the nested
            // exception is lost on a round trip.
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
        #endregion
    }


}
