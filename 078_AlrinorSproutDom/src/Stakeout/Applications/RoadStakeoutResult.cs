namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
	
    /// <summary>
    /// BaseClass for 'RoadStakeoutResult'
    /// </summary>
    [Serializable]
    [MetadataType(typeof(RoadStakeoutResultMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class RoadStakeoutResult : RoadSurveyResult, IRoadStakeoutResult
    {
        private static readonly EqualsBuilder<RoadStakeoutResult> EqualsBuilder;

        private static readonly HashCodeBuilder<RoadStakeoutResult> HashCodeBuilder;

        [DataMember(Name = "DP")]
        private IPosition designPosition;

        [DataMember(Name = "dn")]
        private double deltaNorthing;

        [DataMember(Name = "de")]
        private double deltaEasting;

        [DataMember(Name = "dh")]
        private double deltaHeight;

        [DataMember(Name = "sd")]
        private double slopeDistance;

        [DataMember(Name = "vd")]
        private double verticalDistance;

        [DataMember(Name = "hd")]
        private double horizontalDistance;

        [DataMember(Name = "az")]
        private double azimuth;

        /// <summary>
        /// Initializes static members of the RoadStakeoutResult class.
        /// </summary>
        static RoadStakeoutResult()
        {
            EqualsBuilder = new EqualsBuilder<RoadStakeoutResult>()
                .Include(x => x.DesignPosition)
                .Include(x => x.DeltaNorthing)
                .Include(x => x.DeltaEasting)
                .Include(x => x.DeltaHeight)
                .Include(x => x.SlopeDistance)
                .Include(x => x.VerticalDistance)
                .Include(x => x.HorizontalDistance)
                .Include(x => x.Azimuth)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<RoadStakeoutResult>()
                .Include(x => x.DesignPosition)
                .Include(x => x.DeltaNorthing)
                .Include(x => x.DeltaEasting)
                .Include(x => x.DeltaHeight)
                .Include(x => x.SlopeDistance)
                .Include(x => x.VerticalDistance)
                .Include(x => x.HorizontalDistance)
                .Include(x => x.Azimuth)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the RoadStakeoutResult class.
        /// </summary>
        protected RoadStakeoutResult()
        {
            this.DeltaNorthing = double.NaN;
            this.DeltaEasting = double.NaN;
            this.DeltaHeight = double.NaN;
            this.SlopeDistance = double.NaN;
            this.VerticalDistance = double.NaN;
            this.HorizontalDistance = double.NaN;
            this.Azimuth = double.NaN;
        }

        /// <summary>
        /// Copy Constructor for RoadStakeoutResult class.
        /// </summary>
        protected RoadStakeoutResult(RoadStakeoutResult other)
        {
            this.DeltaNorthing = double.NaN;
            this.DeltaEasting = double.NaN;
            this.DeltaHeight = double.NaN;
            this.SlopeDistance = double.NaN;
            this.VerticalDistance = double.NaN;
            this.HorizontalDistance = double.NaN;
            this.Azimuth = double.NaN;
            this.CloneFrom(other);
        }

		/// <summary>
        /// Gets or sets the DesignPosition
        /// </summary>
        public IPosition DesignPosition
        {
            get
            {
                return this.designPosition;
            }

			set
			{
				this.ThrowIfReadOnly();
				this.designPosition = value;
			}
        }
			
		/// <summary>
        /// Gets or sets the DeltaNorthing
        /// </summary>
        public double DeltaNorthing
        {
            get
            {
                return this.deltaNorthing;
            }

			set
			{
				this.ThrowIfReadOnly();
				this.deltaNorthing = value;
			}
        }
			
		/// <summary>
        /// Gets or sets the DeltaEasting
        /// </summary>
        public double DeltaEasting
        {
            get
            {
                return this.deltaEasting;
            }

			set
			{
				this.ThrowIfReadOnly();
				this.deltaEasting = value;
			}
        }
			
		/// <summary>
        /// Gets or sets the DeltaHeight
        /// </summary>
        public double DeltaHeight
        {
            get
            {
                return this.deltaHeight;
            }

			set
			{
				this.ThrowIfReadOnly();
				this.deltaHeight = value;
			}
        }
			
		/// <summary>
        /// Gets or sets the SlopeDistance
        /// </summary>
        public double SlopeDistance
        {
            get
            {
                return this.slopeDistance;
            }

			set
			{
				this.ThrowIfReadOnly();
				this.slopeDistance = value;
			}
        }
			
		/// <summary>
        /// Gets or sets the VerticalDistance
        /// </summary>
        public double VerticalDistance
        {
            get
            {
                return this.verticalDistance;
            }

			set
			{
				this.ThrowIfReadOnly();
				this.verticalDistance = value;
			}
        }
			
		/// <summary>
        /// Gets or sets the HorizontalDistance
        /// </summary>
        public double HorizontalDistance
        {
            get
            {
                return this.horizontalDistance;
            }

			set
			{
				this.ThrowIfReadOnly();
				this.horizontalDistance = value;
			}
        }
			
		/// <summary>
        /// Gets or sets the Azimuth
        /// </summary>
        public double Azimuth
        {
            get
            {
                return this.azimuth;
            }

			set
			{
				this.ThrowIfReadOnly();
				this.azimuth = value;
			}
        }
			
		/// <summary>
        /// Compares this instance with another instance of RoadStakeoutResult.
        /// </summary>
        /// <param name="other">The instance to compare this instance with.</param>
        /// <returns>true if the specified instance of RoadStakeoutResult is equal to this instance.</returns>
        public bool Equals(RoadStakeoutResult other)
        {
            if (base.Equals(other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }

        /// <summary>
        /// Compares this instance with another instance of RoadStakeoutResult.
        /// </summary>
        /// <param name="obj">The object instance to compare this instance with.</param>
        /// <returns>true if the specified instance of RoadStakeoutResult is equal to this instance.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as RoadStakeoutResult);
        }
		
        /// <summary>
        /// Compares this instance with another instance of RoadStakeoutResult.
        /// </summary>
        /// <param name="other">The instance to compare this instance with.</param>
        /// <returns>true if the specified instance of RoadStakeoutResult is equal to this instance.</returns>
        public bool Equals(IRoadStakeoutResult other)
        {
            return RoadStakeoutResultMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
    }
}
