using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>Domain object that extends the base <see cref="RoadSurveyResult"/> class by X-slope data.</summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(RoadXSlopmiviLorResultMetadata))]
    public class RoadXSlopmiviLorResult : RoadSurveyResult, IRoadXSlopmiviLorResult, IEquatable<RoadXSlopmiviLorResult>
    {
        /// <summary>
        ///  Static data which holds meta data for the <see cref="RoadXSlopmiviLorResult"/> class.
        /// </summary>
        static readonly EqualsBuilder<RoadXSlopmiviLorResult> EqualsBuilder;

        /// <summary>
        ///  Static data which holds meta data for the <see cref="RoadXSlopmiviLorResult"/> class.
        /// </summary>
        static readonly HashCodeBuilder<RoadXSlopmiviLorResult> HashCodeBuilder;

        /// <summary>Height difference from the left string line.</summary>
        [DataMember(Name = "dhlsl")]
        double deltaHeightLeftStringline;

        /// <summary>Height difference from the right string line.</summary>
        [DataMember(Name = "dhrsl")]
        double deltaHeightRightStringline;

        /// <summary>Height difference from the reference string line.</summary>
        [DataMember(Name = "dhrfsl")]
        double deltaHeightReferenceStringline;

        /// <summary>Height difference from the surface grade.</summary>
        [DataMember(Name = "dhsg")]
        double deltaHeightSurfaceGrade;

        /// <summary>Horizontal offset from the left string line.</summary>
        [DataMember(Name = "olsl")]
        double offsetLeftStringline;

        /// <summary>Horizontal offset from the right string line.</summary>
        [DataMember(Name = "orsl")]
        double offsetRightStringline;

        /// <summary>Horizontal offset from the surface grade.</summary>
        [DataMember(Name = "osg")]
        double offsetSurfaceGrade;

        /// <summary>Current horizontal offset from the reference string line.</summary>
        [DataMember(Name = "orfslg")]
        double offsetReferenceStringline;

        /// <summary>Horizontal offset from the center line.</summary>
        [DataMember(Name = "po")]
        double perpendicularOffset;

        /// <summary>Ratio of horizontal change to vertical change.</summary>
        [DataMember(Name = "sgr")]
        double surfaceGradeRatio;

        /// <summary>Horizontal width of Surface Grade interval.</summary>
        [DataMember(Name = "sgw")]
        double surfaceGradeWidth;

        /// <summary>Represents the surface grade task.</summary>
        [DataMember(Name = "sgt")]
        string surfaceGradeTask;

        /// <summary>The name of the current offset reference string line.</summary>
        [DataMember(Name = "rsln")]
        string referenceStringlineName;

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadXSlopmiviLorResult"/> class.
        /// </summary>
        public RoadXSlopmiviLorResult()
        {
            this.deltaHeightLeftStringline = this.deltaHeightRightStringline = this.deltaHeightReferenceStringline =
                this.deltaHeightSurfaceGrade = this.offsetLeftStringline = this.offsetRightStringline =
                    this.offsetSurfaceGrade = this.offsetReferenceStringline = this.perpendicularOffset = this.surfaceGradeRatio =
                        this.surfaceGradeWidth = double.NaN;
        }

        /// <summary>
        /// Gets or sets height difference from the left string line.
        /// </summary>
        /// <value>
        /// Height difference from the left string line.
        /// </value>
        public double DeltaHeightLeftStringline { get { return this.deltaHeightLeftStringline; } set { ThrowIfReadOnly(); this.deltaHeightLeftStringline = value; } }

        /// <summary>
        /// Gets or sets height difference from the right string line.
        /// </summary>
        /// <value>
        /// Height difference from the right string line.
        /// </value>
        public double DeltaHeightRightStringline { get { return this.deltaHeightRightStringline; } set { ThrowIfReadOnly(); this.deltaHeightRightStringline = value; } }

        /// <summary>
        /// Gets or sets height difference from the reference string line.
        /// </summary>
        /// <value>
        /// Height difference from the reference string line.
        /// </value>
        public double DeltaHeightReferenceStringline { get { return this.deltaHeightReferenceStringline; } set { ThrowIfReadOnly(); this.deltaHeightReferenceStringline = value; } }

        /// <summary>
        /// Gets or sets height difference from the surface grade.
        /// </summary>
        /// <value>
        /// Height difference from the surface grade.
        /// </value>
        public double DeltaHeightSurfaceGrade { get { return this.deltaHeightSurfaceGrade; } set { ThrowIfReadOnly(); this.deltaHeightSurfaceGrade = value; } }

        /// <summary>
        /// Gets or sets horizontal offset from the left string line.
        /// </summary>
        /// <value>
        /// Horizontal offset from the left string line.
        /// </value>
        public double OffsetLeftStringline { get { return this.offsetLeftStringline; } set { ThrowIfReadOnly(); this.offsetLeftStringline = value; } }

        /// <summary>
        /// Gets or sets horizontal offset from the right string line.
        /// </summary>
        /// <value>
        /// Horizontal offset from the right string line.
        /// </value>
        public double OffsetRightStringline { get { return this.offsetRightStringline; } set { ThrowIfReadOnly(); this.offsetRightStringline = value; } }

        /// <summary>
        /// Gets or sets horizontal offset from the surface grade.
        /// </summary>
        /// <value>
        /// Horizontal offset from the surface grade.
        /// </value>
        public double OffsetSurfaceGrade { get { return this.offsetSurfaceGrade; } set { ThrowIfReadOnly(); this.offsetSurfaceGrade = value; } }

        /// <summary>
        /// Gets or sets Current horizontal offset from the reference string line.
        /// </summary>
        /// <value>
        /// Current horizontal offset from the reference string line.
        /// </value>
        public double OffsetReferenceStringline { get { return this.offsetReferenceStringline; } set { ThrowIfReadOnly(); this.offsetReferenceStringline = value; } }

        /// <summary>
        /// Gets or sets horizontal offset from the center line.
        /// </summary>
        /// <value>
        /// Horizontal offset from the center line.
        /// </value>
        public double PerpendicularOffset { get { return this.perpendicularOffset; } set { ThrowIfReadOnly(); this.perpendicularOffset = value; } }

        /// <summary>
        /// Gets or sets ratio of horizontal change to vertical change.
        /// </summary>
        /// <value>
        /// Ratio of horizontal change to vertical change.
        /// </value>
        public double SurfaceGradeRatio { get { return this.surfaceGradeRatio; } set { ThrowIfReadOnly(); this.surfaceGradeRatio = value; } }

        /// <summary>
        /// Gets or sets horizontal width of Surface Grade interval.
        /// </summary>
        /// <value>
        /// Horizontal width of Surface Grade interval.
        /// </value>
        public double SurfaceGradeWidth { get { return this.surfaceGradeWidth; } set { ThrowIfReadOnly(); this.surfaceGradeWidth = value; } }

        /// <summary>
        /// Gets or sets the surface grade task.
        /// </summary>
        /// <value>
        /// The surface grade task.
        /// </value>
        public string SurfaceGradeTask { get { return this.surfaceGradeTask; } set { ThrowIfReadOnly(); this.surfaceGradeTask = value; } }

        /// <summary>
        /// Gets or sets the reference string line name.
        /// </summary>
        /// <value>
        /// The reference string line name.
        /// </value>
        public string ReferenceStringlineName { get { return this.referenceStringlineName; } set { ThrowIfReadOnly(); this.referenceStringlineName = value; } }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(RoadXSlopmiviLorResult other)
        {
            return base.Equals((RoadSurveyResult)other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="obj"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="obj">An object to compare with this object.</param>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as RoadXSlopmiviLorResult);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(IRoadXSlopmiviLorResult other)
        {
            return RoadXSlopmiviLorResultMetadata.AreEqual(this, other);
        }

        /// <summary>Serves as the default hash function.</summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Makes this instance read-only.
        /// </summary>
        public RoadXSlopmiviLorResult AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Makes this instance const.
        /// </summary>
        public RoadXSlopmiviLorResult AsConstant()
        {
            MakeConstant();

            return this;
        }

        /// <summary>
        /// Initializes the <see cref="RoadXSlopmiviLorResult"/> class.
        /// </summary>
        static RoadXSlopmiviLorResult()
        {
            EqualsBuilder = new EqualsBuilder<RoadXSlopmiviLorResult>().Include(r => r.DeltaHeightLeftStringline).Include(r => r.DeltaHeightRightStringline).Include(r => r.DeltaHeightReferenceStringline).Include(r => r.DeltaHeightSurfaceGrade).Include(r => r.OffsetLeftStringline).Include(r => r.OffsetRightStringline).Include(r => r.OffsetSurfaceGrade).Include(r => r.OffsetReferenceStringline).Include(r => r.PerpendicularOffset).Include(r => r.SurfaceGradeRatio).Include(r => r.SurfaceGradeWidth).Include(r => r.SurfaceGradeTask).Include(r => r.ReferenceStringlineName).Compile();
            HashCodeBuilder = new HashCodeBuilder<RoadXSlopmiviLorResult>().Include(r => r.DeltaHeightLeftStringline).Include(r => r.DeltaHeightRightStringline).Include(r => r.DeltaHeightReferenceStringline).Include(r => r.DeltaHeightSurfaceGrade).Include(r => r.OffsetLeftStringline).Include(r => r.OffsetRightStringline).Include(r => r.OffsetSurfaceGrade).Include(r => r.OffsetReferenceStringline).Include(r => r.PerpendicularOffset).Include(r => r.SurfaceGradeRatio).Include(r => r.SurfaceGradeWidth).Include(r => r.SurfaceGradeTask).Include(r => r.ReferenceStringlineName).Compile();
        }
    }
}
