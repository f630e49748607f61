namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Dom.Gnss.Xml;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSSatelliteObservation"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSSatelliteObservationMetadata))]
    public interface IGNSSSatelliteObservation : IMetadataProvider, IEquatable<IGNSSSatelliteObservation>
    {
        GNSSSatelliteId SatelliteId { get; set; }

        uint IOD { get; set; }

        System.Collections.Generic.List<IGNSSFrequencyObservation> FrequencyObservation { get; set; }

    } // IGNSSSatelliteObservation
}
