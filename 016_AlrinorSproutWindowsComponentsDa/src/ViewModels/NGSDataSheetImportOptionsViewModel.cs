/*
 * Keeps the chosen source of point ids for importing an NGS data sheet, restoring the last saved
 * choice and saving it again when options are built. The constructor starts LoadOptions on a
 * background task, which reads saved settings or falls back to defaults, sets the choice, builds
 * the enum view model and refreshes bindings; CreateOptions wraps the current choice in an options
 * object and persists it.
 */
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Windows.Properties;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed class NGSDataSheetImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        private NGSDataSheetPointIdSourceKind ngsDataSheetPointIdSourceKind;
        private EnumViewModel ngsDataSheetPointIdSourceKindViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="NGSDataSheetImportOptionsViewModel"/> class.
        /// </summary>
        public NGSDataSheetImportOptionsViewModel()
        {
            // Loading runs asynchronously, so the enum view model is null until LoadOptions
            // finishes and calls Refresh.
            Task.Factory.StartNew( LoadOptions );
        }

        public bool CanShowGeneralImportOptions => true;

        public NGSDataSheetPointIdSourceKind NGSDataSheetPointIdSourceKind
        {
            get => ngsDataSheetPointIdSourceKind;
            set
            {
                // Skips the change notification when the value is unchanged.
                if( ngsDataSheetPointIdSourceKind == value )
                {
                    return;
                }

                ngsDataSheetPointIdSourceKind = value;
                NotifyOfPropertyChange( nameof( NGSDataSheetPointIdSourceKind ) );
            }
        }

        public EnumViewModel NGSDataSheetPointIdSourceKindViewModel
        {
            get => ngsDataSheetPointIdSourceKindViewModel;
            // Raises no notification; LoadOptions announces the new value through Refresh.
            private set => ngsDataSheetPointIdSourceKindViewModel = value;
        }

        public override IDataOptions CreateOptions()
        {
            var importOptions = new NGSDataSheetImportOptions
                                {PointIdSourceKind = NGSDataSheetPointIdSourceKind};

            // Saving on each call makes the next instance start from the choice last used.
            SaveSetting( importOptions, nameof( NGSDataSheetImportOptions ) );
            return importOptions;
        }

        private void LoadOptions()
        {
            var ngsOptions = LoadSettings<NGSDataSheetImportOptions>( nameof( NGSDataSheetImportOptions ) );

            // Without saved settings, a new options object supplies the default kind.
            if( ngsOptions == null )
            {
                ngsOptions = new NGSDataSheetImportOptions();
            }

            // Sets the field directly, bypassing the setter's notification.
            ngsDataSheetPointIdSourceKind = ngsOptions.PointIdSourceKind;

            NGSDataSheetPointIdSourceKindViewModel = new EnumViewModel( typeof( NGSDataSheetPointIdSourceKind ),
                                                                        ngsDataSheetPointIdSourceKind,
                                                                        e => (NGSDataSheetPointIdSourceKind) e !=
                                                                             NGSDataSheetPointIdSourceKind.Undefined );

            // Notifies bindings that all properties may have changed, covering both values set
            // above.
            this.Refresh();
        }
    }
}
