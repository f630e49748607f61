namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GalileoEphemeris"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GalileoEphemerisMetadata))]
    public interface IGalileoEphemeris : IGNSSEphemeris, IMetadataProvider, IEquatable<IGNSSEphemeris>, IEquatable<IGalileoEphemeris>
    {
        uint Tow { get; set; }

        ushort IODE { get; set; }

        double BgdE5a { get; set; }

        byte SISA { get; set; }

        byte DataRecFlag { get; set; }

        byte FNavStatus { get; set; }

        byte INavStatus { get; set; }

        uint TocE5a { get; set; }

        double Af0E5a { get; set; }

        double Af1E5a { get; set; }

        double Af2E5a { get; set; }

        double BgdE5b { get; set; }

        uint TocE5b { get; set; }

        double Af0E5b { get; set; }

        double Af1E5b { get; set; }

        double Af2E5b { get; set; }

    } // IGalileoEphemeris
}
