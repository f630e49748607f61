/*
 * WPF user control code-behind whose only work is loading its XAML-declared layout in the
 * constructor.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	/// <summary>
	/// Interaction logic for GNSSManagerPropertyGridView.xaml
	/// </summary>
	public partial class GNSSManagerPropertyGridView : UserControl
	{
		public GNSSManagerPropertyGridView()
		{
			this.InitializeComponent();
		}
	}
}
