// Stands in for Telerik.Windows.Controls.MaskedInput.PreviewInputTextBox of Telerik UI for WPF: the editor text box of the masked inputs' templates.
using System.Windows.Controls;

namespace Telerik.Windows.Controls.MaskedInput
{
    public class PreviewInputTextBox : TextBox
    {
    }
}
