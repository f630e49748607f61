namespace Alrinor.Sprout.Dom.Imaging.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///   Type metadata for <see cref="IStereoPairApplication" />.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class StereoPairApplicationMetadata : MetadataObject
    {
        /// <summary>
        /// The lazily initialized collection of <see cref="IPropertyMetadata"/>.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// The <see cref="EqualsBuilder{IStereoPairApplication}" /> for comparing instances of <see cref="StereoPairApplicationMetadata" />.
        /// </summary>
        private static EqualsBuilder<IStereoPairApplication> EqualsBuilder;

        static StereoPairApplicationMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IStereoPairApplication>().Include(a => a.StereoPairs).Compile();
        }

        /// <summary>
        /// Gets the metadata for each property.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <summary>
        /// Gets the domain type the metadata applyies to.
        /// </summary>
        public override Type DomType => typeof(StereoPairApplication);

        /// <summary>
        /// Gets the interface type the metadata applyies to.
        /// </summary>
        public override Type InterfaceType => typeof(IStereoPairApplication);

        /// <summary>
        ///   Returns true if the attributes of two <see cref="IStereoPairApplication"/> instances are equal.
        /// </summary>
        /// <param name="a"> The left instance. </param>
        /// <param name="b"> The right instance. </param>
        public static bool AreEqual(IStereoPairApplication a, IStereoPairApplication b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) && ApplicationMetadata.AreEqual(a, b);
        }

        /// <summary>
        /// Returns true if the two objects should be treated as equal.
        /// </summary>
        /// <param name="a">The left side of the equality comparison.</param>
        /// <param name="b">The right side of the equality comparison.</param>
        /// <returns>True if the two objects should be treated as equal.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IStereoPairApplication, b as IStereoPairApplication);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(StereoPairApplication).BaseType))
            {
                { nameof(StereoPairApplication.StereoPairs), new PropertyMetadata<IStereoPairApplication, List<IStereoPair>>(nameof(StereoPairApplication.StereoPairs), null, CheckedConstraints<List<IStereoPair>>.Empty, EnforcedConstraints<List<IStereoPair>>.Empty, false) }
            };
        }
    }
}
