namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections {

    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    using ProjectionParams = System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>;

    /// <summary>
    /// Generated metadata class for the ProjectionParam object.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ProjectionParamMetadata : MetadataObject {
        /// <summary>
        /// Lazily initialized set of metadata objects for all properties.
        /// </summary>
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// Holds the static Equals builder method
        /// </summary>
        private static readonly EqualsBuilder<IProjectionParam> EqualsBuilder;

        /// <summary>
        ///  Static constructor for metadata
        /// </summary>
        static ProjectionParamMetadata() {
            EqualsBuilder = new EqualsBuilder<IProjectionParam>().Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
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
            get { return typeof(ProjectionParam); }
        }

        /// <summary>
        /// Gets the interface type.
        /// </summary>
        public override Type InterfaceType {
            get { return typeof(IProjectionParam); }
        }

        /// <summary>
        /// Determines if two Interface objects are equal.
        /// </summary>
        /// <param name="a">The first Interface.</param>
        /// <param name="b">The second Interface.</param>
        /// <returns>True if the two are equal.</returns>
        public static bool AreEqual(IProjectionParam a, IProjectionParam b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Determines if two Interface objects are equal.  Overrides base class virtual equals method.
        /// </summary>
        /// <param name="a">The first Interface.</param>
        /// <param name="b">The second Interface.</param>
        /// <returns>True if the two are equal.</returns>
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as IProjectionParam, b as IProjectionParam);
        }

        /// <summary>
        /// Creates the property metadata dictionary that supports this class.
        /// </summary>
        /// <returns>A dictionary of property metadata.</returns>
        private static ProjectionParams CreateProperties() {
            return new ProjectionParams
            {
            };
        }
    }
}
