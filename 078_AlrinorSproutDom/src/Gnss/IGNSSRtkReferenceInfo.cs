namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSRtkReferenceInfo"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSRtkReferenceInfoMetadata))]
    public interface IGNSSRtkReferenceInfo : IMetadataProvider, IEquatable<IGNSSRtkReferenceInfo>
    {
        PositionReferenceKind PositionReferenceKind { get; set; }

        IPosition Position { get; set; }

    } // IGNSSRtkReferenceInfo
}
