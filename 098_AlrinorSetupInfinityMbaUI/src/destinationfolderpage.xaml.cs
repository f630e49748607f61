/*
 * WPF page code-behind whose constructor only loads the page's XAML markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Alrinor.Setup.Infinity.Mba.UI
{
    /// <summary>
    /// DestinationFolderPage.xaml 
    /// </summary>
    public partial class DestinationFolderPage : Page
    {
        public DestinationFolderPage()
        {
            this.InitializeComponent();
        }
    }
}
