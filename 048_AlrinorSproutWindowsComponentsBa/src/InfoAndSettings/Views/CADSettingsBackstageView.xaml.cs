namespace Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.Views
{
    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    using Telerik.Windows.Controls;

    /// <summary>
    /// Interaction logic for CADSettingsBackstageView.xaml
    /// </summary>
    public partial class CADSettingsBackstageView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CADSettingsBackstageView"/> class.
        /// </summary>
        public CADSettingsBackstageView()
        {
            this.InitializeComponent();

            this.DataContextChanged += this.OnDataContextChanged;
        }

        /// <summary>
        /// Called when [data context changed].
        /// </summary>
        /// <param name="sender">The <see cref="object"/> instance containing the event data.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            CADSettingsBackstageViewModel vm = null;

            // Clear any tabs from XAML so tab indexes line up one-to-one with the filter list.
            this.backstageTabControl.Items.Clear();

            vm = this.DataContext as CADSettingsBackstageViewModel;
            if (vm == null)
            {
                return;
            }

            // Unsubscribing once the view model has arrived makes the tab build run only once, so later
            // DataContext changes never rebuild the tabs or add a second SelectionChanged handler.
            this.DataContextChanged -= this.OnDataContextChanged;

            // One tab per filter, in list order; an empty filter list leaves no tabs.
            foreach (var filter in vm.CadSettings.Filters)
            {
                this.backstageTabControl.Items.Add(new Alrinor.Sprout.Windows.Controls.Telerik.TabItem { Header = filter.Name });
            }

            // The selected tab index picks the filter at the same index, so the filter list must
            // not be reordered or shrunk while this view lives.
            this.backstageTabControl.SelectionChanged += (se, sa) =>
                vm.CadSettings.SelectedFilter = vm.CadSettings.Filters[this.backstageTabControl.SelectedIndex];
        }
    }
}
