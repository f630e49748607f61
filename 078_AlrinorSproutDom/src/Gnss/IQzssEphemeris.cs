namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="QzssEphemeris"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(QzssEphemerisMetadata))]
    public interface IQzssEphemeris : IGNSSEphemeris, IMetadataProvider, IEquatable<IGNSSEphemeris>, IEquatable<IQzssEphemeris>
    {
        uint Tow { get; set; }

        byte Health { get; set; }

        ushort IODE { get; set; }

        ushort IODC { get; set; }

        byte AsFlag { get; set; }

        byte Urai { get; set; }

        byte FitInterval { get; set; }

        double Tgd { get; set; }

        uint Toc { get; set; }

        double N { get; set; }

    } // IQzssEphemeris
}
