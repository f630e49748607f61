using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.Views
{
    public partial class TraverseResultView : UserControl
    {
    }
}
