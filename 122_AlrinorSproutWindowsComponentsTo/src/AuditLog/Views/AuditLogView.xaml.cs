/*
 * Code-behind for the audit log user control; it only loads the layout defined in XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.AuditLog.Views
{
    /// <summary>
    /// Interaction logic for AuditLogView.xaml
    /// </summary>
    public partial class AuditLogView : UserControl
    {
        public AuditLogView()
        {
            InitializeComponent();
        }
    }
}
