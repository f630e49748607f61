using System;
using System.Collections.Concurrent;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    [Serializable]
    [MetadataType(typeof(CogoCurveCalculationResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CogoCurveCalculationResult : CogoPointResult, ICogoCurveCalculationResult
    {
        private static readonly EqualsBuilder<CogoCurveCalculationResult> EqualsBuilder;
        private static readonly HashCodeBuilder<CogoCurveCalculationResult> HashCodeBuilder;
        [DataMember(Name = "da")]
        private double distanceAlong;
        [DataMember(Name = "o")]
        private double offset;

        static CogoCurveCalculationResult()
        {
            EqualsBuilder = new EqualsBuilder<CogoCurveCalculationResult>()
                                                        .Include((CogoCurveCalculationResult 
            item) => item.DistanceAlong)
            .Include((CogoCurveCalculationResult 
            item) => item.Offset)
            .Compile();
            HashCodeBuilder = new HashCodeBuilder<CogoCurveCalculationResult>()
                                                        .Include((CogoCurveCalculationResult 
            item) => item.DistanceAlong)
            .Include((CogoCurveCalculationResult 
            item) => item.Offset)
            .Compile();
        }

        /// <summary>
        ///     Constructs a a writable, non-constant instance of CogoCurveCalculationResult.
        /// </summary>
        public CogoCurveCalculationResult()
        {
            distanceAlong = double.NaN;
            offset = double.NaN;
        }

        /// <summary>
        ///     Constructs a a writable, non-constant instance of CogoCurveCalculationResult from an existing
        ///     CogoCurveCalculationResult instance. All values are copied as is, resulting in a one-on-one clone that retains
        ///     constness, identity and reference values.
        /// </summary>
        public CogoCurveCalculationResult(CogoCurveCalculationResult other)
        {
            distanceAlong = double.NaN;
            offset = double.NaN;
            CloneFrom(other);
        }

        /// <summary>
        ///     A mutable double property. If the current instance is constant,
        ///     changing this property will result in a <see cref="ModelException"/>.
        ///     To create a writable instance of the current CogoCurveCalculationResult, use <see cref="CreateWritableClone"/>.
        /// </summary>
        public double DistanceAlong
        {
            get { return distanceAlong; }
            set
            {
                ThrowIfReadOnly();
                distanceAlong = value;
                
            }
        }

        /// <summary>
        ///     A mutable double property. If the current instance is constant,
        ///     changing this property will result in a <see cref="ModelException"/>.
        ///     To create a writable instance of the current CogoCurveCalculationResult, use <see cref="CreateWritableClone"/>.
        /// </summary>
        public double Offset
        {
            get { return offset; }
            set
            {
                ThrowIfReadOnly();
                offset = value;
                
            }
        }

        /// <summary>
        /// Determine if the current instance equals a given instance of the same type.
        /// </summary>
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public bool Equals(CogoCurveCalculationResult other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this , other);
        }

        /// <summary>
        /// Determine if the current instance equals another object.
        /// </summary>
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public override bool Equals(object obj)
        {
            return Equals(obj as CogoCurveCalculationResult);
        }

        /// <summary>
        /// Determine if the current instance equals another by <see cref="ICogoCurveCalculationResult"/> interface.
        /// </summary>
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public bool Equals(ICogoCurveCalculationResult other)
        {
            return CogoCurveCalculationResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Return a hash code for the current instance.
        /// </summary>
        [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(
                this
                , base.GetHashCode() 
            );
        }        

        /// <summary>
        /// Marks the current instance as read-only by setting <see cref="DomainObject.IsReadOnly"/> property to <c>true</c>.
        /// </summary>
        public CogoCurveCalculationResult AsReadOnly()
        {
            if (!IsReadOnly)
            {
                MakeReadOnly();
            }

            return this;
        }

        /// <summary>
        /// Marks the current instance as constant by setting <see cref="DomainObject.IsConstant"/> property to <c>true</c>.
        /// </summary>
        public CogoCurveCalculationResult AsConstant()
        {
            if (!IsConstant)
            {
                MakeConstant();
            }

            return this;
        }

        /// <summary>
        /// Creates a writable clone of the current instance.
        /// </summary>
        public CogoCurveCalculationResult CreateWritableClone()
        {
            return new CogoCurveCalculationResult(this);
        }
    }
}
