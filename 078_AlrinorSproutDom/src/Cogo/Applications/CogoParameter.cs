using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    [Serializable]
    [MetadataType(typeof(CogoParameterMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class CogoParameter : DomainObject, ICogoParameter, IMetadataProvider, IEquatable<ICogoParameter>, IEquatable<CogoParameter>
    {
        private static Alrinor.Sprout.Utility.EqualsBuilder<CogoParameter> EqualsBuilder;
        private static Alrinor.Sprout.Utility.HashCodeBuilder<CogoParameter> HashCodeBuilder;
        
        /// <summary>Initializes a new instance of the CogoParameter class.</summary>
        protected CogoParameter()
        {
            this.distanceKind = CogoDistanceKind.Grid;
        }

        [DataMember(Name = @"dk")]
        private CogoDistanceKind distanceKind;
        public CogoDistanceKind DistanceKind
        {
            get
            {
                return this.distanceKind;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.distanceKind = value;
            }
        }

        [DataMember(Name = @"uac")]
        private bool useArbitraryCoordinateSystem;
        public bool UseArbitraryCoordinateSystem
        {
            get
            {
                return this.useArbitraryCoordinateSystem;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.useArbitraryCoordinateSystem = value;
            }
        }

        public bool Equals(CogoParameter other)
        {
            if (other != null && other.GetType() == this.GetType())
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as CogoParameter);
        }

        public bool Equals(ICogoParameter other)
        {
            return CogoParameterMetadata.AreEqual((ICogoParameter)this, (ICogoParameter)other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        
        static CogoParameter()
        {
            var parameter0 = Expression.Parameter(typeof(CogoParameter), "x");
            var builder0 = new Alrinor.Sprout.Utility.EqualsBuilder<CogoParameter>();
            EqualsBuilder = builder0.Include((Expression<Func<CogoParameter, CogoDistanceKind>>)
            Expression.Lambda(Expression.Property(parameter0, typeof(CogoParameter).GetMethod("get_DistanceKind", new Type[] {})), new ParameterExpression[] { parameter0 })).Include((Expression<Func<CogoParameter, bool>>)
            Expression.Lambda(Expression.Property(parameter0, typeof(CogoParameter).GetMethod("get_UseArbitraryCoordinateSystem", new Type[] {})), new ParameterExpression[] { parameter0 })).Compile();
            var builder1 = new Alrinor.Sprout.Utility.HashCodeBuilder<CogoParameter>();
            HashCodeBuilder = builder1.Include((Expression<Func<CogoParameter, CogoDistanceKind>>)
            Expression.Lambda(Expression.Property(parameter0, typeof(CogoParameter).GetMethod("get_DistanceKind", new Type[] {})), new ParameterExpression[] { parameter0 })).Include((Expression<Func<CogoParameter, bool>>)
            Expression.Lambda(Expression.Property(parameter0, typeof(CogoParameter).GetMethod("get_UseArbitraryCoordinateSystem", new Type[] {})), new ParameterExpression[] { parameter0 })).Compile();
        }
    }
}
