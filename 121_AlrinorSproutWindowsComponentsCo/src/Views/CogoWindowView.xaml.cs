/*
 * Code-behind for a WPF user control whose constructor only loads the XAML-defined content, adding
 * no state or logic of its own.
 */
using System.CodeDom.Compiler;
using System.Dynamic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

// I17N: Non-localizable.
namespace Alrinor.Sprout.Windows.Components.Cogo.Views
{
	/// <summary>
	/// Interaction logic for CogoWindowView.xaml
	/// </summary>
	public partial class CogoWindowView : UserControl
	{
		public CogoWindowView()
		{
			InitializeComponent();
		}
	}
}
