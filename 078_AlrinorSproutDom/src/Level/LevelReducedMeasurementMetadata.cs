/*
 * Describes the level-reduced measurement type at runtime: which concrete and interface types it
 * maps to, which properties it has, and how two instances compare. Equality chains three checks:
 * this interface's own comparison, then the level measurement comparison, then the composite
 * measurement comparison, stopping at the first mismatch. The property table merges the two parent
 * interfaces' properties and is built once, on first use.
 */
namespace Alrinor.Sprout.Dom.Level
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class LevelReducedMeasurementMetadata : global::Alrinor.Sprout.Model.MetadataObject
    {
        /// <summary>
        /// Deferred so the merged table is built only when Properties is first read; in Lazy's
        /// default mode one thread builds it while any others wait.
        /// </summary>
        private static global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>> properties;

        private static global::Alrinor.Sprout.Utility.EqualsBuilder<ILevelReducedMeasurement> EqualsBuilder;

        static LevelReducedMeasurementMetadata()
        {
            // Built once in the static constructor and shared by every instance of this metadata
            // class.
            EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<ILevelReducedMeasurement>().Compile();

            properties = new global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
        }

        public override global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get
            {

                return properties.Value;
            }
        }

        public override global::System.Type DomType
        {
            get
            {

                return typeof(LevelReducedMeasurement);
            }
        }

        public override global::System.Type InterfaceType
        {
            get
            {

                return typeof(ILevelReducedMeasurement);
            }
        }

        /// <summary>
        /// Each later check runs only if every earlier one returned true, so the first mismatch
        /// ends the comparison.
        /// </summary>
        public static bool AreEqual(ILevelReducedMeasurement a, ILevelReducedMeasurement b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {

                return false;
            }

            if (!global::Alrinor.Sprout.Dom.Level.LevelMeasurementMetadata.AreEqual((ILevelMeasurement)a, (ILevelMeasurement)b))
            {
                return false;
            }

            return Alrinor.Sprout.Dom.CompositeMeasurementMetadata.AreEqual((ICompositeMeasurement)a, (ICompositeMeasurement)b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {

            // An argument that does not implement the interface reaches AreEqual as null.
            return AreEqual(a as ILevelReducedMeasurement, b as ILevelReducedMeasurement);
        }

        private static global::System.Collections.Generic.Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {

            // The parent interfaces whose properties are combined into this type's table.
            global::System.Type[] types = new global::System.Type[] { typeof(ILevelMeasurement), typeof(ICompositeMeasurement) };
            // The entries are copied into a new Dictionary, so the cached table is a separate
            // instance from the provider's result.
            return new global::System.Collections.Generic.Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>(global::Alrinor.Sprout.Model.TypeMetadataProvider.Instance.GetMergedProperties(types));
        }
    }
}
