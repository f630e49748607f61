namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// An interface for the type <see cref="GNSSVelocity"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSVelocityMetadata))]
    public interface IGNSSVelocity : IMetadataProvider, IEquatable<IGNSSVelocity>
    {
        double VelocityNorthing { get; set; }

        double VelocityEasting { get; set; }

        double VelocityUp { get; set; }

        IQuality Quality { get; set; }

    } // IGNSSVelocity
}
