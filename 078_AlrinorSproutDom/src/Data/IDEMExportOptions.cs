namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Contains options for a DEM export.
    /// </summary>
    [MetadataTypeAttribute(typeof(DEMExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IDEMExportOptions : IDataOptions, IMetadataProvider, IEquatable<IDEMExportOptions>
	{
        /// <summary>
        ///   Gets or sets the linear unit.
        /// </summary>
        /// <value>The linear unit.</value>
        LinearUnit LinearUnit { get; set; }

        /// <summary>
        ///   Gets or sets the coordinate reference system.
        /// </summary>
        /// <value>The coordinate reference system.</value>
        ICoordinateReferenceSystem CRS { get; set; }

        /// <summary>
        /// Gets or sets the image format.
        /// </summary>
        ImageExportOptions.ImageFormat Format { get; set; }

        /// <summary>
        /// Gets or sets the DEM sampling.
        /// </summary>
        /// <value>The DEM sampling.</value>
        double DEMSampling { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a subdirectory will be created.
        /// </summary>
        /// <value>A value indicating whether a subdirectory will be created.</value>
        bool CreateSubdirectory { get; set; }
    }
}
