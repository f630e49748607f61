using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// LandXML export node options control.
    /// </summary>
    public partial class LandXmlExportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LandXmlExportOptionsView"/> class.
        /// </summary>
        public LandXmlExportOptionsView()
        {
            // Loads the XAML markup; the named controls and bindings in this view exist only after
            // this call returns.
            this.InitializeComponent();
        }
    }
}
