using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// Options for importing TDS files including whether the code or behavior source is used for the segment code text.
    /// </summary>
    public sealed class TdsImportOptionsViewModel : DataOptionViewModelBase, IDataImportOptionViewModel
    {
        private PointRole pointRole;
        private TdsCodingSourceKind tdsCodingSourceKind;
        private EnumViewModel pointRoleViewModel;
        private EnumViewModel tdsCodingSourceKindViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="TdsImportOptionsViewModel" /> class.
        /// </summary>
        public TdsImportOptionsViewModel()
        {
            // LoadOptions writes the backing fields and the two enum view models off the UI
            // thread, so bindings see nothing until the Refresh call raises change notification
            // for every property.
            Task.Factory.StartNew(() =>
            {
                // Do on background thread so that the control can cache textures resources (icons) asynchronously.
                LoadOptions();
                // Without this Refresh the view keeps the defaults it read before loading
                // finished, because LoadOptions bypasses the notifying setters.
                Refresh();
            });
        }

        /// <summary>
        /// Gets a value indicating whether the user can edit the general import options.
        /// </summary>
        public bool CanShowGeneralImportOptions => true;

        /// <summary>
        /// Gets or sets the point role.
        /// </summary>
        public PointRole PointRole
        {
            get
            {
                return pointRole;
            }

            set
            {
                if (pointRole != value)
                {
                    pointRole = value;
                    NotifyOfPropertyChange(nameof(PointRole));
                }
            }
        }

        /// <summary>
        /// Gets a view model for the selectable point role.
        /// </summary>
        public EnumViewModel PointRoleViewModel
        {
            get
            {
                return pointRoleViewModel;
            }

            private set
            {
                pointRoleViewModel = value;
            }
        }

        /// <summary>
        /// Gets or sets the define coding source.
        /// </summary>
        public TdsCodingSourceKind TdsCodingSourceKind
        {
            get
            {
                return tdsCodingSourceKind;
            }

            set
            {
                if (tdsCodingSourceKind != value)
                {
                    tdsCodingSourceKind = value;
                    NotifyOfPropertyChange(nameof(TdsCodingSourceKind));
                }
            }
        }

        /// <summary>
        /// Gets a view model for the selectable coding source layout.
        /// </summary>
        public EnumViewModel TdsCodingSourceKindViewModel
        {
            get
            {
                return tdsCodingSourceKindViewModel;
            }

            private set
            {
                tdsCodingSourceKindViewModel = value;
            }
        }

        /// <summary>
        /// Creates the options given the current state of the view model. 
        /// </summary>
        /// <returns>The options given the current state of the view model.</returns>
        /// <remarks>This method is typically used to persist the current options given state of the UI.</remarks>
        public override IDataOptions CreateOptions()
        {
            // The coding source is read from the field and the point role through the property;
            // both return the same backing value.
            var tdsImportOptions = new TdsImportOptions { CodingSourceKind = tdsCodingSourceKind, PointRole = PointRole };
            // Saving here means each options snapshot also becomes the next session's defaults;
            // the key must match the one LoadOptions reads.
            this.SaveSetting(tdsImportOptions, "TDSImportOptions");
            return tdsImportOptions;
        }

        /// <summary>
        /// Filters which point roles the selector offers; arg is always a boxed PointRole, so the
        /// cast holds for any value the EnumViewModel passes.
        /// </summary>
        private static bool PointRoleDisplayPredicate(object arg)
        {
            var pointRole = (PointRole)arg;
            return pointRole == PointRole.RefelectionPoint ||
                   pointRole == PointRole.StackPoint ||
                   pointRole == PointRole.CollimationPlugic;
        }

        private void LoadOptions()
        {
            // With no saved settings under this key, a new TdsImportOptions supplies the initial
            // point role and coding source.
            TdsImportOptions options = this.LoadSettings<TdsImportOptions>("TDSImportOptions") ?? new TdsImportOptions();

            // Fields are set directly rather than through the setters, so no change notification
            // is raised here; the constructor's Refresh covers that.
            pointRole = options.PointRole;
            tdsCodingSourceKind = options.CodingSourceKind;

            PointRoleViewModel = new EnumViewModel(typeof(PointRole), pointRole, PointRoleDisplayPredicate);
            // NegateSignInFaceLeft is hidden from the selector, though a value loaded from
            // settings is still kept in the field.
            TdsCodingSourceKindViewModel = new EnumViewModel(typeof(TdsCodingSourceKind), tdsCodingSourceKind,
                                                             arg => (TdsCodingSourceKind)arg != TdsCodingSourceKind.NegateSignInFaceLeft);
        }
    }
}
