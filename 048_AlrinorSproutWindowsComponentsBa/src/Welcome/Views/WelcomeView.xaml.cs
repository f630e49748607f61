/*
 * Code-behind for a WPF user control whose constructor only loads the content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Backstage.Welcome.Views
{
    /// <summary>
    /// Interaction logic for WelcomeView.xaml
    /// </summary>
    public partial class WelcomeView : UserControl
    {
        public WelcomeView()
        {
            // Without this call the control's markup is never loaded.
            this.InitializeComponent();
        }
    }
}
