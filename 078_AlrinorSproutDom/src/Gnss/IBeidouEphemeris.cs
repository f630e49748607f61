using Alrinor.Sprout.Model;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Represents Beidou Ephemeris Parameters.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(BeidouEphemerisMetadata))]
    public interface IBeidouEphemeris : IGNSSEphemeris, IMetadataProvider, System.IEquatable<IGNSSEphemeris>, System.IEquatable<IBeidouEphemeris>
    {
        /// <summary>
        /// Gets or sets the health.
        /// </summary>
        /// <value>The health.</value>
        byte Health { get; set; }

        /// <summary>
        /// Gets or sets the IODE.
        /// </summary>
        /// <value>The IODE.</value>
        byte IODE { get; set; }

        /// <summary>
        /// Gets or sets the IODC.
        /// </summary>
        /// <value>The IODC.</value>
        byte IODC { get; set; }

        /// <summary>
        /// Gets or sets the urai.
        /// </summary>
        /// <value>The urai.</value>
        byte Urai { get; set; }

        /// <summary>
        /// Gets or sets the TGD1.
        /// </summary>
        /// <value>The TGD1.</value>
        double Tgd1 { get; set; }

        /// <summary>
        /// Gets or sets the TGD2.
        /// </summary>
        /// <value>The TGD2.</value>
        double Tgd2 { get; set; }

        /// <summary>
        /// Gets or sets the toc.
        /// </summary>
        /// <value>The toc.</value>
        uint Toc { get; set; }
    } // IBeidouEphemeris
} // Alrinor.Sprout.Dom.Gnss
