namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
    using System.Windows.Controls;

    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Controls;

    /// <summary>
    /// Interaction logic for RibbonTabProcessingGroupTPSView.xaml
    /// </summary>
    public partial class RibbonTabProcessingGroupTPSView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabProcessingGroupTPSView" /> class.
        /// </summary>
        public RibbonTabProcessingGroupTPSView()
        {
            // Builds the controls declared in the XAML; the view has no content until this runs,
            // so it stays the first statement of the constructor.
            this.InitializeComponent();
        }
    }
}
