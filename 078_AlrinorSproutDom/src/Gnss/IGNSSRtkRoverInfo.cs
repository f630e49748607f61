namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSRtkRoverInfo"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSRtkRoverInfoMetadata))]
    public interface IGNSSRtkRoverInfo : IMetadataProvider, IEquatable<IGNSSRtkRoverInfo>
    {
        int ConfidenceIndicator { get; set; }

        CorrectionMessageFormat MessageFormat { get; set; }

        IGNSSNetworkConnection NetworkConnection { get; set; }

        int ReferenceStationCount { get; set; }

        int PositionCount { get; set; }

        bool IsInsideNetwork { get; set; }

    } // IGNSSRtkRoverInfo
}
