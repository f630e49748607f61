namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Specifies an import options implementation for importing from PCL.
    /// </summary>
    public sealed class PclImportOptionsViewModel : UnitAwareDataOptionViewModel, IDataImportOptionViewModel
    {
        internal const string PclImportOptionsSettingKey = "PclImportOptions";

        public PclImportOptionsViewModel()
        {
            // Selectable by default until SetSelection recomputes the flag from the chosen files.
            CanChangeLinearUnit = true;
            // Settings load on a background task, so LinearUnit may hold its default until
            // LoadOptions ends with Refresh.
            Task.Factory.StartNew(LoadOptions);
        }
        public bool CanShowGeneralImportOptions
        {
            get { return false; }
        }
        /// <summary>
        /// Creates and sets the PclImportOptions instance to be used for Import.
        /// </summary>
        public override Alrinor.Sprout.Dom.Data.IDataOptions CreateOptions()
        {
            Alrinor.Sprout.Dom.Data.PclImportOptions options = new Alrinor.Sprout.Dom.Data.PclImportOptions
            {
                LinearUnit = LinearUnit,
            };
            // Saving here keeps the user's unit choice for the next import.
            SaveSetting(options, PclImportOptionsSettingKey);
            return options;
        }

        public override void SetSelection(IList<FileSystemItemViewModel> selectedFileSystemItems)
        {
            base.SetSelection(selectedFileSystemItems);
            // Stays false when the selection is empty or holds no file view models, which disables
            // unit selection.
            bool adjustTrimble = false;

            foreach (var item in selectedFileSystemItems.OfType<FileViewModel>())
            {
                string format = DataSourceMetadata.DataFormatFromExtension(Path.GetExtension(item.FullName));
                // One matching file is enough to enable unit selection, so the loop stops at the
                // first match.
                if (string.Equals(format, "SDR"))//PCL_S
                {
                    adjustTrimble = true;
                    break;
                }
                else if (string.Equals(format, "PMC"))//PCL_TDC
                {
                    adjustTrimble = true;
                    break;
                }                
                else if (string.Equals(format, "PMA"))//PCL_Cyclone
                {
                    adjustTrimble = true;
                    break;
                }
                else if (string.Equals(format, "PMK") || string.Equals(format, "E57"))//PCL_Cyclone_PTX
                {
                    // For PMK and E57 files the unit stays selectable only when the file details
                    // hold no "XYZ" entry or that entry has an empty value.
                    var xyz = item.FileDetails?.FirstOrDefault((fd) => string.Equals(fd.OriginalKey, "XYZ"));
                    if (string.IsNullOrEmpty(xyz?.OriginalValue))
                    {
                        adjustTrimble = true;
                        break;
                    }
                }
                else
                {
                    // Files of other formats leave the flag unchanged and do not block selection.
                    continue;
                }
            }

            //If any of the inputs is not TBC data set (i.e. PTX or PCL) then allow user to select the units. In TBC data set all coordinates are represented in meters and not on coordinate system, hence disable the unit selection.
            CanChangeLinearUnit = adjustTrimble;
        }

        /// <summary>
        /// Loads settings for <see cref="PclImportOptions"/>.
        /// </summary>
        private void LoadOptions()
        {
            // Metres are used when no setting has been saved.
            var options = LoadSettings<PclImportOptions>(PclImportOptionsSettingKey) ?? new PclImportOptions
            {
                LinearUnit = Math.Units.LinearUnit.Meter
            };
            LinearUnit = options.LinearUnit;
            Refresh();
        }
    }
}
