/*
 * Supplies model metadata for OdaImportOptions: its concrete and interface types, a lazily built
 * table of three property descriptions, and a static comparer for IOdaImportOptions values. The
 * table is created on the first read of Properties and shared afterwards. The comparer is compiled
 * in the static constructor. AreInterfaceEqual lets callers that hold plain objects reach the same
 * comparison.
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
    public sealed class OdaImportOptionsMetadata: MetadataObject
    {
        /// <summary>
        /// With Lazy's default mode, CreateProperties runs at most once even under concurrent first
        /// reads.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static EqualsBuilder<IOdaImportOptions> EqualsBuilder;
        static OdaImportOptionsMetadata()
        {
            // Equality covers only the two axis flags. AssemblyDepth is described in the table but
            // not compared, so two options that differ only in depth compare equal here.
            EqualsBuilder = new EqualsBuilder<IOdaImportOptions>()
                .Include(_ => _.ReverseEastAxis)
                .Include(_ => _.ReverseNorthAxis)
                .Compile();
        }
        public OdaImportOptionsMetadata()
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
                return typeof(OdaImportOptions);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IOdaImportOptions);
            }
        }

        public static bool AreEqual(IOdaImportOptions a, IOdaImportOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            // The as casts turn a value of another type into null before the comparison, so no
            // cast exception is raised.
            return OdaImportOptionsMetadata.AreEqual(a as IOdaImportOptions, b as IOdaImportOptions);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            // AssemblyDepth is typed as LinearUnit while the two axis entries are plain bools.
            // Every entry has empty checked and enforced constraints, and each key repeats the
            // name given to its metadata.
            properties["AssemblyDepth"] = new PropertyMetadata<IOdaImportOptions, LinearUnit>("AssemblyDepth", null, CheckedConstraints<LinearUnit>.Empty, EnforcedConstraints<LinearUnit>.Empty, false);
            properties["ReverseEastAxis"] = new PropertyMetadata<IOdaImportOptions, bool>("ReverseEastAxis", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
            properties["ReverseNorthAxis"] = new PropertyMetadata<IOdaImportOptions, bool>("ReverseNorthAxis", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false);
            return properties;
        }
    }
}
