namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Geomatics.Contracts;
    
    #region custom using directives
    
    
    #endregion
    #region custom namespace code
    
    #endregion
    /// <summary>
    /// A auto-generated view model for the GNSSKernelStatistic
    /// type
    /// </summary>
    [MetadataTypeAttribute(typeof(GNSSKernelStatisticMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class GNSSKernelStatisticViewModel : SproutDomainViewModel, IGNSSKernelStatistic, IMetadataProvider, IEquatable<IGNSSKernelStatistic>
    {
        private Int64 numberOfUsedObservations;
        
        private Int64 numberOfCommonEpochs;
        
        private Int64 numberOfUsedEpochs;
        
        private Int64 numberOfUnknownAmbiguities;
        
        private Int64 numberOfUnknownCoordinates;
        
        private Int64 numberOfDifferentialStaticPoints;
        
        private Int64 numberOfDifferentialKinematicPoints;
        
        private Int64 numberOfAmbiguityFixedPoints;
        
        private Int64 numberOfNavigatedStaticPoints;
        
        private Int64 numberOfNavigatedKinematicPoints;
        
        private Int64 numberOfEvents;
        
        private Int64 numberOfTimeTaggedPoints;
        
        private Int64 numberOfAutomaticPoints;
        
        private GPSTime firstCommonEpoch;
        
        private GPSTime lastCommonEpoch;

        private DateTime processingStartTime;

        private TimeSpan processingDuration;
        
        public GNSSKernelStatisticViewModel(GNSSKernelStatistic boxedObject) : 
                this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("value", "Cannot create GNSSKernelStatisticViewModel from null");
            }
            this.BoxedObject = boxedObject;
        }
        
        protected GNSSKernelStatisticViewModel()
        {
        }      
        
        #region custom view model code
        
        #endregion
        
        public Int64 NumberOfUsedObservations
        {
            get
            {
                return this.numberOfUsedObservations;
            }
            set
            {
                if ((object.Equals(value, this.numberOfUsedObservations) == false))
                {
                    this.numberOfUsedObservations = value;
                    this.RaisePropertyChangedEvent("NumberOfUsedObservations");
                }
            }
        }
        
        public Int64 NumberOfCommonEpochs
        {
            get
            {
                return this.numberOfCommonEpochs;
            }
            set
            {
                if ((object.Equals(value, this.numberOfCommonEpochs) == false))
                {
                    this.numberOfCommonEpochs = value;
                    this.RaisePropertyChangedEvent("NumberOfCommonEpochs");
                }
            }
        }
        
        public Int64 NumberOfUsedEpochs
        {
            get
            {
                return this.numberOfUsedEpochs;
            }
            set
            {
                if ((object.Equals(value, this.numberOfUsedEpochs) == false))
                {
                    this.numberOfUsedEpochs = value;
                    this.RaisePropertyChangedEvent("NumberOfUsedEpochs");
                }
            }
        }
        
        public Int64 NumberOfUnknownAmbiguities
        {
            get
            {
                return this.numberOfUnknownAmbiguities;
            }
            set
            {
                if ((object.Equals(value, this.numberOfUnknownAmbiguities) == false))
                {
                    this.numberOfUnknownAmbiguities = value;
                    this.RaisePropertyChangedEvent("NumberOfUnknownAmbiguities");
                }
            }
        }
        
        public Int64 NumberOfUnknownCoordinates
        {
            get
            {
                return this.numberOfUnknownCoordinates;
            }
            set
            {
                if ((object.Equals(value, this.numberOfUnknownCoordinates) == false))
                {
                    this.numberOfUnknownCoordinates = value;
                    this.RaisePropertyChangedEvent("NumberOfUnknownCoordinates");
                }
            }
        }
        
        public Int64 NumberOfDifferentialStaticPoints
        {
            get
            {
                return this.numberOfDifferentialStaticPoints;
            }
            set
            {
                if ((object.Equals(value, this.numberOfDifferentialStaticPoints) == false))
                {
                    this.numberOfDifferentialStaticPoints = value;
                    this.RaisePropertyChangedEvent("NumberOfDifferentialStaticPoints");
                }
            }
        }
        
        public Int64 NumberOfDifferentialKinematicPoints
        {
            get
            {
                return this.numberOfDifferentialKinematicPoints;
            }
            set
            {
                if ((object.Equals(value, this.numberOfDifferentialKinematicPoints) == false))
                {
                    this.numberOfDifferentialKinematicPoints = value;
                    this.RaisePropertyChangedEvent("NumberOfDifferentialKinematicPoints");
                }
            }
        }
        
        public Int64 NumberOfAmbiguityFixedPoints
        {
            get
            {
                return this.numberOfAmbiguityFixedPoints;
            }
            set
            {
                if ((object.Equals(value, this.numberOfAmbiguityFixedPoints) == false))
                {
                    this.numberOfAmbiguityFixedPoints = value;
                    this.RaisePropertyChangedEvent("NumberOfAmbiguityFixedPoints");
                }
            }
        }
        
        public Int64 NumberOfNavigatedStaticPoints
        {
            get
            {
                return this.numberOfNavigatedStaticPoints;
            }
            set
            {
                if ((object.Equals(value, this.numberOfNavigatedStaticPoints) == false))
                {
                    this.numberOfNavigatedStaticPoints = value;
                    this.RaisePropertyChangedEvent("NumberOfNavigatedStaticPoints");
                }
            }
        }
        
        public Int64 NumberOfNavigatedKinematicPoints
        {
            get
            {
                return this.numberOfNavigatedKinematicPoints;
            }
            set
            {
                if ((object.Equals(value, this.numberOfNavigatedKinematicPoints) == false))
                {
                    this.numberOfNavigatedKinematicPoints = value;
                    this.RaisePropertyChangedEvent("NumberOfNavigatedKinematicPoints");
                }
            }
        }
        
        public Int64 NumberOfEvents
        {
            get
            {
                return this.numberOfEvents;
            }
            set
            {
                if ((object.Equals(value, this.numberOfEvents) == false))
                {
                    this.numberOfEvents = value;
                    this.RaisePropertyChangedEvent("NumberOfEvents");
                }
            }
        }
        
        public Int64 NumberOfTimeTaggedPoints
        {
            get
            {
                return this.numberOfTimeTaggedPoints;
            }
            set
            {
                if ((object.Equals(value, this.numberOfTimeTaggedPoints) == false))
                {
                    this.numberOfTimeTaggedPoints = value;
                    this.RaisePropertyChangedEvent("NumberOfTimeTaggedPoints");
                }
            }
        }
        
        public Int64 NumberOfAutomaticPoints
        {
            get
            {
                return this.numberOfAutomaticPoints;
            }
            set
            {
                if ((object.Equals(value, this.numberOfAutomaticPoints) == false))
                {
                    this.numberOfAutomaticPoints = value;
                    this.RaisePropertyChangedEvent("NumberOfAutomaticPoints");
                }
            }
        }
        
        public GPSTime FirstCommonEpoch
        {
            get
            {
                return this.firstCommonEpoch;
            }
            set
            {
                if ((object.Equals(value, this.firstCommonEpoch) == false))
                {
                    this.firstCommonEpoch = value;
                    this.RaisePropertyChangedEvent("FirstCommonEpoch");
                }
            }
        }
        
        public GPSTime LastCommonEpoch
        {
            get
            {
                return this.lastCommonEpoch;
            }
            set
            {
                if ((object.Equals(value, this.lastCommonEpoch) == false))
                {
                    this.lastCommonEpoch = value;
                    this.RaisePropertyChangedEvent("LastCommonEpoch");
                }
            }
        }
        
        public DateTime ProcessingStartTime
        {
            get
            {
                return this.processingStartTime;
            }
            set
            {
                if ((object.Equals(value, this.processingStartTime) == false))
                {
                    this.processingStartTime = value;
                    this.RaisePropertyChangedEvent("ProcessingStartTime");
                }
            }
        }
        
        public TimeSpan ProcessingDuration
        {
            get
            {
                return this.processingDuration;
            }
            set
            {
                if ((object.Equals(value, this.processingDuration) == false))
                {
                    this.processingDuration = value;
                    this.RaisePropertyChangedEvent("ProcessingDuration");
                }
            }
        }

        public bool Equals(IGNSSKernelStatistic other)
        {
            return GNSSKernelStatisticMetadata.AreEqual(this, other);
        }
    }
}
