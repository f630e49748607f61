namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GlonassClock"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GlonassClockMetadata))]
    public interface IGlonassClock : IMetadataProvider, IEquatable<IGlonassClock>
    {
        ushort WN { get; set; }

        uint Toa { get; set; }

        byte TransSlotId { get; set; }

        byte SatType { get; set; }

        ushort NA { get; set; }

        double TauGps { get; set; }

        byte N4 { get; set; }

        byte KP { get; set; }

        double TauGlonass { get; set; }

        double B1 { get; set; }

        double B2 { get; set; }

    } // IGlonassClock
}
