namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Generated class.
    /// </summary>
    [Serializable]
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class VerticalArcSegmentMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<IVerticalArcSegment> EqualsBuilder;

        static VerticalArcSegmentMetadata()
        {
            properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IVerticalArcSegment>().Include(a => a.Radius).Compile();
        }

        /// <summary>
        /// Gets the merged properties for this metadata object.
        /// </summary>
        public override IDictionary<String, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the DomType encapsulated by this metadata object.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(VerticalArcSegment); }
        }

        /// <summary>
        /// Gets the InterfaceType encapsulated by this metadata object.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IVerticalArcSegment); }
        }

        /// <summary>
        /// Test two instances of <see cref="IVerticalArcSegment"/> for equality.
        /// </summary>
        /// <param name="a">The first instance to test.</param>
        /// <param name="b">The second instance to test</param>
        /// <returns>true if they are the same; false otherwise.</returns>
        public static bool AreEqual(IVerticalArcSegment a, IVerticalArcSegment b)
        {
            // not equal unless :Equals(A,B) == true
            if (!VerticalArcSegmentMetadata.EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }

            // no more tests specified, so equal if they are equal based on base...
            return VerticalCurveSegmentMetadata.AreEqual(a, b);
        }

        /// <summary>
        /// Perform an equality test on any object that is <see cref="IVerticalArcSegment"/>.
        /// </summary>
        /// <param name="a">The first object to test.</param>
        /// <param name="b">The second object to test.</param>
        /// <returns>true if they are the same; false otherwise.</returns>
        /// <remarks>For non-null instances this is called by <see cref="Equals(Object)"/> on the value.</remarks>
        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return VerticalArcSegmentMetadata.AreEqual(a as IVerticalArcSegment, b as IVerticalArcSegment);
        }

#pragma warning disable SA1600 // Elements should be documented
        /// <summary>
        /// Define the properties that are merged.
        /// </summary>
        /// <returns>Dictionary of properties.</returns>
        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            // Define properties - optimising dictionary for look up by name
            return new Dictionary<String, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(VerticalCurveSegment) }))
            {
                { "Radius", new PropertyMetadata<IVerticalArcSegment, Double>(
                    "Radius", // name of the property
                    new Distance(), // unit type
                    CheckedConstraints<Double>.Empty, // no defined constraints
                    EnforcedConstraints<Double>.Empty, // no defined enforcements
                    false) // is not readonly
                },
# pragma warning restore SA1600 // Elements should be documented
            };
        }
    }
}
