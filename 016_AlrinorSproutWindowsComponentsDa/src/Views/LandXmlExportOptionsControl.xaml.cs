namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.Primitives;
    using System.Windows.Controls;

    public partial class LandXmlExportOptionsControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LandXmlExportOptionsControl"/> class.
        /// </summary>
        public LandXmlExportOptionsControl()
        {
            // The layout must be loaded before any code touches controls declared in the XAML,
            // since they stay unassigned until this call.
            this.InitializeComponent();
        }
    }
}
