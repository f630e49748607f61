using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    /// <summary>
    /// The GNSS Status Info Flyout View.
    /// </summary>
    public partial class GNSSSyInfoFlyoutView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSSyInfoFlyoutView"/> class.
        /// </summary>
        public GNSSSyInfoFlyoutView()
        {
            // This loads the XAML markup for the view and must run before any named element in it
            // is used.
            InitializeComponent();
        }
    }
}
