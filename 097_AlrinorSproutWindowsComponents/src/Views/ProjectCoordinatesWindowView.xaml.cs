/*
 * Code-behind that only loads the view's XAML-defined content when constructed.
 */
namespace Alrinor.Sprout.Windows.Components.Views
{
	public partial class ProjectCoordinatesWindowView
	{
		public ProjectCoordinatesWindowView()
		{
			this.InitializeComponent();
		}
	}
}
