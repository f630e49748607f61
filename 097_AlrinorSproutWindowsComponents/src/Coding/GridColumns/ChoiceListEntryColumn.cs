using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Alrinor.Sprout.Windows.Components.Coding.Converter;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Windows.Components.Coding.GridColumns
{
    /// <summary>
    /// Represents a choice list entry column in grid control.
    /// </summary>
    public class ChoiceListEntryColumn : GridViewBoundColumnBase
    {
        /// <summary>
        /// When overridden in a derived class, it returns a visual element that is bound to a data item, and is used to
        /// edit the current cell.
        /// </summary>
        /// <param name="cell">The cell that will be bound to the created element.</param>
        /// <param name="dataItem">The data item that provides the value to display.</param>
        /// <returns>
        /// A <see cref="T:System.Windows.FrameworkElement"/> that is bound to a data item, and is used to
        /// edit the current cell.
        /// </returns>
        public override System.Windows.FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            ChoiceListEntryViewModel choiceListEntry = dataItem as ChoiceListEntryViewModel;

            if (choiceListEntry != null)
            {
                // Assumes the entry's parent is an EditChoiceListViewModel; any other parent gives
                // a null here and throws on the CodeAttribute access.
                CodeAttributeType attributeType = (choiceListEntry.Parent as EditChoiceListViewModel).CodeAttribute.AttributeType;

                // Attribute types not listed fall through to the default editor from the base
                // class.
                switch (attributeType)
                {
                    case CodeAttributeType.Int:
                        {
                            // The full int range is allowed, so an entry is not limited beyond
                            // what the type itself can hold.
                            FrameworkElement elementInt = AttributeValueControlFactory.GetEditControlForInt(CreateBindingCopy(), int.MinValue, int.MaxValue, false);
                            // Numbers are right-aligned in edit mode to match their alignment in
                            // display mode.
                            elementInt.HorizontalAlignment = HorizontalAlignment.Right;
                            return elementInt;
                        }

                    case CodeAttributeType.Real:
                        {
                            FrameworkElement elementDouble = AttributeValueControlFactory.GetEditControlForDouble(CreateBindingCopy(), double.MinValue, double.MaxValue);
                            elementDouble.HorizontalAlignment = HorizontalAlignment.Right;
                            return elementDouble;
                        }

                    case CodeAttributeType.Text:
                    case CodeAttributeType.Ascii:
                        {
                            TextBox textbox = new TextBox();
                            // Text and Ascii entries are capped at 32 characters as they are
                            // typed.
                            textbox.MaxLength = 32;
                            textbox.SetBinding(TextBox.TextProperty, this.CreateBindingCopy());
                            return textbox;
                        }
                }
            }

            return base.CreateCellEditElement(cell, dataItem);
        }

        /// <summary>
        /// When overridden in a derived class, it returns a FrameworkElement that is bound to a data item, and is used 
        /// when displaying the current cell in normal (non-edit) mode.
        /// </summary>
        /// <param name="cell">The cell that will be bound to the created element.</param>
        /// <param name="dataItem">The data item that provides the value to display.</param>
        /// <returns>
        /// A FrameworkElement that is bound to a data item, and is used when displaying the current cell in 
        /// normal (non-edit) mode.
        /// </returns>
        public override System.Windows.FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // Text stays left-aligned by default, and also when the item is not a choice list
            // entry.
            HorizontalAlignment result = HorizontalAlignment.Left;
            FrameworkElement element = base.CreateCellElement(cell, dataItem);
            ChoiceListEntryViewModel choiceListEntry = dataItem as ChoiceListEntryViewModel;

            if (choiceListEntry != null)
            {
                // Same parent assumption as in the edit element.
                CodeAttributeType attributeType = (choiceListEntry.Parent as EditChoiceListViewModel).CodeAttribute.AttributeType;

                switch (attributeType)
                {
                    case CodeAttributeType.Int:
                    case CodeAttributeType.Real:
                        {
                            result = HorizontalAlignment.Right;
                            break;
                        }

                    default:
                        {
                            result = HorizontalAlignment.Left;
                            break;
                        }
                }
            }

            element.HorizontalAlignment = result;
            return element;
        }

        /// <summary>
        /// Builds a fresh binding on the column's path each time, so every editor gets its own
        /// instance and pushes each change to the entry at once instead of waiting for focus loss;
        /// assumes DataMemberBinding is a Binding with a path.
        /// </summary>
        private Binding CreateBindingCopy()
        {
            return new Binding((this.DataMemberBinding as System.Windows.Data.Binding).Path.Path)
            {
                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged
            };
        }
    }
}
