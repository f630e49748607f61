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
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.Method)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.UseHorizontalAngleResidual)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.HorizontalAngleResidual)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.UseVerticalAngleResidual)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.VerticalAngleResidual)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.UseSlopeDistanceResidual)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.SlopeDistanceResidual)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.UseHorizontalAngleFaceDifference)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.HorizontalAngleFaceDifference)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.UseVerticalAngleFaceDifference)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.VerticalAngleFaceDifference)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.UseSlopeDistanceFaceDifference)
                .Include(expression: (ITPSSetsOfAnglesParameter instance) => instance.SlopeDistanceFaceDifference)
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
                        enforcedConstraints: EnforcedConstraints<TPSSetsOfAnglesMethod>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "UseHorizontalAngleResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseHorizontalAngleResidual",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "HorizontalAngleResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "HorizontalAngleResidual",
                        measure: new Angle(canBeNegative: true),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "UseVerticalAngleResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseVerticalAngleResidual",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "VerticalAngleResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "VerticalAngleResidual",
                        measure: new Angle(canBeNegative: true),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "UseSlopeDistanceResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseSlopeDistanceResidual",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "SlopeDistanceResidual",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "SlopeDistanceResidual",
                        measure: new Distance(),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "UseHorizontalAngleFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseHorizontalAngleFaceDifference",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "HorizontalAngleFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "HorizontalAngleFaceDifference",
                        measure: new Angle(canBeNegative: true),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "UseVerticalAngleFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseVerticalAngleFaceDifference",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "VerticalAngleFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "VerticalAngleFaceDifference",
                        measure: new Angle(canBeNegative: true),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "UseSlopeDistanceFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, bool>(
                        name: "UseSlopeDistanceFaceDifference",
                        measure: null,
                        checkedConstraints: CheckedConstraints<bool>.Empty,
                        enforcedConstraints: EnforcedConstraints<bool>.Empty,
                        useNativePropertyBinding: false)
                },
                {
                    "SlopeDistanceFaceDifference",
                    new PropertyMetadata<ITPSSetsOfAnglesParameter, double>(
                        name: "SlopeDistanceFaceDifference",
                        measure: new Distance(),
                        checkedConstraints: CheckedConstraints<double>.Empty,
                        enforcedConstraints: EnforcedConstraints<double>.Empty,
                        useNativePropertyBinding: false)
                }
            };
        }
    }
}
