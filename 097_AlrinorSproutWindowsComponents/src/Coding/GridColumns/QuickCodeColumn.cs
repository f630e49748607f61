/*
 * Supplies a grid column for editing a short code whose edit cell is a TextBox bound to the
 * column's DataMemberBinding and capped at three characters, or fewer if the row's classification
 * carries a QuickCodeRestriction. When that restriction demands positive numbers, typing and
 * pasting are filtered so only digits get through. Display cells show the same bound value in a
 * plain TextBlock.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.ClassificationRules;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using static Alrinor.Sprout.Windows.Components.Extensions;
using Alrinor.Sprout.Windows.Controls.Behaviors;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Coding.GridColumns
{
    public class QuickCodeColumn : GridViewDataColumn
    {
        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var codeGridViewModel = dataItem as CodeGridViewModel;
            TextBox textBox = null;
            // Three is a ceiling that a restriction can only lower: a MaximumLength of 5 still
            // gives 3, while 2 gives 2.
            var maxLength = 3;

            if (codeGridViewModel != null)
            {
                var classification = (CodeClassification)((CodeManagerContext)codeGridViewModel.Context).CodeClassification;

                if (classification != null && classification.HasRules)
                {
                    // Only the first QuickCodeRestriction among the rules is consulted.
                    var restriction = classification.Rules.OfType<QuickCodeRestriction>().FirstOrDefault();

                    if (restriction != null)
                    {
                        maxLength = System.Math.Min(maxLength, restriction.MaximumLength);
                    }

                    //Only numbers
                    var numbersOnly = restriction != null && restriction.NumericPositiveOnly;

                    if (numbersOnly)
                    {   
                        textBox = new TextBox { MaxLength = maxLength};
                        
                        TextBoxBehavior.SetIgnoreInvalidPathChars(textBox, true);

                        textBox.SetBinding(TextBox.TextProperty, this.DataMemberBinding);
                        // Digit filtering is wired up only in this numeric branch.
                        textBox.PreviewTextInput += OnPreviewTextInput;
                        DataObject.AddPastingHandler(textBox, OnPaste);
                    }
                }
            }

            // Reached when there is no view model, no rules or no numeric requirement, giving the
            // same length limit without digit filtering.
            if (textBox == null)
            {
                textBox = new TextBox();
                textBox.MaxLength = maxLength;
                TextBoxBehavior.SetIgnoreInvalidPathChars(textBox, true);
                textBox.SetBinding(TextBox.TextProperty, this.DataMemberBinding);
            }

            return textBox.WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            var textBlock = new TextBlock();                        
            textBlock.SetBinding(TextBlock.TextProperty, this.DataMemberBinding);
            return textBlock;         
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            // A paste survives only if it offers text made entirely of digits; empty text passes,
            // because All is true for no characters.
            if (!e.DataObject.GetDataPresent(DataFormats.Text) ||
                !Convert.ToString(e.DataObject.GetData(DataFormats.Text)).All(char.IsDigit))
            {
                e.CancelCommand();
            }
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the input handled stops non-digit text from reaching the TextBox.
            if (!e.Text.All(char.IsDigit))
            {
                e.Handled = true;
            }
        }
    }
}
