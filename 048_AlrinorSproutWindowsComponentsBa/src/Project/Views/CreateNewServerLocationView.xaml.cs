using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.Views
{
    public partial class CreateNewServerLocationView : UserControl
    {
    }
}
