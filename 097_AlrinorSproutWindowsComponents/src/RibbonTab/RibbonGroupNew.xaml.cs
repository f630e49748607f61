namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Controls;

    using Telerik.Windows.Controls.RibbonView;

    /// <summary>
    /// Interaction logic for RibbonGroupNew.xaml
    /// </summary>
    public partial class RibbonGroupNew : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroupNew" /> class.
        /// </summary>
        public RibbonGroupNew()
        {
            // Loads the XAML markup for this group. Any code that touches named elements from the
            // markup has to run after this call, since those fields are null until then.
            this.InitializeComponent();
        }
    }
}
