// using Alrinor.Sprout.ComponentModel.DataAnnotations;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.Data.Properties;
// using Alrinor.Sprout.Windows.Interactivity;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// Import options for GSI files: how point codes are read and stored, and which length unit
    /// applies. Choices are loaded from and saved to settings.
    /// </summary>
    public sealed class GsiImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        private const string SettingsKey = "GsiImportOptions";

        public GsiImportOptionsViewModel()
        {
            // Placeholder until the saved settings load; the default Meter entry is labelled as
            // taking the unit from the file.
            linearUnitViewModel = new EnumViewModel(typeof(LinearUnit), LinearUnit.Meter, LinearUnitDisplayPredicate, v => ((LinearUnit)v) == LinearUnit.Meter ? Resources.ImportOptions_From_File : null);
            // Settings load off the calling thread; Refresh then re-raises all bindings so the
            // view picks up the loaded values.
            Task.Factory.StartNew(() =>
            {
                LoadOptions();
                Refresh();
            });
        }

        public bool CanShowCodingOptions
        {
            get { return canShowCodingOptions; }
            set
            {
                if (canShowCodingOptions == value) return;
                canShowCodingOptions = value;
                NotifyOfPropertyChange(nameof(CanShowCodingOptions));
            }
        }

        public bool CanShowGeneralImportOptions
        {
            get { return true; }
        }

        public GsiCodingKind GsiCodingKind
        {
            get { return gsiCodingKind; }
            set
            {
                if (gsiCodingKind == value) return;
                gsiCodingKind = value;

                // Store kind only matters for some coding kinds: SignOnly forces All and locks it,
                // None just locks it, others let the user choose.
                switch (gsiCodingKind)
                {
                    case GsiCodingKind.Undefined:
                        IsGsiCodingStoreKindEnabled = false;
                        break;
                    case GsiCodingKind.SignOnly:
                        GsiCodingStoreKind = GsiCodingStoreKind.All;
                        IsGsiCodingStoreKindEnabled = false;
                        break;
                    default:
                        IsGsiCodingStoreKindEnabled = true;
                        break;
                }

                NotifyOfPropertyChange(nameof(GsiCodingKind));
            }
        }

        public EnumViewModel GsiCodingKindViewModel
        {
            get { return gsiCodingKindViewModel; }
            private set
            {
                gsiCodingKindViewModel = value;
            }
        }

        public GsiCodingStoreKind GsiCodingStoreKind
        {
            get { return gsiCodingStoreKind; }
            set
            {
                if (gsiCodingStoreKind == value) return;
                gsiCodingStoreKind = value;
                NotifyOfPropertyChange(nameof(GsiCodingStoreKind));
            }
        }

        public EnumViewModel GsiCodingStoreKindViewModel
        {
            get { return gsiCodingStoreKindViewModel; }
            private set
            {
                gsiCodingStoreKindViewModel = value;
            }
        }

        public bool IsGsiCodingStoreKindEnabled
        {
            get { return isGsiCodingStoreKindEnabled; }
            set
            {
                if (isGsiCodingStoreKindEnabled == value) return;
                isGsiCodingStoreKindEnabled = value;
                NotifyOfPropertyChange(nameof(IsGsiCodingStoreKindEnabled));
            }
        }

        public LinearUnit LinearUnit
        {
            get { return linearUnit; }
            set
            {
                if (linearUnit == value) return;
                linearUnit = value;
                NotifyOfPropertyChange(nameof(LinearUnit));
            }
        }

        public IList<EnumValue> LinearUnits
        {
            get
            {
                // Keeps the first value in place and sorts the rest by name, so the default entry
                // always heads the list.
                var otherValues = linearUnitViewModel.Values.Skip(1).OrderBy(x => x.Name);
                return new List<EnumValue> { linearUnitViewModel.Values.First() }.Also(x => x.AddRange(otherValues));
            }
        }

        public override IDataOptions CreateOptions()
        {
            var options = new GsiImportOptions()
            {
                CodingKind = gsiCodingKind,
            }.Also(x => x.CodingStoreKind = gsiCodingStoreKind).Also(x => x.LinearUnit = linearUnit);
            // Saving here means the choices made for this import become the defaults next time.
            this.SaveSetting(options, SettingsKey);
            return options;
        }

        /// <summary>
        /// Coding options are shown only if at least one selected file reports GSI code coding;
        /// files without details are skipped.
        /// </summary>
        public override void SetSelection(IList<FileSystemItemViewModel> selectedFileSystemItems)
        {
            base.SetSelection(selectedFileSystemItems);

            foreach (var file in selectedFileSystemItems.OfType<FileViewModel>().Where(x => x.FileDetails != null))
            {
#if OTHER_DOMAIN_VERSION
                if (file.FileDetails.Any(x => string.Equals(x.OriginalKey, CompatibilityKeys.GSICodingKind) && string.Equals(x.OriginalValue, CompatibilityValues.GSICodingKind.GSICode)))
                {
                    CanShowCodingOptions = true;
                    return;
                }
#endif
            }

            CanShowCodingOptions = false;
        }

        /// <summary>
        /// Only the feet units pass this filter in addition to whatever EnumViewModel always shows.
        /// </summary>
        private static bool LinearUnitDisplayPredicate(object arg)
        {
            var unit = (LinearUnit)arg;
            switch (unit)
            {
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                    return true;
            }
            return false;
        }

        private void LoadOptions()
        {
            // With no saved settings, the defaults of a new GsiImportOptions are used.
            var options = this.LoadSettings<GsiImportOptions>(SettingsKey) ?? new GsiImportOptions();
            GsiCodingKindViewModel = new EnumViewModel(typeof(GsiCodingKind), gsiCodingKind = options.CodingKind);
            // None is hidden from the store kind choices.
            GsiCodingStoreKindViewModel = new EnumViewModel(typeof(GsiCodingStoreKind), gsiCodingStoreKind = options.CodingStoreKind, t => (GsiCodingStoreKind)t != GsiCodingStoreKind.Undefined);
            // Unlike the GsiCodingKind setter, this enables the store kind only for SignAttribute.
            IsGsiCodingStoreKindEnabled = gsiCodingKind == GsiCodingKind.SignAttribute;
            // Replaces the placeholder; here Foot is relabelled as international feet rather than
            // Meter as from file.
            linearUnitViewModel = new EnumViewModel(typeof(LinearUnit), linearUnit = options.LinearUnit, LinearUnitDisplayPredicate, v => ((LinearUnit)v) == LinearUnit.Foot ? Resources.ImportOptions_InternationalFeet : null);
        }

        private bool canShowCodingOptions;
        private GsiCodingKind gsiCodingKind;
        private GsiCodingStoreKind gsiCodingStoreKind;
        private EnumViewModel gsiCodingStoreKindViewModel;
        private EnumViewModel gsiCodingKindViewModel;
        private bool isGsiCodingStoreKindEnabled;
        private LinearUnit linearUnit;
        private EnumViewModel linearUnitViewModel;
    }
}
