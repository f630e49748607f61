/*
 * Provides a Telerik grid column that shows a bound value as a CheckBox, centred by default and
 * returned inside a grid wrapper. Editing builds the same element as display. The optional Binding
 * properties for enabled state, three-state mode and visibility are kept in fields and applied to
 * each new checkbox only when they are set; otherwise fixed defaults apply. The style property's
 * change callback raises a flag the first time a non-null style arrives, and cell creation copies
 * the style only once that flag is set. The constructor turns filtering and its buttons off.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Message = Caliburn.Micro.Message;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class CheckBoxColumn : ConverterBaseColumn
    {
        /// <summary>
        /// Default is null. Whether cells receive the style depends on the flag set by the change
        /// callback, not on the current value.
        /// </summary>
        public static readonly DependencyProperty CheckBoxStyleProperty = DependencyProperty.Register(
                                                                                                      nameof(CheckBoxStyle),
                                                                                                      typeof(Style),
                                                                                                      typeof(CheckBoxColumn),
                                                                                                      new PropertyMetadata(null, OnCheckBoxStylePropertyChanged)
            );

        private Binding checkBoxVisibilityBinding;
        /// <summary>
        /// Set to true on the first non-null style and never reset, so assigning null afterwards
        /// makes new cells get a null Style instead of skipping the assignment.
        /// </summary>
        private bool isCheckBoxStylePropertySet;
        private Binding isEnabledBinding;
        private Binding isThreeStateBinding;

        /// <summary>
        /// Plain CLR property read only when a checkbox is created, so changing it affects only
        /// cells built afterwards.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment
        {
            get;
            set;
        } = HorizontalAlignment.Center;

        public CheckBoxColumn()
        {
            // The column takes no part in filtering: no distinct list, no field filters, no filter
            // button.
            IsFilterable = false;
            ShowDistinctFilters = false;
            ShowFieldFilters = false;
            ShowFilterButton = false;
        }

        public Style CheckBoxStyle
        {
            get => (Style)GetValue(CheckBoxStyleProperty);
            set => SetValue(CheckBoxStyleProperty, value);
        }

        public Binding CheckBoxVisibilityBinding
        {
            get => checkBoxVisibilityBinding;
            set
            {
                // Setting the same binding again returns early, so no change notification is
                // raised.
                if (Equals(checkBoxVisibilityBinding, value))
                    return;

                checkBoxVisibilityBinding = value;
                // The assigned binding gets a Collapsed fallback, so the checkbox is hidden
                // whenever the binding cannot produce a value.
                checkBoxVisibilityBinding.FallbackValue = Visibility.Collapsed;
                OnPropertyChanged(nameof(CheckBoxVisibilityBinding));
            }
        }

        public Binding IsEnabledBinding
        {
            get => isEnabledBinding;
            set
            {
                if (Equals(isEnabledBinding, value))
                    return;
                isEnabledBinding = value;
                OnPropertyChanged(nameof(IsEnabledBinding));
            }
        }

        public Binding IsThreeStateBinding
        {
            get => isThreeStateBinding;
            set
            {
                if (Equals(isThreeStateBinding, value))
                    return;
                isThreeStateBinding = value;
                OnPropertyChanged(nameof(IsThreeStateBinding));
            }
        }

        /// <summary>
        /// Edit mode gets a fresh checkbox built exactly like the display one.
        /// </summary>
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            return CreateCellElement(cell, dataItem);
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var checkbox = new CheckBox { HorizontalAlignment = HorizontalAlignment };
            checkbox.SetBinding(ToggleButton.IsCheckedProperty, DataMemberBinding);
            // Without a binding, the column's own IsEnabled is copied once, at creation time.
            if (IsEnabledBinding != null)
                checkbox.SetBinding(IsEnabledProperty, IsEnabledBinding);
            else
                checkbox.IsEnabled = IsEnabled;
            // Without a binding, three-state is off, so user clicks cycle only between checked and
            // unchecked.
            if (IsThreeStateBinding != null)
                checkbox.SetBinding(ToggleButton.IsThreeStateProperty, IsThreeStateBinding);
            else
                checkbox.IsThreeState = false;
            if (CheckBoxVisibilityBinding != null)
                checkbox.SetBinding(UIElement.VisibilityProperty, CheckBoxVisibilityBinding);
            if (isCheckBoxStylePropertySet)
                checkbox.Style = CheckBoxStyle;
            // Hooks up the column's Attach string through Caliburn, if one is set.
            SetAttach(checkbox);
            return checkbox.WrapWithGrid();
        }

        /// <summary>
        /// Only a non-null new value raises the flag; a null value leaves the flag unchanged.
        /// </summary>
        private static void OnCheckBoxStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var column = d as CheckBoxColumn;
            if (column != null && e.NewValue != null)
                column.isCheckBoxStylePropertySet = true;
        }
    }
}
