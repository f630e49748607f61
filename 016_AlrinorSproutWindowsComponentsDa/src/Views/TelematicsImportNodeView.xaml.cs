using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// The view of the telematics import node (its designs are bound by the node's view model).
    /// </summary>
    public partial class TelematicsImportNodeView : UserControl
    {
        public TelematicsImportNodeView()
        {
            this.InitializeComponent();
        }
    }
}
