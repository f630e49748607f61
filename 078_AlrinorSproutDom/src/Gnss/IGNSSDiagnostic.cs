using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSDiagnosticMetadata))]
	public interface IGNSSDiagnostic : IMetadataProvider, System.IEquatable<IGNSSDiagnostic>
    {
        /// <summary>
        /// Gets or sets the created.
        /// </summary>
        /// <value>The created.</value>
        DateTime Created { get; set; }

        /// <summary>
        /// Gets or sets the internal battery level a.
        /// </summary>
        /// <value>The internal battery level a.</value>
        double InternalBatteryLevelA { get; set; }

        /// <summary>
        /// Gets or sets the internal battery level b.
        /// </summary>
        /// <value>The internal battery level b.</value>
        double InternalBatteryLevelB { get; set; }

        /// <summary>
        /// Gets or sets the external battery level a.
        /// </summary>
        /// <value>The external battery level a.</value>
        double ExternalBatteryLevelA { get; set; }

        /// <summary>
        /// Gets or sets the external battery level b.
        /// </summary>
        /// <value>The external battery level b.</value>
        double ExternalBatteryLevelB { get; set; }

        /// <summary>
        /// Gets or sets the system battery level.
        /// </summary>
        /// <value>The system battery level.</value>
        double SystemBatteryLevel { get; set; }

        /// <summary>
        /// Gets or sets the sensor temperature.
        /// </summary>
        /// <value>The sensor temperature.</value>
        double SensorTemperature { get; set; }

        /// <summary>
        /// Gets or sets the bytes used.
        /// </summary>
        /// <value>The bytes used.</value>
        long BytesUsed { get; set; }

        /// <summary>
        /// Gets or sets the bytes free.
        /// </summary>
        /// <value>The bytes free.</value>
        long BytesFree { get; set; }

    } // IGNSSDiagnostic
} // Alrinor.Sprout.Dom.Gnss
