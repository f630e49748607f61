using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Telematics export node control.
    /// </summary>
    public partial class TelematicsExportNodeView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelematicsExportNodeView"/> class.
        /// </summary>
        public TelematicsExportNodeView()
        {
            // Loads the XAML markup; the named controls and bindings in this view exist only after
            // this call returns.
            this.InitializeComponent();
        }
    }
}
