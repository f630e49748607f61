using System;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// Specifies details about the service interface and where is it implemented, hosted and made available.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class ServiceContractAttribute : Attribute
    {
        /// <summary>
        /// The globally unique identifier specifying the contract.
        /// </summary>
        private readonly Guid iid;

        /// <summary>
        /// Creates an instance of the <see cref="ServiceContractAttribute"/>.
        /// </summary>
        /// <param name="iid">The globally unique identifier specifying the contract.</param>
        public ServiceContractAttribute(string iid)
        {
            // A null or empty identifier is rejected up front; any other malformed text makes
            // Guid.Parse throw FormatException.
            if (string.IsNullOrEmpty(iid))
            {
                throw new ArgumentNullException(ProtectedStrings.Get(1572));
            }

            this.iid = Guid.Parse(iid);
        }

        /// <summary>
        /// Gets the globally unique identifier specifying the contract.
        /// </summary>
        public Guid IID
        {
            get
            {
                return this.iid;
            }
        }
    }
}
