using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Interface to a domain (metadata) object 
    /// </summary>
    public interface IDomainObject : IMetadataProvider
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating whether [is constant].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [is constant]; otherwise, <c>false</c>.
        /// </value>
        bool IsConstant { get; }

        /// <summary>
        /// Gets a value indicating whether [is read only].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [is read only]; otherwise, <c>false</c>.
        /// </value>
        bool IsReadOnly { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a constant clone of this domain object.
        /// </summary>
        /// <returns>A constant clone of this domain object.</returns>
        IDomainObject AsConstant();

        /// <summary>
        /// Creates a readonly clone of this domain object.
        /// </summary>
        /// <returns>A readonly clone of this domain object.</returns>
        IDomainObject AsReadOnly();

        /// <summary>
        /// Creates a writable clone of this domain object.
        /// </summary>
        /// <returns>An writable clone of this domain object.</returns>
        IDomainObject CreateWritableClone();

        /// <summary>
        /// Specifies that this instance of the domain object should be a constant.
        /// </summary>
        void MakeConstant();

        /// <summary>
        /// Specifies that this instance of the domain object should be readonly from now on.
        /// </summary>
        void MakeReadOnly();

        #endregion
    }
}
