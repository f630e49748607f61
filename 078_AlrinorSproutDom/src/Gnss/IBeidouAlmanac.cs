/*
 * Joins IGNSSAlmanac with metadata from BeidouAlmanacMetadata and equality typed on
 * IBeidouAlmanac, adding no members of its own.
 */
namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(BeidouAlmanacMetadata))]
    public interface IBeidouAlmanac : IGNSSAlmanac, IMetadataProvider, IEquatable<IBeidouAlmanac>
    {
    }
}
