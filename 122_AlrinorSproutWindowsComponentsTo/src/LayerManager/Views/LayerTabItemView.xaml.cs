namespace Alrinor.Sprout.Windows.Components.Tools.LayerManager.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Controls.TreeView;

    /// <summary>
    /// Interaction logic for LayerTabItemView.xaml.
    /// </summary>
    public partial class LayerTabItemView : UserControl
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="LayerTabItemView" /> class. 
        /// </summary>
        public LayerTabItemView()
        {
            // Creates the layer group tree and the layer grid declared in the markup; neither
            // named field is set before this call.
            this.InitializeComponent();
        }
    }
}
