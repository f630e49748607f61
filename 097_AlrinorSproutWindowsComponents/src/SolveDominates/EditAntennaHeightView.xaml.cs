/*
 * Code-behind for the antenna height editing control; its constructor only loads the XAML layout
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.SolveDominates
{
    /// <summary>
    /// Interaktionslogik für EditAntennaHeightView.xaml
    /// </summary>
    public partial class EditAntennaHeightView : UserControl
    {
        public EditAntennaHeightView()
        {
            InitializeComponent();
        }
    }
}
