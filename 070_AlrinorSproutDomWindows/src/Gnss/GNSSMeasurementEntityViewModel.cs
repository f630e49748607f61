using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [MetadataType(typeof(Dom.Gnss.GNSSMeasurementMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class GNSSMeasurementEntityViewModel: MeasurementEntityViewModel, IHaveQualityDisplayManager, Dom.Gnss.IGNSSMeasurement
    {
        /// <summary>
        /// Indicates whether the GNSS measurement has RtkInfo.
        /// </summary>
        public bool HasGNSSRtkInfo => (this.TargetGNSSInstrumentSetup() as Dom.Gnss.IGNSSInstrumentSetup)?.RtkRoverInfo != null;

        public string GNSSType
        {
            get
            {
                string text = EnumTranslationProvider.GetFlagsTranslation(this.SystemUsed);
                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }

                return Properties.Resources.Dash;
            }
        }

        private QualityDisplayManager qualityDisplayManager;
        public QualityDisplayManager QualityDisplayManager => qualityDisplayManager ?? (qualityDisplayManager = new QualityDisplayManager(quality, true));

        protected GNSSMeasurementEntityViewModel()
        {
            dX = Double.NaN;
            dY = Double.NaN;
            dZ = Double.NaN;
            positionKindViewModel = new Lazy<EnumViewModel>(CreatePositionKindViewModel);
        }

        public double SlopeDistance => ((Dom.Gnss.IGNSSMeasurement)this).CalculateLength();

        public void Refresh(string propertyName)
        {
            this.RaisePropertyChangedEvent(propertyName);
        }

        private void UpdatePositionKind(object sender, PropertyChangedEventArgs e)
        {
            this.positionKind = (Dom.Gnss.PositionKind)positionKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent(nameof(PositionKind));
        }

        private EnumViewModel CreatePositionKindViewModel()
        {
            var enumViewModel = new EnumViewModel(typeof(Dom.Gnss.PositionKind), positionKind);
            enumViewModel.PropertyChanged += UpdatePositionKind;
            return enumViewModel;
        }

        private Math.Units.GPSTime startOfOccupation;
        public Math.Units.GPSTime StartOfOccupation
        {
            get
            {
                return this.startOfOccupation;
            }
            set
            {
                if (Equals(this.startOfOccupation, value))
                    return;

                this.startOfOccupation = value;
                this.RaisePropertyChangedEvent("StartOfOccupation");
            }
        }

        private double dX;
        public double DX
        {
            get
            {
                return this.dX;
            }
            set
            {
                if (Equals(this.dX, value))
                    return;

                this.dX = value;
                this.RaisePropertyChangedEvent(nameof(this.DX));
            }
        }

        private double dY;
        public double DY
        {
            get
            {
                return this.dY;
            }
            set
            {
                if (Equals(this.dY, value))
                    return;

                this.dY = value;
                this.RaisePropertyChangedEvent(nameof(this.DY));
            }
        }

        private double dZ;
        public double DZ
        {
            get
            {
                return this.dZ;
            }
            set
            {
                if (Equals(this.dZ, value))
                    return;

                this.dZ = value;
                this.RaisePropertyChangedEvent(nameof(this.DZ));
            }
        }

        private IQuality quality;
        public IQuality Quality
        {
            get
            {
                return this.quality;
            }
            set
            {
                if (this.quality == value)
                    return;

                this.quality = value;
                this.RaisePropertyChangedEvent("Quality");
            }
        }

        private Dom.Gnss.GNSSBaselineFlags baselineFlags;
        public Dom.Gnss.GNSSBaselineFlags BaselineFlags
        {
            get
            {
                return this.baselineFlags;
            }
            set
            {
                if (Equals(this.baselineFlags, value))
                    return;

                this.baselineFlags = value;
                this.RaisePropertyChangedEvent(nameof(this.BaselineFlags));
            }
        }

        private Dom.Gnss.SatelliteSystem systemUsed;
        public Dom.Gnss.SatelliteSystem SystemUsed
        {
            get
            {
                return this.systemUsed;
            }
            set
            {
                if (this.systemUsed == value)
                    return;

                this.systemUsed = value;
                this.RaisePropertyChangedEvent(nameof(this.SystemUsed));
            }
        }

        private Dom.Gnss.SatelliteSystem systemUsedToFix;
        public Dom.Gnss.SatelliteSystem SystemUsedToFix
        {
            get
            {
                return this.systemUsedToFix;
            }
            set
            {
                if (this.systemUsedToFix == value)
                    return;

                this.systemUsedToFix = value;
                this.RaisePropertyChangedEvent(nameof(this.SystemUsedToFix));
            }
        }

        private readonly Lazy<EnumViewModel> positionKindViewModel;
        public EnumViewModel PositionKindViewModel => positionKindViewModel.Value;

        private Dom.Gnss.PositionKind positionKind;
        public Dom.Gnss.PositionKind PositionKind
        {
            get
            {
                return this.positionKind;
            }
            set
            {
                this.positionKind = value;
                this.RaisePropertyChangedEvent(nameof(this.PositionKind));
                if (positionKindViewModel.IsValueCreated)
                {
                    positionKindViewModel.Value.Value = this.positionKind;
                }
            }
        }

        private Dom.Gnss.FrequencyBand frequencyBand;
        public Dom.Gnss.FrequencyBand FrequencyBand
        {
            get
            {
                return this.frequencyBand;
            }
            set
            {
                if (this.frequencyBand == value)
                    return;

                this.frequencyBand = value;
                this.RaisePropertyChangedEvent(nameof(this.FrequencyBand));
            }
        }

        public bool Equals(Dom.Gnss.IGNSSMeasurement other)
        {
            return Dom.Gnss.GNSSMeasurementMetadata.AreEqual(this, other);
        }
    }
}
