namespace Alrinor.Sprout.Web
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents an exception to Alrinor exchange.
    /// </summary>
    [Serializable]
    public class AlrinorExchangeException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlrinorExchangeException"/> class.
        /// </summary>
        public AlrinorExchangeException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlrinorExchangeException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">string, an optional provided error message.</param>
        /// <param name="resultCode">ServiceResultCode, the functional status code of the service.</param>
        public AlrinorExchangeException(string message, Exchange.Services.ServiceInterface.ServiceResultCode resultCode)
            : base(message)
        {
            // The message goes to the base exception, while the service's functional status is
            // kept in its own property so callers can act on the code itself. The private setter
            // means only this constructor assigns it. An instance made with the parameterless
            // constructor keeps the enum's default value, the member whose underlying value is
            // zero, so that value does not show that the service actually reported it.
            this.ResultCode = resultCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlrinorExchangeException"/> class with a specified error message and the exception that caused it.
        /// </summary>
        /// <param name="message">string, an optional provided error message.</param>
        /// <param name="innerException">Exception, the cause of this exception; may be null.</param>
        /// <param name="resultCode">ServiceResultCode, the functional status code of the service.</param>
        public AlrinorExchangeException(string message, Exception innerException, Exchange.Services.ServiceInterface.ServiceResultCode resultCode)
            : base(message, innerException)
        {
            this.ResultCode = resultCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlrinorExchangeException"/> class with serialized data.
        /// </summary>
        /// <param name="info">SerializationInfo, an optional provided serialization info.</param>
        /// <param name="context">StreamingContext, an optional provided streaming context.</param>
        protected AlrinorExchangeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the functional status code of the service.
        /// </summary>
        /// <value>The <see cref="Exchange.Services.ServiceInterface.ServiceResultCode"/> returned by the service.</value>
        public Exchange.Services.ServiceInterface.ServiceResultCode ResultCode { get; private set; }
    }
}
