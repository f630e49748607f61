namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Data;
    // using Alrinor.Sprout.Dom.Rendering.Extensions;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// View model for select data export options.
    /// Data import\export options view models should inherit from this class.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Windows.Components.Data.ViewModels.DataOptionViewModelBase" />
    public class UnitAwareDataOptionViewModel : DataOptionViewModelBase
    {
        #region Fields

        private bool canChangeLinearUnit;

        private LinearUnit linearUnit;

        private readonly EnumViewModel linearEnumViewModel;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitAwareDataOptionViewModel" /> class.
        /// The default constructor which doesn't need any argument to be created.
        /// </summary>
        public UnitAwareDataOptionViewModel()
        {
            // The enum list is built once here from the current LinearUnit value, so a later
            // change to LinearUnit does not alter the list's own initial selection. The two
            // predicates are virtual and run during base construction, before any subclass
            // constructor body has set its fields.
            linearEnumViewModel = new EnumViewModel(typeof(LinearUnit), LinearUnit, LinearUnitDisplayPredicate, LinearUnitNameSelectorPredicate);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="LinearUnit"/> property can be changed, or not.
        /// </summary>
        public virtual bool CanChangeLinearUnit
        {
            get { return this.canChangeLinearUnit; }
            set
            {
                // Assigning the current value is a no-op and raises no notification.
                if (this.canChangeLinearUnit == value)
                {
                    return;
                }

                this.canChangeLinearUnit = value;
                this.NotifyOfPropertyChange(() => this.CanChangeLinearUnit);
            }
        }

        /// <summary>
        /// Gets or sets the selected linear unit.
        /// </summary>
        public LinearUnit LinearUnit
        {
            get
            {
                return this.linearUnit;
            }

            set
            {
                // Setting the same unit again raises no change notification.
                if (this.linearUnit == value)
                {
                    return;
                }

                this.linearUnit = value;
                this.NotifyOfPropertyChange(() => this.LinearUnit);
            }
        }

        /// <summary>
        /// Gets the available linear unit list.
        /// </summary>
        public virtual IList<EnumValue> LinearUnits
        {
            get
            {
                // A new sorted list is built on every read, so callers get a fresh copy each time
                // and the order is by display name, not by enum value.
                return LinearEnumViewModel.Values.OrderBy(v => v.Name).ToList();
            }
        }

        /// <summary>
        /// Gets the <see cref="EnumViewModel"/> instance to display the available linear unit list.
        /// </summary>
        protected EnumViewModel LinearEnumViewModel
        {
            get { return linearEnumViewModel; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Creates the options.
        /// An instance of the options object. The subclasses must implement this method.
        /// </summary>
        /// <returns>
        /// An instance of the options object.
        /// </returns>
        public override IDataOptions CreateOptions()
        {
            return null;
        }

        /// <summary>
        /// A custom linear unit display predicate. A subclass can provide a custom implementation to limit
        /// the available linear unit list.
        /// </summary>
        /// <param name="arg" type="object">The input object.</param>
        /// <returns>
        /// If the linear unit should be displayed so the predicate returns true; otherwise, false.
        /// </returns>
        protected virtual bool LinearUnitDisplayPredicate(object arg)
        {
            // The cast throws if the argument is not a LinearUnit, so this predicate must only be
            // given values of that enum.
            var linearUnit = (LinearUnit)arg;
            switch (linearUnit)
            {
                case LinearUnit.Millimeter:
                case LinearUnit.Centimeter:
                case LinearUnit.Meter:
                case LinearUnit.Foot:
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.International_Foot_5ft:
                    return true;

                // These units are listed explicitly next to default so the hidden set is visible
                // at a glance; any enum value not named above is also hidden.
                case LinearUnit.Decimeter:
                case LinearUnit.Yard:
                case LinearUnit.Kilometer:
                case LinearUnit.Mile:
                default:
                    return false;
            }
        }

        /// <summary>
        /// A custom linear unit name selector predicate. A subclass can provide a custom implementation to
        /// limit/modify the name on how the linear unit will be represented.
        /// </summary>
        /// <param name="arg" type="object">The input object.</param>
        /// <returns>
        /// The name to be represented for the linear unit. Null means no change will be made.
        /// </returns>
        protected virtual string LinearUnitNameSelectorPredicate(object arg)
        {
            // Returning null keeps the unit's default name; an override returns text only for the
            // units it renames.
            return null;
        }
        #endregion Methods
    }
}
