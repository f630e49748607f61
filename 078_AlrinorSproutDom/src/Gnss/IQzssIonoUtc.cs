namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="QzssIonoUtc"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(QzssIonoUtcMetadata))]
    public interface IQzssIonoUtc : IMetadataProvider, IEquatable<IQzssIonoUtc>
    {
        ushort WN { get; set; }

        uint Tow { get; set; }

        ushort UtcWN { get; set; }

        uint Tot { get; set; }

        double Af0 { get; set; }

        double Af1 { get; set; }

        short Dtls { get; set; }

        ushort Wnlsf { get; set; }

        ushort Dn { get; set; }

        short Dtlsf { get; set; }

        double A0 { get; set; }

        double A1 { get; set; }

        double A2 { get; set; }

        double A3 { get; set; }

        double B0 { get; set; }

        double B1 { get; set; }

        double B2 { get; set; }

        double B3 { get; set; }

    } // IQzssIonoUtc
}
