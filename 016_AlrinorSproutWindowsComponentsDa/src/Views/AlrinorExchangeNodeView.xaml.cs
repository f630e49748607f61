using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// The view of the Alrinor Exchange import node (its messages are bound by the node's view model).
    /// </summary>
    public partial class AlrinorExchangeNodeView : UserControl
    {
        public AlrinorExchangeNodeView()
        {
            this.InitializeComponent();
        }
    }
}
