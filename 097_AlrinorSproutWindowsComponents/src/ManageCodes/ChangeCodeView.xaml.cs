using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.ManageCodes
{
    /// <summary>
    /// Interaktionslogik für ChangeCodeView.xaml
    /// </summary>
    public partial class ChangeCodeView : UserControl
    {
    }
}
