using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    /// <summary>
    /// Specifies metadata for the TPSSetsOfAnglesParameter domain object.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSSetsOfAnglesParameterMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
          get { return properties.Value; }
        }

        /// <summary>
        /// Gets the domain object type.
        /// </summary>
        /// <value>The dom type.</value>
        public override Type DomType
        {
            get
            {
                return typeof(TPSSetsOfAnglesParameter);
            }
        }

        /// <summary>
        /// Gets the interface type.
        /// </summary>
        /// <value>The interface type.</value>
        public override Type InterfaceType
        {
            get
            {
                return typeof(ITPSSetsOfAnglesParameter);
            }
        }

        /// <summary>The equals builder to indicate equality.</summary>
        private static EqualsBuilder<ITPSSetsOfAnglesParameter> EqualsBuilder = new EqualsBuilder<ITPSSetsOfAnglesParameter>()
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.Method)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.UseHorizontalAngleResidual)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.HorizontalAngleResidual)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.UseVerticalAngleResidual)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.VerticalAngleResidual)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.UseSlopeDistanceResidual)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.SlopeDistanceResidual)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.UseHorizontalAngleFaceDifference)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.HorizontalAngleFaceDifference)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.UseVerticalAngleFaceDifference)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.VerticalAngleFaceDifference)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.UseSlopeDistanceFaceDifference)
                .Include(member: (ITPSSetsOfAnglesParameter instance) => instance.SlopeDistanceFaceDifference)
                .Compile();

        /// <summary>Returns a value that indicates whether two objects are equal.</summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        public static bool AreEqual(ITPSSetsOfAnglesParameter a, ITPSSetsOfAnglesParameter b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>Returns a value that indicates whether two objects are equal.</summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSSetsOfAnglesParameter, b as ITPSSetsOfAnglesParameter);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>()
            {
                {
                    "Method",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, TPSSetsOfAnglesMethod>(
                        name: "Method",
                        measure: null,
                        checkedConstraints: CheckedConstraints<TPSSetsOfAnglesMethod>.Empty,
                        enforcedConstraints: EnforcedConstraints<TPSSetsOfAnglesMethod>.Empty
                        )
                },
                {
                    "UseHorizontalAngleResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseHorizontalAngleResidual",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty
                        )
                },
                {
                    "HorizontalAngleResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "HorizontalAngleResidual",
                        measure: new Angle(canBeNegative: true),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty
                        )
                },
                {
                    "UseVerticalAngleResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseVerticalAngleResidual",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty
                        )
                },
                {
                    "VerticalAngleResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "VerticalAngleResidual",
                        measure: new Angle(canBeNegative: true),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty
                        )
                },
                {
                    "UseSlopeDistanceResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseSlopeDistanceResidual",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty
                        )
                },
                {
                    "SlopeDistanceResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "SlopeDistanceResidual",
                        measure: new Distance(),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty
                        )
                },
                {
                    "UseHorizontalAngleFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseHorizontalAngleFaceDifference",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty
                        )
                },
                {
                    "HorizontalAngleFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "HorizontalAngleFaceDifference",
                        measure: new Angle(canBeNegative: true),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty
                        )
                },
                {
                    "UseVerticalAngleFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseVerticalAngleFaceDifference",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty
                        )
                },
                {
                    "VerticalAngleFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "VerticalAngleFaceDifference",
                        measure: new Angle(canBeNegative: true),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty
                        )
                },
                {
                    "UseSlopeDistanceFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseSlopeDistanceFaceDifference",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty
                        )
                },
                {
                    "SlopeDistanceFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "SlopeDistanceFaceDifference",
                        measure: new Distance(),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty
                        )
                }
            };
        }
    }
}
