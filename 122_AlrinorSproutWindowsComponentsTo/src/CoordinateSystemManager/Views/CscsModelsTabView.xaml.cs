namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    // (namespace in no part) using Alrinor.Sprout.Windows.UserControls.ExtendedContentControl;
    using System.Windows;
    using System.Windows.Controls;

    using Telerik.Windows.Controls;

    /// <summary>
    /// Interaction logic for CscsModelsTabView.xaml
    /// </summary>
    public partial class CscsModelsTabView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CscsModelsTabView"/> class.
        /// </summary>
        public CscsModelsTabView()
        {
            // Builds the element tree declared in the XAML. Named elements, bindings and resources
            // defined there don't exist until this call has run.
            InitializeComponent();
        }
    }
}
