// Stands in for Telerik.Windows.Controls.RadRibbonBackstageItem of Telerik UI for WPF: one backstage page; the default page is selected when the backstage opens.
namespace Telerik.Windows.Controls
{
    public class RadRibbonBackstageItem : RadTabItem
    {
        public bool IsDefault { get; set; }
    }
}
