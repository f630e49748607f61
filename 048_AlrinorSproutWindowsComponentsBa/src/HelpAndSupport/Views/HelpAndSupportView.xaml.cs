/*
 * Code-behind for a WPF user control with no logic beyond loading its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Backstage.HelpAndSupport.Views
{
    /// <summary>
    /// Interaction logic for HelpAndSupportView.xaml
    /// </summary>
    public partial class HelpAndSupportView : UserControl
    {
        public HelpAndSupportView()
        {
            // Skipping this call leaves the control without its markup-defined content.
            this.InitializeComponent();
        }
    }
}
