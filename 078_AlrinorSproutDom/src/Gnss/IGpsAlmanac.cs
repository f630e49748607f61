/*
 * Joins IGNSSAlmanac with metadata from GpsAlmanacMetadata and equality typed on IGpsAlmanac; it
 * declares no members.
 */
namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(GpsAlmanacMetadata))]
    public interface IGpsAlmanac : IGNSSAlmanac, IMetadataProvider, IEquatable<IGpsAlmanac>
    {
    }
}
