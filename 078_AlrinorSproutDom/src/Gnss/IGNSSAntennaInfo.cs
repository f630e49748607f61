using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Provides information about a GNSS antenna.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSAntennaInfoMetadata))]
    public interface IGNSSAntennaInfo : IMetadataProvider, IEquatable<IGNSSAntennaInfo>
    {

        /// <summary>
        /// Gets or sets the IGS name.
        /// </summary>
        /// <value>The IGS name.</value>
        string IGSName { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the horizontal offset.
        /// </summary>
        /// <value>The horizontal offset.</value>
        double HorizontalOffset { get; set; }

    } // IGNSSAntennaInfo
} // Alrinor.Sprout.Dom.Gnss
