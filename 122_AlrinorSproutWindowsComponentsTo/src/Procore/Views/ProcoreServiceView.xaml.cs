using Alrinor.Sprout.Windows.UserControls;
using System.Windows.Controls;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Tools.Procore.Views
{
    public partial class ProcoreServiceView : UserControl
    {
    }
}
