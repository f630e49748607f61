using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Contains the dilution of precision values of an epoch.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSDOPMetadata))]
    public interface IGNSSDOP : IMetadataProvider, IEquatable<IGNSSDOP>
    {
        /// <summary>
        /// Gets or sets the epoch.
        /// </summary>
        /// <value>The epoch.</value>
        GPSTime Epoch { get; set; }

        /// <summary>
        /// Gets or sets the PDOP.
        /// </summary>
        /// <value>The PDOP.</value>
        double PDOP { get; set; }

        /// <summary>
        /// Gets or sets the HDOP.
        /// </summary>
        /// <value>The HDOP.</value>
        double HDOP { get; set; }

        /// <summary>
        /// Gets or sets the GDOP.
        /// </summary>
        /// <value>The GDOP.</value>
        double GDOP { get; set; }

        /// <summary>
        /// Gets or sets the VDOP.
        /// </summary>
        /// <value>The VDOP.</value>
        double VDOP { get; set; }

        /// <summary>
        /// Gets or sets the TDOP.
        /// </summary>
        /// <value>The TDOP.</value>
        double TDOP { get; set; }

    } // IGNSSDOP
} // Alrinor.Sprout.Dom.Gnss
