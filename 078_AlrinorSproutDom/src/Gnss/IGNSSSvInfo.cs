namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSSvInfo"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSSvInfoMetadata))]
    public interface IGNSSSvInfo : IMetadataProvider, IEquatable<IGNSSSvInfo>
    {
        int SvAvailableCount { get; set; }

        int SvUsedCount { get; set; }

        EphemerisKind EphemerisUsed { get; set; }

    } // IGNSSSvInfo
}
