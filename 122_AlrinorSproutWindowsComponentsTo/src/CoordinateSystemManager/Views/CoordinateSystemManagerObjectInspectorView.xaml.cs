/*
 * Code-behind for the object inspector user control. Its constructor only builds the XAML content;
 * this file adds no event handling or other logic of its own.
 */
#region

using System.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels;
using Alrinor.Sprout.Windows.Events;

#endregion

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.Views
{
    /// <summary>
    /// Interaction logic for CoordinateSystemManagerObjectInspectorView.xaml
    /// </summary>
    public partial class CoordinateSystemManagerObjectInspectorView : UserControl
    {
        public CoordinateSystemManagerObjectInspectorView()
        {
            this.InitializeComponent();
        }
    }
}
