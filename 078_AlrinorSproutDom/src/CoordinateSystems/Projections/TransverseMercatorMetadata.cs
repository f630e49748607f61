namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections {
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Generated metadata class for the TransverseMercator object.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TransverseMercatorMetadata : MetadataObject {
        /// <summary>
        /// Lazily initialized set of metadata objects for all properties.
        /// </summary>
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// Holds the static Equals builder method
        /// </summary>
        private static readonly EqualsBuilder<ITransverseMercator> EqualsBuilder;

        /// <summary>
        ///  Static constructor for metadata
        /// </summary>
        static TransverseMercatorMetadata() {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            // Create the Equals method builder
            EqualsBuilder = new EqualsBuilder<ITransverseMercator>()
                .IncludeWithPrecision(r => r.FalseE, 12)
                .IncludeWithPrecision(r => r.FalseN, 12)
                .Include(r => r.Phi0)
                .Include(r => r.Lambda0)
                .IncludeWithPrecision(r => r.Scale, 12)
                .Include(r => r.ZoneWidth)
                .Compile();
        }

        /// <summary>
        /// An enumerable collection of PropertyMetadata.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the DOM type.
        /// </summary>
        public override Type DomType {
            get { return typeof(TransverseMercator); }
        }

        /// <summary>
        /// Gets the interface type.
        /// </summary>
        public override Type InterfaceType {
            get { return typeof(ITransverseMercator); }
        }

        /// <summary>
        /// Determines if two Interface objects are equal.
        /// </summary>
        /// <param name="a">The first Interface.</param>
        /// <param name="b">The second Interface.</param>
        /// <returns>True if the two are equal.</returns>
        public static bool AreEqual(ITransverseMercator a, ITransverseMercator b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Determines if two Interface objects are equal.  Overrides base class virtual equals method.
        /// </summary>
        /// <param name="a">The first Interface.</param>
        /// <param name="b">The second Interface.</param>
        /// <returns>True if the two are equal.</returns>
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as ITransverseMercator, b as ITransverseMercator);
        }

        /// <summary>
        /// Creates the property metadata dictionary that supports this class.
        /// </summary>
        /// <returns>A dictionary of property metadata.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "FalseE", new PropertyMetadata<ITransverseMercator, double>("FalseE",  new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "FalseN", new PropertyMetadata<ITransverseMercator, double>("FalseN",  new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "Phi0", new PropertyMetadata<ITransverseMercator, double>("Phi0",  new Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "Lambda0", new PropertyMetadata<ITransverseMercator, double>("Lambda0",  new Longitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "Scale", new PropertyMetadata<ITransverseMercator, double>("Scale",  new Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "ZoneWidth", new PropertyMetadata<ITransverseMercator, double>("ZoneWidth",  new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) }
            };
        }
    }
}
