using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(GNSSAntennaCalibrationMetadata))]
	public interface IGNSSAntennaCalibration : IMetadataProvider, System.IEquatable<IGNSSAntennaCalibration>
    {
        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>The data source.</value>
        IDataSource DataSource { get; set; }

        /// <summary>
        /// Gets or sets the calibrated.
        /// </summary>
        /// <value>The calibrated.</value>
        DateTime Calibrated { get; set; }

        /// <summary>
        /// Gets or sets the agency.
        /// </summary>
        /// <value>The agency.</value>
        string Agency { get; set; }

        /// <summary>
        /// Gets or sets the method.
        /// </summary>
        /// <value>The method.</value>
        AntennaCalibrationMethod Method { get; set; }

        /// <summary>
        /// Gets or sets the kind of the correction.
        /// </summary>
        /// <value>The kind of the correction.</value>
        AntennaCorrectionKind CorrectionKind { get; set; }

        /// <summary>
        /// Gets or sets the calibration flags.
        /// </summary>
        /// <value>The calibration flags.</value>
        GNSSAntennaCalibrationFlags CalibrationFlags { get; set; }

        /// <summary>
        /// Gets or sets the azimuth interval.
        /// </summary>
        /// <value>The azimuth interval.</value>
        double AzimuthInterval { get; set; }

        /// <summary>
        /// Gets or sets the zenith interval.
        /// </summary>
        /// <value>The zenith interval.</value>
        double ZenithInterval { get; set; }

        /// <summary>
        /// Gets or sets the minimum zenith.
        /// </summary>
        /// <value>The minimum zenith.</value>
        double MinZenith { get; set; }

        /// <summary>
        /// Gets or sets the maximum zenith.
        /// </summary>
        /// <value>The maximum zenith.</value>
        double MaxZenith { get; set; }

        /// <summary>
        /// Gets or sets the calibration values.
        /// </summary>
        /// <value>The calibration values.</value>
        IDictionary<GNSSFrequency, IGNSSAntennaFrequencyCalibration> CalibrationValues { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the source agency.
        /// </summary>
        /// <value>The source agency.</value>
        string SourceAgency { get; set; }
	} // IGNSSAntennaCalibration
} // Alrinor.Sprout.Dom.Gnss
