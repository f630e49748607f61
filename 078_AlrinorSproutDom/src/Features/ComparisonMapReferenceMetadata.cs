namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Metadata for the ComparisonMapReference DOM object type.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ComparisonMapReferenceMetadata : MetadataObject
    {
        /// <summary>
        /// Lazy initialized cache for <see cref="Properties" />.
        /// </summary>
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties =
            new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// Equality builder for <see cref="IComparisonMapReference"/> objects.
        /// </summary>
        private static EqualsBuilder<IComparisonMapReference> EqualsBuilder;

        static ComparisonMapReferenceMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IComparisonMapReference>().Compile();
        }

        /// <summary>
        /// Gets all properties of the type covered by the metadata object.
        /// </summary>
        /// <value> A dictionary of property name to <see cref="IPropertyMetadata"/>. </value>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <summary>
        /// Gets the <see cref="Type"/> of the DOM object for the metadata.
        /// </summary>
        /// <value> The DOM object <see cref="Type"/>. </value>
        public override Type DomType => typeof(ComparisonMapReference);

        /// <summary>
        /// Gets the <see cref="Type"/> of the DOM object's interface for the metadata.
        /// </summary>
        /// <value> The DOM object's interface <see cref="Type"/>. </value>
        public override Type InterfaceType => typeof(IComparisonMapReference);

        /// <summary>
        /// Allows comparison of ComparisonMapReference objects.
        /// </summary>
        /// <param name="a">The left ComparisonMapReference.</param>
        /// <param name="b">The right ComparisonMapReference.</param>
        /// <returns>
        /// True if the object are equal.
        /// </returns>
        public static bool AreEqual(IComparisonMapReference a, IComparisonMapReference b) => EqualsBuilder.AreInterfaceEqual(a, b);

        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IComparisonMapReference, b as IComparisonMapReference);

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { PropertiesKey.FirstPoint, new PropertyMetadata<IComparisonMapReference, ComparisonMapReferenceKind>(PropertiesKey.FirstPoint, null, CheckedConstraints<ComparisonMapReferenceKind>.Empty, EnforcedConstraints<ComparisonMapReferenceKind>.Empty, false) },
                { PropertiesKey.SecondPoint, new PropertyMetadata<IComparisonMapReference, string>(PropertiesKey.SecondPoint, null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { PropertiesKey.ThirdPoint, new PropertyMetadata<IComparisonMapReference, IShape>(PropertiesKey.ThirdPoint, null, CheckedConstraints<IShape>.Empty, EnforcedConstraints<IShape>.Empty, false) },
                { PropertiesKey.FrustumFilterKind, new PropertyMetadata<IComparisonMapReference, Plane3?>(PropertiesKey.FrustumFilterKind, null, CheckedConstraints<Plane3?>.Empty, EnforcedConstraints<Plane3?>.Empty, false) },
                { PropertiesKey.Frustum, new PropertyMetadata<IComparisonMapReference, IDictionary<string, object>>(PropertiesKey.Frustum, null, CheckedConstraints<IDictionary<string, object>>.Empty, EnforcedConstraints<IDictionary<string, object>>.Empty, false) },
            };
        }

        /// <summary>
        /// Defines the key names for NotifyProperties.
        /// </summary>
        public static class PropertiesKey
        {
            /// <summary>
            /// Name of the FirstPoint property.
            /// </summary>
            public const string FirstPoint = "FirstPoint";

            /// <summary>
            /// Name of the SecondPoint property.
            /// </summary>
            public const string SecondPoint = "SecondPoint";

            /// <summary>
            /// Name of the ThirdPoint property.
            /// </summary>
            public const string ThirdPoint = "ThirdPoint";

            /// <summary>
            /// Name of the FrustumKind property.
            /// </summary>
            public const string FrustumFilterKind = "FrustumKind";

            /// <summary>
            /// Name of the Frustum property.
            /// </summary>
            public const string Frustum = "Frustum";

            /// <summary>
            /// Name of the IfcObjectInstanceId property.
            /// </summary>
            public const string IfcObjectInstanceId = "IfcObjectInstanceId";
        }
    }
}
