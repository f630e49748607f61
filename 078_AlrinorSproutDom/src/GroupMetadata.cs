// This is generated code (Sprout Code Gen). All changes to this file will be lost when regenerated.

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Metadata definition for the IGroup interface and the Group class.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GroupMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IGroup> EqualsBuilder;

        static GroupMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IGroup>().Compile();
        }

        /// <summary>
        /// Gets the map of property names to metadata.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the object type.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(Group); }
        }

        /// <summary>
        /// Gets the type for the interface.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IGroup); }
        }

        /// <summary>
        /// Performs a deep comparison on IGroup having the same values.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>
        ///   <c>true</c> if the two objects have the same values; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEqual(IGroup a, IGroup b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Performs a deep comparison between two objects to see if they have the same values.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>
        ///   <c>true</c> if the two objects have the same values; otherwise, <c>false</c>.
        /// </returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGroup, b as IGroup);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "Children", new PropertyMetadata<IGroup, List<IGroupable>>(
                        "Children",
                        null,
                        CheckedConstraints<List<IGroupable>>.Empty,
                        EnforcedConstraints<List<IGroupable>>.Empty,
                        false)
                }
            };
        }
    }
}
