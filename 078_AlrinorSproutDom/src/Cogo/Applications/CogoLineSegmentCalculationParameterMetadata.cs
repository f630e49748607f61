using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>
    /// Implements metadata for <see cref="ICogoLineSegmentCalculationParameter"/>.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CogoLineSegmentCalculationParameterMetadata : MetadataObject
    {
        /// <summary>
        /// The metadata of the properties that belong to this type.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// The builder for checking if two objects of this type are equal.
        /// </summary>
        private static EqualsBuilder<ICogoLineSegmentCalculationParameter> EqualsBuilder = new EqualsBuilder<ICogoLineSegmentCalculationParameter>()
            .Include(p => p.LineSegmentConstructionKind)
            .Compile();

        static CogoLineSegmentCalculationParameterMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());
        }

        /// <summary>
        /// Gets the properties of this metadata object.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the Runtime type described by this metadata object.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(CogoLineSegmentCalculationParameter); }
        }

        /// <summary>
        /// Gets the interface type described by this metadata object.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(ICogoLineSegmentCalculationParameter); }
        }

        /// <summary>
        /// Returns <c>true</c> if the two given objects are equal. 
        /// The objects are compared by value, not by reference.
        /// </summary>
        /// <param name="a">The first object of type <see cref="ICogoLineSegmentCalculationParameter" />.</param>
        /// <param name="b">The second object of type <see cref="ICogoLineSegmentCalculationParameter" />.</param>
        /// <returns>True if equal.</returns>
        public static new bool AreEqual(ICogoLineSegmentCalculationParameter a, ICogoLineSegmentCalculationParameter b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }

            return CogoCurveCalculationParameterMetadata.AreEqual(a, b);
        }

        /// <summary>
        /// Returns <c>true</c> if the two given objects are equal. The objects are compared by value, not by reference.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns><see langword="true"/> if the two objects have the same content.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICogoLineSegmentCalculationParameter, b as ICogoLineSegmentCalculationParameter);
        }

        /// <summary>
        /// Creates the properties dictionary for this type.
        /// </summary>
        /// <returns>A dictionary of type <<see langword="string"/>, <see cref="IPropertyMetadata"/>>.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(CogoCurveCalculationParameter)))
            {
                { nameof(ICogoLineSegmentCalculationParameter.LineSegmentConstructionKind), new PropertyMetadata<ICogoLineSegmentCalculationParameter, CogoLineSegmentConstructionKind>(nameof(ICogoLineSegmentCalculationParameter.LineSegmentConstructionKind), measure: null, checkedConstraints: CheckedConstraints<CogoLineSegmentConstructionKind>.Empty, enforcedConstraints: EnforcedConstraints<CogoLineSegmentConstructionKind>.Empty) },
            };
        }
    }
}
