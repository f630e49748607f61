namespace Alrinor.Sprout.Dom
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [MetadataType(typeof(MeasurementMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class Measurement : VirtualGroupable, IMeasurement, IMetadataProvider, IEquatable<IMeasurement>, IEquatable<Measurement>
    {
        [DataMember(Name = "dt")]
        private DateTime dateTime;

        [DataMember(Name = "f")]
        private MeasurementFlags flags;

        [DataMember(Name = "s")]
        private ISetup source;

        [DataMember(Name = "t")]
        private ISetup target;

        [DataMember(Name = "AR")]
        private IAdjustedMeasurementResult adjustedResult;

        [DataMember(Name = "GPR")]
        private IGNSSProcessingMeasurementResult gnssProcessingResult;

        public override bool IsValid
        {
            get
            {
                if (this.target != null &&
                    this.source != null &&
                    ((object)MeasurementExtensions.TargetTechnicalPoint(this) == (object)MeasurementExtensions.SourceTechnicalPoint(this) ||
                    MeasurementExtensions.TargetTechnicalPoint(this).IsIdentical(MeasurementExtensions.SourceTechnicalPoint(this))))
                {
                    return false;
                }

                return base.IsValid;
            }
        }

        public Measurement()
        {
        }

        public Measurement(Measurement other)
        {
            this.CloneFrom(other);
        }

        public DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.dateTime = value;
            }
        }

        public MeasurementFlags MeasurementFlags
        {
            get
            {
                return this.flags;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.flags = value;
            }
        }

        public virtual ISetup Source
        {
            get
            {
                return this.source;
            }

            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                this.source = value;
            }
        }

        public virtual ISetup Target
        {
            get
            {
                return this.target;
            }

            set
            {
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                this.target = value;
            }
        }

        public IAdjustedMeasurementResult AdjustedResult
        {
            get
            {
                return this.adjustedResult;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.adjustedResult = value;
            }
        }

        public IGNSSProcessingMeasurementResult GNSSProcessingResult
        {
            get
            {
                return this.gnssProcessingResult;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.gnssProcessingResult = value;
            }
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as Measurement);
        }

        public bool Equals(Measurement other)
        {
            return base.Equals((VirtualGroupable)other) && EqualsBuilder.AreEqual(this, other);
        }

        public bool Equals(IMeasurement other)
        {
            return MeasurementMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        private static readonly EqualsBuilder<Measurement> EqualsBuilder;

        private static readonly HashCodeBuilder<Measurement> HashCodeBuilder;

        static Measurement()
        {
            EqualsBuilder = new EqualsBuilder<Measurement>().
                Include(t => t.DateTime).Compile();

            HashCodeBuilder = new HashCodeBuilder<Measurement>().
                Include(t => t.DateTime).Compile();
        }
    }
}
