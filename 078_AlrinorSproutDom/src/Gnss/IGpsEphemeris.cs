namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Dom.Gnss.Xml;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GpsEphemeris"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GpsEphemerisMetadata))]
    public interface IGpsEphemeris : IGNSSEphemeris, IMetadataProvider, IEquatable<IGNSSEphemeris>, IEquatable<IGpsEphemeris>
    {
        ushort Health { get; set; }

        ushort IODC { get; set; }

        ushort AsFlag { get; set; }

        ushort AlertFlag { get; set; }

        ushort SvConfig { get; set; }

        ushort L2Code { get; set; }

        ushort L2PCode { get; set; }

        ushort Urai { get; set; }

        double Tgd { get; set; }

        uint Toc { get; set; }

    } // IGpsEphemeris
}
