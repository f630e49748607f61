namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GalileoIono"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GalileoIonoMetadata))]
    public interface IGalileoIono : IMetadataProvider, IEquatable<IGalileoIono>
    {
        ushort WN { get; set; }

        uint Tow { get; set; }

        double Ai0 { get; set; }

        double Ai1 { get; set; }

        double Ai2 { get; set; }

        byte SF { get; set; }

    } // IGalileoIono
}
