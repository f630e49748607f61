namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Contains options for a Geomos Now export.
    /// </summary>
    [MetadataTypeAttribute(typeof(GeomosNowExportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface IGeomosNowExportOptions : IDataOptions, IMetadataProvider, IEquatable<IGeomosNowExportOptions>
    {
        /// <summary>
        /// Gets the point role categories.
        /// </summary>
        /// <value>The point role categories.</value>
        /// <remarks>If this collection is empty, then all point roles will be exported.</remarks>
        List<PointRoleCategory> PointRoleCategories { get; }
    }
}
