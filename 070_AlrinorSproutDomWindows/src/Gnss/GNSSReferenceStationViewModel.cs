using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSReferenceStationMetadata))]
    public class GNSSReferenceStationViewModel : GroupableViewModel, IValidationRuleProvider, IGNSSReferenceStation
    {
        #region Private fields

        [SuppressMessage(
            "Microsoft.StyleCop.CSharp.MaintainabilityRules",
            "SA1306:FieldNamesMustBeginWithLowerCaseLetter",
            Justification = "Since these fields are private, this definition is accepted.",
            Scope = "Type")]
        private EnumValue activeWGS84PositionDisplayKind;

        private System.Collections.Generic.List<SatelliteSystemCheckedViewModel> satelliteSystemsCheckedList;

        private IPosition wgs84CartesianPosition;

        private IPosition wgs84EllipsoidalPosition;

        /// <summary>
        /// Notifies that the needed coordinate should be converted to Cartesian or geodetic
        /// representation and properly rendered.
        /// </summary>
        private EventHandler coordinateDisplayChanged;

        private string stationId;

        private DateTime dateTime;

        private int siteId;

        private string name;

        private string dataProvider;

        private IPosition position;

        private bool isFavourite;

        private TimeSpan samplingRate;

        private System.Lazy<EnumViewModel> satelliteSystemViewModel;

        private SatelliteSystem satelliteSystem;

        private string receiverName;

        private string antennaName;

        private string downloadUrl;

        private INetworkCredentialInfo networkCredentialInfo;
        #endregion

        #region Events
        /// <inheritdoc/>
        public event EventHandler CoordinateDisplayChanged
        {
            add
            {
                EventHandler oldHandler, currentHandler, newHandler;
                do
                {
                    oldHandler = this.coordinateDisplayChanged;
                    newHandler = (EventHandler)System.Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.coordinateDisplayChanged,
                        newHandler,
                        oldHandler);
                }
                while (currentHandler != oldHandler);
            }

            remove
            {
                EventHandler oldHandler, currentHandler, newHandler;
                do
                {
                    oldHandler = this.coordinateDisplayChanged;
                    newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler =
                        System.Threading.Interlocked.CompareExchange(
                            ref this.coordinateDisplayChanged,
                            newHandler,
                            oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }
        #endregion

        /// <inheritdoc />
        public EnumValue ActiveWGS84PositionDisplayKind
        {
            get
            {
                return this.activeWGS84PositionDisplayKind ??
                       (this.activeWGS84PositionDisplayKind = this.WGS84PositionDisplayKinds.FirstOrDefault());
            }

            set
            {
                if (Equals(this.activeWGS84PositionDisplayKind, value))
                {
                    return;
                }

                this.activeWGS84PositionDisplayKind = value;
                RaisePropertyChangedEvent("ActiveWGS84PositionDisplayKind");
                this.coordinateDisplayChanged(this, EventArgs.Empty);
            }
        }

        /// <inheritdoc />
        public string DisplayDataProvider
        {
            get
            {
                if (dataProvider == "SMARTNet")
                {
                    return Alrinor.Sprout.Dom.Properties.Resources.GNSSDataProvider_SmartNet;
                }
                else if (dataProvider == "SMARTNetOnP")
                {
                    return Alrinor.Sprout.Dom.Properties.Resources.GNSSDataProvider_SmartNetOnPremise;
                }

                return dataProvider;
            }
        }

        /// <inheritdoc />
        public string DisplaySamplingRate
        {
            get
            {
                if (SamplingRate.Ticks != 0)
                {
                    int totalSeconds = (int)SamplingRate.TotalSeconds;

                    return totalSeconds.ToString() + "s";
                }

                return Alrinor.Sprout.Dom.Windows.Properties.Resources.Dash;
            }
        }

        /// <inheritdoc />
        public string DisplaySatelliteSystem
        {
            get
            {
                string displayValue = EnumTranslationProvider.GetFlagsTranslation(this.SatelliteSystem);

                if (string.IsNullOrWhiteSpace(displayValue))
                {
                    return Alrinor.Sprout.Dom.Windows.Properties.Resources.Dash;
                }

                return displayValue;
            }
        }

        public IEnumerable<SatelliteSystemCheckedViewModel> SatelliteSystemsCheckedList
        {
            get
            {
                lock (this.satelliteSystemsCheckedList)
                {
                    if (!this.satelliteSystemsCheckedList.Any())
                    {
                        this.satelliteSystemsCheckedList.AddRange(
                            this.SatelliteSystemViewModel.Values.Where(x => (SatelliteSystem)x.Value > 0).Select(
                                x => new SatelliteSystemCheckedViewModel(
                                    x,
                                    this.SatelliteSystem.HasFlag((SatelliteSystem)x.Value))));

                        this.satelliteSystemsCheckedList.ForEach(
                            x => x.PropertyChanged += this.OnSatelliteSystemCheckedChanged);
                    }
                }

                return this.satelliteSystemsCheckedList;
            }
        }

        /// <inheritdoc />
        public IPosition WGS84CartesianPosition
        {
            get
            {
                return this.wgs84CartesianPosition ??
                       (this.wgs84CartesianPosition = this.Position.IsWGS84Cartesian()
                           ? this.position
                           : this.TryBoxAdditional<PositionViewModel>(GNSSReferenceStationExtensions.WGS84CartesianPosition(this)));
            }
        }

        /// <inheritdoc />
        public IPosition WGS84EllipsoidalPosition
        {
            get
            {
                return this.wgs84EllipsoidalPosition ??
                       (this.wgs84EllipsoidalPosition = this.Position.IsWGS84Ellipsoidal()
                           ? this.Position
                           : this.TryBoxAdditional<PositionViewModel>(GNSSReferenceStationExtensions.WGS84EllipsoidalPosition(this)));
            }
        }

        /// <inheritdoc />
        public List<EnumValue> WGS84PositionDisplayKinds { get; } = new List<EnumValue>();

        /// <inheritdoc />
        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(
                this,
                () => this.StationId,
                this.ValidateStationId);

            yield return ValidationRuleContainer.Simple(
                this,
                () => this.Name,
                this.ValidateName);

            yield return ValidationRuleContainer.Simple(
                this,
                () => this.DownloadUrl,
                this.ValidateDownloadUrl);
        }

        private void OnSatelliteSystemCheckedChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is SatelliteSystemCheckedViewModel checkedValue))
            {
                return;
            }

            if (checkedValue.IsChecked)
            {
                this.SatelliteSystem |= (SatelliteSystem)checkedValue.Value.Value;
            }
            else
            {
                this.SatelliteSystem &= ~(SatelliteSystem)checkedValue.Value.Value;
            }
        }

        private string ValidateDownloadUrl()
        {
            if (!string.IsNullOrWhiteSpace(this.DownloadUrl))
            {
                return string.Empty;
            }

            return Alrinor.Sprout.Dom.Windows.Properties.Resources.Error_Value_Required;
        }

        private string ValidateName()
        {
            if (string.IsNullOrWhiteSpace(this.Name))
            {
                return Alrinor.Sprout.Dom.Windows.Properties.Resources.Error_Value_Required;
            }

            return string.Empty;
        }

        private string ValidateStationId()
        {
            if (string.IsNullOrWhiteSpace(this.StationId))
            {
                return Alrinor.Sprout.Dom.Windows.Properties.Resources.Error_Value_Required;
            }

            return string.Empty;
        }

        public GNSSReferenceStationViewModel(GNSSReferenceStation boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        protected GNSSReferenceStationViewModel()
        {
            this.satelliteSystemsCheckedList = new List<SatelliteSystemCheckedViewModel>();
            this.coordinateDisplayChanged = (sender, args) => { };
            this.dateTime = DateTime.Now;

            this.satelliteSystemViewModel = new System.Lazy<EnumViewModel>(
                () => this.CreateSatelliteSystemViewModel());
        }

        public string StationId
        {
            get
            {
                return this.stationId;
            }

            set
            {
                if (Equals(value, this.stationId))
                {
                    return;
                }

                this.stationId = value;
                this.RaisePropertyChangedEvent("StationId");
            }
        }

        public DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }

            set
            {
                if ((value != this.dateTime))
                {
                    this.dateTime = value;
                    this.RaisePropertyChangedEvent("DateTime");
                }
            }
        }

        public int SiteId
        {
            get
            {
                return this.siteId;
            }

            set
            {
                if (Equals(value, this.siteId))
                {
                    return;
                }

                this.siteId = value;
                this.RaisePropertyChangedEvent("SiteId");
            }
        }

        /// <inheritdoc/>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (Equals(value, this.name))
                {
                    return;
                }

                this.name = value;
                this.RaisePropertyChangedEvent("Name");
            }
        }

        public string DataProvider
        {
            get
            {
                return this.dataProvider;
            }

            set
            {
                if (object.Equals(value, this.dataProvider))
                {
                    return;
                }

                this.dataProvider = value;
                this.RaisePropertyChangedEvent("DataProvider");
            }
        }

        public IPosition Position
        {
            get
            {
                return this.position;
            }

            set
            {
                if (value == this.position)
                {
                    return;
                }

                this.position = value;
                this.RaisePropertyChangedEvent("Position");
            }
        }

        public bool IsFavourite
        {
            get
            {
                return this.isFavourite;
            }

            set
            {
                if (object.Equals(value, this.isFavourite))
                {
                    return;
                }

                this.isFavourite = value;
                this.RaisePropertyChangedEvent("IsFavourite");
            }
        }

        public TimeSpan SamplingRate
        {
            get
            {
                return this.samplingRate;
            }

            set
            {
                if (Equals(value, this.samplingRate))
                {
                    return;
                }

                this.samplingRate = value;
                this.RaisePropertyChangedEvent("DisplaySamplingRate");
            }
        }

        public EnumViewModel SatelliteSystemViewModel
        {
            get
            {
                return this.satelliteSystemViewModel.Value;
            }
        }

        public SatelliteSystem SatelliteSystem
        {
            get
            {
                return this.satelliteSystem;
            }

            set
            {
                this.satelliteSystem = value;
                this.RaisePropertyChangedEvent("SatelliteSystem");

                if (this.satelliteSystemViewModel.IsValueCreated)
                {
                    this.satelliteSystemViewModel.Value.Value = this.satelliteSystem;
                }
            }
        }

        public string ReceiverName
        {
            get
            {
                return this.receiverName;
            }

            set
            {
                if (Equals(value, this.receiverName))
                {
                    return;
                }

                this.receiverName = value;
                this.RaisePropertyChangedEvent("ReceiverName");
            }
        }

        public string AntennaName
        {
            get
            {
                return this.antennaName;
            }

            set
            {
                if (Equals(value, this.antennaName))
                {
                    return;
                }

                this.antennaName = value;
                this.RaisePropertyChangedEvent("AntennaName");
            }
        }

        public string DownloadUrl
        {
            get
            {
                return this.downloadUrl;
            }

            set
            {
                if (object.Equals(value, this.downloadUrl))
                {
                    return;
                }

                this.downloadUrl = value;
                this.RaisePropertyChangedEvent("DownloadUrl");
            }
        }

        public INetworkCredentialInfo NetworkCredentialInfo
        {
            get
            {
                return this.networkCredentialInfo;
            }

            set
            {
                if (value == this.networkCredentialInfo)
                {
                    return;
                }

                this.networkCredentialInfo = value;
                this.RaisePropertyChangedEvent("NetworkCredentialInfo");
            }
        }
        /// <inheritdoc />
        public bool Equals(IGNSSReferenceStation other)
        {
            return GNSSReferenceStationMetadata.AreEqual(this, other);
        }

        private void UpdateSatelliteSystem(object sender, PropertyChangedEventArgs e)
        {
            this.satelliteSystem = (SatelliteSystem)this.satelliteSystemViewModel.Value.Value;
            this.RaisePropertyChangedEvent("SatelliteSystem");
        }

        private EnumViewModel CreateSatelliteSystemViewModel()
        {
            EnumViewModel satelliteSystemViewModel = new EnumViewModel(typeof(SatelliteSystem), this.satelliteSystem);
            satelliteSystemViewModel.PropertyChanged += this.UpdateSatelliteSystem;
            return satelliteSystemViewModel;
        }

        public class SatelliteSystemCheckedViewModel : PropertyChangedBase
        {
            private readonly EnumValue value;
            private bool isChecked;

            public SatelliteSystemCheckedViewModel(EnumValue value, bool isChecked)
            {
                this.value = value;
                this.IsChecked = isChecked;
            }

            public bool IsChecked
            {
                get
                {
                    return this.isChecked;
                }

                set
                {
                    if (this.isChecked == value)
                    {
                        return;
                    }

                    this.isChecked = value;
                    this.NotifyOfPropertyChange("IsChecked");
                }
            }

            public EnumValue Value
            {
                get
                {
                    return this.value;
                }
            }
        }
    }
}
