namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GlonassEphemeris"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GlonassEphemerisMetadata))]
    public interface IGlonassEphemeris : IMetadataProvider, IEquatable<IGlonassEphemeris>
    {
        byte SlotId { get; set; }

        EphemerisSource Source { get; set; }

        ushort WN { get; set; }

        uint Toe { get; set; }

        sbyte FreqNumber { get; set; }

        byte SatType { get; set; }

        byte TimeFrameToe { get; set; }

        uint Health { get; set; }

        int TimeOffset { get; set; }

        uint Issue { get; set; }

        double SatPositionX { get; set; }

        double SatPositionY { get; set; }

        double SatPositionZ { get; set; }

        double SatVelocityX { get; set; }

        double SatVelocityY { get; set; }

        double SatVelocityZ { get; set; }

        double SatAccelerationX { get; set; }

        double SatAccelerationY { get; set; }

        double SatAccelerationZ { get; set; }

        double Tau { get; set; }

        double DeltaTau { get; set; }

        double Gamma { get; set; }

        uint TK { get; set; }

        uint Age { get; set; }

        uint Flags { get; set; }

        ushort NT { get; set; }

        uint TechParam { get; set; }

        uint FT { get; set; }

    } // IGlonassEphemeris
}
