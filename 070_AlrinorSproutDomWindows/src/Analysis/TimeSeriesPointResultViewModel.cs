namespace Alrinor.Sprout.Dom.Windows.Analysis
{
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Analysis;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    [MetadataType(typeof(TimeSeriesPointResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TimeSeriesPointResultViewModel : ResultViewModel, ITimeSeriesPointResult, IResult, IMetadataProvider, System.IEquatable<IResult>, System.IEquatable<ITimeSeriesPointResult>
    {
        private ITimeSeriesPointParameter parameter;
        private ITimeSeriesPointStatistics statistics;

        public TimeSeriesPointResultViewModel(TimeSeriesPointResult boxedObject) : this()
        {
            if (boxedObject == null) { throw new System.ArgumentNullException("boxedObject"); }
            this.BoxedObject = boxedObject;
        }

        protected TimeSeriesPointResultViewModel() : base()
        {
        }

        /// <summary>
        /// Gets or sets the parameter property.
        /// </summary>
        public ITimeSeriesPointParameter Parameter
        {
            get
            {
                return this.parameter;
            }

            set
            {
                if (value == this.parameter) { return; }

                this.parameter = value;
                this.RaisePropertyChangedEvent("Parameter");
            }
        }

        /// <summary>
        /// Gets or sets the statistics property.
        /// </summary>
        public ITimeSeriesPointStatistics Statistics
        {
            get
            {
                return this.statistics;
            }

            set
            {
                if (value == this.statistics) { return; }

                this.statistics = value;
                this.RaisePropertyChangedEvent("Statistics");
            }
        }

        public bool Equals(ITimeSeriesPointResult other)
        {
            return TimeSeriesPointResultMetadata.AreEqual(this, other);
        }
    }
}
