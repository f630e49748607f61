namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>Represents a single survey result of the Lines task</summary>
    [System.Serializable]
    [MetadataType(typeof(RoadStringlinmiviLorResultMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class RoadStringlinmiviLorResult : RoadSurveyResult, IRoadStringlinmiviLorResult, IRoadSurveyResult, IPointSurveyResult, IStakeoutResult, IMetadataProvider, System.IEquatable<IStakeoutResult>, System.IEquatable<IPointSurveyResult>, System.IEquatable<IRoadSurveyResult>, System.IEquatable<IRoadStringlinmiviLorResult>, System.IEquatable<RoadStringlinmiviLorResult>
    {
        private static EqualsBuilder<RoadStringlinmiviLorResult> EqualsBuilder;

        private static HashCodeBuilder<RoadStringlinmiviLorResult> HashCodeBuilder;

        [DataMember(Name = "slo")]
        private double stringlineOffset = double.NaN;

        [DataMember(Name = "dhsl")]
        private double deltaHeightStringline = double.NaN;

        /// <summary>Creates a new instance</summary>
        public RoadStringlinmiviLorResult()
        {
        }

        /// <summary>Creates a new instance as a copy of another one</summary>
        /// <param name="other">The instance to copy from</param>
        public RoadStringlinmiviLorResult(RoadStringlinmiviLorResult other)
        {
            CloneFrom(other);
        }

        /// <summary>The offset from the string line</summary>
        public double StringlineOffset
        {
            get { return stringlineOffset; }
            set
            {
                ThrowIfReadOnly();
                stringlineOffset = value;
            }
        }

        /// <summary>The height difference to the string line</summary>
        public double DeltaHeightStringline
        {
            get { return deltaHeightStringline; }
            set
            {
                ThrowIfReadOnly();
                deltaHeightStringline = value;
            }
        }

        /// <inheritdoc />
        public bool Equals(RoadStringlinmiviLorResult other)
        {
            if (!base.Equals((RoadSurveyResult)other))
                return false;

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as RoadStringlinmiviLorResult);
        }

        /// <inheritdoc />
        public bool Equals(IRoadStringlinmiviLorResult other)
        {
            return RoadStringlinmiviLorResultMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>Makes this instance read-only</summary>
        /// <returns>This instance</returns>
        public RoadStringlinmiviLorResult AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        /// <summary>Makes this instance constant</summary>
        /// <returns>This instance</returns>
        public RoadStringlinmiviLorResult AsConstant()
        {
            MakeConstant();

            return this;
        }
    }
}
