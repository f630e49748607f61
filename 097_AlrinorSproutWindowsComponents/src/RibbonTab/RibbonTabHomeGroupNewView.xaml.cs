namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    using System.Windows.Controls;

    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Reporting;

    using NLog;

    using Telerik.Windows.Controls;

    /// <summary>
    /// Interaction logic for RibbonTabHomeGroupNewView.xaml.
    /// </summary>
    public partial class RibbonTabHomeGroupNewView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabHomeGroupNewView"/> class.
        /// </summary>
        public RibbonTabHomeGroupNewView()
        {
            // Creates the child controls defined in the XAML for the Home tab's "New" group.
            // Fields generated from the markup are null before this call.
            this.InitializeComponent();
        }
    }
}
