/*
 * Code-behind for a XAML view; its constructor loads the view's markup through the generated
 * InitializeComponent.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.PointLineArea
{
    public partial class PointLineAreaTabView
    {
        public PointLineAreaTabView()
        {
            this.InitializeComponent();
        }
    }
}
