/*
 * Collects an image export format and height kind through two filtered enum view models, and turns
 * them into an ImageExportOptions object. The constructor starts a background task that restores
 * choices saved under the "ImageExportOptions" key. CreateOptions writes the current choices back
 * under that same key before returning them. Changing the format raises a change notification for
 * CanEditHeightMode, which is true only for TIFF.
 */
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using ImageFormat = Alrinor.Sprout.Dom.Data.ImageExportOptions.ImageFormat;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed class ImagesExportOptionsViewModel : DataOptionViewModelBase
    {
        private readonly EnumViewModel format;
        private readonly EnumViewModel heightKind;

        public ImagesExportOptionsViewModel()
        {
            this.format = new EnumViewModel(typeof(ImageFormat), ImageFormat.TIFF, FilterImageFormat);
            this.format.PropertyChanged += OnFormatChanged;

            // HeightKind.Undefined is filtered out so a real height value is always offered.
            this.heightKind = new EnumViewModel(typeof(HeightKind), HeightKind.MaximumValue, o => (HeightKind) o != HeightKind.Undefined);

            // Loading runs off the constructing thread, so the constructor can return before saved
            // selections are applied; Refresh runs after LoadOptions on the same task.
            Task.Factory.StartNew(() =>
            {
                LoadOptions();
                Refresh();
            });
        }
        
        public EnumViewModel Format
        {
            get { return format; }
        }

        public EnumViewModel HeightKindViewModel
        {
            get { return heightKind; }
        }

        public bool CanEditHeightMode => (ImageFormat) Format.Value == ImageFormat.TIFF;

        public override IDataOptions CreateOptions()
        {
            var options = new ImageExportOptions
            {
                Format = (ImageFormat) Format.Value,
                HeightKind = (HeightKind) HeightKindViewModel.Value
            };

            // Settings are saved each time options are created, so LoadOptions in the next
            // instance starts from the last created choices.
            SaveSetting(options, "ImageExportOptions");

            return options;
        }

        /// <summary>
        /// Keeps only formats whose value is zero or more and below Custom, so Custom and any value
        /// ordered after it never appear in the list.
        /// </summary>
        public bool FilterImageFormat(object o)
        {
            var imageFormat = (ImageFormat)o;

            if (imageFormat == ImageFormat.Custom)
            {
                return false;
            }

            return imageFormat >= 0 && imageFormat < ImageFormat.Custom;
        }

        private void OnFormatChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyOfPropertyChange("CanEditHeightMode");
        }

        private void LoadOptions()
        {
            // With no saved settings, a fresh ImageExportOptions supplies the values. If a saved
            // value is not among the filtered Values, for example Custom, the first listed value
            // is selected instead.
            ImageExportOptions options = LoadSettings<ImageExportOptions>("ImageExportOptions") ?? new ImageExportOptions();
            Format.SelectedItem = Format.Values.FirstOrDefault(u => Equals(u.Value, options.Format))
                                  ?? Format.Values.FirstOrDefault();
            HeightKindViewModel.SelectedItem = HeightKindViewModel.Values.FirstOrDefault(u => Equals(u.Value, options.HeightKind))
                                               ?? HeightKindViewModel.Values.FirstOrDefault();
        }
    }
}
