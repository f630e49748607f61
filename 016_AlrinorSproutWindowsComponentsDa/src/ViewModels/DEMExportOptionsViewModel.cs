/*
 * Lets the user pick options for exporting a DEM (digital elevation model): a coordinate type
 * limited to grid or ellipsoidal, a linear unit limited to meter, US survey foot or foot, an image
 * format limited to raw or Surfer grid, and a sampling value. The constructor starts a background
 * task that restores the last saved options stored under "LASTDEMEXPORTOPTIONS" and then refreshes
 * the bindings. CreateOptions turns the current selections into a DEMExportOptions and saves it
 * under the same key, so the next instance starts from these choices.
 */
namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// View model for the DEM export options.
    /// </summary>
    public sealed class DEMExportOptionsViewModel : DataOptionViewModelBase
    {
        #region Fields

        private readonly DataContext context;

        private readonly EnumViewModel coordinateType;

        private double dEMSampling;

        private readonly EnumViewModel format;

        private readonly EnumViewModel unit;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DEMExportOptionsViewModel"/> class.
        /// </summary>
        /// <param name="context">The data context.</param>
        public DEMExportOptionsViewModel(DataContext context)
        {
            this.context = context;

            // Grid is the default selection, and the filter lets only Grid and Ellipsoidal into
            // the list.
            this.coordinateType = new EnumViewModel(typeof(GeodeticDatumKind), GeodeticDatumKind.Grid, this.IsSupportedCoordinateType);

            this.unit = new EnumViewModel(typeof(LinearUnit), LinearUnit.Meter, this.IsSupportedUnit);
            this.format = new EnumViewModel(typeof(ImageExportOptions.ImageFormat), ImageExportOptions.ImageFormat.Raw, this.FilterImageFormat);
            // LoadOptions runs on a thread-pool task, so the selections can still hold the
            // constructor defaults just after construction; Refresh then raises change
            // notification for all properties once the loaded values are in place.
            Task.Factory.StartNew(() => { this.LoadOptions(); this.Refresh(); });
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the coordinate type.
        /// </summary>
        public EnumViewModel CoordinateType
        {
            get { return this.coordinateType; }
        }

        /// <summary>
        /// Gets or sets the DEM sampling.
        /// </summary>
        public double DEMSampling
        {
            get { return this.dEMSampling; }
            // The setter raises no change notification, so the view picks up a loaded value only
            // through the Refresh call made after LoadOptions.
            set { this.dEMSampling = value; }
        }

        /// <summary>
        /// Gets the format.
        /// </summary>
        public EnumViewModel Format
        {
            get { return this.format; }
        }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        public EnumViewModel Unit
        {
            get { return this.unit; }
        }

        private bool IsWgs84CoordinateSystemSelected
        {
            // If nothing is selected, the null-conditional gives null, which never equals
            // Ellipsoidal, so the result is false.
            get { return this.CoordinateType.SelectedItem?.Value as GeodeticDatumKind? == GeodeticDatumKind.Ellipsoidal; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Creates the options.
        /// </summary>
        /// <returns>The DEM export options.</returns>
        public override IDataOptions CreateOptions()
        {
            CoordinateReferenceSystem selectedCRS;
            // Ellipsoidal maps to the WGS84 reference system; Grid, or no selection, leaves CRS
            // null.
            if (this.IsWgs84CoordinateSystemSelected)
            {
                selectedCRS = CoordinateReferenceSystem.WGS84;
            }
            else
            {
                selectedCRS = null;
            }

            var options = new DEMExportOptions
            {
                LinearUnit = (LinearUnit)this.Unit.Value,
                CRS = selectedCRS,
            };

            options.Format = (ImageExportOptions.ImageFormat)this.Format.Value;
            options.DEMSampling = this.DEMSampling;

            // The key matches the one LoadOptions reads, which makes these choices the starting
            // point of the next dialog.
            this.SaveSetting(options, "LASTDEMEXPORTOPTIONS");

            return options;
        }

        private bool FilterImageFormat(object o)
        {
            var format = (ImageExportOptions.ImageFormat)o;
            // Only Raw and SurferGrid pass the filter, so only these two formats appear in the
            // list.
            switch (format)
            {
                case ImageExportOptions.ImageFormat.Raw:
                case ImageExportOptions.ImageFormat.SurferGrid:
                    return true;

                default:
                    { return false; }
            }
        }

        private bool IsSupportedCoordinateType(object enumValue)
        {
            if (!(enumValue is GeodeticDatumKind))
            {
                return false;
            }

            var coordinateType = (GeodeticDatumKind)enumValue;

            if (coordinateType == GeodeticDatumKind.Grid || coordinateType == GeodeticDatumKind.Ellipsoidal)
            {
                return true;
            }

            return false;
        }

        private bool IsSupportedUnit(object enumValue)
        {
            if (!(enumValue is LinearUnit))
            {
                return false;
            }

            var linearUnit = (LinearUnit)enumValue;

            // Meter, UsSurveyFoot and Foot are accepted; every other unit is hidden.
            if (linearUnit == LinearUnit.Meter || linearUnit == LinearUnit.UsSurveyFoot)
            {
                return true;
            }

            return linearUnit == LinearUnit.Foot;
        }

        private void LoadOptions()
        {
            var projectDistanceUnit = this.context.ProjectSettings.UnitSettings.DistanceUnit;

            // When no options were saved, a fresh DEMExportOptions supplies the format and
            // sampling.
            DEMExportOptions options = this.LoadSettings<DEMExportOptions>("LASTDEMEXPORTOPTIONS") ?? new DEMExportOptions();

            // The coordinate type switches to Ellipsoidal only for a saved WGS84 ellipsoidal CRS;
            // otherwise the Grid default from the constructor stays.
            if (options.CRS != null && options.CRS.IsWGS84Ellipsoidal())
            {
                this.CoordinateType.SelectedItem = this.CoordinateType.Values.FirstOrDefault(
                    v => object.Equals(v.Value, GeodeticDatumKind.Ellipsoidal));
            }

            // The unit follows the project's distance unit, not the saved options; if the filter
            // hides that unit, for example Kilometer, the first listed unit is chosen instead.
            this.Unit.SelectedItem = this.Unit.Values.FirstOrDefault(u => object.Equals(u.Value, projectDistanceUnit))
                                           ?? this.Unit.Values.FirstOrDefault();

            // The format comes from the saved or default options, and falls back to the first
            // listed format when that value is filtered out.
            this.Format.SelectedItem = this.Format.Values.FirstOrDefault(u => object.Equals(u.Value, options.Format))
                                           ?? this.Format.Values.FirstOrDefault();

            this.DEMSampling = options.DEMSampling;
        }

        #endregion Methods
    }
}
