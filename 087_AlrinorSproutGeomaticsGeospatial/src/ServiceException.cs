using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Geomatics.Geospatial
{
    /// <summary>
    /// Exception class for service requests.
    /// </summary>
    [Serializable]
    public class ServiceException : Exception
    {
        #region Constructors

        /// <summary>
		/// Initializes a new instance of the <see cref="ServiceException"/> class.
		/// </summary>
		public ServiceException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceException"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        public ServiceException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceException"/> class.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public ServiceException(string message, Exception inner) : base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceException"/> class.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The context.</param>
		protected ServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
		}

        #endregion
    }
}
