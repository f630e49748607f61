using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Provides access to type, value and constraint information of domain objects (and its properties)
    /// which are then used for run-time validating and to generate the type information required
    /// by e.g. ocean, shoreline and such.
    /// </summary>
    public interface IMetadataProvider
    {
        /// <summary>
        /// Gets the meta data of this object.
        /// </summary>
        /// <value>The metadata.</value>
        MetadataObject Metadata { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IMetadataProvider"/> is valid.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        bool IsValid { get; }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        bool IsDeepValid { get; }
    }
}
