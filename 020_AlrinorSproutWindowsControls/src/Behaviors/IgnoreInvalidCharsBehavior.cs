/*
 * Removes every character matched by the subclass's Regex from a TextBox, on three paths: typed
 * text, pasted data and any other change to the text. Each handler first asks TryGetTextBox
 * whether the sender is an enabled, writable TextBox. Typed input is filtered, put in at the caret
 * and marked handled. Pastes get a new data object holding the filtered text. TextChanged catches
 * text that arrives any other way.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines the behavior that prevents a <see cref="TextBox"/> from receiving invalid characters defined with a Regex. All incoming and
    /// invalid characters will be ignored.
    /// </summary>
    public abstract class IgnoreInvalidCharsBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Regex pattern
        /// </summary>
        protected abstract Regex Regex { get; }

        /// <inheritdoc />
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.TextChanged += OnTextChanged;
            AssociatedObject.PreviewTextInput += OnPreviewTextInput;
            DataObject.AddPastingHandler(AssociatedObject, OnDataObjectPasting);
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            DataObject.RemovePastingHandler(AssociatedObject, OnDataObjectPasting);
            AssociatedObject.PreviewTextInput -= OnPreviewTextInput;
            AssociatedObject.TextChanged -= OnTextChanged;

            base.OnDetaching();
        }

        private static bool TryGetTextBox(object obj, out TextBox textBox)
        {
            textBox = obj as TextBox;

            // Read-only or disabled boxes are skipped, so their text is never rewritten.
            if (textBox is null || textBox.IsReadOnly || !textBox.IsEnabled)
            {
                return false;
            }

            return true;
        }

        private void OnDataObjectPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (!TryGetTextBox(sender, out _))
            {
                return;
            }

            // A paste with no string data, empty text or no match goes through unchanged.
            if (e.DataObject.GetData(typeof(string)) is not string clipboard || string.IsNullOrEmpty(clipboard) || !Regex.IsMatch(clipboard))
            {
                return;
            }

            var data = new DataObject();
            // Replacing with an empty string drops every matched run; with a pattern such as
            // "[<>]+", "a<<b>" becomes "ab".
            data.SetData(DataFormats.Text, Regex.Replace(clipboard, string.Empty));
            e.DataObject = data;
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!TryGetTextBox(sender, out var textBox))
            {
                return;
            }

            if (!Regex.IsMatch(e.Text))
            {
                return;
            }

            var filteredInput = Regex.Replace(e.Text, string.Empty);
            if (filteredInput.Length > 0)
            {
                // Insert the filtered text.
                var caretIndex = textBox.CaretIndex;
                // Setting Text raises TextChanged, which finds no match in the already filtered
                // text and stops.
                textBox.Text = textBox.Text.Insert(caretIndex, filteredInput);
                textBox.CaretIndex = caretIndex + filteredInput.Length;
            }

            // Handled is set even when nothing is left, so input made only of invalid characters
            // is dropped.
            e.Handled = true;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!TryGetTextBox(sender, out var textBox))
            {
                return;
            }

            if (!Regex.IsMatch(textBox.Text))
            {
                return;
            }

            // This assignment raises TextChanged again, but the second pass returns early because
            // no match is left.
            textBox.Text = Regex.Replace(textBox.Text, string.Empty);

            // Set CaretIndex to the end if any text remains.
            if (textBox.Text.Length > 0)
            {
                // Removed characters can leave the old caret position wrong, so the caret moves to
                // the end.
                textBox.CaretIndex = textBox.Text.Length;
            }
        }
    }
}
