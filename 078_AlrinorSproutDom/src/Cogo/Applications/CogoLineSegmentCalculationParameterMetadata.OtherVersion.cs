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
    public sealed class CogoLineSegmentCalculationParameterMetadata : MetadataObject
    {


        private static EqualsBuilder<ICogoLineSegmentCalculationParameter> EqualsBuilder;


        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;


        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(ICogoCurveCalculationParameter) }))
            {                 {  "lineSegmentConstructionKind", new PropertyMetadata<ICogoLineSegmentCalculationParameter, CogoLineSegmentConstructionKind?>(Remember.String(27690), null, CheckedConstraints<CogoLineSegmentConstructionKind?>.Empty, EnforcedConstraints<CogoLineSegmentConstructionKind?>.Empty, false) }                    };
        }


        static CogoLineSegmentCalculationParameterMetadata()
        {
            var equalsBuilder = new EqualsBuilder<ICogoLineSegmentCalculationParameter>();
            var param = Expression.Parameter(typeof(ICogoLineSegmentCalculationParameter), "o");
            EqualsBuilder = equalsBuilder
                .Include(Expression.Lambda<Func<ICogoLineSegmentCalculationParameter, CogoLineSegmentConstructionKind?>>(Expression.Property(param, typeof(ICogoLineSegmentCalculationParameter).GetMethod("get_LineSegmentConstructionKind")), param))
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }


        public static bool AreEqual(ICogoLineSegmentCalculationParameter a, ICogoLineSegmentCalculationParameter b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return CogoCurveCalculationParameterMetadata.AreEqual(a, b);
            }
            return false;
        }


        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICogoLineSegmentCalculationParameter, b as ICogoLineSegmentCalculationParameter);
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
                return typeof(CogoLineSegmentCalculationParameter);
            }
        }


        public override Type InterfaceType
        {
            get
            {
                return typeof(ICogoLineSegmentCalculationParameter);
            }
        }
    }
}
