namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Defines the road layer survey result.
    /// </summary>
    [MetadataType(typeof(RoadLayerSurveyResultMetadata))]
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RoadLayerSurveyResult : RoadSurveyResult, IRoadLayerSurveyResult, IMetadataProvider, IEquatable<RoadLayerSurveyResult>
    {
        /// <summary>
        /// The equals builder.
        /// </summary>
        private static readonly EqualsBuilder<RoadLayerSurveyResult> EqualsBuilder;

        /// <summary>
        /// The hash code builder.
        /// </summary>
        private static readonly HashCodeBuilder<RoadLayerSurveyResult> HashCodeBuilder;

        /// <summary>
        /// The deltaHeightLeftStringline.
        /// </summary>
        [DataMember(Name = "dhlsl")]
        private double deltaHeightLeftStringline;

        /// <summary>
        /// The deltaHeightRightStringline.
        /// </summary>
        [DataMember(Name = "dhrsl")]
        private double deltaHeightRightStringline;

        /// <summary>
        /// The deltaHeightLayer.
        /// </summary>
        [DataMember(Name = "dhl")]
        private double deltaHeightLayer;

        /// <summary>
        /// The offsetLeftStringline.
        /// </summary>
        [DataMember(Name = "olsl")]
        private double offsetLeftStringline;

        /// <summary>
        /// The offsetRightStringline.
        /// </summary>
        [DataMember(Name = "orsl")]
        private double offsetRightStringline;

        /// <summary>
        /// The offsetLayer.
        /// </summary>
        [DataMember(Name = "ol")]
        private double offsetLayer;

        /// <summary>
        /// The perpendicularOffset.
        /// </summary>
        [DataMember(Name = "po")]
        private double perpendicularOffset;

        /// <summary>
        /// The surfaceGradeRatio.
        /// </summary>
        [DataMember(Name = "sgr")]
        private double surfaceGradeRatio;

        /// <summary>
        /// Initializes static members of the <see cref="RoadLayerSurveyResult" /> class.
        /// </summary>
        static RoadLayerSurveyResult()
        {
            EqualsBuilder = new EqualsBuilder<RoadLayerSurveyResult>()
                .Include(x => x.DeltaHeightLeftStringline)
                .Include(x => x.DeltaHeightRightStringline)
                .Include(x => x.DeltaHeightLayer)
                .Include(x => x.OffsetLeftStringline)
                .Include(x => x.OffsetRightStringline)
                .Include(x => x.OffsetLayer)
                .Include(x => x.PerpendicularOffset)
                .Include(x => x.SurfaceGradeRatio)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<RoadLayerSurveyResult>()
                .Include(x => x.DeltaHeightLeftStringline)
                .Include(x => x.DeltaHeightRightStringline)
                .Include(x => x.DeltaHeightLayer)
                .Include(x => x.OffsetLeftStringline)
                .Include(x => x.OffsetRightStringline)
                .Include(x => x.OffsetLayer)
                .Include(x => x.PerpendicularOffset)
                .Include(x => x.SurfaceGradeRatio)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadLayerSurveyResult" /> class.
        /// </summary>
        public RoadLayerSurveyResult()
        {
            this.deltaHeightLeftStringline = Double.NaN;
            this.deltaHeightRightStringline = Double.NaN;
            this.deltaHeightLayer = Double.NaN;
            this.offsetLeftStringline = Double.NaN;
            this.offsetRightStringline = Double.NaN;
            this.offsetLayer = Double.NaN;
            this.perpendicularOffset = Double.NaN;
            this.surfaceGradeRatio = Double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadLayerSurveyResult" /> class.
        /// </summary>
        /// <param name="other">The other <see cref="RoadLayerSurveyResult" /> instance to clone from.</param>
        public RoadLayerSurveyResult(RoadLayerSurveyResult other)
        {
            this.deltaHeightLeftStringline = Double.NaN;
            this.deltaHeightRightStringline = Double.NaN;
            this.deltaHeightLayer = Double.NaN;
            this.offsetLeftStringline = Double.NaN;
            this.offsetRightStringline = Double.NaN;
            this.offsetLayer = Double.NaN;
            this.perpendicularOffset = Double.NaN;
            this.surfaceGradeRatio = Double.NaN;

            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the delta height to left stringline.
        /// </summary>
        /// <value>The delta height to left stringline.</value>
        public double DeltaHeightLeftStringline
        {
            get
            {
                return this.deltaHeightLeftStringline;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.deltaHeightLeftStringline = value;
            }
        }

        /// <summary>
        /// Gets or sets the delta height to right stringline.
        /// </summary>
        /// <value>The delta height to right stringline.</value>
        public double DeltaHeightRightStringline
        {
            get
            {
                return this.deltaHeightRightStringline;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.deltaHeightRightStringline = value;
            }
        }

        /// <summary>
        /// Gets or sets the delta height to layer.
        /// </summary>
        /// <value>The delta height to layer.</value>
        public double DeltaHeightLayer
        {
            get
            {
                return this.deltaHeightLayer;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.deltaHeightLayer = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset to left stringline.
        /// </summary>
        /// <value>The offset to left stringline.</value>
        public double OffsetLeftStringline
        {
            get
            {
                return this.offsetLeftStringline;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.offsetLeftStringline = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset to right stringline.
        /// </summary>
        /// <value>The offset to right stringline.</value>
        public double OffsetRightStringline
        {
            get
            {
                return this.offsetRightStringline;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.offsetRightStringline = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset to layer.
        /// </summary>
        /// <value>The offset to layer.</value>
        public double OffsetLayer
        {
            get
            {
                return this.offsetLayer;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.offsetLayer = value;
            }
        }

        /// <summary>
        /// Gets or sets the offset perpendicular to the road.
        /// </summary>
        /// <value>The offset perpendicular to the road.</value>
        public double PerpendicularOffset
        {
            get
            {
                return this.perpendicularOffset;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.perpendicularOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets the surface grade ratio.
        /// </summary>
        /// <value>The surface grade ratio.</value>
        public double SurfaceGradeRatio
        {
            get
            {
                return this.surfaceGradeRatio;
            }

            set
            {
                this.ThrowIfReadOnly();

                this.surfaceGradeRatio = value;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="RoadLayerSurveyResult"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The other <see cref="RoadLayerSurveyResult" /> instance to compare.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="RoadLayerSurveyResult"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(RoadLayerSurveyResult other)
        {
            if (!base.Equals((RoadSurveyResult)other))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as RoadLayerSurveyResult);
        }

        /// <summary>
        /// Checks if we are equal to other interface type
        /// </summary>
        /// <param name="other">other interface</param>
        /// <returns>true if both are equal</returns>
        public bool Equals(IRoadLayerSurveyResult other)
        {
            return RoadLayerSurveyResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Returns a read-only copy of the current object.
        /// </summary>
        /// <returns>A read-only copy of this object.</returns>
        public RoadLayerSurveyResult AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Returns a constant copy of the current object.
        /// </summary>
        /// <returns>A constant copy of this object.</returns>
        public RoadLayerSurveyResult AsConstant()
        {
            this.MakeConstant();

            return this;
        }
    }
}
