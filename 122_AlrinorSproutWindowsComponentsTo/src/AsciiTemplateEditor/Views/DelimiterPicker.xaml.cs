/*
 * Keeps the string Delimiter property and a RadComboBox of key/value entries in step, where each
 * entry's value is the delimiter text. Picking an entry, or leaving the box, writes Delimiter from
 * the entry's value or the typed text. Any change to Delimiter runs back through the property
 * callback, which selects the matching entry or shows the text.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Views
{
    public partial class DelimiterPicker
    {
        /// <summary>
        /// WPF calls the callback only when the value really changes, so writes from the combo box
        /// handlers that repeat the current value do not re-sync the box.
        /// </summary>
        public static readonly DependencyProperty DelimiterProperty = DependencyProperty.Register(nameof(Delimiter), typeof (string),
            typeof (DelimiterPicker),
            new PropertyMetadata(null, OnDelimiterPropertyChanged));
        /// <summary>
        /// Searched by value in the property callback to find the entry to select.
        /// </summary>
        private readonly IList<KeyValuePair<string, string>> items;

        public string Delimiter
        {
            get { return (string) GetValue(DelimiterProperty); }
            set { SetValue(DelimiterProperty, value); }
        }
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new FrameworkElementAutomationPeer(this);
        }
        private static void OnDelimiterPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((DelimiterPicker) d).OnDelimiterPropertyChanged((string) e.NewValue);
        }

        /// <summary>
        /// A selected entry's value takes precedence over whatever text is shown in the box.
        /// </summary>
        private void DelimiterComboBoxOnLostFocus(object sender, RoutedEventArgs e)
        {
            var dco = sender as RadComboBox;
            if (dco == null)
            {
                return;
            }

            string delimiter;
            if (dco.SelectedItem is KeyValuePair<string, string>)
            {
                var selectedItem = (KeyValuePair<string, string>) dco.SelectedItem;
                delimiter = selectedItem.Value;
            }
            else
            {
                delimiter = (string) dco.Text;
            }

            if (string.Equals(Delimiter, dco.Text))
            {
                return;
            }

            Delimiter = delimiter;
        }

        /// <summary>
        /// Non-entry selections, such as the null the property callback sets when nothing matches,
        /// are ignored so Delimiter is not overwritten.
        /// </summary>
        private void DelimiterComboBoxOnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var dco = sender as RadComboBox;
            object item = dco?.SelectedItem;
            if (!(item is KeyValuePair<string, string>))
            {
                return;
            }

            var selectedEntry = (KeyValuePair<string, string>) dco.SelectedItem;
            Delimiter = selectedEntry.Value;
        }
        /// <summary>
        /// Moves the combo box selection to the list entry whose value equals the new delimiter. If
        /// no entry matches, the typed text shows the delimiter. When no entry matches, the old
        /// selection is cleared before the text is set.
        /// </summary>
        private void OnDelimiterPropertyChanged(string delimiter)
        {
            // The loop does not stop at a match, so if two entries share a value the later one
            // ends up selected; a null delimiter matches no entry.
            foreach (var c in items)
            {
                if (c.Value == null || !c.Value.Equals(delimiter))
                {
                    continue;
                }

                DelimiterComboBox.SelectedItem = c;
            }

            if (DelimiterComboBox.SelectedItem is KeyValuePair<string, string>
                && delimiter != null
                && delimiter.Equals(((KeyValuePair<string, string>) DelimiterComboBox.SelectedItem).Value))
            {
                return;
            }

            DelimiterComboBox.SelectedItem = null;
            DelimiterComboBox.Text = delimiter;
        }
    }
}
