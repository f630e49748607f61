namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), Serializable, MetadataType(typeof(RoadSurveyResultMetadata))]
    public abstract class RoadSurveyResult : PointSurveyResult, IRoadSurveyResult, IPointSurveyResult, IStakeoutResult, IMetadataProvider, IEquatable<IStakeoutResult>, IEquatable<IPointSurveyResult>, IEquatable<IRoadSurveyResult>, IEquatable<RoadSurveyResult>
    {
        [DataMember(Name="clg")]
        private double centerlineGrade;
        [DataMember(Name="clh")]
        private double centerlineHeight;
        [DataMember(Name="clo")]
        private double centerlineOffset;
        [DataMember(Name="clr")]
        private double centerlineRadius;
        [DataMember(Name="clt")]
        private double centerlineTangent;
        [DataMember(Name="cltp")]
        private SegmentKind centerlineType;
        [DataMember(Name="ci")]
        private double chainageIncrement;
        [DataMember(Name="cc")]
        private double currentChainage;
        [DataMember(Name="CDP")]
        private IPosition currentDesignPosition;
        [DataMember(Name="dc")]
        private double definedChainage;
        [DataMember(Name="do")]
        private double deltaOffset;
        [DataMember(Name="hgtd")]
        private double heightDifference;
        [DataMember(Name="vao")]
        private double verticalAlignmentOffset;
        [DataMember(Name="lova")]
        private double lengthOnVerticalAlignment;
        [DataMember(Name="heva")]
        private double heightAtEndOfVerticalAlignment;
        [DataMember(Name="dheva")]
        private double deltaHeightAtEndOfVerticalAlignment;
        [DataMember(Name="dhcl")]
        private double deltaHeightCenterline;
        [DataMember(Name="dchtp")]
        private double deltaChainageToHorizontalTangentPoint;
        [DataMember(Name="dcvtp")]
        private double deltaChainageToVerticalTangentPoint;
        [DataMember(Name="ssd")]
        private double perpendicularSlopeDistance;
        [DataMember(Name="hof")]
        private double horizontalOffsetReferenceFeature;
        [DataMember(Name="vof")]
        private double verticalOffsetReferenceFeature;
        [DataMember(Name="aoaa")]
        private double actualOffsetAngletoAlignment;
        [DataMember(Name="doaa")]
        private double definedOffsetAngletoAlignment;
        [DataMember(Name="offd")]
        private OffsetDirectionKind offsetDirection;
        [DataMember(Name="exl")]
        private IRoadReferenceLinmiviLorResult extraLine;
        [DataMember(Name="exdtm")]
        private IRoadReferenceDTMSurveyResult extraDTM;
        private static EqualsBuilder<RoadSurveyResult> EqualsBuilder;
        private static HashCodeBuilder<RoadSurveyResult> HashCodeBuilder;

        static RoadSurveyResult()
        {
            EqualsBuilder = new EqualsBuilder<RoadSurveyResult>().Include<double>(r => r.CenterlineGrade).Include<double>(r => r.CenterlineHeight).Include<double>(r => r.CenterlineOffset).Include<double>(r => r.CenterlineRadius).Include<double>(r => r.CenterlineTangent).Include<SegmentKind>(r => r.CenterlineType).Include<double>(r => r.ChainageIncrement).Include<double>(r => r.CurrentChainage).Include<IPosition>(r => r.CurrentDesignPosition).Include<double>(r => r.DefinedChainage).Include<double>(r => r.DeltaOffset).Include<double>(r => r.HeightDifference).Include<double>(r => r.VerticalAlignmentOffset).Include<double>(r => r.LengthOnVerticalAlignment).Include<double>(r => r.HeightAtEndOfVerticalAlignment).Include<double>(r => r.DeltaHeightAtEndOfVerticalAlignment).Include<double>(r => r.DeltaHeightCenterline).Include<double>(r => r.DeltaChainageToHorizontalTangentPoint).Include<double>(r => r.DeltaChainageToVerticalTangentPoint).Include<double>(r => r.PerpendicularSlopeDistance).Include<double>(r => r.HorizontalOffsetReferenceFeature).Include<double>(r => r.VerticalOffsetReferenceFeature).Include<double>(r => r.ActualOffsetAngletoAlignment).Include<double>(r => r.DefinedOffsetAngletoAlignment).Include<OffsetDirectionKind>(r => r.OffsetDirection).Include<IRoadReferenceLinmiviLorResult>(r => r.ExtraLine).Include<IRoadReferenceDTMSurveyResult>(r => r.ExtraDTM).Compile();
            HashCodeBuilder = new HashCodeBuilder<RoadSurveyResult>().Include<double>(r => r.CenterlineGrade).Include<double>(r => r.CenterlineHeight).Include<double>(r => r.CenterlineOffset).Include<double>(r => r.CenterlineRadius).Include<double>(r => r.CenterlineTangent).Include<SegmentKind>(r => r.CenterlineType).Include<double>(r => r.ChainageIncrement).Include<double>(r => r.CurrentChainage).Include<IPosition>(r => r.CurrentDesignPosition).Include<double>(r => r.DefinedChainage).Include<double>(r => r.DeltaOffset).Include<double>(r => r.HeightDifference).Include<double>(r => r.VerticalAlignmentOffset).Include<double>(r => r.LengthOnVerticalAlignment).Include<double>(r => r.HeightAtEndOfVerticalAlignment).Include<double>(r => r.DeltaHeightAtEndOfVerticalAlignment).Include<double>(r => r.DeltaHeightCenterline).Include<double>(r => r.DeltaChainageToHorizontalTangentPoint).Include<double>(r => r.DeltaChainageToVerticalTangentPoint).Include<double>(r => r.PerpendicularSlopeDistance).Include<double>(r => r.HorizontalOffsetReferenceFeature).Include<double>(r => r.VerticalOffsetReferenceFeature).Include<double>(r => r.ActualOffsetAngletoAlignment).Include<double>(r => r.DefinedOffsetAngletoAlignment).Include<OffsetDirectionKind>(r => r.OffsetDirection).Include<IRoadReferenceLinmiviLorResult>(r => r.ExtraLine).Include<IRoadReferenceDTMSurveyResult>(r => r.ExtraDTM).Compile();
        }

        protected RoadSurveyResult()
        {
            this.centerlineGrade = double.NaN;
            this.centerlineHeight = double.NaN;
            this.centerlineOffset = double.NaN;
            this.centerlineRadius = double.NaN;
            this.centerlineTangent = double.NaN;
            this.chainageIncrement = double.NaN;
            this.currentChainage = double.NaN;
            this.definedChainage = double.NaN;
            this.deltaOffset = double.NaN;
            this.heightDifference = double.NaN;
            this.verticalAlignmentOffset = double.NaN;
            this.lengthOnVerticalAlignment = double.NaN;
            this.heightAtEndOfVerticalAlignment = double.NaN;
            this.deltaHeightAtEndOfVerticalAlignment = double.NaN;
            this.deltaHeightCenterline = double.NaN;
            this.deltaChainageToHorizontalTangentPoint = double.NaN;
            this.deltaChainageToVerticalTangentPoint = double.NaN;
            this.perpendicularSlopeDistance = double.NaN;
            this.horizontalOffsetReferenceFeature = double.NaN;
            this.verticalOffsetReferenceFeature = double.NaN;
            this.actualOffsetAngletoAlignment = double.NaN;
            this.definedOffsetAngletoAlignment = double.NaN;
        }

        protected RoadSurveyResult(RoadSurveyResult other)
        {
            this.centerlineGrade = double.NaN;
            this.centerlineHeight = double.NaN;
            this.centerlineOffset = double.NaN;
            this.centerlineRadius = double.NaN;
            this.centerlineTangent = double.NaN;
            this.chainageIncrement = double.NaN;
            this.currentChainage = double.NaN;
            this.definedChainage = double.NaN;
            this.deltaOffset = double.NaN;
            this.heightDifference = double.NaN;
            this.verticalAlignmentOffset = double.NaN;
            this.lengthOnVerticalAlignment = double.NaN;
            this.heightAtEndOfVerticalAlignment = double.NaN;
            this.deltaHeightAtEndOfVerticalAlignment = double.NaN;
            this.deltaHeightCenterline = double.NaN;
            this.deltaChainageToHorizontalTangentPoint = double.NaN;
            this.deltaChainageToVerticalTangentPoint = double.NaN;
            this.perpendicularSlopeDistance = double.NaN;
            this.horizontalOffsetReferenceFeature = double.NaN;
            this.verticalOffsetReferenceFeature = double.NaN;
            this.actualOffsetAngletoAlignment = double.NaN;
            this.definedOffsetAngletoAlignment = double.NaN;
            this.CloneFrom(other);
        }

        public double ActualOffsetAngletoAlignment
        {
            get
            {
                return this.actualOffsetAngletoAlignment;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.actualOffsetAngletoAlignment = value;
            }
        }

        public double CenterlineGrade
        {
            get
            {
                return this.centerlineGrade;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.centerlineGrade = value;
            }
        }

        public double CenterlineHeight
        {
            get
            {
                return this.centerlineHeight;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.centerlineHeight = value;
            }
        }

        public double CenterlineOffset
        {
            get
            {
                return this.centerlineOffset;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.centerlineOffset = value;
            }
        }

        public double CenterlineRadius
        {
            get
            {
                return this.centerlineRadius;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.centerlineRadius = value;
            }
        }

        public double CenterlineTangent
        {
            get
            {
                return this.centerlineTangent;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.centerlineTangent = value;
            }
        }

        public SegmentKind CenterlineType
        {
            get
            {
                return this.centerlineType;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.centerlineType = value;
            }
        }

        public double ChainageIncrement
        {
            get
            {
                return this.chainageIncrement;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.chainageIncrement = value;
            }
        }

        public double CurrentChainage
        {
            get
            {
                return this.currentChainage;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.currentChainage = value;
            }
        }

        public IPosition CurrentDesignPosition
        {
            get
            {
                return this.currentDesignPosition;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.currentDesignPosition = value;
            }
        }

        public double DefinedChainage
        {
            get
            {
                return this.definedChainage;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.definedChainage = value;
            }
        }

        public double DefinedOffsetAngletoAlignment
        {
            get
            {
                return this.definedOffsetAngletoAlignment;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.definedOffsetAngletoAlignment = value;
            }
        }

        public double DeltaChainageToHorizontalTangentPoint
        {
            get
            {
                return this.deltaChainageToHorizontalTangentPoint;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.deltaChainageToHorizontalTangentPoint = value;
            }
        }

        public double DeltaChainageToVerticalTangentPoint
        {
            get
            {
                return this.deltaChainageToVerticalTangentPoint;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.deltaChainageToVerticalTangentPoint = value;
            }
        }

        public double DeltaHeightAtEndOfVerticalAlignment
        {
            get
            {
                return this.deltaHeightAtEndOfVerticalAlignment;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.deltaHeightAtEndOfVerticalAlignment = value;
            }
        }

        public double DeltaHeightCenterline
        {
            get
            {
                return this.deltaHeightCenterline;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.deltaHeightCenterline = value;
            }
        }

        public double DeltaOffset
        {
            get
            {
                return this.deltaOffset;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.deltaOffset = value;
            }
        }

        public IRoadReferenceDTMSurveyResult ExtraDTM
        {
            get
            {
                return this.extraDTM;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.extraDTM = value;
            }
        }

        public IRoadReferenceLinmiviLorResult ExtraLine
        {
            get
            {
                return this.extraLine;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.extraLine = value;
            }
        }

        public double HeightAtEndOfVerticalAlignment
        {
            get
            {
                return this.heightAtEndOfVerticalAlignment;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.heightAtEndOfVerticalAlignment = value;
            }
        }

        public double HeightDifference
        {
            get
            {
                return this.heightDifference;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.heightDifference = value;
            }
        }

        public double HorizontalOffsetReferenceFeature
        {
            get
            {
                return this.horizontalOffsetReferenceFeature;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.horizontalOffsetReferenceFeature = value;
            }
        }

        public double LengthOnVerticalAlignment
        {
            get
            {
                return this.lengthOnVerticalAlignment;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.lengthOnVerticalAlignment = value;
            }
        }

        public OffsetDirectionKind OffsetDirection
        {
            get
            {
                return this.offsetDirection;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.offsetDirection = value;
            }
        }

        public double PerpendicularSlopeDistance
        {
            get
            {
                return this.perpendicularSlopeDistance;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.perpendicularSlopeDistance = value;
            }
        }

        public double VerticalAlignmentOffset
        {
            get
            {
                return this.verticalAlignmentOffset;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.verticalAlignmentOffset = value;
            }
        }

        public double VerticalOffsetReferenceFeature
        {
            get
            {
                return this.verticalOffsetReferenceFeature;
            }
            set
            {
                base.ThrowIfReadOnly();
                this.verticalOffsetReferenceFeature = value;
            }
        }

        public bool Equals(RoadSurveyResult other)
        {
            return (base.Equals((PointSurveyResult)other) && EqualsBuilder.AreEqual(this, other));
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as RoadSurveyResult);
        }

        public bool Equals(IRoadSurveyResult other)
        {
            return RoadSurveyResultMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
    }
}
