using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>Default terrestrial network adjustment parameter.</summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TerrestrialParameterMetadata))]
    [Serializable]
    public sealed class TerrestrialParameter : DomainObject, ITerrestrialParameter, IMetadataProvider, IEquatable<ITerrestrialParameter>, IEquatable<TerrestrialParameter>
    {
        static EqualsBuilder<TerrestrialParameter> EqualsBuilder;

        static HashCodeBuilder<TerrestrialParameter> HashCodeBuilder;

        /// <summary>Initializes a new writable instance of the <see cref="TerrestrialParameter"/> class.<br/>
        /// The initial propery valuies are initialized as follows:<br/>
        /// <see cref="RefractionCoefficientCorrection"/>: <c>0.13</c><br/>
        /// </summary>
        public TerrestrialParameter() : base()
        {
            // Initialize variable properties with their default values
            refractionCoefficientCorrection = 0.13;
        }

        /// <summary>Initializes a new writable instance of the <see cref="TerrestrialParameter" /> class.</summary>
        /// <param name="other">The instance to copy all property values from.</param>
        public TerrestrialParameter(TerrestrialParameter other)
            : base()
        {
            refractionCoefficientCorrection = 0.13;
            CloneFrom(other);
        }

        [DataMemberAttribute(Name = "urm")]
        bool useTPSReducedMeasurement;

        /// <summary>UseTPSReducedMeasurement: 
        /// urm.</summary>
        public bool UseTPSReducedMeasurement
        {
            get { return useTPSReducedMeasurement; }
            set { ThrowIfReadOnly();  useTPSReducedMeasurement = value; }
        }

        [DataMemberAttribute(Name = "rfc")]
        double refractionCoefficientCorrection;

        /// <summary>RefractionCoefficientCorrection: 
        /// rfc.</summary>
        public double RefractionCoefficientCorrection
        {
            get { return refractionCoefficientCorrection; }
            set { ThrowIfReadOnly();  refractionCoefficientCorrection = value; }
        }

        [DataMemberAttribute(Name = "urfc")]
        ParameterUsage refractionCoefficientCorrectionUsage;

        /// <summary>RefractionCoefficientCorrectionUsage: 
        /// urfc.</summary>
        public ParameterUsage RefractionCoefficientCorrectionUsage
        {
            get { return refractionCoefficientCorrectionUsage; }
            set { ThrowIfReadOnly();  refractionCoefficientCorrectionUsage = value; }
        }

        [DataMemberAttribute(Name = "sfc")]
        double scaleFactorCorrection;

        /// <summary>ScaleFactorCorrection: 
        /// sfc.</summary>
        public double ScaleFactorCorrection
        {
            get { return scaleFactorCorrection; }
            set { ThrowIfReadOnly();  scaleFactorCorrection = value; }
        }

        [DataMemberAttribute(Name = "usfc")]
        ParameterUsage scaleFactorCorrectionUsage;

        /// <summary>ScaleFactorCorrectionUsage: 
        /// usfc.</summary>
        public ParameterUsage ScaleFactorCorrectionUsage
        {
            get { return scaleFactorCorrectionUsage; }
            set { ThrowIfReadOnly();  scaleFactorCorrectionUsage = value; }
        }

        /// <summary>Determines whether the specifed object is equal to the current instance.</summary>
        /// <param name="other">The object to test for equality with the current instance.</param>
        /// <returns>true if both instances are considered equal by the current <seealso cref="EqualsBuilder"/>, otherwise false.</returns>
        public bool Equals(TerrestrialParameter other)
        {
            return other != null && GetType() == other.GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as TerrestrialParameter);
        }

        /// <inheritdoc />
        public bool Equals(ITerrestrialParameter other)
        {
            return TerrestrialParameterMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>Returns the current instance in its read-only form.</summary>
        /// <returns>this instance, made read-only.</returns>
        public TerrestrialParameter AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>Returns an instance whose properties are all natively immutable, causing any of its properties not to have change notifications.</summary>
        /// <returns>this if the current instance has already been made constant by a call to <see cref="AsConstant"/>; otherwise, this instance with all of its properties made constant.</returns>
        public TerrestrialParameter AsConstant() 
        {
            MakeConstant();
            return this;
        }

        /// <summary>Returns a new writable clone from the current instance.</summary>
        public TerrestrialParameter CreateWritableClone()
        {
            return new TerrestrialParameter(this);
        }
    }
}
