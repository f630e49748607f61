/*
 * Code-behind for the antenna editing control, whose constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.SolveDominates
{
    /// <summary>
    /// Interaktionslogik für EditAntennaView.xaml
    /// </summary>
    public partial class EditAntennaView : UserControl
    {
        public EditAntennaView()
        {
            InitializeComponent();
        }
    }
}
