using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Interaction logic for ChangeTargetTypeView.xaml
    /// </summary>
    public partial class ChangeTargetTypeView
    {

    }
}
