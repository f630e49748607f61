/*
 * Code-behind for the coordinate system manager footer. It is a user control whose constructor
 * only builds the content defined in its XAML.
 */
#region

using System.Windows.Controls;
using Alrinor.Sprout.Windows.Events;

#endregion

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    /// <summary>
    /// Interaction logic for CoordinateSystemManagerFooterView.xaml
    /// </summary>
    public partial class CoordinateSystemManagerFooterView : UserControl
    {
        public CoordinateSystemManagerFooterView()
        {
            this.InitializeComponent();
        }
    }
}
