namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// UI representation of view model GNSSProcessingMeasurementResult
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSProcessingMeasurementResultMetadata))]
    public class GNSSProcessingMeasurementResultViewModel : SproutDomainViewModel, IGNSSProcessingMeasurementResult, IEquatable<IGNSSProcessingMeasurementResult>
    {
        private string result;
        private int positionId;
        private IGNSSBaseline rtkBaseline;
        #region Instance fields
        #endregion /Instance fields

        /// <summary>
        /// Default constructor
        /// </summary>
        public GNSSProcessingMeasurementResultViewModel(GNSSProcessingMeasurementResult boxedObject) : this()
        {
            if (boxedObject is null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            this.BoxedObject = boxedObject;
        }
        /// <summary>
        /// Creates an instance of the <see cref="GNSSProcessingMeasurementResultViewModel" /> class.
        /// </summary>
        protected GNSSProcessingMeasurementResultViewModel()
        {
        }

        #region Instance properties
        /// <summary>
        /// Gets or sets the Result
        /// </summary>
        public string Result
        {
            get
            {
                return this.result;
            }

            set
            {
                // [ConditionalFieldPropertyChangedNotification.begin] Result
                if (!Equals(value, this.result))
                {
                    this.result = value;
                    RaisePropertyChangedEvent(nameof(Result));
                }
                // [ConditionalFieldPropertyChangedNotification.end] Result
            }
        }

        /// <summary>
        /// Gets or sets the PositionId
        /// </summary>
        public int PositionId
        {
            get
            {
                return this.positionId;
            }

            set
            {
                // [ConditionalFieldPropertyChangedNotification.begin] PositionId
                if (!Equals(value, this.positionId))
                {
                    this.positionId = value;
                    RaisePropertyChangedEvent(nameof(PositionId));
                }
                // [ConditionalFieldPropertyChangedNotification.end] PositionId
            }
        }

        /// <summary>
        /// Gets or sets the RtkBaseline
        /// </summary>
        public IGNSSBaseline RtkBaseline
        {
            get
            {
                return this.rtkBaseline;
            }

            set
            {
                // [ConditionalFieldPropertyChangedNotification.begin] RtkBaseline
                if (!ReferenceEquals(value, this.rtkBaseline))
                {
                    this.rtkBaseline = value;
                    RaisePropertyChangedEvent(nameof(RtkBaseline));
                }
                // [ConditionalFieldPropertyChangedNotification.end] RtkBaseline
            }
        }
        #endregion /Instance properties

        public bool Equals(IGNSSProcessingMeasurementResult other)
        {
            return GNSSProcessingMeasurementResultMetadata.AreEqual(this, other);
        }
    }
}
