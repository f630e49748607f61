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
            result.Add("CRootPoint", new PropertyMetadata<ICogoCalculationParameter, IPoint3>("CRootPoint", null, CheckedConstraints<IPoint3>.Empty, EnforcedConstraints<IPoint3>.Empty, false));
            result.Add("Origin", new PropertyMetadata<ICogoCalculationParameter, IPoint3>("Origin", null, CheckedConstraints<IPoint3>.Empty, EnforcedConstraints<IPoint3>.Empty, false));
            result.Add("RefestPointDistance", new PropertyMetadata<ICogoCalculationParameter, double>("RefestPointDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("RefevtPointDistance", new PropertyMetadata<ICogoCalculationParameter, double>("RefevtPointDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("RefhzPointDistance", new PropertyMetadata<ICogoCalculationParameter, double>("RefhzPointDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("HeightDelta", new PropertyMetadata<ICogoCalculationParameter, double>("HeightDelta", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("EccentricityDistance", new PropertyMetadata<ICogoCalculationParameter, double>("EccentricityDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("EccentricityDelta", new PropertyMetadata<ICogoCalculationParameter, double>("EccentricityDelta", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("BoresightCorrectionAngle", new PropertyMetadata<ICogoCalculationParameter, double>("BoresightCorrectionAngle", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            result.Add("HzCorrectionAngle", new PropertyMetadata<ICogoCalculationParameter, double>("HzCorrectionAngle", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            return result;
        }
        
        static CogoCalculationParameterMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<ICogoCalculationParameter>()
                .Include(left => left.HeightCalculationKind)
                .Include(left => left.CRootPoint)
                .Include(left => left.Origin)
                .Include(left => left.RefestPointDistance)
                .Include(left => left.RefevtPointDistance)
                .Include(left => left.RefhzPointDistance)
                .Include(left => left.HeightDelta)
                .Include(left => left.EccentricityDistance)
                .Include(left => left.EccentricityDelta)
                .Include(left => left.BoresightCorrectionAngle)
                .Include(left => left.HzCorrectionAngle)
                .Compile();
        }
    }
}
