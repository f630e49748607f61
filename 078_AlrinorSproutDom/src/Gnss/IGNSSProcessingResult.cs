namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSProcessingResult"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSProcessingResultMetadata))]
    public interface IGNSSProcessingResult : IResult, IMetadataProvider, IEquatable<IResult>, IEquatable<IGNSSProcessingResult>
    {
        IGNSSProcessingParameters Parameter { get; set; }

        int NumberOfGNSSPositions { get; set; }

        GNSSProcessingResultFlags Flags { get; set; }

    } // IGNSSProcessingResult
}
