// This is generated code (Sprout Code Gen). All changes to this file will be lost when regenerated.

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Metadata definition for the IOffset interface and the Offset class.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class OffsetMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IOffset> EqualsBuilder;

        static OffsetMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<IOffset>()
                .Include(owner => owner.Up)
                .Include(owner => owner.Right)
                .Include(owner => owner.Length)
                .Compile();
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
            get { return typeof(Offset); }
        }

        /// <summary>
        /// Gets the type for the interface.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IOffset); }
        }

        /// <summary>
        /// Performs a deep comparison on IOffset having the same values.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>
        ///   <c>true</c> if the two objects have the same values; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEqual(IOffset a, IOffset b)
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
            return AreEqual(a as IOffset, b as IOffset);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "Up", new PropertyMetadata<IOffset, double>(
                        "Up",
                        new Distance(),
                        CheckedConstraints<double>.Empty,
                        EnforcedConstraints<double>.Empty,
                        false)
                },
                {
                    "Right", new PropertyMetadata<IOffset, double>(
                        "Right",
                        new Distance(),
                        CheckedConstraints<double>.Empty,
                        EnforcedConstraints<double>.Empty,
                        false)
                },
                {
                    "Length", new PropertyMetadata<IOffset, double>(
                        "Length",
                        new Distance(),
                        CheckedConstraints<double>.Empty,
                        EnforcedConstraints<double>.Empty,
                        false)
                }
            };
        }
    }
}
