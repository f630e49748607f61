/*
 * Code-behind for a WPF user control whose layout is defined in XAML and built by
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.UserControls.TaskDialog.Views
{
    /// <summary>
    ///     Interaction logic for TaskDialogView.xaml
    /// </summary>
    public partial class TaskDialogView : UserControl
    {
        public TaskDialogView()
        {
            this.InitializeComponent();
        }
    }
}
