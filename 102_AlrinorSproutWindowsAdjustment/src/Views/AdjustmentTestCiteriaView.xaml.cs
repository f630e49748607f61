/*
 * Code-behind for a WPF user control whose constructor loads its XAML layout through
 * InitializeComponent.
 */
using Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Windows.Adjustment.Views
{
    public partial class AdjustmentTestCiteriaView : System.Windows.Controls.UserControl
    {
        #region Constructor

        public AdjustmentTestCiteriaView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
