/*
 * Code-behind for a user control whose constructor only loads its markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.Views
{
    public partial class MethodWrapperByCountView : UserControl
    {
        public MethodWrapperByCountView()
        {
            InitializeComponent();
        }
    }
}
