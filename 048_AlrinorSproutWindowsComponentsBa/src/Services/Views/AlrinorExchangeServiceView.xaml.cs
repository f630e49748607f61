/*
 * Code-behind for the exchange service view, whose constructor only builds the control tree
 * declared in its paired XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    /// Interaction logic for AlrinorExchangeServiceView.xaml
    /// </summary>
    public partial class AlrinorExchangeServiceView : UserControl
    {
        public AlrinorExchangeServiceView()
        {
            InitializeComponent();
        }
    }
}
