namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Represents the options to import a GNSS antenna info XML file.
    /// </summary>
    [MetadataTypeAttribute(typeof(GNSSAntennaImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IGNSSAntennaImportOptions : IDataOptions, IMetadataProvider, IEquatable<IGNSSAntennaImportOptions>
    {
        /// <summary>
        /// Gets or sets a value indicating whether to override the antenna calibration agency. 
        /// </summary>
        bool OverrideAntennaCalibrationAgency { get; set; }

        /// <summary>
        /// Gets or sets the antenna calibration agency.
        /// </summary>
        string Agency { get; set; }
    }
}
