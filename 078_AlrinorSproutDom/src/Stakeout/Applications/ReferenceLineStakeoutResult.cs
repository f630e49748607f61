using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    #region ReferenceLineStakeoutResult

    /// <summary>
    ///   Result of a reference line stakeout operation.
    /// </summary>
    /// <remarks>
    ///   This domain object implements <see cref="IReferenceLineStakeoutResult"/> and stores
    ///   the result of a stakeout operation.
    /// </remarks>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ReferenceLineStakeoutResultMetadata))]
    public sealed class ReferenceLineStakeoutResult : ReferenceLinmiviLorResult, IReferenceLineStakeoutResult
    {
        #region fields
        
        private static readonly EqualsBuilder<ReferenceLineStakeoutResult> EqualsBuilder =
            new EqualsBuilder<ReferenceLineStakeoutResult >()
                .Include(o => o.DesignOffsetAcross)
                .Include(o => o.DesignOffsetAlongStart)
                .Include(o => o.DesignOffsetAlongEnd)
                .Include(o => o.DesignOffsetHeight)
                .Include(o => o.DesignPointHorizontalType)
                .Include(o => o.DesignPointVerticalType)
                .Compile();
        
        private static readonly HashCodeBuilder<ReferenceLineStakeoutResult> HashCodeBuilder =
            new HashCodeBuilder<ReferenceLineStakeoutResult>()
                .Include(o => o.DesignOffsetAcross)
                .Include(o => o.DesignOffsetAlongStart)
                .Include(o => o.DesignOffsetAlongEnd)
                .Include(o => o.DesignOffsetHeight)
                .Include(o => o.DesignPointHorizontalType)
                .Include(o => o.DesignPointVerticalType)
                .Compile();
        
        [DataMember(Name = "da")]
        private double designOffsetAcross;
        
        [DataMember(Name = "das")]
        private double designOffsetAlongStart;
        
        [DataMember(Name = "dae")]
        private double designOffsetAlongEnd;
        
        [DataMember(Name = "doh")]
        private double designOffsetHeight;
        
        [DataMember(Name = "dpht")]
        private string designPointHorizontalType;
        
        [DataMember(Name = "dpvt")]
        private string designPointVerticalType;

        #endregion
        
        #region constructors and destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="ReferenceLineStakeoutResult"/> class.
        /// </summary>
        /// <param name="pointStakeoutResult">
        ///   A <see cref="IPointStakeoutResult"/> with data.
        /// </param>
        public ReferenceLineStakeoutResult(IPointStakeoutResult pointStakeoutResult)
			: base(pointStakeoutResult)
        {
            this.designOffsetAcross = double.NaN;
            this.designOffsetAlongStart = double.NaN;
            this.designOffsetAlongEnd = double.NaN;
            this.designOffsetHeight = double.NaN;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="ReferenceLineStakeoutResult"/> class.
        /// </summary>
        /// <param name="referenceLinmiviLorResult">
        ///   A <see cref="IReferenceLinmiviLorResult"/> with data.
        /// </param>
        public ReferenceLineStakeoutResult(IReferenceLinmiviLorResult referenceLinmiviLorResult)
			: this((IPointStakeoutResult)referenceLinmiviLorResult)
        {
            if (referenceLinmiviLorResult == null)
            {
                throw new ArgumentNullException(nameof(referenceLinmiviLorResult));
            }
            this.Offset = referenceLinmiviLorResult.Offset;
            this.HorizontalDistanceStartPoint = referenceLinmiviLorResult.HorizontalDistanceStartPoint;
            this.HorizontalDistanceEndPoint = referenceLinmiviLorResult.HorizontalDistanceEndPoint;
            this.SlopeRatio = referenceLinmiviLorResult.SlopeRatio;
            this.SlopeRatioDesign = referenceLinmiviLorResult.SlopeRatioDesign;
            this.HorizontalOffsetHinge = referenceLinmiviLorResult.HorizontalOffsetHinge;
            this.VerticalOffsetHinge = referenceLinmiviLorResult.VerticalOffsetHinge;
            this.SlopeDistanceHinge = referenceLinmiviLorResult.SlopeDistanceHinge;
            this.HorizontalDistanceHinge = referenceLinmiviLorResult.HorizontalDistanceHinge;
            this.HeightDifferenceHinge = referenceLinmiviLorResult.HeightDifferenceHinge;
            this.HeightDifferenceSlope = referenceLinmiviLorResult.HeightDifferenceSlope;
            this.HorizontalDistancePerpendicular = referenceLinmiviLorResult.HorizontalDistancePerpendicular;
            this.HeightDifferenceStart = referenceLinmiviLorResult.HeightDifferenceStart;
            this.HeightDifferencePerpendicular = referenceLinmiviLorResult.HeightDifferencePerpendicular;
            this.DeltaChainage = referenceLinmiviLorResult.DeltaChainage;
            this.BasePoint = referenceLinmiviLorResult.BasePoint;
            this.SegmentId = referenceLinmiviLorResult.SegmentId;
            this.LineReversed = referenceLinmiviLorResult.LineReversed;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="ReferenceLineStakeoutResult"/> class.
        /// </summary>
        public ReferenceLineStakeoutResult()
        {
            this.designOffsetAcross = double.NaN;
            this.designOffsetAlongStart = double.NaN;
            this.designOffsetAlongEnd = double.NaN;
            this.designOffsetHeight = double.NaN;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="ReferenceLineStakeoutResult"/> class.
        /// </summary>
        /// <param name="other">
        ///   Another instance of the same type.
        /// </param>
        public ReferenceLineStakeoutResult(ReferenceLineStakeoutResult other)
        {
            designOffsetAcross = double.NaN;
            designOffsetAlongStart = double.NaN;
            designOffsetAlongEnd = double.NaN;
            designOffsetHeight = double.NaN;
            CloneFrom(other);
        }
        #endregion

        #region properties
        /// <summary>
        ///   Gets or sets the design offset across (for display of design parallel lines).
        /// </summary>
        public double DesignOffsetAcross
        {
            get => this.designOffsetAcross;
            set
            {
                ThrowIfReadOnly();
                this.designOffsetAcross = value;
            }
        }

        /// <summary>
        ///   Gets or sets the design offset along start (for display of design parallel lines).
        /// </summary>
        public double DesignOffsetAlongStart
        {
            get => this.designOffsetAlongStart;
            set
            {
                ThrowIfReadOnly();
                this.designOffsetAlongStart = value;
            }
        }

        /// <summary>
        ///   Gets or sets the design offset along end (for display of design parallel lines).
        /// </summary>
        public double DesignOffsetAlongEnd
        {
            get => this.designOffsetAlongEnd;
            set
            {
                ThrowIfReadOnly();
                this.designOffsetAlongEnd = value;
            }
        }

        /// <summary>
        ///   Gets or sets the design offset height (for display of design parallel lines).
        /// </summary>
        public double DesignOffsetHeight
        {
            get => this.designOffsetHeight;
            set
            {
                ThrowIfReadOnly();
                this.designOffsetHeight = value;
            }
        }

        /// <summary>
        ///   Gets or sets the position designPointHorizontalType.
        /// </summary>
        public string DesignPointHorizontalType
        {
            get => this.designPointHorizontalType;
            set
            {
                ThrowIfReadOnly();

                this.designPointHorizontalType = value;
            }
        }

        /// <summary>
        ///   Gets or sets the position designPointVerticalType.
        /// </summary>
        public string DesignPointVerticalType
        {
            get => this.designPointVerticalType;
            set
            {
                ThrowIfReadOnly();

                this.designPointVerticalType = value;
            }
        }

        #endregion

        #region IEquatable<ReferenceLineStakeoutResult> Members

        /// <summary>
        ///   Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        ///   true if the current object is equal to the <paramref name="other"/> parameter;
        ///   otherwise, false.
        /// </returns>
        /// <param name="other">
        ///   An object to compare with this object.
        /// </param>
        public bool Equals(ReferenceLineStakeoutResult other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }
        #endregion

        #region System.Object Members

        /// <summary>
        ///   Determines whether the specified <see cref="System.Object"/>
        ///   is equal to this instance.
        /// </summary>
        /// <param name="obj">
        ///   The <see cref="System.Object"/> to compare with this instance.
        /// </param>
        /// <returns>
        ///   <c>True</c> if the specified <see cref="System.Object"/> is equal to this instance;
        ///   otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="ReferenceLinmiviLorResult.Equals(ReferenceLinmiviLorResult)"/>
        public override bool Equals(object obj) => this.Equals(obj as ReferenceLineStakeoutResult);

        /// <summary>
        ///   Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        ///   true if the current object is equal to the <paramref name="other"/> parameter;
        ///   otherwise, false.
        /// </returns>
        /// <param name="other">
        ///   An object to compare with this object.
        /// </param>
        public bool Equals(IReferenceLineStakeoutResult other) =>
            ReferenceLineStakeoutResultMetadata.AreEqual(this, other);

        /// <summary>
        ///   Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        ///   A hash code for the current <see cref="System.Object"/>.
        /// </returns>
        /// <seealso cref="ReferenceLinmiviLorResult.GetHashCode"/>
        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());

        #endregion

        #region IMakeReadOnly

        /// <summary>
        ///   Makes the instance read-only and returns a reference to it.
        /// </summary>
        /// <returns>
        ///   An instance of <see cref="ReferenceLineStakeoutResult"/>.
        /// </returns>
        public ReferenceLineStakeoutResult AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        #endregion

        #region IMakeConstant

        /// <summary>
        ///   Makes the instance constant (write-once) and returns a reference to it.
        /// </summary>
        /// <returns>
        ///   An instance of <see cref="ReferenceLineStakeoutResult"/>.
        /// </returns>
        public ReferenceLineStakeoutResult AsConstant()
        {
            MakeConstant();
            return this;
        }
        #endregion

        #region IWritableClone

        ///<inheritdoc cref="IWritableClone{T}"/>
        public ReferenceLineStakeoutResult CreateWritableClone() => new ReferenceLineStakeoutResult(this);

        #endregion
    }
    #endregion
}

#pragma warning restore 1591
