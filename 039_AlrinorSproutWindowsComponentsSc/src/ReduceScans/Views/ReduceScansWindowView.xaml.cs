/*
 * Code-behind for a user control that just loads its markup when it is constructed.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.Views
{
    public partial class ReduceScansWindowView : UserControl
    {
        public ReduceScansWindowView()
        {
            InitializeComponent();
        }
    }
}
