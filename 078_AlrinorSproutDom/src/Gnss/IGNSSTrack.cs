namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Dom.Gnss.Xml;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSTrack"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSTrackMetadata))]
    public interface IGNSSTrack : IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IGNSSTrack>
    {
        string Name { get; set; }

        GPSTime StartOfOccupation { get; set; }

        TimeSpan OccupationTime { get; set; }

        IPosition InitialPosition { get; set; }

        IGNSSAntennaInfo AntennaInfo { get; set; }

        IGNSSInstrumentInfo InstrumentInfo { get; set; }

        IGNSSDiagnostic Diagnostic { get; set; }

        IGNSSObservations Observations { get; set; }

    } // IGNSSTrack
}
