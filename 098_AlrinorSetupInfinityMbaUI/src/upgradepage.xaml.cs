/*
 * WPF page code-behind whose constructor only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Setup.Infinity.Mba.UI
{
	/// <summary>
	/// UpgradePage.xaml の相互作用ロジック
	/// </summary>
	public partial class UpgradePage : Page
	{
		public UpgradePage()
		{
			this.InitializeComponent();
		}
	}
}
