// Stands in for Telerik.Windows.Controls.RadProgressBar of Telerik UI for WPF: a progress bar.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Controls
{
    public class RadProgressBar : ProgressBar
    {

    }
}
