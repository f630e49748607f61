using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CogoArcCalculationParameterMetadata : MetadataObject
    {


        private static EqualsBuilder<ICogoArcCalculationParameter> EqualsBuilder;


        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;


        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(ICogoCurveCalculationParameter) }))
            {                 { Remember.String(27224), new PropertyMetadata<ICogoArcCalculationParameter, CogoArcConstructionKind>(Remember.String(27224), (MeasureBase)null, CheckedConstraints<CogoArcConstructionKind>.Empty, EnforcedConstraints<CogoArcConstructionKind>.Empty, false) }                     };
        }


        static CogoArcCalculationParameterMetadata()
        {
            var equalsBuilder = new EqualsBuilder<ICogoArcCalculationParameter>();
            var param = Expression.Parameter(typeof(ICogoArcCalculationParameter), "o");
            EqualsBuilder = equalsBuilder
                .Include(Expression.Lambda<Func<ICogoArcCalculationParameter, CogoArcConstructionKind>>(Expression.Property(param, typeof(ICogoArcCalculationParameter).GetMethod("get_ArcConstructionKind")), param))
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }


        public static bool AreEqual(ICogoArcCalculationParameter a, ICogoArcCalculationParameter b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return CogoCurveCalculationParameterMetadata.AreEqual(a, b);
            }
            return false;
        }


        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICogoArcCalculationParameter, b as ICogoArcCalculationParameter);
        }


        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }


        public override Type DomType
        {
            get
            {
                return typeof(CogoArcCalculationParameter);
            }
        }


        public override Type InterfaceType
        {
            get
            {
                return typeof(ICogoArcCalculationParameter);
            }
        }
    }
}
