
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Interaction logic for ViewStrip.xaml
    /// </summary>
    public partial class ViewStrip
    {
        public ViewStrip()
        {
            // Named controls such as DimensionComboBox stay null until this call loads the XAML.
            InitializeComponent();
        }
    }
}
