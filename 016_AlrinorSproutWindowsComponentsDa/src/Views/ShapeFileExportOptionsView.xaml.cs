namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    using Alrinor.Sprout.Windows.Components.Tools;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.Primitives;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ShapeFileExportOptionsView.xaml
    /// </summary>
    public partial class ShapeFileExportOptionsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeFileExportOptionsView"/> class.
        /// </summary>
        public ShapeFileExportOptionsView()
        {
            // InitializeComponent builds the visual tree from XAML, including any controls drawn
            // from the referenced control libraries; referring to named elements before this call
            // would find them unassigned.
            this.InitializeComponent();
        }
    }
}
