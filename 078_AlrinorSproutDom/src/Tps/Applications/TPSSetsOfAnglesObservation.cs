using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    [Serializable]
    [MetadataType(typeof(TPSSetsOfAnglesObservationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSSetsOfAnglesObservation : DomainObject, ITPSSetsOfAnglesObservation, IMetadataProvider, IEquatable<ITPSSetsOfAnglesObservation>, IEquatable<TPSSetsOfAnglesObservation>
    {
        static readonly EqualsBuilder<TPSSetsOfAnglesObservation> EqualsBuilder;
        static readonly HashCodeBuilder<TPSSetsOfAnglesObservation> HashCodeBuilder;


        public TPSSetsOfAnglesObservation()
        {
            horizontalAngleFaceDifference                    = double.NaN;
            verticalAngleFaceDifference                      = double.NaN;
            slopeDistanceFaceDifference                      = double.NaN;
            horizontalDistanceFaceDifference                 = double.NaN;
            verticalDistanceFaceDifference                   = double.NaN;
            horizontalAngleResidual                          = double.NaN;
            verticalAngleResidual                            = double.NaN;
            slopeDistanceResidual                            = double.NaN;
            horizontalDistanceResidual                       = double.NaN;
            verticalDistanceResidual                         = double.NaN;
        }

        public TPSSetsOfAnglesObservation(TPSSetsOfAnglesObservation other)
          : this()
        {
            CloneFrom(other);
        }

        [DataMember(Name = "a")]
        bool isActive;
        public bool IsActive
        {
            get { return isActive; }
            set { ThrowIfReadOnly(); isActive = value; }
        }

        [DataMember(Name = "hafd")]
        double horizontalAngleFaceDifference;
        public double HorizontalAngleFaceDifference
        {
            get { return horizontalAngleFaceDifference; }
            set { ThrowIfReadOnly(); horizontalAngleFaceDifference = value; }
        }

        [DataMember(Name = "vafd")]
        double verticalAngleFaceDifference;
        public double VerticalAngleFaceDifference
        {
            get { return verticalAngleFaceDifference; }
            set { ThrowIfReadOnly(); verticalAngleFaceDifference = value; }
        }

        [DataMember(Name = "sdfd")]
        double slopeDistanceFaceDifference;
        public double SlopeDistanceFaceDifference
        {
            get { return slopeDistanceFaceDifference; }
            set { ThrowIfReadOnly(); slopeDistanceFaceDifference = value; }
        }

        [DataMember(Name = "hdfd")]
        double horizontalDistanceFaceDifference;
        public double HorizontalDistanceFaceDifference
        {
            get { return horizontalDistanceFaceDifference; }
            set { ThrowIfReadOnly(); horizontalDistanceFaceDifference = value; }
        }

        [DataMember(Name = "vdfd")]
        double verticalDistanceFaceDifference;
        public double VerticalDistanceFaceDifference
        {
            get { return verticalDistanceFaceDifference; }
            set { ThrowIfReadOnly(); verticalDistanceFaceDifference = value; }
        }

        [DataMember(Name = "har")]
        double horizontalAngleResidual;
        public double HorizontalAngleResidual
        {
            get { return horizontalAngleResidual; }
            set { ThrowIfReadOnly(); horizontalAngleResidual = value; }
        }

        [DataMember(Name = "var")]
        double verticalAngleResidual;
        public double VerticalAngleResidual
        {
            get { return verticalAngleResidual; }
            set { ThrowIfReadOnly(); verticalAngleResidual = value; }
        }

        [DataMember(Name = "sdr")]
        double slopeDistanceResidual;
        public double SlopeDistanceResidual
        {
            get { return slopeDistanceResidual; }
            set { ThrowIfReadOnly(); slopeDistanceResidual = value; }
        }

        [DataMember(Name = "hdr")]
        double horizontalDistanceResidual;
        public double HorizontalDistanceResidual
        {
            get { return horizontalDistanceResidual; }
            set { ThrowIfReadOnly(); horizontalDistanceResidual = value; }
        }

        [DataMember(Name = "vdr")]
        double verticalDistanceResidual;
        public double VerticalDistanceResidual
        {
            get { return verticalDistanceResidual; }
            set { ThrowIfReadOnly(); verticalDistanceResidual = value; }
        }

        [DataMember(Name = "fo")]
        ITPSMeasurement faceOne;
        public ITPSMeasurement FaceOne
        {
            get { return faceOne as ITPSMeasurement; }
            set { ThrowIfReadOnly(); faceOne = value; }
        }

        [DataMember(Name = "ft")]
        ITPSMeasurement faceTwo;
        public ITPSMeasurement FaceTwo
        {
            get { return faceTwo as ITPSMeasurement; }
            set { ThrowIfReadOnly(); faceTwo = value; }
        }


        public bool Equals(TPSSetsOfAnglesObservation other)
        {
            return other != null && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TPSSetsOfAnglesObservation);
        }

        public bool Equals(ITPSSetsOfAnglesObservation other)
        {
            return TPSSetsOfAnglesObservationMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }


        public TPSSetsOfAnglesObservation AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public TPSSetsOfAnglesObservation AsConstant()
        {
            MakeConstant();
            return this;
        }

        public TPSSetsOfAnglesObservation CreateWritableClone()
        {
            return new TPSSetsOfAnglesObservation(this);
        }


        static TPSSetsOfAnglesObservation()
        {
            var equalsBuilder = new EqualsBuilder<TPSSetsOfAnglesObservation>();
            equalsBuilder = equalsBuilder.Include(e => e.IsActive);
            equalsBuilder = equalsBuilder.Include(e => e.HorizontalAngleFaceDifference);
            equalsBuilder = equalsBuilder.Include(e => e.VerticalAngleFaceDifference);
            equalsBuilder = equalsBuilder.Include(e => e.SlopeDistanceFaceDifference);
            equalsBuilder = equalsBuilder.Include(e => e.HorizontalDistanceFaceDifference);
            equalsBuilder = equalsBuilder.Include(e => e.VerticalDistanceFaceDifference);
            equalsBuilder = equalsBuilder.Include(e => e.HorizontalAngleResidual);
            equalsBuilder = equalsBuilder.Include(e => e.VerticalAngleResidual);
            equalsBuilder = equalsBuilder.Include(e => e.SlopeDistanceResidual);
            equalsBuilder = equalsBuilder.Include(e => e.HorizontalDistanceResidual);
            equalsBuilder = equalsBuilder.Include(e => e.VerticalDistanceResidual);
            equalsBuilder = equalsBuilder.Include(e => e.FaceOne);
            equalsBuilder = equalsBuilder.Include(e => e.FaceTwo);
            EqualsBuilder = equalsBuilder.Compile();

            var hashCodeBuilder = new HashCodeBuilder<TPSSetsOfAnglesObservation>();
            hashCodeBuilder = hashCodeBuilder.Include(e => e.IsActive);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.HorizontalAngleFaceDifference);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.VerticalAngleFaceDifference);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.SlopeDistanceFaceDifference);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.HorizontalDistanceFaceDifference);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.VerticalDistanceFaceDifference);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.HorizontalAngleResidual);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.VerticalAngleResidual);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.SlopeDistanceResidual);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.HorizontalDistanceResidual);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.VerticalDistanceResidual);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.FaceOne);
            hashCodeBuilder = hashCodeBuilder.Include(e => e.FaceTwo);
            HashCodeBuilder = hashCodeBuilder.Compile();
        }
    }
}
