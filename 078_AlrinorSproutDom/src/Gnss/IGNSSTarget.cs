namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSTarget"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSTargetMetadata))]
    public interface IGNSSTarget : ISetup, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<ISetup>, IEquatable<IGNSSTarget>
    {
        IGNSSInstrumentSetup InstrumentSetup { get; set; }

    } // IGNSSTarget
}
