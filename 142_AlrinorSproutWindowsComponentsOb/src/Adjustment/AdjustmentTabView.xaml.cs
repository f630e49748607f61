using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
	/// <summary>
	/// Interaction logic for AdjustmentTabView.xaml
	/// </summary>
	public partial class AdjustmentTabView : UserControl
	{
		/// <summary>
		/// Builds the visual tree declared in AdjustmentTabView.xaml.
		/// </summary>
		public AdjustmentTabView()
		{
			this.InitializeComponent();
		}
	}
}
