using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;

using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
    ///<summary>
    /// ViewModel class for PossibleIdenticalMeasurement
    ///</summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PossibleIdenticalMeasurementMetadata))]
    public class PossibleIdenticalMeasurementViewModel : SproutDomainViewModel, IPossibleIdenticalMeasurement, IMetadataProvider, IEquatable<IPossibleIdenticalMeasurement>
    {
        #region Fields
        private string sourcePointId;
        private string targetPointId;
        private double instrumentHeight;
        private double targetHeight;
        private Dictionary<ObservationKind, double> readings;
        private IMeasurement measurement;
        #endregion

        #region Constructors
        ///<summary>
        /// Initializes a new instance of the PossibleIdenticalMeasurementViewModel class.
        ///</summary>
        ///<param name="boxedObject">A PossibleIdenticalMeasurement.</param>
        ///<exception cref="System.ArgumentNullException">The <paramref name="boxedObject"/> is <see langword="null" />.</exception>
        public PossibleIdenticalMeasurementViewModel(PossibleIdenticalMeasurement boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Protected constructor to not break designer. The ComponentModelViewT4 should create it public.
        /// </summary>
        protected PossibleIdenticalMeasurementViewModel()
        {
            this.instrumentHeight = double.NaN;
            this.targetHeight = double.NaN;
            this.readings = new Dictionary<ObservationKind, double>();
        }
        #endregion

        #region  Model Properties
        /// <summary>
        /// Gets or sets the view model field SourcePointId. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.String"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public string SourcePointId
        {
            get
            {
                return this.sourcePointId;
            }
            set
            {
                if (!Equals(value, this.sourcePointId))
                {
                    this.sourcePointId = value;
                    this.RaisePropertyChangedEvent("SourcePointId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model field TargetPointId. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.String"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public string TargetPointId
        {
            get
            {
                return this.targetPointId;
            }
            set
            {
                if (!Equals(value, this.targetPointId))
                {
                    this.targetPointId = value;
                    this.RaisePropertyChangedEvent("TargetPointId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model field InstrumentHeight. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.Double"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public double InstrumentHeight
        {
            get
            {
                return this.instrumentHeight;
            }
            set
            {
                if (!Equals(value, this.instrumentHeight))
                {
                    this.instrumentHeight = value;
                    this.RaisePropertyChangedEvent("InstrumentHeight");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model field TargetHeight. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.Double"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public double TargetHeight
        {
            get
            {
                return this.targetHeight;
            }
            set
            {
                if (!Equals(value, this.targetHeight))
                {
                    this.targetHeight = value;
                    this.RaisePropertyChangedEvent("TargetHeight");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model field Readings. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:System.Collections.Generic.Dictionary`2"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public Dictionary<ObservationKind, double> Readings
        {
            get
            {
                return this.readings;
            }
            set
            {
                if (!Equals(value, this.readings))
                {
                    this.readings = value;
                    this.RaisePropertyChangedEvent("Readings");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model field Measurement. Property value will be notified through <see cref="INotifyPropertyChanged"/> mechanism.
        /// </summary>
        ///<value>
        /// The <see href="#T:Alrinor.Sprout.Dom.IMeasurement"/> value to get from view model. 
        ///</value>
        ///<remarks>
        /// Can be used for binding.
        ///</remarks>
        public IMeasurement Measurement
        {
            get
            {
                return this.measurement;
            }
            set
            {
                if (!ReferenceEquals(value, this.measurement))
                {
                    this.measurement = value;
                    this.RaisePropertyChangedEvent("Measurement");
                }
            }
        }
        #endregion

        #region

        public bool Equals(IPossibleIdenticalMeasurement other)
        {
            return PossibleIdenticalMeasurementMetadata.AreEqual(this, other);
        }
        #endregion
    }
}
