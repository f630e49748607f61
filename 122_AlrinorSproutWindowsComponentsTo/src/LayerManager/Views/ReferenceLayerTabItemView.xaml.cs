/*
 * Code-behind for the reference layer tab's user control; construction just runs
 * InitializeComponent, so all of its content is defined in the paired XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.Views
{
    /// <summary>
    /// Interaction logic for ReferenceLayerTabItemView.xaml
    /// </summary>
    public partial class ReferenceLayerTabItemView : UserControl
    {
        #region Public Methods

        #region ReferenceLayerTabItemView()

        public ReferenceLayerTabItemView()
        {
            this.InitializeComponent();
        }

        #endregion

        #endregion
    }
}
