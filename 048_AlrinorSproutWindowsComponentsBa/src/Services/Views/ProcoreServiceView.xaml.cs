using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Services.Views
{
    /// <summary>
    /// Interaction logic for ProcoreServiceView.xaml
    /// </summary>
    public partial class ProcoreServiceView : UserControl
    {
    }
}
