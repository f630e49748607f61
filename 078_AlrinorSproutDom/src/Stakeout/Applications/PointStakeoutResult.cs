namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Runtime.Serialization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    
    /// <summary>
    /// PointStakeoutResult
    /// </summary>
    [Serializable]
    [MetadataType(typeof(PointStakeoutResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class PointStakeoutResult : PointSurveyResult, IPointStakeoutResult, IEquatable<IStakeoutResult>, IEquatable<IPointSurveyResult>, IEquatable<IPointStakeoutResult>, IEquatable<PointStakeoutResult>
    {
        
        #region Fields
        
        static EqualsBuilder<PointStakeoutResult> EqualsBuilder;
        
        static HashCodeBuilder<PointStakeoutResult> HashCodeBuilder;
        
        #region Persistent fields
        
        [DataMember(Name = "did")]
        private string designPointId;
        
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
        
        [DataMember(Name = "dio")]
        private double differenceLength;
        
        [DataMember(Name = "dlr")]
        private double differenceCross;
        
        [DataMember(Name = "ho")]
        private double heightOffset;
        
        [DataMember(Name = "dhgt")]
        private bool useDTMHeight;
        
        [DataMember(Name = "cf")]
        private CutFillKind cutFill;
        #endregion
        
        #endregion

        #region Constructors and destructors
        
        /// <summary>
        ///  Initializes a new instance of the <see cref="PointStakeoutResult"/> class
        /// </summary>
        public PointStakeoutResult()
        {
            this.deltaNorthing = double.NaN;
            this.deltaEasting = double.NaN;
            this.deltaHeight = double.NaN;
            this.slopeDistance = double.NaN;
            this.verticalDistance = double.NaN;
            this.horizontalDistance = double.NaN;
            this.azimuth = double.NaN;
            this.differenceLength = double.NaN;
            this.differenceCross = double.NaN;
            this.heightOffset = double.NaN;
        }
        
        #endregion

        #region Properties
        
        /// <summary>
        /// The related design point Id.
        /// </summary>
        public string DesignPointId
        {
            get
            {
                return this.designPointId;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.designPointId = value;
            }
        }
        
        /// <summary>
        /// The related design point position.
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
        /// The northing difference between the actual position and the design position.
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
        /// The easting difference between the actual position and the design position.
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
        /// The height difference between the actual position and the design position.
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
        /// Measured slope distance between the actual position and the design position.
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
        /// Difference of height between the actual position and the design position.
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
        /// Measured distance between the actual position and the design position.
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
        /// Azimuthal angle between the actual position and the design position.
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
        /// difference of the orthogonal distance between the stakeout point and the theodolite axis along the alignment's heading.
        /// </summary>
        public double DifferenceLength
        {
            get
            {
                return this.differenceLength;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.differenceLength = value;
            }
        }
        
        /// <summary>
        /// difference of the orthogonal distance between the stakeout point and the instrument axis across the alignment's heading (positive to the right, negative to the left).
        /// </summary>
        public double DifferenceCross
        {
            get
            {
                return this.differenceCross;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.differenceCross = value;
            }
        }
        
        /// <summary>
        /// height offset value is applied to the stakeout point in vertical direction.
        /// </summary>
        public double HeightOffset
        {
            get
            {
                return this.heightOffset;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.heightOffset = value;
            }
        }
        
        /// <summary>
        /// Height is measured from terrain model.
        /// </summary>
        public bool UseDTMHeight
        {
            get
            {
                return this.useDTMHeight;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.useDTMHeight = value;
            }
        }
        
        /// <summary>
        /// Vertical difference between the actual position and the design position
        /// </summary>
        public CutFillKind CutFill
        {
            get
            {
                return this.cutFill;
            }
            set
            {
                this.ThrowIfReadOnly();
                this.cutFill = value;
            }
        }
        #endregion
        
        #region Methods
        
        /// <summary>
        /// Shallow clone the object.
        /// </summary>
        /// <param name="source">
        ///   The source object to clone from.
        /// </param>
        internal void CloneFrom(PointStakeoutResult source)
        {
            base.CloneFrom(source);
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="PointStakeoutResult"/> is equal to this instance.
        /// </summary>
        /// <param name="other">
        /// The <see cref="PointStakeoutResult"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// <c>True</c> if the specified <see cref="PointStakeoutResult"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(PointStakeoutResult other)
        {
            return base.Equals(((PointSurveyResult)(other))) && EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// <c>True</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.Equals((obj as PointStakeoutResult));
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="IPointStakeoutResult"/> is equal to this instance.
        /// </summary>
        /// <param name="other">
        /// The <see cref="IPointStakeoutResult"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// <c>True</c> if the specified <see cref="IPointStakeoutResult"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IPointStakeoutResult other)
        {
            return PointStakeoutResultMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        /// <summary>
        /// Puts this <see cref="PointStakeoutResult"/> instance into read-only mode.
        /// </summary>
        public PointStakeoutResult AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// Puts this <see cref="PointStakeoutResult"/> instance into constant-read-only mode.
        /// </summary>
        public PointStakeoutResult AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        #endregion
    }
}
