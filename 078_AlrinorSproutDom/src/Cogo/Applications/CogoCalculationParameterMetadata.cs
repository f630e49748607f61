namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Utility;
    
    
    /// <summary>
    /// Defines the type metadata of cogo calculation parameters.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class CogoCalculationParameterMetadata : MetadataObject
    {
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        
        private static EqualsBuilder<ICogoCalculationParameter> EqualsBuilder;
        
        /// <inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }
        
        /// <inheritdoc/>
        public override Type DomType
        {
            get
            {
                return typeof(CogoCalculationParameter);
            }
        }
        
        /// <inheritdoc/>
        public override Type InterfaceType
        {
            get
            {
                return typeof(ICogoCalculationParameter);
            }
        }
        
        /// <summary>
        /// Indicates whether or not both given instances are equal.
        /// </summary>
        /// <param name="a">The first cogo calculation parameter.</param>
        /// <param name="b">The second cogo calculation parameter.</param>
        /// <returns>In case both instances are equal, otherwise <c>False</c>.</returns>
        public static bool AreEqual(ICogoCalculationParameter a, ICogoCalculationParameter b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return CogoParameterMetadata.AreEqual((ICogoParameter)a, (ICogoParameter)b);
            }
            else
            {
                return false;
            }
        }
        
        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual((a as ICogoCalculationParameter), (b as ICogoCalculationParameter));
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            Dictionary<string, IPropertyMetadata> result;
            result = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(CogoParameter)));
            result.Add("HeightCalculationKind", new PropertyMetadata<ICogoCalculationParameter, CogoHeightCalculationKind>("HeightCalculationKind", null, CheckedConstraints<CogoHeightCalculationKind>.Empty, EnforcedConstraints<CogoHeightCalculationKind>.Empty, false));
            result.Add("HeightPoint1", new PropertyMetadata<ICogoCalculationParameter, IPoint3>("HeightPoint1", null, CheckedConstraints<IPoint3>.Empty, EnforcedConstraints<IPoint3>.Empty, false));
            result.Add("HeightPoint2", new PropertyMetadata<ICogoCalculationParameter, IPoint3>("HeightPoint2", null, CheckedConstraints<IPoint3>.Empty, EnforcedConstraints<IPoint3>.Empty, false));
            result.Add("HeightDifference1", new PropertyMetadata<ICogoCalculationParameter, double>("HeightDifference1", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("HeightDifference2", new PropertyMetadata<ICogoCalculationParameter, double>("HeightDifference2", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("HeightOffset1", new PropertyMetadata<ICogoCalculationParameter, double>("HeightOffset1", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("HeightOffset2", new PropertyMetadata<ICogoCalculationParameter, double>("HeightOffset2", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("SlopeDistance1", new PropertyMetadata<ICogoCalculationParameter, double>("SlopeDistance1", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("SlopeDistance2", new PropertyMetadata<ICogoCalculationParameter, double>("SlopeDistance2", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("ElevationAngle1", new PropertyMetadata<ICogoCalculationParameter, double>("ElevationAngle1", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("ElevationAngle2", new PropertyMetadata<ICogoCalculationParameter, double>("ElevationAngle2", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            return result;
        }
        
        static CogoCalculationParameterMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<ICogoCalculationParameter>()
                .Include(left => left.HeightCalculationKind)
                .Include(left => left.HeightPoint1)
                .Include(left => left.HeightPoint2)
                .Include(left => left.HeightDifference1)
                .Include(left => left.HeightDifference2)
                .Include(left => left.HeightOffset1)
                .Include(left => left.HeightOffset2)
                .Include(left => left.SlopeDistance1)
                .Include(left => left.SlopeDistance2)
                .Include(left => left.ElevationAngle1)
                .Include(left => left.ElevationAngle2)
                .Compile();
        }
    }
}
