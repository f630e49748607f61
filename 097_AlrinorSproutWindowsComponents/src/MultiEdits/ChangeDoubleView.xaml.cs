using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Interaction logic for ChangeDoubleView.xaml
    /// </summary>
    public partial class ChangeDoubleView
    {
    }
}
