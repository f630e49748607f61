using System;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using System.Runtime.Serialization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [System.Serializable]
    [MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameterMetadata))]
    public class StakeoutRoadParameter : StakeoutParameter, IStakeoutRoadParameter, IEquatable<StakeoutRoadParameter>
    {
        [DataMember(Name = "rjm", IsRequired = false)]
        private System.String roadJobName;
        [DataMember(Name = "rem", IsRequired = false)]
        private System.String roadElementName;
        private static readonly Alrinor.Sprout.Utility.EqualsBuilder<Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter> EqualsBuilder;
        private static readonly Alrinor.Sprout.Utility.HashCodeBuilder<Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter> HashCodeBuilder;

        public StakeoutRoadParameter()
        {
        }

        public StakeoutRoadParameter(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter other)
        {
            {
                this.CloneFrom(other);
            }
        }

        public System.String RoadJobName
        {
            get
            {
                return this.roadJobName;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                }
                {
                    this.roadJobName = value;
                }
            }
        }

        public System.String RoadElementName
        {
            get
            {
                return this.roadElementName;
            }
            set
            {
                {
                    this.ThrowIfReadOnly();
                }
                {
                    this.roadElementName = value;
                }
            }
        }

        public bool Equals(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter other)
        {
            if (base.Equals((StakeoutParameter)other))
            {
                return StakeoutRoadParameter.EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }

        public override System.Boolean Equals(System.Object obj)
        {
            return this.Equals(obj as global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter);
        }

        public bool Equals(global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter other)
        {
            return global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameterMetadata.AreEqual(this, other);
        }

        public override System.Int32 GetHashCode()
        {
            return StakeoutRoadParameter.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public new global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter AsReadOnly()
        {
            {
                this.MakeReadOnly();
            }
            return this;
        }

        public new global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter AsConstant()
        {
            {
                this.MakeConstant();
            }
            return this;
        }

        static StakeoutRoadParameter()
        {
            {
                Alrinor.Sprout.Utility.HashCodeBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter> a = new Alrinor.Sprout.Utility.HashCodeBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter>();
                System.Linq.Expressions.ParameterExpression param1 = (System.Linq.Expressions.ParameterExpression)System.Linq.Expressions.Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter), "lambdaParameter");
                Alrinor.Sprout.Utility.HashCodeBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter> b = a.Include<System.String>(System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter, System.String>>((System.Linq.Expressions.Expression)System.Linq.Expressions.Expression.Property((System.Linq.Expressions.Expression)param1, typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter).GetProperty("RoadJobName")), 
param1));
                System.Linq.Expressions.ParameterExpression param2 = (System.Linq.Expressions.ParameterExpression)System.Linq.Expressions.Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter), "lambdaParameter");
                StakeoutRoadParameter.HashCodeBuilder = b.Include<System.String>(System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter, System.String>>((System.Linq.Expressions.Expression)System.Linq.Expressions.Expression.Property((System.Linq.Expressions.Expression)param2, typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter).GetProperty("RoadElementName")), 
param2)).Compile();
            }
            {
                Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter> c = new Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter>();
                System.Linq.Expressions.ParameterExpression param3 = (System.Linq.Expressions.ParameterExpression)System.Linq.Expressions.Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter), "lambdaParameter");
                Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter> d = c.Include<System.String>(System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter, System.String>>((System.Linq.Expressions.Expression)System.Linq.Expressions.Expression.Property((System.Linq.Expressions.Expression)param3, typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter).GetProperty("RoadJobName")), 
param3));
                System.Linq.Expressions.ParameterExpression param4 = (System.Linq.Expressions.ParameterExpression)System.Linq.Expressions.Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter), "lambdaParameter");
                StakeoutRoadParameter.EqualsBuilder = d.Include<System.String>(System.Linq.Expressions.Expression.Lambda<System.Func<global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter, System.String>>((System.Linq.Expressions.Expression)System.Linq.Expressions.Expression.Property((System.Linq.Expressions.Expression)param4, typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter).GetProperty("RoadElementName")), 
param4)).Compile();
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [System.Serializable]
    public sealed class StakeoutRoadParameterMetadata : MetadataObject
    {
        private static System.Lazy<System.Collections.Generic.IDictionary<System.String, IPropertyMetadata>> properties;
        private static readonly Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter> EqualsBuilder;

        static StakeoutRoadParameterMetadata()
        {
            properties = new System.Lazy<System.Collections.Generic.IDictionary<System.String, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter>().Include(a => a.RoadJobName).Include(a => a.RoadElementName).Compile();
        }
        public override System.Collections.Generic.IDictionary<System.String, IPropertyMetadata> Properties
        {
            get
            {
                return StakeoutRoadParameterMetadata.properties.Value;
            }
        }

        public override System.Type DomType
        {
            get
            {
                return typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameter);
            }
        }

        public override System.Type InterfaceType
        {
            get
            {
                return typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter);
            }
        }

        public static bool AreEqual(global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter a, global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter b)
        {
            if (StakeoutRoadParameterMetadata.EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutParameterMetadata.AreEqual(a, b);
            }
            return false;
        }

        public override System.Boolean AreInterfaceEqual(System.Object a, System.Object b)
        {
            return global::Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutRoadParameterMetadata.AreEqual(a as global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter, b as global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter);
        }

        private static System.Collections.Generic.Dictionary<System.String, IPropertyMetadata> CreateProperties()
        {
            return new System.Collections.Generic.Dictionary<System.String, IPropertyMetadata>(Alrinor.Sprout.Model.TypeMetadataProvider.Instance.GetMergedProperties(new System.Type[] {
                typeof(global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutParameter)})) {
                { 
                    "RoadJobName", new Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter, string>("RoadJobName", default(Alrinor.Sprout.Model.Measures.MeasureBase), Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) },
                { 
                    "RoadElementName", new Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter, string>("RoadElementName", default(Alrinor.Sprout.Model.Measures.MeasureBase), Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false) }};
        }

        public StakeoutRoadParameterMetadata()
        {
        }
    }
}
