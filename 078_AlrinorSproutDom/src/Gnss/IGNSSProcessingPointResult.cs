namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSProcessingPointResult"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSProcessingPointResultMetadata))]
    public interface IGNSSProcessingPointResult : IMetadataProvider, IEquatable<IGNSSProcessingPointResult>
    {
        string Result { get; set; }

        int PositionId { get; set; }

    } // IGNSSProcessingPointResult
}
