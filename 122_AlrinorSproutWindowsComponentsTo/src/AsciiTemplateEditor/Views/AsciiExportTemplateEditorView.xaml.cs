using System.Windows;
using System.Windows.Controls;

using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Views
{
    /// <summary>
    ///     Interaction logic for AsciiExportTemplateEditorView.xaml
    /// </summary>
    public partial class AsciiExportTemplateEditorView : UserControl
    {
    }
}
