namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Metadata for <see cref="CrossSectionPoint"/>.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CrossSectionPointMetadata : MetadataObject
    {
        /// <summary>
        /// Lazily created dictionary of property metadata.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = 
            new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <summary>Equality comparer for a and b</summary>
        private static EqualsBuilder<ICrossSectionPoint> EqualsBuilder = 
            new EqualsBuilder<ICrossSectionPoint>()
                .Include(_ => _.Name)
                .Include(_ => _.ConstructionPointIndex)
            .Compile();

        /// <summary>Gets a dictionary with all property metadata indexed by property name.</summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the type of the dom class.
        /// </summary>
        /// <value>The type of the dom.</value>
        public override Type DomType
        {
            get { return typeof(CrossSectionPoint); }
        }

        /// <summary>
        /// Gets the interface type.
        /// </summary>
        /// <value>The interface type.</value>
        public override Type InterfaceType
        {
            get { return typeof(ICrossSectionPoint); }
        }

        /// <summary>
        /// Determines whether the specified a and b are equal.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        /// <returns>
        ///   <c>true</c> if the specified a and b are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEqual(ICrossSectionPoint a, ICrossSectionPoint b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b) && Point3.AreEqual(a, b))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified a and b are equal.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        /// <returns>
        ///   <c>true</c> if the specified a and b are equal; otherwise, <c>false</c>.
        /// </returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICrossSectionPoint, b as ICrossSectionPoint);
        }

        /// <summary>
        /// Creates metadata for each property in metadata.
        /// </summary>
        /// <returns>
        /// . A new dictionary.
        /// </returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
                       {
                           { "Name", new PropertyMetadata<ICrossSectionPoint, string>(
                             "Name",
                             measure: null,
                             checkedConstraints: CheckedConstraints<string>.Empty,
                             enforcedConstraints: EnforcedConstraints<string>.Empty
                             ) },

                           { "ConstructionPointIndex", new PropertyMetadata<ICrossSectionPoint, int>(
                             "ConstructionPointIndex",
                             measure: null,
                             checkedConstraints: CheckedConstraints<int>.Empty,
                             enforcedConstraints: EnforcedConstraints<int>.Empty
                             ) },

                           { "Connections", new PropertyMetadata<ICrossSectionPoint, List<ICrossSectionPointConnection>>(
                             "Connections",
                             measure: null,
                             checkedConstraints: CheckedConstraints<List<ICrossSectionPointConnection>>.Empty,
                             enforcedConstraints: EnforcedConstraints<List<ICrossSectionPointConnection>>.Empty
                             ) },
                       };
        }
    }
}
