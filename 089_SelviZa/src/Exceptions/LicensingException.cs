/*
 * Marks licensing failures as a distinct subtype of LGException, adding no members; each
 * constructor passes its arguments to the matching base constructor, so detail storage and logging
 * work as in the base.
 */
using System;
using System.Runtime.Serialization;

namespace SelviZa.Exceptions
{
    [Serializable]
    public class LicensingException : LGException
    {
        #region constructors

        public LicensingException() : base() {}

        public LicensingException(string message) : base(message) {}

        public LicensingException(string message, Exception innerException)
            : base(message, innerException) { }

        protected LicensingException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }

        #endregion // constructors
    }
}
