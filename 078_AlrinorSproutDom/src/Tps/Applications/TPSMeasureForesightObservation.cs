using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
	/// <summary>
    /// Implementation of the <see cref="ITPSMeasureForesightObservation"/> interface for the TPSMeasureForesightObservation domain class.
	/// </summary>
	[Serializable]
    [MetadataType(typeof(TPSMeasureForesightObservationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSMeasureForesightObservation : DomainObject, ITPSMeasureForesightObservation, IMetadataProvider, IEquatable<ITPSMeasureForesightObservation>, IEquatable<TPSMeasureForesightObservation>
	{
		#region EqualsBuilder
		
		private static readonly EqualsBuilder<TPSMeasureForesightObservation> EqualsBuilder = new EqualsBuilder<TPSMeasureForesightObservation>()
			.Include(expr => expr. IsActive)
			.Include(expr => expr. HorizontalAngleFaceDifference)
			.Include(expr => expr. VerticalAngleFaceDifference)
			.Include(expr => expr. SlopeDistanceFaceDifference)
			.Include(expr => expr. HorizontalDistanceFaceDifference)
			.Include(expr => expr. VerticalDistanceFaceDifference)
			.Include(expr => expr. HorizontalAngleResidual)
			.Include(expr => expr. VerticalAngleResidual)
			.Include(expr => expr. SlopeDistanceResidual)
			.Include(expr => expr. HorizontalDistanceResidual)
			.Include(expr => expr. VerticalDistanceResidual)
			.Include(expr => expr. FaceOne)
			.Include(expr => expr. FaceTwo)
			.Compile();
		
		#endregion
		
		#region HashCodeBuilder
		
		private static readonly HashCodeBuilder<TPSMeasureForesightObservation> HashCodeBuilder = new HashCodeBuilder<TPSMeasureForesightObservation>()
			.Include(expr => expr. IsActive)
			.Include(expr => expr. HorizontalAngleFaceDifference)
			.Include(expr => expr. VerticalAngleFaceDifference)
			.Include(expr => expr. SlopeDistanceFaceDifference)
			.Include(expr => expr. HorizontalDistanceFaceDifference)
			.Include(expr => expr. VerticalDistanceFaceDifference)
			.Include(expr => expr. HorizontalAngleResidual)
			.Include(expr => expr. VerticalAngleResidual)
			.Include(expr => expr. SlopeDistanceResidual)
			.Include(expr => expr. HorizontalDistanceResidual)
			.Include(expr => expr. VerticalDistanceResidual)
			.Include(expr => expr. FaceOne)
			.Include(expr => expr. FaceTwo)
			.Compile();
		
		#endregion
		
		#region Fields
		
		[DataMember(Name = "a")]
		private bool isActive;
		
		[DataMember(Name = "hafd")]
		private double horizontalAngleFaceDifference;
		
		[DataMember(Name = "vafd")]
		private double verticalAngleFaceDifference;
		
		[DataMember(Name = "sdfd")]
		private double slopeDistanceFaceDifference;
		
		[DataMember(Name = "hdfd")]
		private double horizontalDistanceFaceDifference;
		
		[DataMember(Name = "vdfd")]
		private double verticalDistanceFaceDifference;
		
		[DataMember(Name = "har")]
		private double horizontalAngleResidual;
		
		[DataMember(Name = "var")]
		private double verticalAngleResidual;
		
		[DataMember(Name = "sdr")]
		private double slopeDistanceResidual;
		
		[DataMember(Name = "hdr")]
		private double horizontalDistanceResidual;
		
		[DataMember(Name = "vdr")]
		private double verticalDistanceResidual;

        [DataMember(Name = "fo")]
        private ITPSMeasurement faceOne;

        [DataMember(Name = "ft")]
        private ITPSMeasurement faceTwo;
		
		#endregion
        
        #region Constructors
        
		/// <summary>
		/// Initializes a new instance of the <see cref="TPSMeasureForesightObservation"/> class.
		/// </summary>
		public TPSMeasureForesightObservation()
		{
			horizontalAngleFaceDifference = double.NaN;
			verticalAngleFaceDifference = double.NaN;
			slopeDistanceFaceDifference = double.NaN;
			horizontalDistanceFaceDifference = double.NaN;
			verticalDistanceFaceDifference = double.NaN;
			horizontalAngleResidual = double.NaN;
			verticalAngleResidual = double.NaN;
			slopeDistanceResidual = double.NaN;
			horizontalDistanceResidual = double.NaN;
			verticalDistanceResidual = double.NaN;
		}
		
		/// <summary>
        /// Initializes a new instance of the <see cref="TPSMeasureForesightObservation"/> class as a copy of the given <paramref name="other"/> object.
		/// </summary>
        public TPSMeasureForesightObservation(TPSMeasureForesightObservation other)
		{
			horizontalAngleFaceDifference = double.NaN;
			verticalAngleFaceDifference = double.NaN;
			slopeDistanceFaceDifference = double.NaN;
			horizontalDistanceFaceDifference = double.NaN;
			verticalDistanceFaceDifference = double.NaN;
			horizontalAngleResidual = double.NaN;
			verticalAngleResidual = double.NaN;
			slopeDistanceResidual = double.NaN;
			horizontalDistanceResidual = double.NaN;
			verticalDistanceResidual = double.NaN;
            this.CloneFrom(other);
		}

		#endregion


		#region Properties
		
		public bool IsActive
		{
			get
            {
                return isActive;
            }
			set
            {
                this.ThrowIfReadOnly();
                isActive = value;
            }
		}
		
		public double HorizontalAngleFaceDifference
		{
			get
            {
                return horizontalAngleFaceDifference;
            }
			set
            {
                this.ThrowIfReadOnly();
                horizontalAngleFaceDifference = value;
            }
		}
		
		public double VerticalAngleFaceDifference
		{
			get
            {
                return verticalAngleFaceDifference;
            }
			set
            {
                this.ThrowIfReadOnly();
                verticalAngleFaceDifference = value;
            }
		}
		
		public double SlopeDistanceFaceDifference
		{
			get
            {
                return slopeDistanceFaceDifference;
            }
			set
            {
                this.ThrowIfReadOnly();
                slopeDistanceFaceDifference = value;
            }
		}
		
		public double HorizontalDistanceFaceDifference
		{
			get
            {
                return horizontalDistanceFaceDifference;
            }
			set
            {
                this.ThrowIfReadOnly();
                horizontalDistanceFaceDifference = value;
            }
		}
		
		public double VerticalDistanceFaceDifference
		{
			get
            {
                return verticalDistanceFaceDifference;
            }
			set
            {
                this.ThrowIfReadOnly();
                verticalDistanceFaceDifference = value;
            }
		}
		
		public double HorizontalAngleResidual
		{
			get
            {
                return horizontalAngleResidual;
            }
			set
            {
                this.ThrowIfReadOnly();
                horizontalAngleResidual = value;
            }
		}
		
		public double VerticalAngleResidual
		{
			get
            {
                return verticalAngleResidual;
            }
			set
            {
                this.ThrowIfReadOnly();
                verticalAngleResidual = value;
            }
		}
		
		public double SlopeDistanceResidual
		{
			get
            {
                return slopeDistanceResidual;
            }
			set
            {
                this.ThrowIfReadOnly();
                slopeDistanceResidual = value;
            }
		}
		
		public double HorizontalDistanceResidual
		{
			get
            {
                return horizontalDistanceResidual;
            }
			set
            {
                this.ThrowIfReadOnly();
                horizontalDistanceResidual = value;
            }
		}
		
		public double VerticalDistanceResidual
		{
			get
            {
                return verticalDistanceResidual;
            }
			set
            {
                this.ThrowIfReadOnly();
                verticalDistanceResidual = value;
            }
		}

        public ITPSMeasurement FaceOne
        {
            get
            {
                return faceOne;
            }
            set
            {
                this.ThrowIfReadOnly();
                faceOne = value;
            }
        }

        public ITPSMeasurement FaceTwo
        {
            get
            {
                return faceTwo;
            }
            set
            {
                this.ThrowIfReadOnly();
                faceTwo = value;
            }
        }

		#endregion

        #region Methods

		public bool Equals(TPSMeasureForesightObservation other)
		{
			if (other == null || other.GetType() != this.GetType())
				return false;

			return EqualsBuilder.AreEqual(this, other);
		}

        public override bool Equals(object obj)
		{
			return Equals(obj as TPSMeasureForesightObservation);
		}
		
		public bool Equals(ITPSMeasureForesightObservation other)
		{
			return TPSMeasureForesightObservationMetadata.AreEqual(this, other);
		}
		
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

		public TPSMeasureForesightObservation AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		public TPSMeasureForesightObservation AsConstant()
		{
			MakeConstant();
			return this;
		}

        public TPSMeasureForesightObservation CreateWritableClone()
		{
			return new TPSMeasureForesightObservation(this);
		}
		
		#endregion
	}
}
