namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

       /// <summary>
       /// View model for DOM type <see cref="GNSSFrequencyObservation"/>
       /// </summary>
       [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
       [MetadataType(typeof(GNSSFrequencyObservationMetadata))]
       public class GNSSFrequencyObservationViewModel : SproutDomainViewModel, IGNSSFrequencyObservation, IMetadataProvider, IEquatable<IGNSSFrequencyObservation>
       {
              private Lazy<EnumViewModel> signalViewModel;
              private Signal signal;
              private Lazy<EnumViewModel> statusViewModel;
              private FrequencyObservationStatus status;
              private double phase;
              private double pRange;
              private double dopplerFrequency;
              private UInt16 continuousMeasurementCount;
              private UInt16 quality;
              private UInt16 phaseRms;
              private UInt16 pRangeRms;

              public GNSSFrequencyObservationViewModel(GNSSFrequencyObservation boxedObject)
                     : this()
              {
                     if (boxedObject == null)
                     {
                            throw new ArgumentNullException("boxedObject");
                     }

                     this.BoxedObject = boxedObject;
              }
              protected GNSSFrequencyObservationViewModel()
                     : base()
              {
                     this.phase = Double.NaN;
                     this.pRange = Double.NaN;
                     this.dopplerFrequency = Double.NaN;
                     this.signalViewModel = new Lazy<EnumViewModel>(this.CreateSignalViewModel);
                     this.statusViewModel = new Lazy<EnumViewModel>(this.CreateStatusViewModel);
              }

              /// <summary>
              /// Gets the  <see cref="Signal"/> view model
              /// </summary>

              public EnumViewModel SignalViewModel
              {
                     get { return signalViewModel.Value; }
              }

              /// <summary>
              /// Gets or sets the signal <see cref="Signal"/>
              /// </summary>
              public Signal Signal
              {
                     get { return this.signal; }
                     set
                     {
                            this.signal = value;
                            this.RaisePropertyChangedEvent("Signal");
                            if (this.signalViewModel.IsValueCreated)
                            {
                                   this.signalViewModel.Value.Value = signal;
                            }
                     }
              }

              /// <summary>
              /// Define callback method for signal change
              /// </summary>
              /// <param name="sender">The sender</param>
              /// <param name="e">The event data</param>
              private void UpdateSignal(object sender, PropertyChangedEventArgs e)
              {
                     this.signal = (Signal)signalViewModel.Value.Value;
                     this.RaisePropertyChangedEvent("Signal");
              }

              /// <summary>
              /// Create the view model for the signal backed by the enumeration <see cref="Signal"/>
              /// </summary>
              /// <returns>The view model bound to the signal</returns>
              private EnumViewModel CreateSignalViewModel()
              {
                     EnumViewModel vm = new EnumViewModel(typeof(Signal), this.signal);
                     vm.PropertyChanged += UpdateSignal;
                     return vm;
              }



              /// <summary>
              /// Gets the  <see cref="FrequencyObservationStatus"/> view model
              /// </summary>

              public EnumViewModel StatusViewModel
              {
                     get { return statusViewModel.Value; }
              }

              /// <summary>
              /// Gets or sets the measurement status <see cref="FrequencyObservationStatus"/>
              /// </summary>
              public FrequencyObservationStatus Status
              {
                     get { return this.status; }
                     set
                     {
                            this.status = value;
                            this.RaisePropertyChangedEvent("Status");
                            if (this.statusViewModel.IsValueCreated)
                            {
                                   this.statusViewModel.Value.Value = status;
                            }
                     }
              }

              /// <summary>
              /// Define callback method for status change
              /// </summary>
              /// <param name="sender">The sender</param>
              /// <param name="e">The event data</param>
              private void UpdateStatus(object sender, PropertyChangedEventArgs e)
              {
                     this.status = (FrequencyObservationStatus)statusViewModel.Value.Value;
                     this.RaisePropertyChangedEvent("Status");
              }

              /// <summary>
              /// Create the view model for the status backed by the enumeration <see cref="FrequencyObservationStatus"/>
              /// </summary>
              /// <returns>The view model bound to the status</returns>
              private EnumViewModel CreateStatusViewModel()
              {
                     EnumViewModel vm = new EnumViewModel(typeof(FrequencyObservationStatus), this.status);
                     vm.PropertyChanged += UpdateStatus;
                     return vm;
              }

              /// <summary>
              /// Gets or sets the carrier phase
              /// </summary>
              public double Phase
              {
                     get { return this.phase; }
                     set
                     {
                            if (!Object.Equals(value, this.phase))
                            {
                                   this.phase = value;
                                   this.RaisePropertyChangedEvent("Phase");
                            }
                     }
              }

              /// <summary>
              /// Gets or sets the carrier phase range
              /// </summary>
              public double PRange
              {
                     get { return this.pRange; }
                     set
                     {
                            if (!Object.Equals(value, this.pRange))
                            {
                                   this.pRange = value;
                                   this.RaisePropertyChangedEvent("PRange");
                            }
                     }
              }

              /// <summary>
              /// Gets or sets the carrier DopplerFrequency
              /// </summary>
              public double DopplerFrequency
              {
                     get { return this.dopplerFrequency; }
                     set
                     {
                            if (!Object.Equals(value, this.dopplerFrequency))
                            {
                                   this.dopplerFrequency = value;
                                   this.RaisePropertyChangedEvent("DopplerFrequency");
                            }
                     }
              }

              /// <summary>
              /// Gets or sets the continuous measurement count.
              /// </summary>
              public UInt16 ContinuousMeasurementCount
              {
                     get { return this.continuousMeasurementCount; }
                     set
                     {
                            if (!Object.Equals(value, this.continuousMeasurementCount))
                            {
                                   this.continuousMeasurementCount = value;
                                   this.RaisePropertyChangedEvent("ContinuousMeasurementCount");
                            }
                     }
              }

              /// <summary>
              /// Gets or sets the Quality.
              /// </summary>
              public UInt16 Quality
              {
                     get { return this.quality; }
                     set
                     {
                            if (!Object.Equals(value, this.quality))
                            {
                                   this.quality = value;
                                   this.RaisePropertyChangedEvent("Quality");
                            }
                     }
              }

              /// <summary>
              /// Gets or sets the PhaseRms.
              /// </summary>
              public UInt16 PhaseRms
              {
                     get { return this.phaseRms; }
                     set
                     {
                            if (!Object.Equals(value, this.phaseRms))
                            {
                                   this.phaseRms = value;
                                   this.RaisePropertyChangedEvent("PhaseRms");
                            }
                     }
              }

              /// <summary>
              /// Gets or sets the PRangeRms.
              /// </summary>
              public UInt16 PRangeRms
              {
                     get { return this.pRangeRms; }
                     set
                     {
                            if (!Object.Equals(value, this.pRangeRms))
                            {
                                   this.pRangeRms = value;
                                   this.RaisePropertyChangedEvent("PRangeRms");
                            }
                     }
              }




              /// <summary>
              /// Checks whether another <see cref="IGNSSFrequencyObservation"/> contains equal values
              /// </summary>
              /// <param name="other">The object which will be checked</param>
              /// <returns>True if values are equal</returns>
              public bool Equals(IGNSSFrequencyObservation other)
              {
                     return GNSSFrequencyObservationMetadata.AreEqual(this, other);
              }
       }
}
