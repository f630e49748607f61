/*
 * Describes LgoImportOptions to the model layer: it names the concrete and interface types, lists
 * the property metadata and compares any two ILgoImportOptions values. The property table is built
 * on the first read of Properties and then shared by all instances. The interface comparer is
 * compiled in the static constructor. LgoImportOptions.Equals(ILgoImportOptions) calls AreEqual
 * here.
 */
namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::System.SerializableAttribute()]
    public sealed class LgoImportOptionsMetadata: MetadataObject
    {
        /// <summary>
        /// With Lazy's default mode, CreateProperties runs at most once even when the first reads
        /// are concurrent, and the same dictionary is returned afterwards.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static EqualsBuilder<ILgoImportOptions> EqualsBuilder;
        static LgoImportOptionsMetadata()
        {
            // Only OdbDirectoryName takes part, matching the comparer inside LgoImportOptions.
            EqualsBuilder = new EqualsBuilder<ILgoImportOptions>()
                .Include(_ => _.OdbDirectoryName)
                .Compile();
        }
        public LgoImportOptionsMetadata()
        {
        }

        public override global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        public override Type DomType
        {
            get
            {
                return typeof(LgoImportOptions);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(ILgoImportOptions);
            }
        }

        public static bool AreEqual(ILgoImportOptions a, ILgoImportOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            // Arguments that are not ILgoImportOptions reach AreEqual as null instead of throwing.
            return LgoImportOptionsMetadata.AreEqual(a as ILgoImportOptions, b as ILgoImportOptions);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            // The key repeats the name passed to the metadata; lookups by name depend on the two
            // matching.
            properties["OdbDirectoryName"] = new PropertyMetadata<ILgoImportOptions, string>("OdbDirectoryName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false);
            return properties;
        }
    }
}
