/*
 * Code-behind for a WPF user control; its constructor loads the control's layout from the XAML
 * markup.
 */
using Alrinor.Sprout.Windows.Components.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
    /// <summary>
    /// Interaction logic for TPSTabView.xaml
    /// </summary>
    public partial class TPSTabView : UserControl
    {
        public TPSTabView()
        {
            // Builds the control tree from the XAML, so named elements stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
