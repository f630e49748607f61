namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Controls;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.RibbonView;

    /// <summary>
    /// Interaction logic for RibbonTabHomeGroupDataView.xaml.
    /// </summary>
    public partial class RibbonTabHomeGroupDataView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabHomeGroupDataView"/> class.
        /// </summary>
        public RibbonTabHomeGroupDataView()
        {
            // Builds the Home tab's data group from its XAML. It must come before any code that
            // reads the generated element fields, because those fields stay null until this call
            // returns.
            this.InitializeComponent();
        }
    }
}
