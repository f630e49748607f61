/*
 * Code-behind for a user control whose constructor only loads the content defined in its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.Views
{
    public partial class MethodWrapperByPercentageView : UserControl
    {
        public MethodWrapperByPercentageView()
        {
            this.InitializeComponent();
        }
    }
}
