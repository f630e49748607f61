namespace Alrinor.Sprout.Dom
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Position meta data.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class PositionMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<IPosition> EqualsBuilder;

        static PositionMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = (new EqualsBuilder<IPosition>())
                .Include(e => e.Undulation)
                .Include(e => e.CRS).Compile();
        }

        /// <inheritdoc cref="Alrinor.Sprout.Model.IMetadata.Properties"/>
        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        /// <inheritdoc cref="Alrinor.Sprout.Model.IMetadata.DomType"/>
        public override Type DomType { get { return typeof(Position); } }

        /// <inheritdoc cref="Alrinor.Sprout.Model.IMetadata.InterfaceType"/>
        public override Type InterfaceType { get { return typeof(IPosition); } }

        /// <summary>
        /// Check if two coordinate are equal.
        /// </summary>
        /// <param name="a">First coordinate.</param>
        /// <param name="b">Second coordinate.</param>
        /// <returns>True is first coordinate is the same that the second one.</returns>
        public static bool AreEqual(IPosition a, IPosition b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }

            return Point3.AreEqual(a, b);
        }

        /// <summary>
        /// Check if two positions are equal.
        /// </summary>
        /// <param name="a">First position.</param>
        /// <param name="b">Second position.</param>
        /// <returns>True if both positions are equal.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IPosition, b as IPosition);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();

            properties.Add("X", new PropertyMetadata<IPosition, double>("X", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add("Y", new PropertyMetadata<IPosition, double>("Y", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add("Z", new PropertyMetadata<IPosition, double>("Z", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add("Dimension", new PropertyMetadata<IPosition, DimensionKind>("Dimension", null, CheckedConstraints<DimensionKind>.Empty, EnforcedConstraints<DimensionKind>.Empty, false));
            properties.Add("Undulation", new PropertyMetadata<IPosition, double>("Undulation", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add("Quality", new PropertyMetadata<IPosition, IQuality>("Quality", null, CheckedConstraints<IQuality>.Empty, EnforcedConstraints<IQuality>.Empty, false));
            properties.Add("CRS", new PropertyMetadata<IPosition, ICoordinateReferenceSystem>("CRS", null, new CheckedConstraints<ICoordinateReferenceSystem>(new NotNullConstraint()), EnforcedConstraints<ICoordinateReferenceSystem>.Empty, false));
            return properties;
        }
    }
}
