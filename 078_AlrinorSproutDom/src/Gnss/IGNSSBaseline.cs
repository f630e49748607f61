using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Represents a GNSS baseline processing result.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSBaselineMetadata))]
    public interface IGNSSBaseline : IGNSSMeasurement, IMeasurement, IMetadataProvider, IEquatable<IMeasurement>, IEquatable<IGNSSMeasurement>, IEquatable<IGNSSBaseline>
    {
        /// <summary>
        /// Gets or sets the occupation time.
        /// </summary>
        /// <value>The occupation time.</value>
        TimeSpan OccupationTime { get; set; }

        /// <summary>
        /// Gets or sets the actual dop.
        /// </summary>
        /// <value>The average dop.</value>
        IGNSSDOP DOP { get; set; }

        /// <summary>
        /// Gets or sets the minimum dop.
        /// </summary>
        /// <value>The minimum dop.</value>
        IGNSSDOP MinDOP { get; set; }

        /// <summary>
        /// Gets or sets the maximum dop.
        /// </summary>
        /// <value>The maximum dop.</value>
        IGNSSDOP MaxDOP { get; set; }

        /// <summary>
        /// Gets or sets velocity information (if any).
        /// </summary>
        /// <value>The velocity.</value>
        IGNSSVelocity Velocity { get; set; }

        /// <summary>
        /// Gets or sets visibility and usage statistics for all GPS satellites.
        /// </summary>
        /// <value>The gps sv information.</value>
        IGNSSSvInfo GpsSvInfo { get; set; }

        /// <summary>
        /// Gets or sets visibility and usage statistics for all GLONASS satellites.
        /// </summary>
        /// <value>The glonass sv information.</value>
        IGNSSSvInfo GlonassSvInfo { get; set; }

        /// <summary>
        /// Gets or sets visibility and usage statistics for all Galileo satellites.
        /// </summary>
        /// <value>The galileo sv information.</value>
        IGNSSSvInfo GalileoSvInfo { get; set; }

        /// <summary>
        /// Gets or sets visibility and usage statistics for all BD satellites.
        /// </summary>
        /// <value>The beidou sv information.</value>
        IGNSSSvInfo BeidouSvInfo { get; set; }

        /// <summary>
        /// Gets or sets visibility and usage statistics for all QZSS satellites.
        /// </summary>
        /// <value>The QZSS sv information.</value>
        IGNSSSvInfo QzssSvInfo { get; set; }

    } // IGNSSBaseline
} // Alrinor.Sprout.Dom.Gnss
