namespace Alrinor.Sprout.Dom.Windows.Gnss {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    using Caliburn.Micro;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;

    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Gnss;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSPreciseEphemerisMetadata))]
    public class GNSSPreciseEphemerisViewModel 
        : SproutDomainViewModel
        , IGNSSPreciseEphemeris
    {
        public GNSSPreciseEphemerisViewModel(GNSSPreciseEphemeris boxedObject)
            : this() 
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }
        
        protected GNSSPreciseEphemerisViewModel() 
            : base() 
        {
            this.x = double.NaN;
            this.y = double.NaN;
            this.z = double.NaN;
            this.clockError = double.NaN;
            this.sourceViewModel = new Lazy<EnumViewModel>(CreateSourceViewModel);
        }

        public GNSSSatelliteId SatelliteId
        {
            get
            {
                return this.satelliteId;
            }
            set
            {
                if (!(object.Equals(value, this.satelliteId)))
                {
                    this.satelliteId = value;
                    RaisePropertyChangedEvent("SatelliteId");
                }
            }
        }
        private GNSSSatelliteId satelliteId;

        public EnumViewModel SourceViewModel
        {
            get
            {
                return sourceViewModel.Value;
            }
        }
        private Lazy<EnumViewModel> sourceViewModel;

        public EphemerisSource Source
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
                RaisePropertyChangedEvent("Source");
                if (this.sourceViewModel.IsValueCreated)
                {
                    this.sourceViewModel.Value.Value = this.source;
                }
            }
        }
        private EphemerisSource source;

        public UInt16 WN
        {
            get
            {
                return this.wN;
            }
            set
            {
                if (!(object.Equals(value, this.wN)))
                {
                    this.wN = value;
                    RaisePropertyChangedEvent("WN");
                }
            }
        }
        private UInt16 wN;

        public UInt32 Toe
        {
            get
            {
                return this.toe;
            }
            set
            {
                if (value != this.toe)
                {
                    this.toe = value;
                    RaisePropertyChangedEvent("Toe");
                }
            }
        }
        private UInt32 toe;

        public double X
        {
            get
            {
                return this.x;
            }
            set
            {
                if (!(object.Equals(value, this.x)))
                {
                    this.x = value;
                    RaisePropertyChangedEvent("X");
                }
            }
        }
        private double x;

        public double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                if (!(object.Equals(value, this.y)))
                {
                    this.y = value;
                    RaisePropertyChangedEvent("Y");
                }
            }
        }
        private double y;

        public double Z
        {
            get
            {
                return this.z;
            }
            set
            {
                if (!(object.Equals(value, this.z)))
                {
                    this.z = value;
                    RaisePropertyChangedEvent("Z");
                }
            }
        }
        private double z;

        public double ClockError
        {
            get
            {
                return this.clockError;
            }
            set
            {
                if (!(object.Equals(value, this.clockError)))
                {
                    this.clockError = value;
                    RaisePropertyChangedEvent("ClockError");
                }
            }
        }
        private double clockError;

        public bool Equals(IGNSSPreciseEphemeris other)
        {
            return GNSSPreciseEphemerisMetadata.AreEqual(this, other);
        }

        private void UpdateSource(object sender, PropertyChangedEventArgs e)
        {
            this.source = (EphemerisSource) sourceViewModel.Value.Value;
            RaisePropertyChangedEvent("Source");
        }

        private EnumViewModel CreateSourceViewModel()
        {
            var viewModel = new EnumViewModel(typeof(EphemerisSource), this.source);
            viewModel.PropertyChanged += this.UpdateSource;
            return viewModel;
        }
    }
}
