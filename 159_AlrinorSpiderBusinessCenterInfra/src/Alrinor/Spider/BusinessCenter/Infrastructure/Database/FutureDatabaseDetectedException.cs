using System;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Database
{
    /// <summary>
    /// When we detect a database with a newer version than the deployed one.
    /// </summary>
    /// <seealso cref="DbUpdaterException" />
    [Serializable]
    public class FutureDatabaseDetectedException : DbUpdaterException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FutureDatabaseDetectedException" /> class.
        /// </summary>
        public FutureDatabaseDetectedException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FutureDatabaseDetectedException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FutureDatabaseDetectedException(string message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FutureDatabaseDetectedException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public FutureDatabaseDetectedException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FutureDatabaseDetectedException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected FutureDatabaseDetectedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
