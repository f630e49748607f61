namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Runtime.Serialization;
    using Model;
    using Utility;
    using Extensions;
    using Geometry;
    using NLog;
    using System.CodeDom.Compiler;

    /// <summary>
    /// DOM class for RoadDTM survey results.
    /// </summary>
    public partial class RoadDTMSurveyResult
    {
        /// <summary>
        ///  Gets or sets the measured DTM point heights.
        ///  </summary>
        public double DTMHeight
        {
            get { return dTMHeight; }
            set
            {
                this.ThrowIfReadOnly();
                dTMHeight = value;
            }
        }

        /// <summary>
        ///  Gets or sets the delta height calculated of the DTM point compared the design model profile..
        ///  </summary>
        public double DeltaHeightDTM
        {
            get { return deltaHeightDTM; }
            set
            {
                this.ThrowIfReadOnly();
                deltaHeightDTM = value;
            }
        }

        /// <summary>
        ///  Gets or sets the flow ratio.
        ///  </summary>
        public double FlowRatio
        {
            get { return flowRatio; }
            set
            {
                this.ThrowIfReadOnly();
                flowRatio = value;
            }
        }

        /// <summary>
        ///  Gets or sets the flow direction.
        ///  </summary>
        public double FlowDirection
        {
            get { return flowDirection; }
            set
            {
                this.ThrowIfReadOnly();
                flowDirection = value;
            }
        }
    }

    /// <summary>
    /// DOM class for RoadDTM survey results.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(RoadDTMSurveyResultMetadata))]
    public partial class RoadDTMSurveyResult : RoadSurveyResult, IRoadDTMSurveyResult, IEquatable<RoadDTMSurveyResult>
    {
        /// <summary> Comparison builder for this class. </summary>
        private static readonly EqualsBuilder<RoadDTMSurveyResult> EqualsBuilder = new EqualsBuilder<RoadDTMSurveyResult>()

          .Include(result => result.DTMHeight)
          .Include(result => result.DeltaHeightDTM)
          .Include(result => result.FlowRatio)
          .Include(result => result.FlowDirection)
          .Compile();

        /// <summary> Hash code builder for this class. </summary>
        private static readonly HashCodeBuilder<RoadDTMSurveyResult> HashCodeBuilder = new HashCodeBuilder<RoadDTMSurveyResult>()

          .Include(result => result.DTMHeight)
          .Include(result => result.DeltaHeightDTM)
          .Include(result => result.FlowRatio)
          .Include(result => result.FlowDirection)
          .Compile();

        [DataMember(Name = "dtmh")]
        private double dTMHeight = double.NaN;

        [DataMember(Name = "dhdtm")]
        private double deltaHeightDTM = double.NaN;

        [DataMember(Name = "fr")]
        private double flowRatio = double.NaN;

        [DataMember(Name = "fd")]
        private double flowDirection = double.NaN;

        #region Constructors and Finalizers

        /// <summary> Constructs an empty RoadDTM survey result. </summary>
        public RoadDTMSurveyResult() : base()
        {
        }

        /// <summary> Copy constructor for class RoadDTM survey results. </summary>
        /// <param name="other"> The source object. </param>
        public RoadDTMSurveyResult(RoadDTMSurveyResult other)
        {
            this.CloneFrom(other);
        }

        #endregion

        #region Public Methods

        public bool Equals(RoadDTMSurveyResult other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as RoadDTMSurveyResult);
        }

        public bool Equals(IRoadDTMSurveyResult other)
        {      
            return RoadDTMSurveyResultMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        public RoadDTMSurveyResult AsReadOnly()
        {

            this.MakeReadOnly();


            return this;

        }

        /// <summary>
        /// Gets an object that is not changed over time (reference type) or will not be changed any more (immutable type). It can be shared among many clients.
        ///  </summary>
        /// <returns> The result object or null if the objects is invalid. </returns>
        public RoadDTMSurveyResult AsConstant()
        {

            this.MakeConstant();


            return this;

        }
        #endregion
    }
}
