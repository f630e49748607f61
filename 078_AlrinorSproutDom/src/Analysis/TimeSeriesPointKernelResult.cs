namespace Alrinor.Sprout.Dom.Analysis
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// A list of IPositionDifferences for one reference - for analysis
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TimeSeriesPointKernelResultMetadata))]
    public sealed partial class TimeSeriesPointKernelResult : DomainObject, ITimeSeriesPointKernelResult, IMetadataProvider,
                                                              IEquatable<ITimeSeriesPointKernelResult>,
                                                              IEquatable<TimeSeriesPointKernelResult>
    {
        private static EqualsBuilder<TimeSeriesPointKernelResult> EqualsBuilder;
        private static HashCodeBuilder<TimeSeriesPointKernelResult> HashCodeBuilder;

        [DataMember(Name = "R")]
        private ITechnicalPoint reference;
        [DataMember(Name = "TP")]
        private List<ITechnicalPoint> technicalPoints;
        [DataMember(Name = "pd")]
        private List<IPositionDifference> positionDifferences;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSeriesPointKernelResult"/> class.
        /// </summary>
        public TimeSeriesPointKernelResult()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets the reference point.
        /// </summary>
        public ITechnicalPoint Reference
        {
            get { return this.reference; }
            set
            {
                this.ThrowIfReadOnly();
                this.reference = value;
            }
        }

        /// <summary>
        /// Gets or sets the technical points. This list contains all valid points.
        /// </summary>
        public List<ITechnicalPoint> TechnicalPoints
        {
            get { return this.technicalPoints; }
            set
            {
                this.ThrowIfReadOnly();
                this.technicalPoints = value;
            }
        }

        /// <summary>
        /// Gets or sets the position differences. This list contains the calculated position differences for all points in TechnicalPoints.
        /// </summary>
        public List<IPositionDifference> PositionDifferences
        {
            get { return this.positionDifferences; }
            set
            {
                this.ThrowIfReadOnly();
                this.positionDifferences = value;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">The object to compare this instance with.</param>
        public Boolean Equals(TimeSeriesPointKernelResult other)
        {
            // Do NOT use Object.Equals() because of recursive call.
            return other != null && other.GetType() == this.GetType()
                                 && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare this instance with.</param>
        /// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as TimeSeriesPointKernelResult);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="other">The object to compare this instance with.</param>
        public Boolean Equals(ITimeSeriesPointKernelResult other)
        {
            return TimeSeriesPointKernelResultMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Make this object read-only and return it.
        /// </summary>
        /// <returns></returns>
        public TimeSeriesPointKernelResult AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Make this object an constant and return it.
        /// </summary>
        /// <returns></returns>
        public TimeSeriesPointKernelResult AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public TimeSeriesPointKernelResult(TimeSeriesPointKernelResult other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Creates a writable clone of this instance.
        /// </summary>
        /// <returns></returns>
        public TimeSeriesPointKernelResult CreateWritableClone()
        {
            return new TimeSeriesPointKernelResult(this);
        }

        static TimeSeriesPointKernelResult()
        {
            EqualsBuilder = new EqualsBuilder<TimeSeriesPointKernelResult>()
                           .Include(i => i.Reference)
                           .Compile();

            HashCodeBuilder = new HashCodeBuilder<TimeSeriesPointKernelResult>()
                            .Include(i => i.Reference)
                            .Compile();
        }
    }
}
