namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GlonassAlmanac"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GlonassAlmanacMetadata))]
    public interface IGlonassAlmanac : IMetadataProvider, IEquatable<IGlonassAlmanac>
    {
        byte SlotId { get; set; }

        ushort WN { get; set; }

        uint Toa { get; set; }

        ushort Health { get; set; }

        byte TransSlotId { get; set; }

        sbyte FreqNumber { get; set; }

        byte SatType { get; set; }

        ushort NT { get; set; }

        double TlambdaN { get; set; }

        double LambdaN { get; set; }

        double DeltaI { get; set; }

        double Eccentricity { get; set; }

        double ArgPerigee { get; set; }

        double DeltaT { get; set; }

        double DeltaTD { get; set; }

        double Tau { get; set; }

    } // IGlonassAlmanac
}
