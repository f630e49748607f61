/*
 * WPF page code-behind whose constructor only loads the page's XAML markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Setup.Infinity.Mba.UI
{
    /// <summary>
    /// CleanupConfirmationPage.xaml の相互作用ロジック
    /// </summary>
    public partial class CleanupConfirmationPage : Page
    {
        public CleanupConfirmationPage()
        {
            this.InitializeComponent();
        }
    }
}
