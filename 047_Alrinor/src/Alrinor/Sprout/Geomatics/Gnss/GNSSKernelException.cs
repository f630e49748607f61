/*
 * Wraps error codes from the GNSS kernel, given as PPI_ERROR values, in exceptions. Create looks
 * up a description for the code through GNSSProcessingError and picks a constructor based on
 * whether that text is usable. The numeric code is kept in HResult, and serialization relies
 * entirely on the base Exception.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    [Serializable]
    public sealed class GNSSKernelException : Exception
    {
        static internal GNSSKernelException Create(PPI_ERROR err)
        {
            // Create message
            var gnssProcessingError = new Alrinor.Sprout.Dom.Gnss.GNSSProcessingError();
            // The enum is cast to int because the description lookup works on the raw numeric
            // code.
            gnssProcessingError.Error = (int)err;
            var msg = gnssProcessingError.Description();

            // If the description is null or empty, the code-only constructor is used, so the
            // default Exception message applies.
            if (string.IsNullOrEmpty(msg))
            {
                return new GNSSKernelException(err);
            }
            else
            {
                return new GNSSKernelException(err, msg);
            }
        }

        /// <summary>
        /// This constructor is to implement ISerializable.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        /// <seealso cref="M:Alrinor.Sprout.Geomatics.Gnss.GNSSKernelException.GetObjectData(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext)"/>
        protected GNSSKernelException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// The override adds nothing to the base data, since this type declares no fields of its
        /// own.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Unlike the other two constructors, this one does not set HResult from a kernel code.
        /// </summary>
        internal GNSSKernelException(string msg)
            : base(msg)
        { }
        internal GNSSKernelException(PPI_ERROR err, string msg) : base(msg)
        {
            // Callers can tell kernel errors apart by reading HResult.
            HResult = (int)err;
        }

        internal GNSSKernelException(PPI_ERROR err)
        {
            HResult = (int)err;
        }
    }
}
