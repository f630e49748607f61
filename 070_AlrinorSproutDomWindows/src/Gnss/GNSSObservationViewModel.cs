using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
namespace Alrinor.Sprout.Dom.Windows.Gnss {
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(GNSSObservationMetadata))]
    public class GNSSObservationViewModel : SproutDomainViewModel, IGNSSObservation, IMetadataProvider, IEquatable<IGNSSObservation> {
        private GPSTime epoch;
        private Lazy<EnumViewModel> occupationKindViewModel;
        private OccupationKind occupationKind;
        private int dopplerCalculationUnit;
        private double clockOffset;
        private Lazy<EnumViewModel> dataKindViewModel;
        private DataKind dataKind;
        private Lazy<EnumViewModel> timeStatusViewModel;
        private TimeStatus timeStatus;
        private List<IGNSSSatelliteObservation> satelliteObservations;
        public GNSSObservationViewModel(GNSSObservation boxedObject) : this() { BoxedObject = boxedObject ?? throw new ArgumentNullException("boxedObject"); }
        protected GNSSObservationViewModel() { occupationKindViewModel = new Lazy<EnumViewModel>(CreateOccupationKindViewModel); dataKindViewModel = new Lazy<EnumViewModel>(CreateDataKindViewModel); timeStatusViewModel = new Lazy<EnumViewModel>(CreateTimeStatusViewModel); }
        public GPSTime Epoch {
            get { return epoch; }
            set { if (!object.Equals(value, epoch)) { epoch = value; RaisePropertyChangedEvent(nameof(Epoch)); } }
        }
        public EnumViewModel OccupationKindViewModel { get { return occupationKindViewModel.Value; } }
        public OccupationKind OccupationKind {
            get { return occupationKind; }
            set { occupationKind = value; RaisePropertyChangedEvent(nameof(OccupationKind)); if (occupationKindViewModel.IsValueCreated) { occupationKindViewModel.Value.Value = occupationKind; } }
        }
        public int DopplerCalculationUnit {
            get { return dopplerCalculationUnit; }
            set { if (!object.Equals(value, dopplerCalculationUnit)) { dopplerCalculationUnit = value; RaisePropertyChangedEvent(nameof(DopplerCalculationUnit)); } }
        }
        public double ClockOffset {
            get { return clockOffset; }
            set { if (!object.Equals(value, clockOffset)) { clockOffset = value; RaisePropertyChangedEvent(nameof(ClockOffset)); } }
        }
        public EnumViewModel DataKindViewModel { get { return dataKindViewModel.Value; } }
        public DataKind DataKind {
            get { return dataKind; }
            set { dataKind = value; RaisePropertyChangedEvent(nameof(DataKind)); if (dataKindViewModel.IsValueCreated) { dataKindViewModel.Value.Value = dataKind; } }
        }
        public EnumViewModel TimeStatusViewModel { get { return timeStatusViewModel.Value; } }
        public TimeStatus TimeStatus {
            get { return timeStatus; }
            set { timeStatus = value; RaisePropertyChangedEvent(nameof(TimeStatus)); if (timeStatusViewModel.IsValueCreated) { timeStatusViewModel.Value.Value = timeStatus; } }
        }
        public List<IGNSSSatelliteObservation> SatelliteObservations {
            get { return satelliteObservations; }
            set { if (!object.Equals(value, satelliteObservations)) { satelliteObservations = value; RaisePropertyChangedEvent("SatelliteObservations"); } }
        }
        public bool Equals(IGNSSObservation other) { return GNSSObservationMetadata.AreEqual(this, other); }
        private void UpdateOccupationKind(object sender, PropertyChangedEventArgs e) { occupationKind = (OccupationKind)occupationKindViewModel.Value.Value; RaisePropertyChangedEvent(nameof(OccupationKind)); }
        private EnumViewModel CreateOccupationKindViewModel() { var result = new EnumViewModel(typeof(OccupationKind), occupationKind); result.PropertyChanged += UpdateOccupationKind; return result; }
        private void UpdateDataKind(object sender, PropertyChangedEventArgs e) { dataKind = (DataKind)dataKindViewModel.Value.Value; RaisePropertyChangedEvent(nameof(DataKind)); }
        private EnumViewModel CreateDataKindViewModel() { var result = new EnumViewModel(typeof(DataKind), dataKind); result.PropertyChanged += UpdateDataKind; return result; }
        private void UpdateTimeStatus(object sender, PropertyChangedEventArgs e) { timeStatus = (TimeStatus)timeStatusViewModel.Value.Value; RaisePropertyChangedEvent(nameof(TimeStatus)); }
        private EnumViewModel CreateTimeStatusViewModel() { var result = new EnumViewModel(typeof(TimeStatus), timeStatus); result.PropertyChanged += UpdateTimeStatus; return result; }
    }
}
