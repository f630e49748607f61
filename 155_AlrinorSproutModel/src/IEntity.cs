using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Readonly entity.
    /// </summary>
    [MetadataType(typeof(EntityMetadata))]
    public interface IEntity : Identifyable, IMetadataProvider
    {
        /// <summary>
        /// Gets the last modified date and time.
        /// </summary>
        /// <value>The last modified date and time.</value>
        DateTime LastModified { get; }
    }
}
