using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
	/// <summary>
	/// Interaction logic for CodeTableInfoView.xaml
	/// </summary>
	public partial class CodeTableInfoView : UserControl
	{
		/// <summary>
		/// Loads the XAML layout, which is currently an empty grid, so the view shows nothing yet.
		/// </summary>
		public CodeTableInfoView()
		{
			this.InitializeComponent();
		}
	}
}
