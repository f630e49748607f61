/*
 * Keeps one column's content-kind selection in step with an IColumnDefinitionProvider. When the
 * combo loads and a provider is set, it shows the provider's item for Index and subscribes to
 * ColumnSelectionRemoved. Only after that does it hook SelectionChanged, so later user picks go
 * back to the provider through SetDefinitionItem. A removal notice makes the combo re-read its
 * item on the UI thread. Unloading drops the ColumnSelectionRemoved subscription.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    /// <summary>
    /// Interaction logic for ColumnContentSelectorComboBox.xaml
    /// </summary>
    public partial class ColumnContentSelectorComboBox : UserControl
    {
        /// <summary>
        /// True only while the provider's item is being pushed into the combo, so that
        /// OnComboSelectionChanged does not write the same item back.
        /// </summary>
        private bool isRefreshing;
        /// <summary>
        /// Column position passed to both GetDefinitionItem and SetDefinitionItem.
        /// </summary>
        private int index;

        public ColumnContentSelectorComboBox()
        {
            this.InitializeComponent();

            this.Combo.Loaded += this.OnComboLoaded;
            this.Combo.Unloaded += this.OnComboUnloaded;
        }

        public IColumnDefinitionProvider ColumnDefinitionProvider
        {
            get;
            set;
        }

        public int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        private void OnColumnSelectionRemoved(object sender, System.EventArgs e)
        {
            Execute.BeginOnUIThread(
                () =>
                {
                    // The flag is set around the assignment so that the resulting SelectionChanged
                    // is not sent back to the provider.
                    this.isRefreshing = true;
                    this.Combo.SelectedItem = this.ColumnDefinitionProvider.GetDefinitionItem(this.Index);
                    this.isRefreshing = false;
                });
        }

        private void OnComboLoaded(object sender, RoutedEventArgs e)
        {
            if (this.ColumnDefinitionProvider != null)
            {
                this.Combo.SelectedItem = this.ColumnDefinitionProvider.GetDefinitionItem(this.Index);
                this.ColumnDefinitionProvider.ColumnSelectionRemoved += this.OnColumnSelectionRemoved;

                // Hooked after the initial SelectedItem assignment, so loading the control does
                // not call SetDefinitionItem.
                this.Combo.SelectionChanged += this.OnComboSelectionChanged;
            }
        }

        private void OnComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.isRefreshing)
                return;
            // A null selection, or an item that is not a ColumnDefinitionItem, changes nothing in
            // the provider.
            var selectedItem = this.Combo.SelectedItem as ColumnDefinitionItem;
            if (selectedItem != null)
                this.ColumnDefinitionProvider.SetDefinitionItem(this.Index, selectedItem);
        }

        private void OnComboUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.ColumnDefinitionProvider != null)
            {
                this.ColumnDefinitionProvider.ColumnSelectionRemoved -= this.OnColumnSelectionRemoved;
            }
        }
    }
}
