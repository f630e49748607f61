namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Contains options for a GSI export.
    /// </summary>
    [MetadataTypeAttribute(typeof(GsiExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IGsiExportOptions : IDataOptions, IMetadataProvider, IEquatable<IGsiExportOptions>
    {
        /// <summary>
        /// Gets or sets the version kind.
        /// </summary>
        /// <value>The version kind.</value>
        GsiVersionKind VersionKind { get; set; }

        /// <summary>
        /// Gets or sets the format kind.
        /// </summary>
        /// <value>The format kind.</value>
        GsiFormatKind FormatKind { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to adjust slope distance by geometric ppm.
        /// </summary>
        bool AdjustSlopeDistanceByGeometricPpm { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to include the observation location into the
        /// appearance coding (angle, slope distance, plate notice).
        /// </summary>
        bool IncludeSignOfCodingInformation { get; set; }

        /// <summary>
        /// Gets the point role categories.
        /// </summary>
        /// <value>The point role categories.</value>
        /// <remarks>If this collection is empty, then all point roles will be exported.</remarks>
        List<PointRoleCategory> PointRoleCategories { get; }

        /// <summary>
        /// Gets or sets the technical point content.
        /// </summary>
        /// <value>The technical point content.</value>
        List<GsiExportContent> TechnicalPointContent { get; set; }

        /// <summary>
        /// Gets or sets the TPS instrument setup content.
        /// </summary>
        /// <value>The TPS instrument setup content.</value>
        List<GsiExportContent> TPSInstrumentSetupContent { get; set; }

        /// <summary>
        /// Gets or sets the TPS setup observation content.
        /// </summary>
        /// <value>The TPS setup observation content.</value>
        List<GsiExportContent> TPSSetupObservationContent { get; set; }

        /// <summary>
        /// Gets or sets the TPS measurement content.
        /// </summary>
        /// <value>The TPS measurement content.</value>
        List<GsiExportContent> TPSMeasurementContent { get; set; }
    }
}
