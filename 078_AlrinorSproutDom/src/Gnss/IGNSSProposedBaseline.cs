namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSProposedBaseline"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSProposedBaselineMetadata))]
    public interface IGNSSProposedBaseline : Identifyable, IMetadataProvider, IEquatable<IGNSSProposedBaseline>
    {
        IGNSSPosition Position { get; set; }

        ProcessingTool ProcessingTool { get; set; }

    } // IGNSSProposedBaseline
}
