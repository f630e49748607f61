/*
 * Code-behind for a WPF user control; its constructor only loads the layout defined in markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Archive
{
	/// <summary>
	/// Interaction logic for ArchiveDataView.xaml
	/// </summary>
	public partial class ArchiveDataView : UserControl
	{
		public ArchiveDataView()
		{
			this.InitializeComponent();
		}
	}
}
