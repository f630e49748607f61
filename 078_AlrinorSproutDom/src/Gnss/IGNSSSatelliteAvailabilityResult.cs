namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.IO.Compression;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSSatelliteAvailabilityResult"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSSatelliteAvailabilityResultMetadata))]
    public interface IGNSSSatelliteAvailabilityResult : IMetadataProvider, IEquatable<IGNSSSatelliteAvailabilityResult>
    {
        List<IGNSSDOP> DOPs { get; set; }

        Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>> ElevationAzimuth { get; set; }

    } // IGNSSSatelliteAvailabilityResult
}
