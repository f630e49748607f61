/*
 * ByEnumValues is 0 and the default; All and OpenClosed take 3 and 4.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Diagnostics;
namespace Alrinor.Sprout.Windows.Controls
{
    public enum SwitchMode
    {
        ByEnumValues,
        ByVisualizationIndex,
        NoSwitch,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        All,
        OpenClosed
    }
}
