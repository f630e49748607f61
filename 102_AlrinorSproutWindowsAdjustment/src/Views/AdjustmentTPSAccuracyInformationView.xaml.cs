/*
 * Code-behind for a WPF user control that builds its XAML-defined layout in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Adjustment.Operations;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows;

namespace Alrinor.Sprout.Windows.Adjustment.Views
{
    public partial class AdjustmentTPSAccuracyInformationView : UserControl
    {
        #region Constructor
        public AdjustmentTPSAccuracyInformationView()
        {
            // Must run first, because named elements from the XAML exist only after this call.
            InitializeComponent();
        }
        #endregion
    }
}
