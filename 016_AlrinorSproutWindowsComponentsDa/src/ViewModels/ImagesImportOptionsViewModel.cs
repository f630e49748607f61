using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Math.Units;
// using Alrinor.Sprout.Windows.Components.Catalog;
// using Alrinor.Sprout.Windows.Components.Contracts.Data;
// using Alrinor.Sprout.Windows.Components.Data.Files;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// Provides options import images.
    /// </summary>
    public sealed class ImagesImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        #region Private members
        private bool createImageGroup;
        private bool importImageData;
        private bool isEnabledCreateImageGroup;
        private bool isGeoReferencedImage;
        private EnumViewModel selectedUnit;

        private readonly EnumViewModel coordinateType;
        private readonly EnumViewModel heightKindViewModel;
        #endregion

        #region Constructor
        public ImagesImportOptionsViewModel()
        {
            Units = new List<EnumViewModel>()
            {
                new EnumViewModel(typeof(LinearUnit), LinearUnit.Foot),
                new EnumViewModel(typeof(LinearUnit), LinearUnit.Foot),
                new EnumViewModel(typeof(LinearUnit), LinearUnit.UsSurveyFoot)
            };

            // The panel starts with Foot so SelectedUnit is never null before the saved settings
            // load.
            selectedUnit = Units.First();

            // The filter hides the enum's default value, so it never appears as a choice.
            heightKindViewModel = new EnumViewModel(typeof(HeightKind), HeightKind.Orthometric, x => (HeightKind)x != default(HeightKind));
            // The filter limits the choices to Ellipsoidal and Geographic, which
            // IsSupportedCoordinateType checks.
            coordinateType = new EnumViewModel(typeof(GeodeticDatumKind), GeodeticDatumKind.Ellipsoidal, IsSupportedCoordinateType);

            // This subscription keeps the Units list in step with the coordinate type: angular
            // units for Geographic, linear units otherwise.
            CoordinateType.PropertyChanged += OnCoordinateTypeChanged;

            // LoadOptions runs on a worker task, so the constructor returns before saved settings
            // are restored. Until then the defaults apply: the first foot unit and the Ellipsoidal
            // coordinate type. The setters it calls raise change notifications from that worker
            // thread.
            Task.Factory.StartNew(new Action(LoadOptions));
        }

        #endregion
        public bool CanShowGeneralImportOptions => false;

        /// <summary>
        /// The coordinate type. 
        /// Bound to XAML combobox.
        /// </summary>
        public EnumViewModel CoordinateType => coordinateType;

        /// <summary>
        /// The import option: if true, an image group will be created.
        /// Bound to XAML checkbox.
        /// </summary>
        public bool CreateImageGroup
        {
            get { return createImageGroup; }
            set
            {
                if (createImageGroup == value) { return; }
                createImageGroup = value;
                NotifyOfPropertyChange(nameof(createImageGroup));
            }
        }

        /// <summary>
        /// The height kind.
        /// Bound to XAML combobox.
        /// </summary>
        public EnumViewModel HeightKindViewModel => heightKindViewModel;

        /// <summary>
        /// The import option: if true, image data will be imported (default); otherwise only metadata will be loaded.
        /// Bound to XAML checkbox.
        /// </summary>
        public bool ImportImageData
        {
            get { return importImageData; }
            set
            {
                if (importImageData == value) { return; }
                importImageData = value;
                NotifyOfPropertyChange(nameof(importImageData));
            }
        }

        public bool IsEnabledCreateImageGroup
        {
            get => isEnabledCreateImageGroup;
            private set
            {
                if (isEnabledCreateImageGroup == value) { return; }
                isEnabledCreateImageGroup = value;
                NotifyOfPropertyChange(nameof(IsEnabledCreateImageGroup));
            }
        }

        /// <summary>
        /// Indicates if the selected images are geo referenced - hence the image group creation and importing image data shall be disabled.
        /// </summary>
        public bool IsGeoReferencedImage
        {
            get => isGeoReferencedImage;

            private set
            {
                if (isGeoReferencedImage == value) { return; }
                isGeoReferencedImage = value;
                NotifyOfPropertyChange(nameof(IsGeoReferencedImage));
            }
        }

        /// <summary>
        /// The unit. 
        /// Bound to XAML combobox.
        /// </summary>
        public EnumViewModel SelectedUnit
        {
            get { return selectedUnit; }
            set
            {
                if (selectedUnit == value) { return; }
                selectedUnit = value;
                NotifyOfPropertyChange(nameof(SelectedUnit));
            }
        }

        /// <summary>
        /// The list of supported coordinate units.
        /// Bound to XAML combobox selected item.
        /// </summary>
        public List<EnumViewModel> Units { get; private set; }

        /// <summary>
        /// Indicates if WGS84 transformations are available; 
        /// if these are not available, then WGS84 CRS is not supported.
        /// </summary>
        public bool IsWgs84Supported
        {
            get
            {
                // A missing provider yields null here, so the property reads as false without
                // throwing.
                var transformationSetProvider = ProjectPerspective.TransformationSetProvider;
                ITransformationSet masterTransformationSet = transformationSetProvider?.Master;

                // WGS84 counts as supported exactly when a master transformation set is present.
                return masterTransformationSet != null;
            }
        }

        /// <summary>
        /// Indicates if WGS84 gerographic is selected as CoordinateType
        /// </summary>
        private bool IsWgs84CoordinateSystemSelected
            => (GeodeticDatumKind?)CoordinateType.SelectedItem?.Value == GeodeticDatumKind.Geographic;
        #region Public methods
        /// <summary>
        /// Builds up the data options from currently set UI elements.
        /// </summary>
        /// <returns>Data options.</returns>
        public override IDataOptions CreateOptions()
        {
            ImageImportOptions options = new ImageImportOptions();

            // Store import options
            if (selectedUnit.Value is LinearUnit) { options.LinearUnit = (LinearUnit)selectedUnit.Value; }
            options.HeightKind = (HeightKind)HeightKindViewModel.Value;
            options.CreateImageGroup = createImageGroup;
            // Embedded stores the picture data in the project. External keeps only a reference to
            // it.
            options.StoreKind = importImageData ? ImageDataStoreKind.Embedded : ImageDataStoreKind.External;
            // LocalGrid is the default. It is replaced below only when Geographic is selected.
            options.CRS = CoordinateReferenceSystem.LocalGrid;

            // Geographic maps to the WGS84 CRS. Every other choice keeps LocalGrid. In this case
            // the selected unit is expected to be one of the angular entries that
            // OnCoordinateTypeChanged puts into Units when Geographic is chosen.
            if (IsWgs84CoordinateSystemSelected)
            {
                options.CRS = CoordinateReferenceSystem.WGS84;

                // Override with angular units for display (and user input)
                options.AngularUnit = (AngularUnit)selectedUnit.Value;
            }

            // Save settings
            this.SaveSetting(options, "ImportImagesOptions");

            return options;
        }
        public override void SetSelection(IList<FileSystemItemViewModel> selectedFileSystemItems)
        {
            // The base class records the selection before the georeference check reads it.
            base.SetSelection(selectedFileSystemItems);

            // Any selected file whose hidden details carry a "HasWorldFile" key marks the whole
            // selection as georeferenced. Folders and other non-file items are ignored.
            this.IsGeoReferencedImage =
                selectedFileSystemItems.OfType<FileViewModel>().Any(f =>
                    f.HiddenFileDetails != null
                    && f.HiddenFileDetails.ContainsKey("HasWorldFile"));

            // Grouping is offered only for a selection of more than one item with no georeferenced
            // file. A single photo or any world file disables it.
            IsEnabledCreateImageGroup = !isGeoReferencedImage && selectedFileSystemItems.Count > 1;
        }
        #endregion
        #region Event handler
        /// <summary>
        /// Initializes/updates the units upon selected change of units.
        /// The list content is dependent on the current coordinate type.
        /// </summary>
        private void OnCoordinateTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsWgs84CoordinateSystemSelected)
            {
                // If the list already holds angular units, it is kept so the user's current
                // angular choice survives repeated change notifications.
                if(SelectedUnit.Value is AngularUnit) { return; }

                // Fill the combobox with available angular unit options so that the user can switch between units.
                Units = new List<EnumViewModel>()
                {
                    new EnumViewModel(typeof(AngularUnit), AngularUnit.DecimalDMS),
                    new EnumViewModel(typeof(AngularUnit), AngularUnit.DecimalDegrees),
                    new EnumViewModel(typeof(AngularUnit), AngularUnit.Grads),
                    new EnumViewModel(typeof(AngularUnit), AngularUnit.Radians)
                };

                NotifyOfPropertyChange(nameof(IsWgs84CoordinateSystemSelected));
                NotifyOfPropertyChange(nameof(Units));
                // The old selection belongs to the replaced list, so the selection is reset to its
                // first entry, Degree-Minute-Second.
                SelectedUnit = Units.First();
            }
            else
            {
                if (IsWgs84CoordinateSystemSelected) { return; }
                // If the list already holds linear units, it is kept so the chosen foot variant is
                // not reset.
                if (SelectedUnit.Value is LinearUnit) { return; }

                Units = new List<EnumViewModel>()
                {
                    new EnumViewModel(typeof(LinearUnit), LinearUnit.Foot),
                    new EnumViewModel(typeof(LinearUnit), LinearUnit.Foot),
                    new EnumViewModel(typeof(LinearUnit), LinearUnit.UsSurveyFoot)
                };

                NotifyOfPropertyChange(nameof(IsWgs84CoordinateSystemSelected));
                NotifyOfPropertyChange(nameof(Units));
                // The list was replaced, so the selection moves to its first entry, Foot.
                SelectedUnit = Units.First();
            }
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Loads previous stored options. This method may take a longer time to complete. Hence it runs in a thread of its own.
        /// </summary>
        private void LoadOptions()
        {
            // Load previously stored settings
            var options = this.LoadSettings<ImageImportOptions>("ImportImagesOptions") ?? new ImageImportOptions();
            CreateImageGroup = options.CreateImageGroup;
            // Only Embedded maps to true. Any other stored kind means only metadata is imported.
            ImportImageData = options.StoreKind == ImageDataStoreKind.Embedded ? true : false;

            // A stored height kind that the filtered values no longer offer falls back to the
            // first available value.
            HeightKindViewModel.SelectedItem = HeightKindViewModel.Values.FirstOrDefault(u => Equals(u.Value, options.HeightKind))
                                                ?? HeightKindViewModel.Values.FirstOrDefault();

            // Geographic is restored only if the saved CRS is WGS84 ellipsoidal and a master
            // transformation set exists now. Otherwise the linear unit list from the constructor
            // stays and only the linear unit is restored.
            bool isWgs84Selected = options.CRS != null && options.CRS.IsWGS84Ellipsoidal();

            if (isWgs84Selected && IsWgs84Supported)
            {
                CoordinateType.SelectedItem = CoordinateType.Values.FirstOrDefault(u => Equals(u.Value, GeodeticDatumKind.Geographic));

                // Fill the combobox with available angular unit options so that the user can switch between units.
                Units = new List<EnumViewModel>()
                {
                    new EnumViewModel(typeof(AngularUnit), AngularUnit.DecimalDMS),
                    new EnumViewModel(typeof(AngularUnit), AngularUnit.DecimalDegrees),
                    new EnumViewModel(typeof(AngularUnit), AngularUnit.Grads),
                    new EnumViewModel(typeof(AngularUnit), AngularUnit.Radians)
                };

                // If the stored angular unit is not in the list, the first entry is used instead.
                SelectedUnit = Units.FirstOrDefault(u => (AngularUnit)u.Value == options.AngularUnit)
                ?? Units.FirstOrDefault();
            }
            else
            {
                // If the stored linear unit is not in the list, the first entry is used, so a
                // stale setting never leaves the unit empty.
                SelectedUnit = Units.FirstOrDefault(u => (LinearUnit)u.Value == options.LinearUnit)
                ?? Units.FirstOrDefault();
            }

            // Refresh re-raises change notification for every property, so bindings pick up the
            // restored values together.
            Refresh();
        }

        /// <summary>
        /// Checks if the given enum value is supported by the Images Import options.
        /// </summary>
        private bool IsSupportedCoordinateType(object enumValue)
        {
            // A value that is not a GeodeticDatumKind, including null, is never offered.
            if (!(enumValue is GeodeticDatumKind)) { return false; }

            var type = (GeodeticDatumKind)enumValue;
            if (type == GeodeticDatumKind.Ellipsoidal) { return true; }

            return type == GeodeticDatumKind.Geographic;
        }
        #endregion
    }
}
