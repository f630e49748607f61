using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Pcl.Contracts
{
    /// <summary>
    /// Exception that needs to be handled by reshaper host and for which user will be
    /// prompted with activation form to make license ready to use.
    /// </summary>
    [Serializable()]
    public class ReshaperLicenceException : CloudProcessingException
    {
        #region Constructors

        /// <summary>
        /// This is the only constructor declared here, so an instance can only be created through
        /// deserialization.
        /// </summary>
        protected ReshaperLicenceException(SerializationInfo info, StreamingContext context) : base(info,context)
        {

        }

        #endregion
    }
}
