namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;

    /// <summary>
    ///   Contains options for a DBX export.
    /// </summary>
    [MetadataTypeAttribute(typeof(DbxExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IDbxExportOptions : IGeneralExportOptions, IEquatable<IDbxExportOptions>
    {
        /// <summary>
        ///   Gets or sets a value indicating whether include lines and areas.
        /// </summary>
        /// <value>The include lines and areas.</value>
        bool IncludeLinesAreas { get; set; }

        /// <summary>
        ///   Gets or sets a value indicating whether include points.
        /// </summary>
        /// <value>The include points.</value>
        bool IncludePoints { get; set; }

        /// <summary>
        ///   Gets or sets a value indicating whether surfaces as dtm.
        /// </summary>
        /// <value>The surfaces as dtm.</value>
        bool SurfacesAsDtm { get; set; }

        /// <summary>
        ///   Gets or sets a value indicating whether include alignments.
        /// </summary>
        /// <value>The include alignments.</value>
        bool IncludeAlignments { get; set; }

        /// <summary>
        /// Gets the point role categories.
        /// </summary>
        /// <value>The point role categories.</value>
        /// <remarks>If this collection is empty, then all point roles will be exported.</remarks>
        List<PointRoleCategory> PointRoleCategories { get; }

        /// <summary>
        /// Gets or sets the kind of the job.
        /// </summary>
        /// <value>The kind of the job.</value>
        DbxJobKind JobKind { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether include infrastructures.
        /// </summary>
        /// <value><c>true</c> if include infrastructures; otherwise, <c>false</c>.</value>
        bool IncludeInfrastructures { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether include material surfaces.
        /// </summary>
        /// <value><c>true</c> if include material surfaces; otherwise, <c>false</c>.</value>
        bool IncludeMaterialSurfaces { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to write a gem file, otherwise asp.
        /// </summary>
        /// <value><c>true</c> if write gem file; otherwise, <c>false</c>.</value>
        bool WriteGemFile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to export georeferenced images.
        /// </summary>
        bool GeoreferencedImages { get; set; }
    }
}
