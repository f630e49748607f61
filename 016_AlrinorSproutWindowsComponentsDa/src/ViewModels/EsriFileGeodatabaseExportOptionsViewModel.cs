using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Geometry.Contracts;
using Task = System.Threading.Tasks.Task;


namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// Provides a viewmodel for <see cref="EsriFileGeodatabaseExportOptions" />.
    /// </summary>
    public sealed class EsriFileGeodatabaseExportOptionsViewModel : GeneralExportOptionsViewModel
    {
        private DimensionKind dimensionKind;
        private EnumViewModel dimensionKindViewModel;

        /// <summary>
        /// Initializes a new instance of the EsriFileGeodatabaseExportOptionsViewModel class.
        /// </summary>
        public EsriFileGeodatabaseExportOptionsViewModel()
        {
            // Saved settings load on a background thread, so DimensionKind and its selector are
            // set after construction rather than at once.
            Task.Run(this.InitializeAsynchronously);
        }

        /// <summary>
        /// Specifies whether the export options allow to create an archive to store the data.
        /// </summary>
        /// <returns>True if can be stored, otherwise false.</returns>
        public override bool CanCreateArchive
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets a value specifying whether the output is 2D or 3D.
        /// </summary>
        /// <value>The dimension kind of the output.</value>
        public DimensionKind DimensionKind
        {
            get
            {
                return this.dimensionKind;
            }

            set
            {
                // Equal values return early, so no change notification is raised for a repeated
                // assignment.
                if (this.dimensionKind == value)
                {
                    return;
                }

                this.dimensionKind = value;
                this.NotifyOfPropertyChange(nameof(this.DimensionKind));
            }
        }

        /// <summary>
        /// Built in LoadOptions, so it stays null until background initialization finishes and
        /// Refresh notifies the binding.
        /// </summary>
        public EnumViewModel DimensionKindViewModel
        {
            get
            {
                return this.dimensionKindViewModel;
            }

            private set
            {
                this.dimensionKindViewModel = value;
            }
        }

        /// <summary>
        /// Creates the export options implementation based on this viewmodel.
        /// </summary>
        /// <returns>An instance of the exports options implementation.</returns>
        public override IDataOptions CreateOptions()
        {
            EsriFileGeodatabaseExportOptions options = new EsriFileGeodatabaseExportOptions
            {
                CreateArchive = this.CreateArchive,
                DimensionKind = this.dimensionKind,
            };

            // The options are saved under the viewmodel's type name, matching the key LoadOptions
            // reads.
            this.SaveSetting(options, nameof(EsriFileGeodatabaseExportOptionsViewModel));

            return options;
        }

        /// <summary>
        /// Limits the choices shown to Original and ZFromGeometry; every other DimensionKind value
        /// is hidden from the selector.
        /// </summary>
        private static bool FilterDimensionKind(object o)
        {
            DimensionKind dimensionKind = (DimensionKind)o;

            switch (dimensionKind)
            {
                case DimensionKind.Original:
                case DimensionKind.ZFromGeometry:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Called to load the settings into the properties.
        /// </summary>
        private void LoadOptions()
        {
            EsriFileGeodatabaseExportOptions options = this.LoadSettings<EsriFileGeodatabaseExportOptions>(nameof(EsriFileGeodatabaseExportOptionsViewModel)) ?? new EsriFileGeodatabaseExportOptions();
            this.CreateArchive = options.CreateArchive;
            this.DimensionKind = options.DimensionKind;

            // The selector is created after DimensionKind is restored, so it starts on the loaded
            // value.
            this.DimensionKindViewModel = new EnumViewModel(
                typeof(DimensionKind),
                this.DimensionKind, 
                FilterDimensionKind);
        }

        /// <summary>
        /// Initializes the instance asynchronously.
        /// </summary>
        private void InitializeAsynchronously()
        {
            this.LoadOptions();
            this.Refresh();
        }
    }
}
