namespace Alrinor.Sprout.Dom.Windows.Project
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AsciiTemplateMetadata))]
    public abstract class AsciiTemplateViewModel : EntityViewModel, IAsciiTemplate, IMetadataProvider, IEquatable<IAsciiTemplate>
    {
        #region Constructor

        protected AsciiTemplateViewModel()
        {
            geodeticDatumKindViewModel = new Lazy<EnumViewModel>(CreateGeodeticDatumKindViewModel);
            coordinateSystemKindViewModel = new Lazy<EnumViewModel>(CreateCoordinateSystemKindViewModel);
            heightKindViewModel = new Lazy<EnumViewModel>(CreateHeightKindViewModel);
            linearUnitViewModel = new Lazy<EnumViewModel>(CreateLinearUnitViewModel);
            latLongUnitViewModel = new Lazy<EnumViewModel>(CreateLatLongUnitViewModel);
            dmsKindViewModel = new Lazy<EnumViewModel>(CreateDmsKindViewModel);
        }

        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
            set
            {
                if (Equals(value, name)) return;
                name = value;
                RaisePropertyChangedEvent(nameof(Name));
            }
        }

        public EnumViewModel GeodeticDatumKindViewModel
        {
            get
            {
                return geodeticDatumKindViewModel.Value;
            }
        }

        public GeodeticDatumKind GeodeticDatumKind
        {
            get { return geodeticDatumKind; }
            set
            {
                geodeticDatumKind = value;
                RaisePropertyChangedEvent(nameof(GeodeticDatumKind));
                if (geodeticDatumKindViewModel.IsValueCreated)
                {
                    geodeticDatumKindViewModel.Value.Value = geodeticDatumKind;
                }
            }
        }

        public EnumViewModel CoordinateSystemKindViewModel
        {
            get
            {
                return coordinateSystemKindViewModel.Value;
            }
        }

        public CoordinateSystemKind CoordinateSystemKind
        {
            get { return coordinateSystemKind; }
            set
            {
                coordinateSystemKind = value;
                RaisePropertyChangedEvent(nameof(CoordinateSystemKind));
                if (coordinateSystemKindViewModel.IsValueCreated)
                {
                    coordinateSystemKindViewModel.Value.Value = coordinateSystemKind;
                }
            }
        }

        public EnumViewModel HeightKindViewModel
        {
            get
            {
                return heightKindViewModel.Value;
            }
        }

        public HeightKind HeightKind
        {
            get { return heightKind; }
            set
            {
                heightKind = value;
                RaisePropertyChangedEvent(nameof(HeightKind));
                if (heightKindViewModel.IsValueCreated)
                {
                    heightKindViewModel.Value.Value = heightKind;
                }
            }
        }

        public EnumViewModel LinearUnitViewModel
        {
            get
           {
                return linearUnitViewModel.Value;
            }
        }

        public LinearUnit LinearUnit
        {
            get { return linearUnit; }
            set
            {
                linearUnit = value;
                RaisePropertyChangedEvent(nameof(LinearUnit));
                if (linearUnitViewModel.IsValueCreated)
                {
                    linearUnitViewModel.Value.Value = linearUnit;
                }
            }
        }

        public EnumViewModel LatLongUnitViewModel
        {
            get
            {
                return latLongUnitViewModel.Value;
            }
        }

        public AngularUnit LatLongUnit
        {
            get { return latLongUnit; }
            set
            {
                latLongUnit = value;
                RaisePropertyChangedEvent("LatLongUnit");
                if (latLongUnitViewModel.IsValueCreated)
                {
                    latLongUnitViewModel.Value.Value = latLongUnit;
                }
            }
        }

        public EnumViewModel DmsKindViewModel
        {
            get
            {
                return dmsKindViewModel.Value;
            }
        }

        public DMSKind DmsKind
        {
            get { return dmsKind; }
            set
            {
                dmsKind = value;
                RaisePropertyChangedEvent(nameof(DmsKind));
                if (dmsKindViewModel.IsValueCreated)
                {
                    dmsKindViewModel.Value.Value = dmsKind;
                }
            }
        }

        public string AttributeInnerSeparator
        {
            get { return attributeInnerSeparator; }
            set
            {
                if (Equals(value, attributeInnerSeparator))
                {
                    return;
                }
                attributeInnerSeparator = value;
                RaisePropertyChangedEvent(nameof(AttributeInnerSeparator));
            }
        }

        public string AttributeSeparator
        {
            get { return attributeSeparator; }
            set
            {
                if (Equals(value, attributeSeparator))
                {
                    return;
                }
                attributeSeparator = value;
                RaisePropertyChangedEvent(nameof(AttributeSeparator));
            }
        }

        public string Delimiter
        {
            get { return delimiter; }
            set
            {
                if (Equals(value, delimiter))
                {
                    return;
                }
                delimiter = value;
                RaisePropertyChangedEvent(nameof(Delimiter));
            }
        }

        #endregion

        #region Methods
        public bool Equals(IAsciiTemplate other)
        {
            return AsciiTemplateMetadata.AreEqual(this, other);
        }
        #endregion

        #region Private Helper Functions

        private void UpdateGeodeticDatumKind(object sender, PropertyChangedEventArgs e)
        {
            geodeticDatumKind = (GeodeticDatumKind)geodeticDatumKindViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(GeodeticDatumKind));
        }

        private EnumViewModel CreateGeodeticDatumKindViewModel()
        {
            var result = new EnumViewModel(typeof(GeodeticDatumKind), geodeticDatumKind);
            result.PropertyChanged += UpdateGeodeticDatumKind;
            return result;
        }
        private void UpdateCoordinateSystemKind(object sender, PropertyChangedEventArgs e)
        {
            coordinateSystemKind = (CoordinateSystemKind)coordinateSystemKindViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(CoordinateSystemKind));
        }
        private EnumViewModel CreateCoordinateSystemKindViewModel()
        {
            var result = new EnumViewModel(typeof(CoordinateSystemKind), coordinateSystemKind);
            result.PropertyChanged += UpdateCoordinateSystemKind;
            return result;
        }
        private void UpdateHeightKind(object sender, PropertyChangedEventArgs e)
        {
            heightKind = (HeightKind)heightKindViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(HeightKind));
        }

        private EnumViewModel CreateHeightKindViewModel()
        {
            var result = new EnumViewModel(typeof(HeightKind), heightKind);
            result.PropertyChanged += UpdateHeightKind;
            return result;
        }
        private void UpdateLinearUnit(object sender, PropertyChangedEventArgs e)
        {
            linearUnit = (LinearUnit)linearUnitViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(LinearUnit));
        }

        private EnumViewModel CreateLinearUnitViewModel()
        {
            var result = new EnumViewModel(typeof(LinearUnit), linearUnit);
            result.PropertyChanged += UpdateLinearUnit;
            return result;
        }
        private void UpdateLatLongUnit(object sender, PropertyChangedEventArgs e)
        {
            latLongUnit = (AngularUnit)latLongUnitViewModel.Value.Value;
            RaisePropertyChangedEvent("LatLongUnit");
        }

        private EnumViewModel CreateLatLongUnitViewModel()
        {
            var result = new EnumViewModel(typeof(AngularUnit), latLongUnit);
            result.PropertyChanged += UpdateLatLongUnit;
            return result;
        }
        private void UpdateDmsKind(object sender, PropertyChangedEventArgs e)
        {
            dmsKind = (DMSKind)dmsKindViewModel.Value.Value;
            RaisePropertyChangedEvent(nameof(DmsKind));
        }

        private EnumViewModel CreateDmsKindViewModel()
        {
            var result = new EnumViewModel(typeof(DMSKind), dmsKind);
            result.PropertyChanged += UpdateDmsKind;
            return result;
        }

        #endregion

        #region Member Variables
        private string name;
        private Lazy<EnumViewModel> geodeticDatumKindViewModel;
        private GeodeticDatumKind geodeticDatumKind;
        private Lazy<EnumViewModel> coordinateSystemKindViewModel;
        private CoordinateSystemKind coordinateSystemKind;
        private Lazy<EnumViewModel> heightKindViewModel;
        private HeightKind heightKind;
        private Lazy<EnumViewModel> linearUnitViewModel;
        private LinearUnit linearUnit;
        private Lazy<EnumViewModel> latLongUnitViewModel;
        private AngularUnit latLongUnit;
        private Lazy<EnumViewModel> dmsKindViewModel;
        private DMSKind dmsKind;
        private string attributeInnerSeparator;
        private string attributeSeparator;
        private string delimiter;
        #endregion
    }
}
