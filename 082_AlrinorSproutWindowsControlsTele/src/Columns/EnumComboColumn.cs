/*
 * Shows an enum-typed member as text and edits it with a RadComboBox listing the enum's values.
 * Some values can be left out of the list, either with a fixed comma-separated ExcludeList or with
 * a per-row list read from a property of the data item named by ExcludeListPath, which takes
 * precedence when both are set. The combo binds its SelectedValue two-way to the column's member
 * path and opens its drop-down at once. An optional CellVisibilityBinding can hide the display
 * text per row.
 */
using NLog;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.Controls.Converter;
using Alrinor.Sprout.Windows.Controls.Converters;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class EnumComboColumn : ConverterBaseColumn
    {
        /// <summary>
        /// Used only to record failures when the exclusion list is read from the data item.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Turns the enum value into the text shown in display cells.
        /// </summary>
        private readonly IValueConverter converter = new EnumStringConverter();
        private Binding cellVisibilityBinding;

        public EnumComboColumn()
        {
            this.IsFilterable = true;
            this.ShowDistinctFilters = true;
            this.ShowFieldFilters = false;
            this.ShowFilterButton = true;
        }

        public Binding CellVisibilityBinding
        {
            get
            {
                return this.cellVisibilityBinding;
            }

            set
            {
                // Assigning the same Binding instance again raises no change notification.
                if (this.cellVisibilityBinding == value)
                {
                    return;
                }

                this.cellVisibilityBinding = value;
                this.OnPropertyChanged(nameof(CellVisibilityBinding));
            }
        }

        /// <summary>
        /// Without an EnumType the column offers no editor, because CreateCellEditElement returns
        /// null.
        /// </summary>
        public Type EnumType { get; set; }

        /// <summary>
        /// Comma-separated enum member names; entries are not trimmed, so "A,B" excludes both names
        /// but the " B" produced from "A, B" matches nothing.
        /// </summary>
        public string ExcludeList { get; set; }

        /// <summary>
        /// Name of a string property on each data item that holds a comma-separated exclusion list
        /// for that row.
        /// </summary>
        public string ExcludeListPath { get; set; }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            if (dataItem == null)
            {
                throw new ArgumentNullException(nameof(dataItem));
            }

            if (this.EnumType == null)
            {
                // With no enum type there is no list to offer, so no editor is created.
                return null;
            }

            var excludeEnums = new List<string>();

            if (!string.IsNullOrEmpty(this.ExcludeListPath))
            {
                try
                {
                    // A property name that does not exist makes GetProperty return null, and the
                    // path is then ignored.
                    if (dataItem.GetType().GetProperty(this.ExcludeListPath)?.GetValue(dataItem, null) is string excludedEnums)
                    {
                        excludeEnums.AddRange(excludedEnums.Split(new[] { ',' }));
                    }
                }
                catch (ArgumentOutOfRangeException exception)
                {
                    // NOTE: This is not an error since the user specifies an optional path
                    Logger.Error(exception);
                }
            }
            else if (!string.IsNullOrEmpty(this.ExcludeList))
            {
                // ExcludeList is read only when ExcludeListPath is empty, so a path always
                // overrides the fixed list, even when the item has no such property.
                excludeEnums.AddRange(this.ExcludeList.Split(new[] { ',' }));
            }

            var items = new List<EnumValue>();
            foreach (var value in Enum.GetValues(this.EnumType))
            {
                // Exclusion matches on the enum member name with an exact, case-sensitive
                // comparison.
                if (!excludeEnums.Contains(Enum.GetName(this.EnumType, value)))
                {
                    items.Add(new EnumValue(value));
                }
            }

            var combo = new RadComboBox
            {
                ItemsSource = items,
                DisplayMemberPath = "Name",
                SelectedValuePath = "Value",
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Padding = new Thickness(4, 0, 0, 0)
            };

            // Only the path of the column's binding is reused here, so any converter or other
            // settings on DataMemberBinding do not apply to the combo.
            combo.SetBinding(Selector.SelectedValueProperty, new Binding(this.DataMemberBinding.Path.Path) { Mode = BindingMode.TwoWay });

            // NOTE: here we open the drop down automatically to select the enum value
            combo.IsDropDownOpen = true;
            return combo.WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var textBlock = this.CreateTextBlock(cell, dataItem, HorizontalAlignment.Left, true);

            // The visibility binding is applied only if the text block has none yet, so a block
            // that is already bound keeps its existing binding.
            if (this.CellVisibilityBinding != null && !BindingOperations.IsDataBound(textBlock, UIElement.VisibilityProperty))
            {
                textBlock.SetBinding(UIElement.VisibilityProperty, this.CellVisibilityBinding);
            }

            return textBlock;
        }

        protected override IValueConverter GetValueConverter()
        {
            return this.converter;
        }
    }
}
