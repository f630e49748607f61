/*
 * Builds a selectable list of EnumValue entries from the public static fields of an enum type and
 * tracks one selected entry for binding. Assigning EnumType, or a different DisplayPredicate,
 * rebuilds the list through InitValues. InitValues filters values by the predicate, asks the four
 * selectors for each entry's text, enabled flag and image key, then keeps or resets the selection.
 * Value and Name are read through SelectedItem, so every selection change raises notifications for
 * all three.
 */
namespace Alrinor.Sprout.ComponentModel.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using Caliburn.Micro;

    public partial class EnumViewModel : PropertyChangedBase
    {
        public EnumViewModel()
        {
            this.imageKeySelector = x => null;

            this.nameSelector = x => null;

            this.tooltipSelector = x => null;

            this.enabledSelector = x => true;

            this.displayPredicate = x => true;
        }

        /// <summary>
        /// Selectors are stored before EnumType is assigned because that assignment runs
        /// InitValues, which calls them. Value is assigned last so it can be matched against the
        /// freshly built list.
        /// </summary>
        public EnumViewModel(
            Type enumType,
            object value,
            Func<object, bool> displayPredicate,
            Func<object, string> nameSelector,
            Func<object, string> tooltipSelector,
            Func<object, bool> enabledSelector,
            Func<object, string> imageKeySelector)
        {
            this.imageKeySelector = x => null;

            this.nameSelector = x => null;

            this.tooltipSelector = x => null;

            this.enabledSelector = x => true;

            this.displayPredicate = x => true;

            this.displayPredicate = displayPredicate;

            this.nameSelector = nameSelector;

            this.tooltipSelector = tooltipSelector;

            this.enabledSelector = enabledSelector;

            this.imageKeySelector = imageKeySelector;

            this.EnumType = enumType;

            this.Value = value;
        }

        public Func<object, bool> DisplayPredicate
        {
            get
            {
                return this.displayPredicate;
            }

            set
            {
                // Delegate equality compares target and method, so assigning the same delegate
                // again skips the rebuild.
                if (!Equals(this.displayPredicate, value))
                {
                    this.displayPredicate = value;

                    this.InitValues();
                }
            }
        }

        public Type EnumType
        {
            get
            {
                return this.enumType;
            }

            set
            {
                // Every assignment rebuilds the list and notifies Values, even with the same type.
                this.enumType = value;

                this.InitValues();
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }

            set
            {
                if (this.IsReadOnly != value)
                {
                    this.isReadOnly = value;

                    this.NotifyOfPropertyChange(() => this.IsReadOnly);
                }
            }
        }

        public string Name
        {
            get
            {
                return this.SelectedItem?.Name;
            }
        }

        public EnumValue SelectedItem
        {
            get
            {
                return this.selectedItem;
            }

            set
            {
                this.selectedItem = value;

                // All three notifications are raised on every set, even when the same item is
                // assigned, because Value and Name derive from the selection.
                this.NotifyOfPropertyChange(nameof(this.SelectedItem));

                this.NotifyOfPropertyChange(nameof(this.Value));

                this.NotifyOfPropertyChange(nameof(this.Name));
            }
        }

        public object Value
        {
            get
            {
                return this.SelectedItem?.Value;
            }

            set
            {
                var curretValue = this.SelectedItem?.Value;

                if (!Equals(curretValue, value))
                {
                    // The assignment is dropped, leaving the previous selection, unless exactly
                    // one entry holds the value. For example, an enum with aliases A = 1 and B = 1
                    // yields two entries for 1, so setting 1 is ignored rather than letting Single
                    // throw. A value removed by the display predicate is ignored the same way.
                    if (this.CheckIsSelectable(value))
                    {
                        this.SelectedItem = this.Values.Single(v => v.Value.Equals(value));
                    }
                }
            }
        }

        public IList<EnumValue> Values
        {
            get;
            private set;
        }

        private bool CheckIsSelectable(object value)
        {
            // Counts matches over the whole list, including disabled entries, so a disabled value
            // can still be selected through Value.
            var count = this.Values.Where(v => v.Value.Equals(value)).ToList().Count;
            return count == 1;
        }

        private void InitValues()
        {
            // The fields are static, so the object passed to GetValue is not used to read them;
            // each result is a boxed enum member.
            this.Values = this.EnumType.GetFields(BindingFlags.Static | BindingFlags.Public)
                .Select(x => x.GetValue(this.EnumType))
                .Where(value => this.displayPredicate(value))
                .Select(
                    value =>
                    {
                        var name = this.nameSelector(value);
                        var toolTip = this.tooltipSelector(value);
                        var enabled = this.enabledSelector(value);
                        var icon = this.imageKeySelector(value);
                        return new EnumValue(value, name, toolTip, enabled, icon);
                    })
                .ToList();

            this.NotifyOfPropertyChange(nameof(this.Values));

            // An existing selection is kept only if the new list holds its value; otherwise the
            // selection falls back to the first item, or null when the list is empty.
            var currentValue = this.SelectedItem?.Value;
            this.SelectedItem = this.Values.FirstOrDefault(v => v.Value.Equals(currentValue)) ?? this.Values.FirstOrDefault();
        }

        /// <summary>
        /// The selectors are fixed at construction; only the display predicate can change later.
        /// </summary>
        private readonly Func<object, string> imageKeySelector;

        private readonly Func<object, string> nameSelector;

        private readonly Func<object, string> tooltipSelector;

        private readonly Func<object, bool> enabledSelector;

        private Func<object, bool> displayPredicate;

        private Type enumType;

        private bool isReadOnly;

        private EnumValue selectedItem;
    }
}
