using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    [Serializable]
    [MetadataType(typeof(CogoLineSegmentCalculationParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    sealed public class CogoLineSegmentCalculationParameter : CogoCurveCalculationParameter, ICogoLineSegmentCalculationParameter, IEquatable<ICogoParameter>, IEquatable<ICogoCalculationParameter>, IEquatable<ICogoCurveCalculationParameter>, IEquatable<ICogoLineSegmentCalculationParameter>, IEquatable<CogoLineSegmentCalculationParameter>
    {


        private static EqualsBuilder<CogoLineSegmentCalculationParameter> EqualsBuilder;


        private static HashCodeBuilder<CogoLineSegmentCalculationParameter> HashCodeBuilder;


        static CogoLineSegmentCalculationParameter()
        {
            var equalsBuilder = new EqualsBuilder<CogoLineSegmentCalculationParameter>();
            var param1 = Expression.Parameter(typeof(CogoLineSegmentCalculationParameter), "o");
            EqualsBuilder = equalsBuilder
                .Include(Expression.Lambda<Func<CogoLineSegmentCalculationParameter, CogoLineSegmentConstructionKind>>(Expression.Property(param1, typeof(CogoLineSegmentCalculationParameter).GetMethod("get_LineSegmentConstructionKind")), param1))
                .Compile();
            var hashCodeBuilder = new HashCodeBuilder<CogoLineSegmentCalculationParameter>();
            var param2 = Expression.Parameter(typeof(CogoLineSegmentCalculationParameter), "o");
            HashCodeBuilder = hashCodeBuilder
                .Include(Expression.Lambda<Func<CogoLineSegmentCalculationParameter, CogoLineSegmentConstructionKind>>(Expression.Property(param2, typeof(CogoLineSegmentCalculationParameter).GetMethod("get_LineSegmentConstructionKind")), param2))
                .Compile();
        }


        public CogoLineSegmentCalculationParameter()
        {
        }


        public CogoLineSegmentCalculationParameter(CogoLineSegmentCalculationParameter other)
        {
            base.CloneFrom(other);
        }


        /// <summary> Gets or sets the LineSegmentConstructionKind</summary>
        public CogoLineSegmentConstructionKind LineSegmentConstructionKind
        {
            get
            {
                return this.lineSegmentConstructionKind;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.lineSegmentConstructionKind = value;
            }
        }


        [DataMember(Name = "lsdk")]
        private CogoLineSegmentConstructionKind lineSegmentConstructionKind;


        public bool Equals(CogoLineSegmentCalculationParameter other)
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
            return this.Equals(obj as CogoLineSegmentCalculationParameter);
        }


        /// <summary>Specifies whether this object is equal to the specified other object. See Object.Equals for more information about the parameters.</summary>
        public bool Equals(ICogoLineSegmentCalculationParameter other)
        {
            return CogoLineSegmentCalculationParameterMetadata.AreEqual(this, other);
        }


        /// <summary>See Object.GetHashCode for information about the perfomance of this method</summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }


        /// <summary> See <see cref="DomainObject.AsReadOnly"/> for details.</summary>
        public CogoLineSegmentCalculationParameter AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }


        /// <summary> See <see cref="DomainObject.AsConstant"/> for details.</summary>
        public CogoLineSegmentCalculationParameter AsConstant()
        {
            this.MakeConstant();
            return this;
        }


        /// <summary> Returns a writable clone of this object. See <see cref="DomainObject.CreateWritableClone"/>  for details. </summary>
        public CogoLineSegmentCalculationParameter CreateWritableClone()
        {
            return new CogoLineSegmentCalculationParameter(this);
        }
    }
}
