namespace Alrinor.Sprout.Windows.Components.Adjustment.Views
{
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Runtime.CompilerServices;

    public partial class AdjustmentGeneralVisualExaggerationFactorsSettingsView : UserControl
    {
    }
}
