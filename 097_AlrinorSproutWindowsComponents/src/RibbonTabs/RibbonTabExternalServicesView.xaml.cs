/*
 * Code-behind whose constructor only loads the XAML-defined layout through InitializeComponent.
 */
namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
	public partial class RibbonTabExternalServicesGroupTelematicsView
	{
		public RibbonTabExternalServicesGroupTelematicsView()
		{
			InitializeComponent();
		}
	}
}
