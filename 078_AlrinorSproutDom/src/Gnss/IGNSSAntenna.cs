using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSAntennaMetadata))]
	public interface IGNSSAntenna : IMetadataProvider, System.IEquatable<IGNSSAntenna>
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

        List<IGNSSAntennaCalibration> Calibrations { get; }
	} // IGNSSAntenna
} // Alrinor.Sprout.Dom.Gnss
