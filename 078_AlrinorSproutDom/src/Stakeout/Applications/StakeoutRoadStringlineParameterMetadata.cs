using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [System.Serializable]
    public sealed class StakeoutRoadStringlineParameterMetadata : MetadataObject
    {
        private static System.Lazy<System.Collections.Generic.IDictionary<System.String, IPropertyMetadata>> properties;
        private static readonly Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter> EqualsBuilder;
        public override System.Collections.Generic.IDictionary<System.String, IPropertyMetadata> Properties
        {
            get
            {
                return StakeoutRoadStringlineParameterMetadata.properties.Value;
            }
        }

        public override System.Type DomType
        {
            get
            {
                return typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadStringlineParameter);
            }
        }

        public override System.Type InterfaceType
        {
            get
            {
                return typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter);
            }
        }

        public static bool AreEqual(global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter a, global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter b)
        {
            if (StakeoutRoadStringlineParameterMetadata.EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameterMetadata.AreEqual(a, b);
            }
            return false;
        }

        public override System.Boolean AreInterfaceEqual(System.Object a, System.Object b)
        {
            return global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadStringlineParameterMetadata.AreEqual(a as global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter, b as global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter);
        }

        private static System.Collections.Generic.Dictionary<System.String, IPropertyMetadata> CreateProperties()
        {
            return new System.Collections.Generic.Dictionary<System.String, IPropertyMetadata>(Alrinor.Sprout.Model.TypeMetadataProvider.Instance.GetMergedProperties(new System.Type[] {
                typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter)})) {
                { 
                    "StringlineName", new Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter, string>("StringlineName", default(Alrinor.Sprout.Model.Measures.MeasureBase), Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) }};
        }

        public StakeoutRoadStringlineParameterMetadata()
        {
        }

        static StakeoutRoadStringlineParameterMetadata()
        {
            StakeoutRoadStringlineParameterMetadata.properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            {
                Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter> a = new Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter>();
                System.Linq.Expressions.ParameterExpression param1 = (System.Linq.Expressions.ParameterExpression)System.Linq.Expressions.Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter), "lambdaParameter");
                StakeoutRoadStringlineParameterMetadata.EqualsBuilder = a.Include<System.String>(System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter, System.String>>((System.Linq.Expressions.Expression)System.Linq.Expressions.Expression.Property((System.Linq.Expressions.Expression)param1, typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter).GetMethod("get_StringlineName", new Type [] {
    })), 
param1)).Compile();
            }
        }
    }
}
