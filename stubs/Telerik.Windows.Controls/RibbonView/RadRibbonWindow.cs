// Stands in for Telerik.Windows.Controls.RadRibbonWindow of Telerik UI for WPF: only the switch for the Windows theme of ribbon windows.
namespace Telerik.Windows.Controls
{
    public static class RadRibbonWindow
    {
        public static bool IsWindowsThemeEnabled { get; set; }
    }
}
