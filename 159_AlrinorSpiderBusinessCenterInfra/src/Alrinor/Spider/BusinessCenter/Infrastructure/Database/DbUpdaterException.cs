using System;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Database
{
    /// <summary>
    /// An exception object.
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public class DbUpdaterException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DbUpdaterException" /> class.
        /// </summary>
        public DbUpdaterException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbUpdaterException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public DbUpdaterException(string message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbUpdaterException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public DbUpdaterException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbUpdaterException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected DbUpdaterException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
