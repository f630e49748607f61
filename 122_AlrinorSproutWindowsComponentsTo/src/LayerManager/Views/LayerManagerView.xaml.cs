/*
 * Code-behind for the layer manager's user control; the constructor only calls
 * InitializeComponent, so its content comes from the paired XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.Views
{
    /// <summary>
    /// Interaction logic for LayerManagerView.xaml
    /// </summary>
    public partial class LayerManagerView : UserControl
    {
        #region Public Methods

        #region LayerManagerView()

        public LayerManagerView()
        {
            this.InitializeComponent();
        }

        #endregion

        #endregion
    }
}
