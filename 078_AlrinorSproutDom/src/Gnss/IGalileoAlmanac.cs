namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GalileoAlmanac"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GalileoAlmanacMetadata))]
    public interface IGalileoAlmanac : IGNSSAlmanac, IMetadataProvider, IEquatable<IGNSSAlmanac>, IEquatable<IGalileoAlmanac>
    {
        byte DataRecFlag { get; set; }

        byte FNavStatus { get; set; }

        byte INavStatus { get; set; }

    } // IGalileoAlmanac
}
