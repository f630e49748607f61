namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// DTO which holds the results of a reference line survey.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ReferenceLinmiviLorResultMetadata))]
    public class ReferenceLinmiviLorResult : PointStakeoutResult, IReferenceLinmiviLorResult, IEquatable<ReferenceLinmiviLorResult>
    {
        private static EqualsBuilder<ReferenceLinmiviLorResult> EqualsBuilder;
        private static HashCodeBuilder<ReferenceLinmiviLorResult> HashCodeBuilder;
        [DataMember(Name = "off")]
        private Double offset;
        [DataMember(Name = "dsp")]
        private Double horizontalDistanceStartPoint;
        [DataMember(Name = "dep")]
        private Double horizontalDistanceEndPoint;
        [DataMember(Name = "msr")]
        private Double slopeRatio;
        [DataMember(Name = "dsr")]
        private Double slopeRatioDesign;
        [DataMember(Name = "hho")]
        private Double horizontalOffsetHinge;
        [DataMember(Name = "vho")]
        private Double verticalOffsetHinge;
        [DataMember(Name = "hsd")]
        private Double slopeDistanceHinge;
        [DataMember(Name = "hhd")]
        private Double horizontalDistanceHinge;
        [DataMember(Name = "hhf")]
        private Double heightDifferenceHinge;
        [DataMember(Name = "shf")]
        private Double heightDifferenceSlope;
        [DataMember(Name = "dpp")]
        private Double horizontalDistancePerpendicular;
        [DataMember(Name = "shd")]
        private Double heightDifferenceStart;
        [DataMember(Name = "hdp")]
        private Double heightDifferencePerpendicular;
        [DataMember(Name = "dc")]
        private Double deltaChainage;
        [DataMember(Name = "BP")]
        private IPosition basePoint;
        [DataMember(Name = "si")]
        private Int32 segmentId;
        [DataMember(Name = "lr")]
        private Boolean lineReversed;

        public ReferenceLinmiviLorResult(IPointStakeoutResult pointStakeoutResult)
        {
            this.offset = System.Double.NaN;
            this.horizontalDistanceStartPoint = System.Double.NaN;
            this.horizontalDistanceEndPoint = System.Double.NaN;
            this.slopeRatio = System.Double.NaN;
            this.slopeRatioDesign = System.Double.NaN;
            this.horizontalOffsetHinge = System.Double.NaN;
            this.verticalOffsetHinge = System.Double.NaN;
            this.slopeDistanceHinge = System.Double.NaN;
            this.horizontalDistanceHinge = System.Double.NaN;
            this.heightDifferenceHinge = System.Double.NaN;
            this.heightDifferenceSlope = System.Double.NaN;
            this.horizontalDistancePerpendicular = System.Double.NaN;
            this.heightDifferenceStart = System.Double.NaN;
            this.heightDifferencePerpendicular = System.Double.NaN;
            this.deltaChainage = System.Double.NaN;
            this.segmentId = -1;

            if (pointStakeoutResult == null)
            {
                throw new ArgumentNullException("pointStakeoutResult");
            }

            this.TechnicalPoint = pointStakeoutResult.TechnicalPoint;
            this.DesignPointId = pointStakeoutResult.DesignPointId;
            this.DesignPosition = pointStakeoutResult.DesignPosition;

            this.DeltaNorthing = pointStakeoutResult.DeltaNorthing;
            this.DeltaEasting = pointStakeoutResult.DeltaEasting;
            this.DeltaHeight = pointStakeoutResult.DeltaHeight;

            this.UseDTMHeight = pointStakeoutResult.UseDTMHeight;
            this.VerticalDistance = pointStakeoutResult.VerticalDistance;
            this.HorizontalDistance = pointStakeoutResult.HorizontalDistance;
            this.SlopeDistance = pointStakeoutResult.SlopeDistance;

            this.Azimuth = pointStakeoutResult.Azimuth;

            this.DifferenceLength = pointStakeoutResult.DifferenceLength;
            this.DifferenceCross = pointStakeoutResult.DifferenceCross;
            this.HeightOffset = pointStakeoutResult.HeightOffset;

            this.CutFill = pointStakeoutResult.CutFill;
        }

        public ReferenceLinmiviLorResult()
        {
            this.offset = System.Double.NaN;
            this.horizontalDistanceStartPoint = System.Double.NaN;
            this.horizontalDistanceEndPoint = System.Double.NaN;
            this.slopeRatio = System.Double.NaN;
            this.slopeRatioDesign = System.Double.NaN;
            this.horizontalOffsetHinge = System.Double.NaN;
            this.verticalOffsetHinge = System.Double.NaN;
            this.slopeDistanceHinge = System.Double.NaN;
            this.horizontalDistanceHinge = System.Double.NaN;
            this.heightDifferenceHinge = System.Double.NaN;
            this.heightDifferenceSlope = System.Double.NaN;
            this.horizontalDistancePerpendicular = System.Double.NaN;
            this.heightDifferenceStart = System.Double.NaN;
            this.heightDifferencePerpendicular = System.Double.NaN;
            this.deltaChainage = System.Double.NaN;
            this.segmentId = -1;
        }

        public ReferenceLinmiviLorResult(ReferenceLinmiviLorResult other)
        {
            this.offset = System.Double.NaN;
            this.horizontalDistanceStartPoint = System.Double.NaN;
            this.horizontalDistanceEndPoint = System.Double.NaN;
            this.slopeRatio = System.Double.NaN;
            this.slopeRatioDesign = System.Double.NaN;
            this.horizontalOffsetHinge = System.Double.NaN;
            this.verticalOffsetHinge = System.Double.NaN;
            this.slopeDistanceHinge = System.Double.NaN;
            this.horizontalDistanceHinge = System.Double.NaN;
            this.heightDifferenceHinge = System.Double.NaN;
            this.heightDifferenceSlope = System.Double.NaN;
            this.horizontalDistancePerpendicular = System.Double.NaN;
            this.heightDifferenceStart = System.Double.NaN;
            this.heightDifferencePerpendicular = System.Double.NaN;
            this.deltaChainage = System.Double.NaN;
            this.segmentId = -1;
            this.CloneFrom(other);
        }

        public Double Offset
        {
            get { return this.offset; }
            set
            {
                this.ThrowIfReadOnly();
                this.offset = value;
            }
        }

        public Double HorizontalDistanceStartPoint
        {
            get { return this.horizontalDistanceStartPoint; }
            set
            {
                this.ThrowIfReadOnly();
                this.horizontalDistanceStartPoint = value;
            }
        }

        public Double HorizontalDistanceEndPoint
        {
            get { return this.horizontalDistanceEndPoint; }
            set
            {
                this.ThrowIfReadOnly();
                this.horizontalDistanceEndPoint = value;
            }
        }

        public Double SlopeRatio
        {
            get { return this.slopeRatio; }
            set
            {
                this.ThrowIfReadOnly();
                this.slopeRatio = value;
            }
        }

        public Double SlopeRatioDesign
        {
            get { return this.slopeRatioDesign; }
            set
            {
                this.ThrowIfReadOnly();
                this.slopeRatioDesign = value;
            }
        }

        public Double HorizontalOffsetHinge
        {
            get { return this.horizontalOffsetHinge; }
            set
            {
                base.ThrowIfReadOnly();
                this.horizontalOffsetHinge = value;
            }
        }

        public Double VerticalOffsetHinge
        {
            get { return this.verticalOffsetHinge; }
            set
            {
                this.ThrowIfReadOnly();
                this.verticalOffsetHinge = value;
            }
        }

        public Double SlopeDistanceHinge
        {
            get { return this.slopeDistanceHinge; }
            set
            {
                this.ThrowIfReadOnly();
                this.slopeDistanceHinge = value;
            }
        }

        public Double HorizontalDistanceHinge
        {
            get { return this.horizontalDistanceHinge; }
            set
            {
                base.ThrowIfReadOnly();
                this.horizontalDistanceHinge = value;
            }
        }

        public Double HeightDifferenceHinge
        {
            get { return this.heightDifferenceHinge; }
            set
            {
                base.ThrowIfReadOnly();
                this.heightDifferenceHinge = value;
            }
        }

        public Double HeightDifferenceSlope
        {
            get { return this.heightDifferenceSlope; }
            set
            {
                this.ThrowIfReadOnly();
                this.heightDifferenceSlope = value;
            }
        }

        public Double HorizontalDistancePerpendicular
        {
            get { return this.horizontalDistancePerpendicular; }
            set
            {
                this.ThrowIfReadOnly();
                this.horizontalDistancePerpendicular = value;
            }
        }

        public Double HeightDifferenceStart
        {
            get { return this.heightDifferenceStart; }
            set
            {
                this.ThrowIfReadOnly();
                this.heightDifferenceStart = value;
            }
        }

        public Double HeightDifferencePerpendicular
        {
            get { return this.heightDifferencePerpendicular; }
            set
            {
                base.ThrowIfReadOnly();
                this.heightDifferencePerpendicular = value;
            }
        }

        public Double DeltaChainage
        {
            get { return this.deltaChainage; }
            set
            {
                this.ThrowIfReadOnly();
                this.deltaChainage = value;
            }
        }

        public IPosition BasePoint
        {
            get { return this.basePoint; }
            set
            {
                base.ThrowIfReadOnly();
                this.basePoint = value;
            }
        }

        public Int32 SegmentId
        {
            get { return this.segmentId; }
            set
            {
                base.ThrowIfReadOnly();
                this.segmentId = value;
            }
        }

        public Boolean LineReversed
        {
            get { return this.lineReversed; }
            set
            {
                base.ThrowIfReadOnly();
                this.lineReversed = value;
            }
        }

        public Boolean Equals(ReferenceLinmiviLorResult other)
        {
            if (!base.Equals(other as PointStakeoutResult))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        public override Boolean Equals(Object obj)
        {
            return this.Equals(obj as ReferenceLinmiviLorResult);
        }

        public Boolean Equals(IReferenceLinmiviLorResult other)
        {
            return ReferenceLinmiviLorResultMetadata.AreEqual(this, other);
        }

        public override Int32 GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public new ReferenceLinmiviLorResult AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public new ReferenceLinmiviLorResult AsConstant()
        {
            this.MakeConstant();
            return this;
        }
    }
}
