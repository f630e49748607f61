using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
    [Serializable]
    [MetadataType(typeof(TPSSetsOfAnglesParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSSetsOfAnglesParameter : DomainObject, ITPSSetsOfAnglesParameter, IMetadataProvider, IEquatable<ITPSSetsOfAnglesParameter>, IEquatable<TPSSetsOfAnglesParameter>
    {
        private static EqualsBuilder<TPSSetsOfAnglesParameter> EqualsBuilder =
            new EqualsBuilder<TPSSetsOfAnglesParameter>()
                .Include<TPSSetsOfAnglesMethod>(o => o.Method)
                .Include<bool>(o => o.UseHorizontalAngleResidual)
                .Include<double>(o => o.HorizontalAngleResidual)
                .Include<bool>(o => o.UseVerticalAngleResidual)
                .Include<double>(o => o.VerticalAngleResidual)
                .Include<bool>(o => o.UseSlopeDistanceResidual)
                .Include<double>(o => o.SlopeDistanceResidual)
                .Include<bool>(o => o.UseHorizontalAngleFaceDifference)
                .Include<double>(o => o.HorizontalAngleFaceDifference)
                .Include<bool>(o => o.UseVerticalAngleFaceDifference)
                .Include<double>(o => o.VerticalAngleFaceDifference)
                .Include<bool>(o => o.UseSlopeDistanceFaceDifference)
                .Include<double>(o => o.SlopeDistanceFaceDifference)
                .Compile();

        private static HashCodeBuilder<TPSSetsOfAnglesParameter> HashCodeBuilder =
            new HashCodeBuilder<TPSSetsOfAnglesParameter>()
                .Include<TPSSetsOfAnglesMethod>(o => o.Method)
                .Include<bool>(o => o.UseHorizontalAngleResidual)
                .Include<double>(o => o.HorizontalAngleResidual)
                .Include<bool>(o => o.UseVerticalAngleResidual)
                .Include<double>(o => o.VerticalAngleResidual)
                .Include<bool>(o => o.UseSlopeDistanceResidual)
                .Include<double>(o => o.SlopeDistanceResidual)
                .Include<bool>(o => o.UseHorizontalAngleFaceDifference)
                .Include<double>(o => o.HorizontalAngleFaceDifference)
                .Include<bool>(o => o.UseVerticalAngleFaceDifference)
                .Include<double>(o => o.VerticalAngleFaceDifference)
                .Include<bool>(o => o.UseSlopeDistanceFaceDifference)
                .Include<double>(o => o.SlopeDistanceFaceDifference)
                .Compile();

        [DataMember(Name = "m")]
        private TPSSetsOfAnglesMethod method;
        [DataMember(Name = "uhar")]
        private bool useHorizontalAngleResidual;
        [DataMember(Name = "har")]
        private double horizontalAngleResidual = double.NaN;
        [DataMember(Name = "uvar")]
        private bool useVerticalAngleResidual;
        [DataMember(Name = "var")]
        private double verticalAngleResidual = double.NaN;
        [DataMember(Name = "usdr")]
        private bool useSlopeDistanceResidual;
        [DataMember(Name = "sdr")]
        private double slopeDistanceResidual = double.NaN;
        [DataMember(Name = "uhafd")]
        private bool useHorizontalAngleFaceDifference;
        [DataMember(Name = "hafd")]
        private double horizontalAngleFaceDifference = double.NaN;
        [DataMember(Name = "uvafd")]
        private bool useVerticalAngleFaceDifference;
        [DataMember(Name = "vafd")]
        private double verticalAngleFaceDifference = double.NaN;
        [DataMember(Name = "usdfd")]
        private bool useSlopeDistanceFaceDifference;
        [DataMember(Name = "sdfd")]
        private double slopeDistanceFaceDifference = double.NaN;

        public TPSSetsOfAnglesParameter()
        {
        }

        public TPSSetsOfAnglesParameter(TPSSetsOfAnglesParameter other)
            : this()
        {
            CloneFrom(other);
        }

        public TPSSetsOfAnglesMethod Method
        {
            get { return method; }
            set
            {
                ThrowIfReadOnly();
                method = value;
            }
        }

        public bool UseHorizontalAngleResidual
        {
            get { return useHorizontalAngleResidual; }
            set
            {
                ThrowIfReadOnly();
                useHorizontalAngleResidual = value;
            }
        }

        public double HorizontalAngleResidual
        {
            get { return horizontalAngleResidual; }
            set
            {
                ThrowIfReadOnly();
                horizontalAngleResidual = value;
            }
        }

        public bool UseVerticalAngleResidual
        {
            get { return useVerticalAngleResidual; }
            set
            {
                ThrowIfReadOnly();
                useVerticalAngleResidual = value;
            }
        }

        public double VerticalAngleResidual
        {
            get { return verticalAngleResidual; }
            set
            {
                ThrowIfReadOnly();
                verticalAngleResidual = value;
            }
        }

        public bool UseSlopeDistanceResidual
        {
            get { return useSlopeDistanceResidual; }
            set
            {
                ThrowIfReadOnly();
                useSlopeDistanceResidual = value;
            }
        }

        public double SlopeDistanceResidual
        {
            get { return slopeDistanceResidual; }
            set
            {
                ThrowIfReadOnly();
                slopeDistanceResidual = value;
            }
        }

        public bool UseHorizontalAngleFaceDifference
        {
            get { return useHorizontalAngleFaceDifference; }
            set
            {
                ThrowIfReadOnly();
                useHorizontalAngleFaceDifference = value;
            }
        }

        public double HorizontalAngleFaceDifference
        {
            get { return horizontalAngleFaceDifference; }
            set
            {
                ThrowIfReadOnly();
                horizontalAngleFaceDifference = value;
            }
        }

        public bool UseVerticalAngleFaceDifference
        {
            get { return useVerticalAngleFaceDifference; }
            set
            {
                ThrowIfReadOnly();
                useVerticalAngleFaceDifference = value;
            }
        }

        public double VerticalAngleFaceDifference
        {
            get { return verticalAngleFaceDifference; }
            set
            {
                ThrowIfReadOnly();
                verticalAngleFaceDifference = value;
            }
        }

        public bool UseSlopeDistanceFaceDifference
        {
            get { return useSlopeDistanceFaceDifference; }
            set
            {
                ThrowIfReadOnly();
                useSlopeDistanceFaceDifference = value;
            }
        }

        public double SlopeDistanceFaceDifference
        {
            get { return slopeDistanceFaceDifference; }
            set
            {
                ThrowIfReadOnly();
                slopeDistanceFaceDifference = value;
            }
        }

        public bool Equals(TPSSetsOfAnglesParameter other)
        {
            if ((object)other == null)
            {
                return false;
            }
            if (other.GetType() != GetType())
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TPSSetsOfAnglesParameter);
        }

        public bool Equals(ITPSSetsOfAnglesParameter other)
        {
            return TPSSetsOfAnglesParameterMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public TPSSetsOfAnglesParameter AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public TPSSetsOfAnglesParameter AsConstant()
        {
            MakeConstant();
            return this;
        }

        public TPSSetsOfAnglesParameter CreateWritableClone()
        {
            return new TPSSetsOfAnglesParameter(this);
        }
    }
}
