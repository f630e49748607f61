using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
	/// <summary>
	/// Interaction logic for CodeManagerView.xaml
	/// </summary>
	public partial class CodeManagerView : UserControl
	{
		/// <summary>
		/// Builds the ribbon, docking area, inspector pane and both buttons from the XAML; none of
		/// these named parts exist before this constructor runs.
		/// </summary>
		public CodeManagerView()
		{
			this.InitializeComponent();
		}
	}
}
