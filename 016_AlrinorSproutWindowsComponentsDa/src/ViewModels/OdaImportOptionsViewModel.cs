/*
 * Import options view model holding a linear unit and flags to reverse the east and north axes.
 * The unit list keeps its first entry in front and sorts the rest by name. The display predicate
 * limits which units appear, and the name predicate relabels Undefined as taken from the file.
 * CreateOptions packs the current choices into an OdaImportOptions and stores it under
 * SettingsKey. LoadOptions reads the same key back.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Math.Units;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Windows.Components.Data.Properties;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public sealed partial class OdaImportOptionsViewModel : UnitAwareDataOptionViewModel, IDataImportOptionViewModel
    {
        private readonly string dataFormat;
        private bool reverseEastAxis;
        private bool reverseNorthAxis;

        public override bool CanChangeLinearUnit
        {
            // A null or empty format allows changing the unit. Otherwise only an exact,
            // case-sensitive "ODA" blocks it, so "oda" still allows a change.
            get { return string.IsNullOrEmpty(dataFormat) || !string.Equals(dataFormat, "ODA"); }
        }

        public bool CanShowGeneralImportOptions
        {
            get { return false; }
        }

        public override IList<EnumValue> LinearUnits
        {
            get
            {
                // A new list is built on every read. The first value of LinearEnumViewModel.Values
                // stays at the head, and only the remaining values are reordered by Name.
                var linearUnits = new List<EnumValue> {LinearEnumViewModel.Values.First()};
                linearUnits.AddRange(
                    LinearEnumViewModel.Values
                                       .Skip(1)
                                       .OrderBy(v => v.Name));

                return linearUnits;
            }
        }

        public bool ReverseEastAxis
        {
            get { return reverseEastAxis; }
            set
            {
                if(reverseEastAxis != value)
                {
                    reverseEastAxis = value;
                    NotifyOfPropertyChange("ReverseEastAxis");
                }
            }
        }

        public bool ReverseNorthAxis
        {
            get { return reverseNorthAxis; }
            set
            {
                if(reverseNorthAxis != value)
                {
                    reverseNorthAxis = value;
                    NotifyOfPropertyChange("ReverseNorthAxis");
                }
            }
        }

        public override IDataOptions CreateOptions()
        {
            var win = new OdaImportOptions
                      {
                           LinearUnit = LinearUnit,
                           ReverseEastAxis = reverseEastAxis,
                           ReverseNorthAxis = reverseNorthAxis
                      };
            // Saving on every creation makes the chosen values the ones LoadOptions restores
            // later.
            SaveSetting(win, SettingsKey);

            return win;
        }


        protected override string LinearUnitNameSelectorPredicate(object arg)
        {
            // Only Undefined gets a replacement label, the ImportOptions_From_File resource. Every
            // other unit yields null.
            switch((LinearUnit)arg)
            {
                case LinearUnit.Undefined:
                    return Resources.ImportOptions_From_File;
            }

            return null;
        }

        protected override bool LinearUnitDisplayPredicate(object arg)
        {
             // Seven units are shown. Inch, BeninInch, Latitude and any unit not listed fall
             // through to false and are hidden.
             switch((LinearUnit)arg)
            {
                case LinearUnit.Undefined:
                case LinearUnit.Meter:
                case LinearUnit.Millimeter:
                case LinearUnit.Fathom:
                case LinearUnit.Foot:
                case LinearUnit.ScotFoot:
                case LinearUnit.Yard:
                     return true;
                case LinearUnit.Inch:
                case LinearUnit.BeninInch:
                case LinearUnit.Latitude:
                     return false;
            }

            return false;
        }

        private void LoadOptions()
        {
            // With nothing stored, the unit defaults to Undefined, the entry labelled as coming
            // from the file.
            var options = LoadSettings<OdaImportOptions>(SettingsKey) ?? new OdaImportOptions {LinearUnit = LinearUnit.Undefined};

            LinearUnit = options.LinearUnit;
            // The axis flags are written to the fields directly, bypassing their setters, so no
            // change notification is raised for them here.
            reverseEastAxis = options.ReverseEastAxis;
            reverseNorthAxis = options.ReverseNorthAxis;
        }

        private void LoadOptionsAndRefresh()
        {
            LoadOptions();
            // Refresh follows LoadOptions because the reverse-axis fields were set without
            // NotifyOfPropertyChange.
            Refresh();
        }
    }
}
