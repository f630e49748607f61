/*
 * Backs the options for an image import or export. It offers three linear units, with Meter chosen
 * first, and an IsEnabled flag that the selection callback turns on only when a chosen image has a
 * matching world file beside it. IsEnabled and SelectedUnit raise a property change notification
 * only when their value actually differs, so bound views get no redundant events.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.ImageManager.ViewModels
{
    using System;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Controls.Telerik;

    public class ImageImportExportOptionsViewModel : PropertyChangedBase, ISelectionChangedEventReceiver
    {
        private readonly System.Collections.Generic.List<EnumViewModel> units;
        private bool isEnabled;
        private EnumViewModel selectedUnit;

        public ImageImportExportOptionsViewModel()
            : this(false)
        {
        }

        /// <summary>
        /// The flag passed in sets the starting state without any notification; the parameterless
        /// constructor starts disabled.
        /// </summary>
        public ImageImportExportOptionsViewModel(bool isEnabled)
        {
            this.isEnabled = isEnabled;

            this.units = new System.Collections.Generic.List<EnumViewModel>
                             {
                                 new EnumViewModel(typeof(LinearUnit), LinearUnit.Meter),
                                 new EnumViewModel(typeof(LinearUnit), LinearUnit.Foot),
                                 new EnumViewModel(typeof(LinearUnit), LinearUnit.UsSurveyFoot)
                                 };

            // The list always has three entries here, so First cannot throw, and Meter becomes the
            // default unit.
            this.selectedUnit = this.units.First();
        }

        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }

            internal set
            {
                if (this.isEnabled == value)
                {
                    return;
                }

                this.isEnabled = value;
                this.NotifyOfPropertyChange("IsEnabled");
            }
        }

        public EnumViewModel SelectedUnit
        {
            get
            {
                return this.selectedUnit;
            }

            set
            {
                if (this.selectedUnit == value)
                {
                    return;
                }

                this.selectedUnit = value;
                this.NotifyOfPropertyChange("SelectedUnit");
            }
        }

        public System.Collections.Generic.IEnumerable<EnumViewModel> Units
        {
            get
            {
                return this.units;
            }
        }

        /// <summary>
        /// This is an explicit interface member, so it runs only through
        /// ISelectionChangedEventReceiver. An empty file list skips the loop and ends with
        /// IsEnabled false.
        /// </summary>
        void ISelectionChangedEventReceiver.OnSelectionChanged(System.Collections.Generic.IList<string> selectedFiles)
        {
            foreach (string selectedFile in selectedFiles)
            {
                string pathToFile = null;

                // The extension is lowercased, so "scan.TIF" matches ".tif" and yields "scan.tfw".
                // A path with no extension or an unlisted one leaves pathToFile null.
                switch (System.IO.Path.GetExtension(selectedFile)?.ToLowerInvariant())
                {
                    case ".tif":
                    case ".tiff":
                        pathToFile = System.IO.Path.ChangeExtension(selectedFile, ".tfw");

                        break;
                    case ".jpg":
                        pathToFile = System.IO.Path.ChangeExtension(selectedFile, ".jpw");

                        break;
                    case ".jpeg":
                        pathToFile = System.IO.Path.ChangeExtension(selectedFile, ".jgw");

                        break;
                    case ".png":
                        // PNG world file, e.g. "a.png" gives "a.pgw".
                        pathToFile = System.IO.Path.ChangeExtension(selectedFile, ".pgw");

                        break;
                }

                // The first file whose world file exists enables the options and stops the scan,
                // so later files are not checked.
                if (!string.IsNullOrEmpty(pathToFile) && System.IO.File.Exists(pathToFile))
                {
                    this.IsEnabled = true;
                    return;
                }
            }

            // Reached only when no selected file had an existing world file.
            this.IsEnabled = false;
        }
    }
}
