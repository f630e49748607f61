/*
 * WPF user control code-behind; the constructor only runs InitializeComponent to build the visual
 * tree from the XAML file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views
{
    /// <summary>
    /// Interaction logic for GNSSManagerCreateObstructionView.xaml
    /// </summary>
    public partial class GNSSManagerCreateObstructionView : UserControl
    {
        public GNSSManagerCreateObstructionView()
        {
            this.InitializeComponent();
        }
    }
}
