namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    /// <summary>
    /// This class performs validations on instances of the Setup class.
    /// </summary>
    [Serializable]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class SetupMetadata : global::Alrinor.Sprout.Model.MetadataObject
    {
        private static global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>> properties;

        /// <summary>
        /// Only DateTime and TechnicalPoint take part in this comparison; Flags and Style never
        /// affect whether two setups are equal.
        /// </summary>
        private static global::Alrinor.Sprout.Utility.EqualsBuilder<ISetup> EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<ISetup>()
            .Include(s => s.DateTime)
            .Include(s => s.TechnicalPoint)
            .Compile();

        /// <summary>
        /// Initializes static members of the <see cref="SetupMetadata"/> class.
        /// </summary>
        static SetupMetadata()
        {
            // The lazy wrapper defers building the property table until Properties is first read,
            // so the merged GeoSetup metadata is only requested on demand.
            properties = new global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public override global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get
            {
                // Every caller shares the single dictionary held by the lazy value, so a change
                // made through one reader is seen by all.
                return properties.Value;
            }
        }

        /// <summary>
        /// Gets the type of the dom.
        /// </summary>
        /// <value>The type of the dom.</value>
        public override global::System.Type DomType
        {
            get { return typeof(Setup); }
        }

        /// <summary>
        /// Gets the type of the interface.
        /// </summary>
        /// <value>The type of the interface.</value>
        public override global::System.Type InterfaceType
        {
            get { return typeof(ISetup); }
        }

        /// <summary>
        /// Gets the type of the bare.
        /// </summary>
        /// <value>The type of the bare.</value>
        public override global::System.Type BareType
        {
            get { return typeof(SetupEntity); }
        }

        /// <summary>
        /// Determines whether the specified a and b are equal.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        /// <returns><c>true</c> if the specified a and b are equal; otherwise, <c>false</c>.</returns>
        public static bool AreEqual(ISetup a, ISetup b)
        {
            // Equality is decided in two stages: DateTime and TechnicalPoint must match first, and
            // only then are the groupable members compared, so a mismatch in either field returns
            // false without the second check.
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return GroupableMetadata.AreEqual(a, b);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified a and b are equal.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        /// <returns><c>true</c> if the specified a and b are equal; otherwise, <c>false</c>.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            // An argument that is not an ISetup becomes null here before the comparison, so the
            // result for mixed types depends on how the builder treats null.
            return AreEqual(a as ISetup, b as ISetup);
        }

        /// <summary>
        /// Creates the properties.
        /// </summary>
        /// <returns>System.Collections.Generic.Dictionary&lt;System.String, global::Alrinor.Sprout.Model.IPropertyMetadata&gt;.</returns>
        private static Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {
            // The dictionary starts as a copy of the merged properties of GeoSetup, and the Setup
            // entries are added on top; a key already present in that copy makes the collection
            // initializer throw ArgumentException.
            return new Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>(global::Alrinor.Sprout.Model.TypeMetadataProvider.Instance.GetMergedProperties(typeof(IGroupable)))
            {
                { "DateTime", new global::Alrinor.Sprout.Model.PropertyMetadata<ISetup, System.DateTime>("DateTime", new global::Alrinor.Sprout.Model.Measures.DateTime(), global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.DateTime>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.DateTime>.Empty, false) },
                { "SetupFlags", new global::Alrinor.Sprout.Model.PropertyMetadata<ISetup, SetupFlags>("SetupFlags", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<SetupFlags>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<SetupFlags>.Empty, false) },
                { "TechnicalPoint", new global::Alrinor.Sprout.Model.PropertyMetadata<ISetup, ITechnicalPoint>("TechnicalPoint", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<ITechnicalPoint>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<ITechnicalPoint>.Empty, false) },
                { "SetupStyle", new global::Alrinor.Sprout.Model.PropertyMetadata<ISetup, ISetupStyle>("SetupStyle", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<ISetupStyle>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<ISetupStyle>.Empty, false) },
            };
        }
    }
}
