using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    public partial class InfrastructureTabView : UserControl
    {
    }
}
