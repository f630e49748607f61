namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Detailed meta data for the <see cref="EsriFileGeodatabaseExportOptions" /> object.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class EsriFileGeodatabaseExportOptionsMetadata : MetadataObject
    {
        #region Fields

        #region Static Fields

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static EqualsBuilder<IEsriFileGeodatabaseExportOptions> EqualsBuilder = new EqualsBuilder<IEsriFileGeodatabaseExportOptions>().Include(x => x.DimensionKind);
        #endregion

        #endregion

        #region Public Properties
        /// <inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
        /// <inheritdoc/>
        public override Type DomType => typeof(EsriFileGeodatabaseExportOptions);
        /// <inheritdoc/>
        public override Type InterfaceType => typeof(IEsriFileGeodatabaseExportOptions);
        #endregion

        #region Public Methods
        /// <summary>
        /// Compares two instances of the <see cref="IEsriFileGeodatabaseExportOptions" /> type.
        /// </summary>
        /// <param name="a">The first instance</param>
        /// <param name="b">The second instance</param>
        /// <returns>true if both are equal</returns>
        public static bool AreEqual(IEsriFileGeodatabaseExportOptions a, IEsriFileGeodatabaseExportOptions b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
                return false;

            return GeneralExportOptionsMetadata.AreEqual(a, b);
        }
        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IEsriFileGeodatabaseExportOptions, b as IEsriFileGeodatabaseExportOptions);
        #endregion

        #region Implementation
        private static Dictionary<string, IPropertyMetadata> CreateProperties() => new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(GeneralExportOptions)))
        {
          { "ExportCoverageFeatures", new PropertyMetadata<IEsriFileGeodatabaseExportOptions, DimensionKind>(
            "ExportCoverageFeatures",
            null,
            CheckedConstraints<DimensionKind>.Empty,
            EnforcedConstraints<DimensionKind>.Empty,
            false) },
        };
        #endregion
    }
}
