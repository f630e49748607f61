namespace Alrinor.Sprout.Dom.Windows.Analysis
{
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Analysis;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    [MetadataType(typeof(TimeSeriesPointStatisticsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TimeSeriesPointStatisticsViewModel : SproutDomainViewModel, ITimeSeriesPointStatistics, IMetadataProvider, System.IEquatable<ITimeSeriesPointStatistics>
    {
        private ITechnicalPoint reference;
        private System.DateTime startDateTime;
        private System.DateTime endDateTime;
        private int numberOfSamples;
        private Vector3D standardDeviation;
        private Vector3D average;
        private Vector3D rootMeanSquareError;

        public TimeSeriesPointStatisticsViewModel(TimeSeriesPointStatistics boxedObject) : this()
        {
            if (boxedObject == null) { throw new System.ArgumentNullException("boxedObject"); }
            this.BoxedObject = boxedObject;
        }

        protected TimeSeriesPointStatisticsViewModel() : base()
        {
            this.standardDeviation = Vector3D.NaN;
            this.average = Vector3D.NaN;
            this.rootMeanSquareError = Vector3D.NaN;
        }

        /// <summary>
        /// Gets or sets the reference property.
        /// </summary>
        public ITechnicalPoint Reference
        {
            get
            {
                return this.reference;
            }

            set
            {
                if (value == this.reference) { return; }

                this.reference = value;
                this.RaisePropertyChangedEvent("Reference");
            }
        }

        /// <summary>
        /// Gets or sets the startDateTime property.
        /// </summary>
        public System.DateTime StartDateTime
        {
            get
            {
                return this.startDateTime;
            }

            set
            {
                if (object.Equals(value, this.startDateTime)) { return; }

                this.startDateTime = value;
                this.RaisePropertyChangedEvent("StartDateTime");
            }
        }

        /// <summary>
        /// Gets or sets the endDateTime property.
        /// </summary>
        public System.DateTime EndDateTime
        {
            get
            {
                return this.endDateTime;
            }

            set
            {
                if (object.Equals(value, this.endDateTime)) { return; }

                this.endDateTime = value;
                this.RaisePropertyChangedEvent("EndDateTime");
            }
        }

        /// <summary>
        /// Gets or sets the numberOfSamples property.
        /// </summary>
        public int NumberOfSamples
        {
            get
            {
                return this.numberOfSamples;
            }

            set
            {
                if (object.Equals(value, this.numberOfSamples)) { return; }

                this.numberOfSamples = value;
                this.RaisePropertyChangedEvent("NumberOfSamples");
            }
        }

        /// <summary>
        /// Gets or sets the standardDeviation property.
        /// </summary>
        public Vector3D StandardDeviation
        {
            get
            {
                return this.standardDeviation;
            }

            set
            {
                if (object.Equals(value, this.standardDeviation)) { return; }

                this.standardDeviation = value;
                this.RaisePropertyChangedEvent("StandardDeviation");
            }
        }

        /// <summary>
        /// Gets or sets the average property.
        /// </summary>
        public Vector3D Average
        {
            get
            {
                return this.average;
            }

            set
            {
                if (object.Equals(value, this.average)) { return; }

                this.average = value;
                this.RaisePropertyChangedEvent("Average");
            }
        }

        /// <summary>
        /// Gets or sets the rootMeanSquareError property.
        /// </summary>
        public Vector3D RootMeanSquareError
        {
            get
            {
                return this.rootMeanSquareError;
            }

            set
            {
                if (object.Equals(value, this.rootMeanSquareError)) { return; }

                this.rootMeanSquareError = value;
                this.RaisePropertyChangedEvent("RootMeanSquareError");
            }
        }

        public bool Equals(ITimeSeriesPointStatistics other)
        {
            return TimeSeriesPointStatisticsMetadata.AreEqual(this, other);
        }
    }
}
