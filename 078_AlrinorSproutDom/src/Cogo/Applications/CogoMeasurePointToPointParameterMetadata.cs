using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>Provides metadata information for the domain object CogoMeasurePointToPointParameter.</summary>
    /// <remarks>
    /// <para><strong>It is not intended to be instantiated directly.</strong> The runtime objects (DomObject,
    /// ValueObject and TypeMetadata, etc) responsible for the actual functionality will be built automatically by
    /// the TransientObjectManager based on the registration of the metadata object.</para>
    /// <para>The design is that classes decorated with [MetadataTypeAttribute] are akin to normal/regular classes
    /// except the code generator generates DomObject and ValueObject infrastructure based on the definition of the
    /// type.</para>
    /// </remarks>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CogoMeasurePointToPointParameterMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
        private static Alrinor.Sprout.Utility.EqualsBuilder<ICogoMeasurePointToPointParameter> EqualsBuilder;
        static CogoMeasurePointToPointParameterMetadata()
        {
            var parameter0 = Expression.Parameter(typeof(ICogoMeasurePointToPointParameter), "x");
            var builder0 = new Alrinor.Sprout.Utility.EqualsBuilder<ICogoMeasurePointToPointParameter>();
            EqualsBuilder = builder0.Include((Expression<Func<ICogoMeasurePointToPointParameter, Alrinor.Sprout.Geometry.Contracts.IPoint3>>)
            Expression.Lambda(Expression.Property(parameter0, typeof(ICogoMeasurePointToPointParameter).GetMethod("get_Point1", new Type[] {})), new ParameterExpression[] { parameter0 })).Include((Expression<Func<ICogoMeasurePointToPointParameter, Alrinor.Sprout.Geometry.Contracts.IPoint3>>)
            Expression.Lambda(Expression.Property(parameter0, typeof(ICogoMeasurePointToPointParameter).GetMethod("get_Point2", new Type[] {})), new ParameterExpression[] { parameter0 })).Compile();
            properties = new Lazy<IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(CogoMeasurePointToPointParameter); }
        }

        public override Type InterfaceType
        {
            get { return typeof(ICogoMeasurePointToPointParameter); }
        }

        public static bool AreEqual(ICogoMeasurePointToPointParameter a, ICogoMeasurePointToPointParameter b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return CogoParameterMetadata.AreEqual(a, (ICogoParameter)b);
            }
            return false;
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICogoMeasurePointToPointParameter, b as ICogoMeasurePointToPointParameter);
        }

        private static Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>
            CreateProperties() => new Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>(
                TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(ICogoParameter) })) { { @"Point1", new Alrinor.Sprout.Model.PropertyMetadata<ICogoMeasurePointToPointParameter, Alrinor.Sprout.Geometry.Contracts.IPoint3>(@"Point1", (Alrinor.Sprout.Model.Measures.MeasureBase)(null), Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Geometry.Contracts.IPoint3>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Geometry.Contracts.IPoint3>.Empty, false) }, { @"Point2", new Alrinor.Sprout.Model.PropertyMetadata<ICogoMeasurePointToPointParameter, Alrinor.Sprout.Geometry.Contracts.IPoint3>(@"Point2", (Alrinor.Sprout.Model.Measures.MeasureBase)(null), Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Geometry.Contracts.IPoint3>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Geometry.Contracts.IPoint3>.Empty, false) }}
                ;
    }
}
