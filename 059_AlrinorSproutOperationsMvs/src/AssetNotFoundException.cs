using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Operations.Mvs
{
    #region AssetNotFoundException

    /// <summary>
    /// Thrown when an expected asset is absent from the asset store. The serialization constructor
    /// must stay for the Serializable contract, so the exception can cross application domain or
    /// remoting boundaries.
    /// </summary>
    [Serializable]
    public class AssetNotFoundException : OperationException
    {
        /// <summary>Initializes a new instance of this class.</summary>
        public AssetNotFoundException()
        { }

        /// <summary>Initializes a new instance of this class.</summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public AssetNotFoundException(string message)
            : base(message)
        { }

        /// <summary>Initializes a new instance of this class.</summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that was raised by the wrapped operation unit.</param>
        public AssetNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>Initializes a new instance of this class during serialization.</summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected AssetNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
    #endregion AssetNotFoundException
}
