// Stands in for Telerik.Windows.Controls.RadComboBox of Telerik UI for WPF: a drop-down selector.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadComboBox : ComboBox
    {

    }
}
