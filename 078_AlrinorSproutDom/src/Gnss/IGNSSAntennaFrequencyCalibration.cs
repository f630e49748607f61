using Alrinor.Sprout.Model;

using System;
using System.CodeDom.Compiler;
namespace Alrinor.Sprout.Dom.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSAntennaFrequencyCalibrationMetadata))]
	public interface IGNSSAntennaFrequencyCalibration : IMetadataProvider, System.IEquatable<IGNSSAntennaFrequencyCalibration>
    {
        /// <summary>
        /// Gets or sets the north.
        /// </summary>
        /// <value>The north.</value>
        double North { get; set; }

        /// <summary>
        /// Gets or sets the east.
        /// </summary>
        /// <value>The east.</value>
        double East { get; set; }

        /// <summary>
        /// Gets or sets the up.
        /// </summary>
        /// <value>The up.</value>
        double Up { get; set; }

        /// <summary>
        /// Gets or sets the corrections.
        /// </summary>
        /// <value>The corrections.</value>
        double[,] Corrections { get; set; }

	} // IGNSSAntennaFrequencyCalibration
} // Alrinor.Sprout.Dom.Gnss
