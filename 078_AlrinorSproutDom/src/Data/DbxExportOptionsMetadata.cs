namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class DbxExportOptionsMetadata : MetadataObject
    {
        static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        static EqualsBuilder<IDbxExportOptions> EqualsBuilder;

        static DbxExportOptionsMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IDbxExportOptions>().Compile();
        }
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(DbxExportOptions); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IDbxExportOptions); }
        }

        public static bool AreEqual(IDbxExportOptions a, IDbxExportOptions b)
        {
            return
                EqualsBuilder.AreInterfaceEqual(a, b)
                && GeneralExportOptionsMetadata.AreEqual(a, b);
        }
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IDbxExportOptions, b as IDbxExportOptions);
        }

        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(
                TypeMetadataProvider.Instance.GetMergedProperties(
                    typeof (IGeneralExportOptions)
                )
            ) {
               { @"ExportRawData", new PropertyMetadata<IDbxExportOptions, bool>(@"ExportRawData", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, { @"ExportEvaluatedData", new PropertyMetadata<IDbxExportOptions, bool>(@"ExportEvaluatedData", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, { @"ExportSwitches", new PropertyMetadata<IDbxExportOptions, bool>(@"ExportSwitches", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, { @"ExportVariables", new PropertyMetadata<IDbxExportOptions, bool>(@"ExportVariables", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, { @"JobKind", new PropertyMetadata<IDbxExportOptions, DbxJobKind>(@"JobKind", null, CheckedConstraints<DbxJobKind>.Empty, EnforcedConstraints<DbxJobKind>.Empty, false) }, { @"ExportExpressions", new PropertyMetadata<IDbxExportOptions, bool>(@"ExportExpressions", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, { @"ExportTemplateProperties", new PropertyMetadata<IDbxExportOptions, bool>(@"ExportTemplateProperties", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, { @"ExportDatabaseProperties", new PropertyMetadata<IDbxExportOptions, bool>(@"ExportDatabaseProperties", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, { @"ExportTransformedData", new PropertyMetadata<IDbxExportOptions, bool>(@"ExportTransformedData", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, { @"BlueOutputData", new PropertyMetadata<IDbxExportOptions, List<PointRoleCategory>>(@"BlueOutputData", null, CheckedConstraints<List<PointRoleCategory>>.Empty, EnforcedConstraints<List<PointRoleCategory>>.Empty, false) }
            };
        }
        public DbxExportOptionsMetadata()
        {
        }
    }
}
