/*
 * WPF page code-behind whose constructor only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Setup.Infinity.Mba.UI
{
	/// <summary>
	/// UninstallPage.xaml の相互作用ロジック
	/// </summary>
	public partial class UninstallPage : Page
	{
		public UninstallPage()
		{
			this.InitializeComponent();
		}
	}
}
