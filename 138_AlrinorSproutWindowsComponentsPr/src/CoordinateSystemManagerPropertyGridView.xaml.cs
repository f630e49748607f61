/*
 * Code-behind for a WPF user control; its constructor only builds the visual tree declared in the
 * matching XAML.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	/// <summary>
	/// Interaction logic for CoordinateSystemManagerPropertyGridView.xaml
	/// </summary>
	public partial class CoordinateSystemManagerPropertyGridView : UserControl
	{
		public CoordinateSystemManagerPropertyGridView()
		{
			this.InitializeComponent();
		}
	}
}
