namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSReferenceStation"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSReferenceStationMetadata))]
    public interface IGNSSReferenceStation : IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<IGNSSReferenceStation>
    {
        string StationId { get; set; }

        DateTime DateTime { get; set; }

        int SiteId { get; set; }

        string Name { get; set; }

        string DataProvider { get; set; }

        IPosition Position { get; set; }

        bool IsFavourite { get; set; }

        TimeSpan SamplingRate { get; set; }

        SatelliteSystem SatelliteSystem { get; set; }

        string ReceiverName { get; set; }

        string AntennaName { get; set; }

        string DownloadUrl { get; set; }

        INetworkCredentialInfo NetworkCredentialInfo { get; set; }

    } // IGNSSReferenceStation
}
