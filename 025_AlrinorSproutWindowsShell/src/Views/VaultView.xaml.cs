/*
 * Code-behind for a WPF user control; the constructor only loads its markup.
 */
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Shell.Views
{
	/// <summary>
	/// VaultView.xaml 的交互逻辑
	/// </summary>
	public partial class VaultView : UserControl
	{
		public VaultView()
		{
			InitializeComponent();
		}
	}
}
