// Stands in for Telerik.Windows.Controls.RadListBoxItem of Telerik UI for WPF: one entry of a RadListBox.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadListBoxItem : ListBoxItem
    {

    }
}
