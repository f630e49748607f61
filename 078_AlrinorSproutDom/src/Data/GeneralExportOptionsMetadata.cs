namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;


    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <exclude />
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GeneralExportOptionsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<IGeneralExportOptions> EqualsBuilder;

        static GeneralExportOptionsMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGeneralExportOptions>()
                .Include<bool>((a) => a.CreateSubdirectory)
                .Include<bool>((a) => a.CreateArchive)
                .Compile();

            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <exclude />
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <exclude />
        public override Type DomType => typeof(GeneralExportOptions);

        /// <exclude />
        public override Type InterfaceType => typeof(IGeneralExportOptions);

        /// <exclude />
        public static bool AreEqual(IGeneralExportOptions a, IGeneralExportOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <exclude />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGeneralExportOptions, b as IGeneralExportOptions);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
                       {
                           {
                               "CreateSubdirectory",
                               new PropertyMetadata<IGeneralExportOptions, bool>(
                                   "CreateSubdirectory",
                                   null,
                                   CheckedConstraints<bool>.Empty,
                                   EnforcedConstraints<bool>.Empty,
                                   false)
                           },
                           {
                               "CreateArchive",
                               new PropertyMetadata<IGeneralExportOptions, bool>(
                                   "CreateArchive",
                                   null,
                                   CheckedConstraints<bool>.Empty,
                                   EnforcedConstraints<bool>.Empty,
                                   false)
                           }
                       };
        }
    }

    // class GeneralExportOptionsMetadata
}
