/*
 * Holds the shared metadata for GNSSTarget: the property map and the equality check. The property
 * map is built on first use by copying the merged ISetup properties and adding InstrumentSetup,
 * which is marked as checked not-null. Equality first compares InstrumentSetup through an equality
 * builder compiled once in the static constructor, and only then defers to SetupMetadata.AreEqual.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Utility;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable, System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSTargetMetadata : Alrinor.Sprout.Model.MetadataObject
    {
        /// <summary>
        /// Static, so every instance shares one dictionary; Lazy delays building it until
        /// Properties is first read.
        /// </summary>
        private static Lazy<IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;

        public override IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties { get { return properties.Value;  } }
        public override Type DomType { get { return typeof(GNSSTarget); } }
        public override Type InterfaceType { get { return typeof(IGNSSTarget); } }

        private static readonly EqualsBuilder<IGNSSTarget> EqualsBuilder;

        static GNSSTargetMetadata()
        {
            // Only InstrumentSetup is part of this builder; the ISetup members are compared
            // separately in AreEqual.
            EqualsBuilder = new EqualsBuilder<IGNSSTarget>()
            .Include<IGNSSInstrumentSetup>(t => (t.InstrumentSetup))
            .Compile();
            properties = new Lazy<IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
        }

        public static bool AreEqual(IGNSSTarget a, IGNSSTarget b)
        {
            // A differing InstrumentSetup ends the check early, so the setup comparison runs only
            // for targets whose instrument setups match.
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
                return false;

            return SetupMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            // An argument that is not an IGNSSTarget becomes null through the as cast and is
            // passed on as null.
            return AreEqual(a as IGNSSTarget, b as IGNSSTarget);
        }

        private static Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {
            // The merged ISetup properties are copied into a new dictionary, so the Add below
            // changes only this copy.
            var result = new Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>(Alrinor.Sprout.Model.TypeMetadataProvider.Instance.GetMergedProperties(new [] { typeof(ISetup) }));
            // Dictionary.Add throws if the merged ISetup properties already hold a key with this
            // name.
            result.Add(nameof(IGNSSTarget.InstrumentSetup), new Alrinor.Sprout.Model.PropertyMetadata<IGNSSTarget, IGNSSInstrumentSetup>(nameof(IGNSSTarget.InstrumentSetup), null, new Alrinor.Sprout.Model.Constraints.CheckedConstraints<IGNSSInstrumentSetup>(new Alrinor.Sprout.Model.Constraints.ICheckableConstraint<IGNSSInstrumentSetup>[] { new Alrinor.Sprout.Model.Constraints.NotNullConstraint() }), Alrinor.Sprout.Model.Constraints.EnforcedConstraints<IGNSSInstrumentSetup>.Empty, false));
            
            return result;
        }
    }
}
