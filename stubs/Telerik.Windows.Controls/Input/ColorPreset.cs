// Stands in for Telerik.Windows.Controls.ColorPreset of Telerik UI for WPF: the named colour sets a colour picker offers.
namespace Telerik.Windows.Controls
{
    public enum ColorPreset
    {
        Office,
        Grayscale
    }
}
