namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for RibbonTabAlrinorJetStreamGroupView.xaml.
    /// </summary>
    public partial class RibbonTabAlrinorJetStreamGroupView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabAlrinorJetStreamGroupView"/> class.
        /// </summary>
        public RibbonTabAlrinorJetStreamGroupView()
        {
            // Loads the markup; the view has no content of its own, so the group's look comes from
            // templates.
            this.InitializeComponent();
        }
    }
}
