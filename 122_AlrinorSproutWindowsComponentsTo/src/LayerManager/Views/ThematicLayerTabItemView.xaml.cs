/*
 * Code-behind for the thematic layer tab's user control; the constructor only runs
 * InitializeComponent, leaving its content to the paired XAML markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.Views
{
    /// <summary>
    /// Interaction logic for ThematicLayerTabItemView.xaml
    /// </summary>
    public partial class ThematicLayerTabItemView : UserControl
    {
        #region Public Methods

        #region ThematicLayerTabItemView()

        public ThematicLayerTabItemView()
        {
            this.InitializeComponent();
        }

        #endregion

        #endregion
    }
}
