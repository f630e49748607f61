using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// Defines the generated POCO class 'StakeoutLineSegmentParameter'.
    /// </summary>
    [MetadataType(typeof(StakeoutLineSegmentParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class StakeoutLineSegmentParameter : StakeoutPointParameter, IStakeoutLineSegmentParameter, IEquatable<StakeoutLineSegmentParameter>
    {
        private static readonly EqualsBuilder<StakeoutLineSegmentParameter> EqualsBuilder;
        private static readonly HashCodeBuilder<StakeoutLineSegmentParameter> HashCodeBuilder;

        /// <summary>
        /// Initializes a new instance of the <see cref="StakeoutLineSegmentParameter"/> class.
        /// </summary>
        public StakeoutLineSegmentParameter()
        {
            this.length = double.NaN;
            this.azimuth = double.NaN;
            this.grade = double.NaN;
        }

        /// <summary>
        /// DEEP Copy Constructor
        /// </summary>
        public StakeoutLineSegmentParameter(StakeoutLineSegmentParameter other)
        {
            this.length = double.NaN;
            this.azimuth = double.NaN;
            this.grade = double.NaN;
            this.CloneFrom(other);
        }

        #region Properties

        [DataMember(Name = "fid")]
        private string featureId;
        /// <summary>
        /// Gets or sets the unique feature identifier.
        /// </summary>
        public string FeatureId
        {
            get { return this.featureId; }

            set
            {
                this.ThrowIfReadOnly();
                this.featureId = value;
            }
        }

        [DataMember(Name = "sid")]
        private string startPointId;
        /// <summary>
        /// Gets or sets the start point identifier.
        /// </summary>
        public string StartPointId
        {
            get { return this.startPointId; }

            set
            {
                this.ThrowIfReadOnly();
                this.startPointId = value;
            }
        }

        [DataMember(Name = "SP")]
        private IPosition startPosition;
        /// <summary>
        /// Gets or sets the start position.
        /// </summary>
        public IPosition StartPosition
        {
            get { return this.startPosition; }

            set
            {
                this.ThrowIfReadOnly();
                this.startPosition = value;
            }
        }

        [DataMember(Name = "eid")]
        private string endPointId;
        /// <summary>
        /// Gets or sets the end point identifier.
        /// </summary>
        public string EndPointId
        {
            get { return this.endPointId; }

            set
            {
                this.ThrowIfReadOnly();
                this.endPointId = value;
            }
        }

        [DataMember(Name = "EP")]
        private IPosition endPosition;
        /// <summary>
        /// Gets or sets the end position.
        /// </summary>
        public IPosition EndPosition
        {
            get { return this.endPosition; }

            set
            {
                this.ThrowIfReadOnly();
                this.endPosition = value;
            }
        }

        [DataMember(Name = "len")]
        private double length;
        /// <summary>
        /// Gets or sets the horizontal length.
        /// </summary>
        public double Length
        {
            get { return this.length; }

            set
            {
                this.ThrowIfReadOnly();
                this.length = value;
            }
        }

        [DataMember(Name = "az")]
        private double azimuth;
        /// <summary>
        /// Gets or sets the azimuth of the segment.
        /// </summary>
        /// <value>The azimuth of the segment. It is in the coordinate reference system of the related guide.
        /// It is in the range of [0.0, 2pi) radians, clockwise from north.</value>
        public double Azimuth
        {
            get { return this.azimuth; }

            set
            {
                this.ThrowIfReadOnly();
                this.azimuth = value;
            }
        }

        [DataMember(Name = "gd")]
        private double grade;
        /// <summary>
        /// Gets or sets the grade.
        /// </summary>
        /// <value>The grade of this segment expressed as tangent value, projected in the vertical plane of
        /// the coordinate reference system of the related guide.
        /// It is in the range of [-1.0, 1.0].</value>
        public double Grade
        {
            get { return this.grade; }

            set
            {
                this.ThrowIfReadOnly();
                this.grade = value;
            }
        }

        #endregion Properties

        #region IEquatable<T>

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">The other parameters.</param>
        /// <returns><c>true</c> if the two objects are equal.</returns>
        public bool Equals(StakeoutLineSegmentParameter other)
        {
            return base.Equals((StakeoutPointParameter)other) && StakeoutLineSegmentParameter.EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance. This override uses a generic cast to
        /// StakeoutLineSegmentParameter.
        /// </summary>
        /// <param name="obj">The other object as parameter.</param>
        /// <returns><c>true</c> if the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as StakeoutLineSegmentParameter);
        }

        #endregion IEquatable<T>

        #region IEquatable<IStakeoutLineSegmentParameter>

        /// <summary>
        /// Determines whether the specified instance is equal to this instance.
        /// </summary>
        /// <param name="other">The other function parameter.</param>
        /// <returns><c>true</c> if other is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(IStakeoutLineSegmentParameter other)
        {
            return StakeoutLineSegmentParameterMetadata.AreEqual(this, other);
        }

        #endregion IEquatable<IStakeoutLineSegmentParameter>

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Provides a read-only copy of this instance.
        /// </summary>
        /// <returns>The read-only instance.</returns>
        public StakeoutLineSegmentParameter AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Provides a constant version of this instance.
        /// </summary>
        /// <returns>The constant instance.</returns>
        public StakeoutLineSegmentParameter AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        /// <summary>
        /// Creates a clone of the specified instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        public StakeoutLineSegmentParameter CreateWritableClone()
        {
            return new StakeoutLineSegmentParameter(this);
        }

        static StakeoutLineSegmentParameter()
        {
            HashCodeBuilder<StakeoutLineSegmentParameter> hashCodeBuilder = new HashCodeBuilder<StakeoutLineSegmentParameter>()
                .Include(e => e.FeatureId)
                .Include(e => e.StartPointId)
                .Include(e => e.StartPosition)
                .Include(e => e.EndPointId)
                .Include(e => e.EndPosition)
                .Include(e => e.Length)
                .Include(e => e.Azimuth)
                .Include(e => e.Grade);
            HashCodeBuilder = hashCodeBuilder.Compile();
            EqualsBuilder<StakeoutLineSegmentParameter> equalsBuilder = new EqualsBuilder<StakeoutLineSegmentParameter>()
                .Include(e => e.FeatureId)
                .Include(e => e.StartPointId)
                .Include(e => e.StartPosition)
                .Include(e => e.EndPointId)
                .Include(e => e.EndPosition)
                .Include(e => e.Length)
                .Include(e => e.Azimuth)
                .Include(e => e.Grade);
            StakeoutLineSegmentParameter.EqualsBuilder = equalsBuilder.Compile();
        }
    }
}
