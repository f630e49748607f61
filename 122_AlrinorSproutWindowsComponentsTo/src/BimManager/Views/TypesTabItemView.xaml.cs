using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;
// (namespace in no part) using Telerik.Windows.Controls.GridView.ListBox;

namespace Alrinor.Sprout.Windows.Components.Tools.BimManager.Views
{
    /// <summary>
    /// Interaction logic for TypesTabItemView.xaml
    /// </summary>
    public partial class TypesTabItemView : UserControl
    {
        /// <summary>
        /// Only builds the Telerik tree list declared in the XAML; there is no further logic.
        /// </summary>
        public TypesTabItemView()
        {
            this.InitializeComponent();
        }
    }
}
