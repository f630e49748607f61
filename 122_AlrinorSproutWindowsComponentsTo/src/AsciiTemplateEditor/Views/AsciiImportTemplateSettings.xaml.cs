/*
 * Code-behind for a WPF user control whose only logic is loading its XAML-defined layout when an
 * instance is constructed.
 */
using System.Windows;
using System.Windows.Controls;

using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Views
{
    /// <summary>
    /// Interaction logic for AsciiImportTemplateSettings.xaml
    /// </summary>
    public partial class AsciiImportTemplateSettings : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AsciiImportTemplateSettings()
        {
            // Any element named in the markup is assigned here, so constructor code touching such
            // elements must come after this call.
            this.InitializeComponent();
        }
    }
}
