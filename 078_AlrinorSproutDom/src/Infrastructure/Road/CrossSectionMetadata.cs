using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// This class holds the type and property metadata for <see cref="ICrossSection" />.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class CrossSectionMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<ICrossSection> EqualsBuilder;

        static CrossSectionMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<ICrossSection>()
                .Include(rtm => rtm.Name)
                .Include(rtm => rtm.Description)
                .Include(rtm => rtm.DateTime)
                .Include(rtm => rtm.DistanceAlong)
                .Include(rtm => rtm.LocatedAlong)
                .Include(rtm => rtm.PointAlong)
                .Include(rtm => rtm.Components)
                .Include(rtm => rtm.StringlineContinuity)
                .Compile();
        }

        /// <summary>
        /// Gets the measure constraints and names.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <inheritdoc /> 
        public override Type DomType => typeof(CrossSection);

        /// <inheritdoc /> 
        public override Type InterfaceType => typeof(ICrossSection);

        /// <summary>
        /// Implements equality operator.
        /// </summary>
        /// <param name="a">One instance to compare.</param>
        /// <param name="b">The other instance to compare.</param>
        /// <returns>True if they are equal, otherwise false.</returns>
        public static bool AreEqual(ICrossSection a, ICrossSection b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc /> 
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICrossSection, b as ICrossSection);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { nameof(ICrossSection.Name), new PropertyMetadata<ICrossSection, string>(nameof(ICrossSection.Name), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { nameof(ICrossSection.Description), new PropertyMetadata<ICrossSection, string>(nameof(ICrossSection.Description), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { nameof(ICrossSection.DateTime), new PropertyMetadata<ICrossSection, System.DateTime>(nameof(ICrossSection.DateTime), new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) },
                { nameof(ICrossSection.DistanceAlong), new PropertyMetadata<ICrossSection, double>(nameof(ICrossSection.DistanceAlong), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { nameof(ICrossSection.LocatedAlong), new PropertyMetadata<ICrossSection, IAlignment>(nameof(ICrossSection.LocatedAlong), null, CheckedConstraints<IAlignment>.Empty, EnforcedConstraints<IAlignment>.Empty, false) },
                { nameof(ICrossSection.PointAlong), new PropertyMetadata<ICrossSection, Vector3D>(nameof(ICrossSection.PointAlong), null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false) },
                { nameof(ICrossSection.Components), new PropertyMetadata<ICrossSection, List<ICrossSectionComponent>>(nameof(ICrossSection.Components), null, CheckedConstraints<List<ICrossSectionComponent>>.Empty, EnforcedConstraints<List<ICrossSectionComponent>>.Empty, false) },
                { nameof(ICrossSection.StringlineContinuity), new PropertyMetadata<ICrossSection, bool>(nameof(ICrossSection.StringlineContinuity), null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
            };
        }
    }
}
