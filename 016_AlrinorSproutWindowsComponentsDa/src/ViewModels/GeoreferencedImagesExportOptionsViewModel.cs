/*
 * Backs the options dialog for exporting georeferenced images. It reads the filtered images from
 * the shared DataContext and chooses the image format, coordinate type, linear unit, TIFF
 * compression, TIFF sampling, output pixel size and square or rectangular tile size. The
 * constructor creates the enum view models and starts LoadOptions on a background task, followed
 * by a full Refresh. Property setters keep file size, tile size and tile count consistent by
 * recomputing through ToImageResizeFactor and GetNumberOfTiles, then raising change notifications
 * for every dependent property. CreateOptions packs the current state into a
 * GeoreferencedImageExportOptions and saves it under the same key that LoadOptions reads.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Math.Units;

// using static Alrinor.Sprout.Windows.Components.Contracts.Constants;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed class GeoreferencedImagesExportOptionsViewModel : DataOptionViewModelBase
    {
        #region Fields

        private readonly DataContext context;
        private int fileWidthInPixels;
        private int fileHeightInPixels;
        /// <summary>
        /// Pixel size of the single selected georeferenced image. It stays 0 when no image or
        /// several images are selected, and the FileWidthInPixels setter resets it to 0 in
        /// multi-selection, so every size ratio below must guard against zero.
        /// </summary>
        private int imageWidth;
        private int imageHeight;
        private bool tiffCreateFileTiles;
        private int tiffFileTileWidth;
        private int tiffFileTileHeight;
        /// <summary>
        /// Cached tile count, always written from GetNumberOfTiles after a size, sampling or tiling
        /// change rather than through the public setter.
        /// </summary>
        private int tiffNumberOfTiles;
        /// <summary>
        /// True when more than one georeferenced image passes the filter. It disables the
        /// UserDefined sampling choice and editing of the file width.
        /// </summary>
        private bool isMultiSelection;
        private bool canEditFileWidth;
        private TiffSamplingKind selectedTiffSamplingKind;
        private readonly EnumViewModel coordinateType;
        private readonly EnumViewModel format;
        private readonly EnumViewModel tiffCompressionKind;
        private readonly EnumViewModel tiffSamplingKind;
        private readonly EnumViewModel unit;

        #endregion

        #region Constructors 

        /// <summary>
        /// Builds the enum view models from the enum type, an initial value and one of the filter
        /// methods of this class. The last constructor step runs LoadOptions and Refresh with
        /// Task.Factory.StartNew, so saved settings are applied after the constructor returns.
        /// </summary>
        public GeoreferencedImagesExportOptionsViewModel(DataContext context)
        {
            this.context = context;

            IEnumerable<Image> filtered = this.context.GetFiltered(this.context.QueryCache.Images);
            List<Image> georeferencedimages = filtered.Where(i => i is GeoreferencedImage).ToList();
            // With exactly one image its size becomes the reference for ratios. With zero or
            // several images imageWidth and imageHeight stay 0.
            this.isMultiSelection = georeferencedimages.Count > 1;
            if (georeferencedimages.Count == 1)
            {
                this.imageWidth = georeferencedimages.First().Width;
                this.imageHeight = georeferencedimages.First().Height;
            }

            this.coordinateType = new EnumViewModel(typeof(GeodeticDatumKind), GeodeticDatumKind.Geocentric, this.IsSupportedCoordinateType);
            // IsLinearUnitSupported depends on the selected datum, so any change of the coordinate
            // type must re-announce it.
            this.CoordinateType.PropertyChanged += (sender, args) => this.NotifyOfPropertyChange(() => this.IsLinearUnitSupported);
            this.format = new EnumViewModel(typeof(ImageExportOptions.ImageFormat), ImageExportOptions.ImageFormat.JPEG, this.FilterImageFormat);
            this.Format.PropertyChanged += this.OnFormatPropertyChanged;
            this.tiffCompressionKind = new EnumViewModel(typeof(TiffCompressionKind), TiffCompressionKind.LZW, this.FilterTiffCompressionKind);
            this.tiffSamplingKind = new EnumViewModel(typeof(TiffSamplingKind), TiffSamplingKind.Full, this.FilterTiffSamplingKind);
            this.unit = new EnumViewModel(typeof(LinearUnit), LinearUnit.UsSurveyFoot, this.IsSupportedUnit);

            // load Settings made by user, then refresh all bindings
            Task.Factory.StartNew(() => { this.LoadOptions(); this.Refresh(); });
        }

        #endregion

        #region Properties 

        public EnumViewModel CoordinateType { get => this.coordinateType; }

        /// <summary>
        /// Output width in pixels, editable only for a single image with UserDefined sampling.
        /// </summary>
        public int FileWidthInPixels
        {
            get => this.fileWidthInPixels;
            set
            {
                if (this.fileWidthInPixels == value)
                {
                    return;
                }

                this.fileWidthInPixels = value;

                // In multi-selection there is no single reference size, so the stored image size
                // is cleared. ToImageResizeFactor then falls back to 1.0 for UserDefined.
                if (this.isMultiSelection)
                {
                    this.imageWidth = 0;
                    this.imageHeight = 0;
                }
                else if (this.selectedTiffSamplingKind == TiffSamplingKind.UserDefined && this.imageWidth > 0 && this.imageHeight > 0)
                {
                    // Keeps the aspect ratio with integer division. Example: image 4000x3000,
                    // width set to 1000, height becomes 1000*3000/4000 = 750.
                    this.FileHeightInPixels = (this.fileWidthInPixels * this.imageHeight) / this.imageWidth;
                }

                this.tiffNumberOfTiles = this.GetNumberOfTiles();

                this.NotifyOfPropertyChange(() => this.FileWidthInPixels);
                this.NotifyOfPropertyChange(() => this.TiffNumberOfTiles);
                // The tile width limit follows the file width, so it is re-announced here.
                this.NotifyOfPropertyChange(() => this.TileFileWidthMaxValue);
            }
        }

        public int FileHeightInPixels
        {
            get => this.fileHeightInPixels;
            set
            {
                if (this.fileHeightInPixels == value)
                {
                    return;
                }

                this.fileHeightInPixels = value;
                this.NotifyOfPropertyChange(() => this.FileHeightInPixels);
            }
        }

        public EnumViewModel Format { get => this.format; }

        public bool CanEditFileWidth
        {
            get => this.canEditFileWidth;
            set
            {
                if (this.canEditFileWidth != value)
                {
                    this.canEditFileWidth = value;
                    this.NotifyOfPropertyChange(() => this.CanEditFileWidth);
                }
            }
        }

        /// <summary>
        /// True only when the selected format value is TIFF. The TIFF-only panels are bound through
        /// this property.
        /// </summary>
        public bool IsTiffFormat
        {
            get
            {
                if ((ImageExportOptions.ImageFormat)this.Format.SelectedItem.Value == ImageExportOptions.ImageFormat.TIFF)
                {
                    return true;
                }

                return (ImageExportOptions.ImageFormat)this.Format.SelectedItem.Value == ImageExportOptions.ImageFormat.TIFF;
            }
        }

        /// <summary>
        /// The size details show only for TIFF while the width is editable, that is for one image
        /// with UserDefined sampling.
        /// </summary>
        public bool TiffDisplayFileSizeDetailsInformation
        {
            get
            {
                if (!this.IsTiffFormat)
                {
                    return false;
                }

                return this.CanEditFileWidth;
            }
        }

        public bool TiffDisplayTileDetailsInformation
        {
            get
            {
                if (!this.IsTiffFormat)
                {
                    return false;
                }

                return this.TiffCreateFileTiles;
            }
        }

        public bool IsLinearUnitSupported => !this.IsWgs84CoordinateSystemSelected;

        /// <summary>
        /// Equals the single image width. It is 0 for no selection or several images.
        /// </summary>
        public int FileWidthMaxValue => this.imageWidth;

        public int TileFileWidthMaxValue => this.fileWidthInPixels;

        public EnumViewModel TiffCompressionKindViewModel { get => this.tiffCompressionKind; }

        public IList<EnumValue> TiffSamplingKindValues { get => this.TiffSamplingKindViewModel.Values; }

        public EnumViewModel TiffSamplingKindViewModel { get => this.tiffSamplingKind; }

        public bool TiffCreateFileTiles
        {
            get => this.tiffCreateFileTiles;
            set
            {
                if (this.tiffCreateFileTiles == value)
                {
                    return;
                }

                this.tiffCreateFileTiles = value;
                this.tiffNumberOfTiles = this.GetNumberOfTiles();

                this.NotifyOfPropertyChange(() => this.TiffFileTileWidth);
                this.NotifyOfPropertyChange(() => this.TiffFileTileHeight);
                this.NotifyOfPropertyChange(() => this.TiffNumberOfTiles);
                this.NotifyOfPropertyChange(() => this.TiffDisplayTileDetailsInformation);
            }
        }

        /// <summary>
        /// Setting the width also sets the height to the same value, which gives square tiles. The
        /// TiffFileTileHeight setter alone changes only the height.
        /// </summary>
        public int TiffFileTileWidth
        {
            get => this.tiffFileTileWidth;
            set
            {
                if (this.TiffFileTileWidth == value)
                {
                    return;
                }

                this.tiffFileTileWidth = value;
                this.tiffFileTileHeight = value;
                this.tiffNumberOfTiles = this.GetNumberOfTiles();

                this.NotifyOfPropertyChange(() => this.TiffFileTileWidth);
                this.NotifyOfPropertyChange(() => this.TiffFileTileHeight);
                this.NotifyOfPropertyChange(() => this.TiffNumberOfTiles);
            }
        }

        public int TiffFileTileHeight
        {
            get => this.tiffFileTileHeight;
            set
            {
                if (this.tiffFileTileHeight == value)
                {
                    return;
                }

                this.tiffFileTileHeight = value;
                this.tiffNumberOfTiles = this.GetNumberOfTiles();

                this.NotifyOfPropertyChange(() => this.TiffFileTileHeight);
                this.NotifyOfPropertyChange(() => this.TiffNumberOfTiles);
            }
        }

        /// <summary>
        /// Public setter for binding. Internal code writes the field directly after recomputing.
        /// </summary>
        public int TiffNumberOfTiles
        {
            get => this.tiffNumberOfTiles;
            set
            {
                if (this.tiffNumberOfTiles == value)
                {
                    return;
                }

                this.tiffNumberOfTiles = value;

                this.NotifyOfPropertyChange(() => this.TiffNumberOfTiles);
                this.NotifyOfPropertyChange(() => this.TiffDisplayTileDetailsInformation);
            }
        }

        public bool TiffCreateTransparentBackground { get; set; }

        /// <summary>
        /// Changing the sampling recomputes the file size from the image size. Both dimensions use
        /// the width-based factor. Example: image 4000x3000 with Half gives 2000x1500. Switching
        /// from there to UserDefined keeps the ratio 2000/4000 and so keeps 2000x1500.
        /// </summary>
        public TiffSamplingKind SelectedTiffSamplingKind
        {
            get => this.selectedTiffSamplingKind;
            set
            {
                if (value == this.selectedTiffSamplingKind)
                {
                    return;
                }

                this.selectedTiffSamplingKind = value;

                // Fields are written directly instead of through the FileWidthInPixels setter, so
                // that setter's aspect and reset logic is bypassed. The notifications below
                // announce the changes.
                this.fileWidthInPixels = (int)(this.ToImageResizeFactor(this.selectedTiffSamplingKind) * this.imageWidth);
                this.fileHeightInPixels = (int)(this.ToImageResizeFactor(this.selectedTiffSamplingKind) * this.imageHeight);

                this.canEditFileWidth = !this.isMultiSelection && this.selectedTiffSamplingKind == TiffSamplingKind.UserDefined;

                this.tiffNumberOfTiles = this.GetNumberOfTiles();

                this.NotifyOfPropertyChange(() => this.SelectedTiffSamplingKind);
                this.NotifyOfPropertyChange(() => this.FileWidthInPixels);
                this.NotifyOfPropertyChange(() => this.FileHeightInPixels);
                this.NotifyOfPropertyChange(() => this.TiffNumberOfTiles);
                this.NotifyOfPropertyChange(() => this.TiffDisplayFileSizeDetailsInformation);
                this.NotifyOfPropertyChange(() => this.CanEditFileWidth);
                this.NotifyOfPropertyChange(() => this.TileFileWidthMaxValue);
            }
        }

        public EnumViewModel Unit => this.unit;

        #endregion

        #region private properties

        /// <summary>
        /// The Ellipsoidal datum is treated as WGS84. CreateOptions then emits the WGS84 CRS, and
        /// the linear unit is reported as unsupported.
        /// </summary>
        private bool IsWgs84CoordinateSystemSelected =>
            this.CoordinateType.SelectedItem is EnumValue coordinateType
            && coordinateType.Value is GeodeticDatumKind type
            && type == GeodeticDatumKind.Ellipsoidal;

        #endregion

        #region Public Methods

        /// <summary>
        /// Filter for the format choices: only JPEG, PNG and TIFF pass.
        /// </summary>
        public bool FilterImageFormat(object o)
        {
            var value = (ImageExportOptions.ImageFormat)o;
            return value is ImageExportOptions.ImageFormat.JPEG or ImageExportOptions.ImageFormat.PNG or ImageExportOptions.ImageFormat.TIFF or ImageExportOptions.ImageFormat.TIFF;
        }

        /// <summary>
        /// Filter for the compression choices: only None and LZW pass.
        /// </summary>
        public bool FilterTiffCompressionKind(object o)
        {
            var value = (TiffCompressionKind)o;
            return value is TiffCompressionKind.None or TiffCompressionKind.LZW;
        }

        /// <summary>
        /// Filter for the sampling choices. UserDefined passes only for a single image, because a
        /// custom width is relative to one image's size.
        /// </summary>
        public bool FilterTiffSamplingKind(object o)
        {
            var value = (TiffSamplingKind)o;
            return value switch
            {
                TiffSamplingKind.Full => true,
                TiffSamplingKind.Half => true,
                TiffSamplingKind.Quarter => true,
                TiffSamplingKind.Eighth => true,
                TiffSamplingKind.UserDefined => !this.isMultiSelection,
                _ => false,
            };
        }

        /// <summary>
        /// Builds the export options from the current selections. CRS stays null unless the
        /// ellipsoidal datum is chosen.
        /// </summary>
        public override IDataOptions CreateOptions()
        {
            CoordinateReferenceSystem crs = null;
            if (this.IsWgs84CoordinateSystemSelected)
            {
                crs = CoordinateReferenceSystem.WGS84;
            }

            // TiffResolutionUserDefined stores the custom size as a ratio to the image width.
            // Example: 1000 px of a 4000 px image gives 0.25. It is NaN for preset sampling or
            // when no single image size is known, and LoadOptions treats NaN as "keep the current
            // size".
            GeoreferencedImageExportOptions options = new GeoreferencedImageExportOptions
            {
                LinearUnit = (LinearUnit)this.Unit.Value,
                Format = (ImageExportOptions.ImageFormat)this.Format.Value,
                CRS = crs,
                TiffCompressionKind = (TiffCompressionKind)this.TiffCompressionKindViewModel.Value,
                TiffResolution = this.ToResolution(this.selectedTiffSamplingKind),
                TiffCreateFileTiles = this.tiffCreateFileTiles,
                TiffFileTileWidth = this.tiffFileTileWidth,
                TiffFileTileHeight = this.tiffFileTileHeight,
                TiffCreateTransparentBackground = this.TiffCreateTransparentBackground,
                TiffResolutionUserDefined = ((this.selectedTiffSamplingKind == TiffSamplingKind.UserDefined) && (this.imageWidth > 0))
                                            ? (double)this.fileWidthInPixels / this.imageWidth : double.NaN
            };

            // save new Settings
            this.SaveSetting(options, typeof(GeoreferencedImagesExportOptionsViewModel).FullName);

            // The options are saved before they are returned, so the next dialog starts from them.
            return options;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Filter for the coordinate choices: only Geocentric and Ellipsoidal pass.
        /// </summary>
        private bool IsSupportedCoordinateType(object enumValue) =>
            enumValue is GeodeticDatumKind type
            && type switch
            {
                GeodeticDatumKind.Geocentric => true,
                GeodeticDatumKind.Ellipsoidal => true,
                _ => false
            };

        /// <summary>
        /// Filter for the unit choices: only meter, foot and US survey foot pass.
        /// </summary>
        private bool IsSupportedUnit(object enumValue) =>
            enumValue is LinearUnit unit
            && unit switch
            {
                LinearUnit.Meter => true,
                LinearUnit.Foot => true,
                LinearUnit.UsSurveyFoot => true,
                _ => false
            };

        /// <summary>
        /// Restores the dialog from the settings saved by CreateOptions, or from a fresh default
        /// options object when none exist. Each selection falls back to the first value offered by
        /// its view model when the saved value is not among them.
        /// </summary>
        private void LoadOptions()
        {
            GeoreferencedImageExportOptions options = this.LoadSettings<GeoreferencedImageExportOptions>(typeof(GeoreferencedImagesExportOptionsViewModel).FullName)
                                                      ?? new GeoreferencedImageExportOptions();  // fallback to default if there is no setting yet

            // The unit comes from the project's distance unit, not from the saved options.
            var projectDistanceUnit = this.context.ProjectSettings.UnitSettings.DistanceUnit;
            // The coordinate type is switched only for a saved WGS84 ellipsoidal CRS. Otherwise it
            // keeps its constructor default of Geocentric.
            if (options.CRS != null && options.CRS.IsWGS84Ellipsoidal())
            {
                this.CoordinateType.SelectedItem = this.CoordinateType.Values.FirstOrDefault(u => Equals(u.Value, GeodeticDatumKind.Ellipsoidal));
            }

            this.Unit.SelectedItem = this.Unit.Values.FirstOrDefault(u => Equals(u.Value, projectDistanceUnit))
                                               ?? this.Unit.Values.FirstOrDefault();
            this.Format.SelectedItem = this.Format.Values.FirstOrDefault(u => Equals(u.Value, options.Format))
                                               ?? this.Format.Values.FirstOrDefault();
            this.TiffCompressionKindViewModel.SelectedItem = this.TiffCompressionKindViewModel.Values.FirstOrDefault(u => Equals(u.Value, options.TiffCompressionKind))
                                               ?? this.TiffCompressionKindViewModel.Values.FirstOrDefault();
            // A saved Custom resolution maps to Full in multi-selection, because UserDefined is
            // not offered there.
            this.TiffSamplingKindViewModel.SelectedItem = this.TiffSamplingKindViewModel.Values.FirstOrDefault(u => Equals(u.Value, this.ToTiffSamplingKind(options.TiffResolution)))
                                                          ?? this.TiffSamplingKindViewModel.Values.FirstOrDefault();
            this.TiffCreateTransparentBackground = options.TiffCreateTransparentBackground;
            // Goes through the property so the tiling flag raises its notifications. The tile
            // sizes are then set on the fields, and the count is recomputed below with the loaded
            // sizes.
            this.TiffCreateFileTiles = options.TiffCreateFileTiles;
            this.tiffFileTileWidth = options.TiffFileTileWidth;
            this.tiffFileTileHeight = options.TiffFileTileHeight;
            if (this.TiffCreateFileTiles)
            {
                this.tiffNumberOfTiles = this.GetNumberOfTiles();
            }

            // canEditFileWidth is set on the field here. The SelectedTiffSamplingKind setter on
            // the next line recomputes it only if the sampling actually changes, because an equal
            // value returns early.
            this.canEditFileWidth = !this.isMultiSelection && ((TiffSamplingKind)this.TiffSamplingKindViewModel.SelectedItem.Value == TiffSamplingKind.UserDefined);
            this.SelectedTiffSamplingKind = this.ToTiffSamplingKind(options.TiffResolution);

            // In multi-selection there is no image size to scale, so the file size is left as the
            // sampling setter computed it.
            if (this.isMultiSelection)
            {
                return;
            }

            if (this.SelectedTiffSamplingKind == TiffSamplingKind.UserDefined)
            {
                // use settings made by user
                if (!double.IsNaN(options.TiffResolutionUserDefined))
                {
                    // Restores the custom size from the saved ratio, rounding down. Example: ratio
                    // 0.25 and image 4000x3000 give 1000x750.
                    this.fileWidthInPixels = (int)System.Math.Floor(options.TiffResolutionUserDefined * this.imageWidth);
                    this.fileHeightInPixels = (int)System.Math.Floor(options.TiffResolutionUserDefined * this.imageHeight);
                }
            }
            else
            {
                // Preset sampling uses the same factor for both dimensions. The height call asks
                // for the height factor, which differs only for UserDefined.
                this.fileWidthInPixels = (int)System.Math.Floor(this.ToImageResizeFactor(this.selectedTiffSamplingKind) * this.imageWidth);
                this.fileHeightInPixels = (int)System.Math.Floor(this.ToImageResizeFactor(this.selectedTiffSamplingKind, false) * this.imageHeight);
            }
        }

        /// <summary>
        /// Sums the tiles over every filtered georeferenced image. Each image is scaled by the
        /// current sampling factor, rounded up, and divided into tiles with ceiling on each axis.
        /// Example: 2000x1500 at Half gives 1000x750, and with 256 px tiles that is 4*3 = 12 tiles.
        /// For UserDefined the factor comes from the single reference image and is applied to every
        /// image. The result is 0 when no image passes the filter.
        /// </summary>
        private int GetNumberOfTiles()
        {
            int tiffNumberOfTiles = 0;
            var images = this.context.GetFiltered(this.context.QueryCache.Images).Where(i => i is GeoreferencedImage).OrderBy(i => i.Name).ToList();

            if (!images.Any())
            {
                return tiffNumberOfTiles;
            }

            foreach (var image in images)
            {
                var height = (int)System.Math.Ceiling(this.ToImageResizeFactor(this.selectedTiffSamplingKind, false) * image.Height);
                var width = (int)System.Math.Ceiling(this.ToImageResizeFactor(this.selectedTiffSamplingKind) * image.Width);

                var numTilesVertical = (int)System.Math.Ceiling((double)height / this.TiffFileTileHeight);
                var numTilesHorizontal = (int)System.Math.Ceiling((double)width / this.TiffFileTileWidth);

                tiffNumberOfTiles += (int)System.Math.Ceiling((double)numTilesVertical * numTilesHorizontal);
            }

            return tiffNumberOfTiles;
        }

        /// <summary>
        /// Raised by the format view model. The TIFF-only visibility properties depend on the
        /// format, so all three are re-announced.
        /// </summary>
        private void OnFormatPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.NotifyOfPropertyChange(() => this.IsTiffFormat);
            this.NotifyOfPropertyChange(() => this.TiffDisplayTileDetailsInformation);
            this.NotifyOfPropertyChange(() => this.TiffDisplayFileSizeDetailsInformation);
        }

        /// <summary>
        /// Maps a stored resolution back to a sampling choice. Any value not listed falls back to
        /// Full.
        /// </summary>
        private TiffSamplingKind ToTiffSamplingKind(Resolution resolution)
        {
            switch (resolution)
            {
                case Resolution.Custom:
                    if (this.isMultiSelection)
                    {
                        return TiffSamplingKind.Full;
                    }

                    return TiffSamplingKind.UserDefined;
                case Resolution.Full:
                    return TiffSamplingKind.Full;
                case Resolution.Half:
                    return TiffSamplingKind.Half;
                case Resolution.Quarter:
                    return TiffSamplingKind.Quarter;
                case Resolution.Eight:
                    return TiffSamplingKind.Eighth;
            }

            return TiffSamplingKind.Full;
        }

        /// <summary>
        /// Gives the scale from the image size to the output size. For UserDefined it is the
        /// current file size divided by the image size along the requested axis, and it falls back
        /// to 1.0 when either size is 0, as in multi-selection. Example: file width 1000 of a 4000
        /// px image gives 0.25.
        /// </summary>
        private double ToImageResizeFactor(TiffSamplingKind tiffSamplingKind, bool useWidth = true)
        {
            switch (tiffSamplingKind)
            {
                case TiffSamplingKind.Full:
                    return 1.0;
                case TiffSamplingKind.Half:
                    return 0.5;
                case TiffSamplingKind.Quarter:
                    return 0.25;
                case TiffSamplingKind.Eighth:
                    return 0.125;
                case TiffSamplingKind.UserDefined:
                    if (useWidth)
                    {
                        if (this.fileWidthInPixels > 0 && this.imageWidth > 0)
                        {
                            return (double)this.fileWidthInPixels / this.imageWidth;
                        }

                        return 1.0;
                    }
                    else
                    {
                        if (this.fileHeightInPixels > 0 && this.imageHeight > 0)
                        {
                            return (double)this.fileHeightInPixels / this.imageHeight;
                        }

                        return 1.0;
                    }
            }

            return 1.0;
        }

        /// <summary>
        /// Inverse of ToTiffSamplingKind, used to store the sampling choice in the export options.
        /// Any value not listed maps to Full.
        /// </summary>
        private Resolution ToResolution(TiffSamplingKind geoTiffSamplingKind)
        {
            switch (geoTiffSamplingKind)
            {
                case TiffSamplingKind.Full:
                    return Resolution.Full;
                case TiffSamplingKind.Half:
                    return Resolution.Half;
                case TiffSamplingKind.Quarter:
                    return Resolution.Quarter;
                case TiffSamplingKind.Eighth:
                    return Resolution.Eight;
                case TiffSamplingKind.UserDefined:
                    return Resolution.Custom;
                default:
                    return Resolution.Full; // something went wrong, set to default
            }
        }

        #endregion
    }
}
