namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    // (namespace in no part) using Alrinor.Sprout.Windows.Controls.EntityManagement.PathExplorer;
    using System.Windows;
    using System.Windows.Controls;
    // (namespace in no part) using Telerik.Windows.Documents.Flow.FormatProviders.Html;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Interaction logic for CoordinateSystemManagerRibbonView.xaml
    /// </summary>
    public partial class CoordinateSystemManagerRibbonView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemManagerRibbonView"/> class.
        /// </summary>
        public CoordinateSystemManagerRibbonView()
        {
            // Loads the ribbon layout from the XAML. Anything that touches named ribbon elements
            // must run after this call, not before it.
            InitializeComponent();
        }
    }
}
