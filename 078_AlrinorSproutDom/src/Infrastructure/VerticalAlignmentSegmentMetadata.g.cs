using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    /// <summary>
    /// Defines the metadata of <see cref="VerticalAlignmentSegment"/>.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class VerticalAlignmentSegmentMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IVerticalAlignmentSegment> EqualsBuilder;

        static VerticalAlignmentSegmentMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IVerticalAlignmentSegment>().Include(a => a.TangentialContinuity).Include(a => a.Geometry).Compile();
        }

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <inheritdoc />
        public override Type DomType => typeof(VerticalAlignmentSegment);

        /// <inheritdoc />
        public override Type InterfaceType => typeof(IVerticalAlignmentSegment);

        /// <summary>
        /// Compares two <see cref="IVerticalAlignmentSegment" /> to check for deep equality.
        /// </summary>
        public static bool AreEqual(IVerticalAlignmentSegment a, IVerticalAlignmentSegment b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IVerticalAlignmentSegment, b as IVerticalAlignmentSegment);
        }

        static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { nameof(IVerticalAlignmentSegment.TangentialContinuity), new PropertyMetadata<IVerticalAlignmentSegment, bool>(nameof(IVerticalAlignmentSegment.TangentialContinuity), (MeasureBase)null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { nameof(IVerticalAlignmentSegment.Geometry), new PropertyMetadata<IVerticalAlignmentSegment, IVerticalCurveSegment>(nameof(IVerticalAlignmentSegment.Geometry), (MeasureBase)null, CheckedConstraints<IVerticalCurveSegment>.Empty, EnforcedConstraints<IVerticalCurveSegment>.Empty, false) }
            };
        }
    }
}
