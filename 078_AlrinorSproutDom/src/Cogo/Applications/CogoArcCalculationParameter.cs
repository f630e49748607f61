using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    [Serializable]
    [MetadataType(typeof(CogoArcCalculationParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    sealed public partial class CogoArcCalculationParameter : CogoCurveCalculationParameter, ICogoArcCalculationParameter, IEquatable<ICogoParameter>, IEquatable<ICogoCalculationParameter>, IEquatable<ICogoCurveCalculationParameter>, IEquatable<ICogoArcCalculationParameter>, IEquatable<CogoArcCalculationParameter>
    {


        private static EqualsBuilder<CogoArcCalculationParameter> EqualsBuilder;


        private static HashCodeBuilder<CogoArcCalculationParameter> HashCodeBuilder;


        static CogoArcCalculationParameter()
        {
            var equalsBuilder = new EqualsBuilder<CogoArcCalculationParameter>();
            var param1 = Expression.Parameter(typeof(CogoArcCalculationParameter), "o");
            EqualsBuilder = equalsBuilder
                .Include(Expression.Lambda<Func<CogoArcCalculationParameter, CogoArcConstructionKind>>(Expression.Property(param1, typeof(CogoArcCalculationParameter).GetMethod("get_ArcConstructionKind")), param1))
                .Compile();
            var hashCodeBuilder = new HashCodeBuilder<CogoArcCalculationParameter>();
            var param2 = Expression.Parameter(typeof(CogoArcCalculationParameter), "o");
            HashCodeBuilder = hashCodeBuilder
                .Include(Expression.Lambda<Func<CogoArcCalculationParameter, CogoArcConstructionKind>>(Expression.Property(param2, typeof(CogoArcCalculationParameter).GetMethod("get_ArcConstructionKind")), param2))
                .Compile();
        }


        public CogoArcCalculationParameter()
        {
        }


        /// <summary> Gets or sets the ArcConstructionKind</summary>
        public CogoArcConstructionKind ArcConstructionKind
        {
            get
            {
                return this.arcConstructionKind;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.arcConstructionKind = value;
            }
        }


        [DataMember(Name = "ladk")]
        private CogoArcConstructionKind arcConstructionKind;


        public bool Equals(CogoArcCalculationParameter other)
        {
            if (base.Equals((CogoCurveCalculationParameter)other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }


        /// <summary> Specifies whether this object is equal to the specified other object. See <see cref="Object.Equals(Object)"/> for more information about the parameters.</summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as CogoArcCalculationParameter);
        }


        /// <summary>Specifies whether this object is equal to the specified other object. See Object.Equals for more information about the parameters.</summary>
        public bool Equals(ICogoArcCalculationParameter other)
        {
            return CogoArcCalculationParameterMetadata.AreEqual(this, other);
        }


        /// <summary>See Object.GetHashCode for information about the perfomance of this method</summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }


        /// <summary> See <see cref="DomainObject.AsReadOnly"/> for details.</summary>
        public CogoArcCalculationParameter AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }


        /// <summary> See <see cref="DomainObject.AsConstant"/> for details.</summary>
        public CogoArcCalculationParameter AsConstant()
        {
            this.MakeConstant();
            return this;
        }


        public CogoArcCalculationParameter(CogoArcCalculationParameter other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary> Returns a writable clone of this object. See <see cref="DomainObject.CreateWritableClone"/>  for details. </summary>
        public CogoArcCalculationParameter CreateWritableClone()
        {
            return new CogoArcCalculationParameter(this);
        }
    }
}
