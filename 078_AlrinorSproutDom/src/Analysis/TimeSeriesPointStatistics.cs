namespace Alrinor.Sprout.Dom.Analysis
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using DateTime = System.DateTime;
    using Alrinor.Sprout.Utility;

    using SproutMath = Alrinor.Sprout.Math;

    /// <summary>
    /// Provides important statistical indicators for data samples of time series tracking.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(TimeSeriesPointStatisticsMetadata))]
    public sealed partial class TimeSeriesPointStatistics : DomainObject, ITimeSeriesPointStatistics
    {


        //
        // Static fields
        //
        // A helper to implement the correct equals semantics by using reflection over all relevant fields
        private static EqualsBuilder<TimeSeriesPointStatistics> EqualsBuilder;

        // A helper to implement the correct hash code method by using reflection over all relevant fields
        private static HashCodeBuilder<TimeSeriesPointStatistics> HashCodeBuilder;



        //
        // Instance fields
        // 

        [DataMember(Name = "R")]
        private ITechnicalPoint reference;

        [DataMember(Name = "st")]
        private DateTime startDateTime;

        [DataMember(Name = "et")]
        private DateTime endDateTime;

        [DataMember(Name = "nsps")]
        private int numberOfSamples;

        [DataMember(Name = "sdpd")]
        private SproutMath.Vector3D standardDeviation;

        [DataMember(Name = "apd")]
        private SproutMath.Vector3D average;

        [DataMember(Name = "rmse")]
        private SproutMath.Vector3D rootMeanSquareError;





        /// <summary>
        /// Default constructor.
        /// </summary>
        public TimeSeriesPointStatistics()
        {
            standardDeviation = SproutMath.Vector3D.NaN;
            average = SproutMath.Vector3D.NaN;
            rootMeanSquareError = SproutMath.Vector3D.NaN;
        }



        /// <summary>
        /// The reference point to wich the coordinate shift and the deviation statistics refer.
        /// </summary>
        public ITechnicalPoint Reference
        {
            get { return reference; }
            set
            {
                ThrowIfReadOnly();
                IsNotOfTypeConstraint.ThrowIfNotSatisfied(value, typeof(GeometrySurrogate));

                reference = value;
            }
        }


        /// <summary>
        /// The start of the recording of the samples for computing the statistics.
        /// </summary>
        public DateTime StartDateTime
        {
            get { return startDateTime; }
            set
            {
                ThrowIfReadOnly();

                startDateTime = value;
            }
        }

        /// <summary>
        /// The end of the recording of the samples for computing the statistics.
        /// </summary>
        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set
            {
                ThrowIfReadOnly();

                endDateTime = value;
            }
        }

        /// <summary>
        /// The number of samples used for computing the statistics.
        /// </summary>
        public int NumberOfSamples
        {
            get { return numberOfSamples; }
            set
            {
                ThrowIfReadOnly();

                numberOfSamples = value;
            }
        }

        /// <summary>
        /// The direction dependend standard deviation of the sampled measurements from the computed average.
        /// </summary>
        public SproutMath.Vector3D StandardDeviation
        {
            get { return standardDeviation; }
            set
            {
                ThrowIfReadOnly();

                standardDeviation = value;
            }
        }

        /// <summary>
        /// The average of the sampled measurements.
        /// </summary>
        public SproutMath.Vector3D Average
        {
            get { return average; }
            set
            {
                ThrowIfReadOnly();

                average = value;
            }
        }

        /// <summary>
        /// The direction dependend root mean square error of the sampled measurements from the computed average.
        /// </summary>
        public SproutMath.Vector3D RootMeanSquareError
        {
            get { return rootMeanSquareError; }
            set
            {
                ThrowIfReadOnly();

                rootMeanSquareError = value;
            }
        }

        /// <summary>
        /// Compares instance to another instance.
        /// </summary>
        /// <param name="other">The other instance reference</param>
        /// <returns>True if values compare equal, otherwise False</returns>
        public bool Equals(TimeSeriesPointStatistics other)
        {
            if ((other != null) && other.GetType().Equals(GetType()))
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }

        /// <summary>
        /// Compares instance to an object.
        /// </summary>
        /// <param name="obj">The object to compare against.</param>
        /// <returns>True if values compare equal, otherwise False</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as TimeSeriesPointStatistics);
        }


        /// <summary>
        /// Compares instance to an interface instance.
        /// </summary>
        /// <param name="other">The interface instance reference to compare against.</param>
        /// <returns>True if values compare equal, otherwise False</returns>
        public bool Equals(ITimeSeriesPointStatistics other) =>
            TimeSeriesPointStatisticsMetadata.AreEqual(this, other);

        /// <summary>
        /// Returns a hash code for the instance.
        /// </summary>
        /// <returns>The computed hash code for this instance</returns>
        public override int GetHashCode() => HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());

        /// <summary>
        ///  Makes this instance read-only.
        ///  No changes can be done by any client of this instance.
        /// </summary>
        /// <returns>Reference to this instance.</returns>
        public TimeSeriesPointStatistics AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        public TimeSeriesPointStatistics(TimeSeriesPointStatistics other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        ///  Makes this instance constant.
        ///  No changes can be done by any client of this instance, not even be the server/owner itself.
        /// </summary>
        /// <returns>Reference to this instance.</returns>
        public TimeSeriesPointStatistics AsConstant()
        {
            MakeConstant();

            return this;
        }

        /// <summary>
        /// Creates and returns a writable clone of this instance.
        /// </summary>
        /// <returns>The created writaeble clone.</returns>
        public TimeSeriesPointStatistics CreateWritableClone() => new TimeSeriesPointStatistics(this);
    }
}
