namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GalileoClock"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GalileoClockMetadata))]
    public interface IGalileoClock : IMetadataProvider, IEquatable<IGalileoClock>
    {
        ushort WN { get; set; }

        uint Tow { get; set; }

        double A0 { get; set; }

        double A1 { get; set; }

        sbyte DeltaTls { get; set; }

        ushort WNt { get; set; }

        uint Tot { get; set; }

        ushort WNlsf { get; set; }

        uint DN { get; set; }

        sbyte DeltaTlsf { get; set; }

        double A0G { get; set; }

        double A1G { get; set; }

        ushort WN0G { get; set; }

        uint T0G { get; set; }

    } // IGalileoClock
}
