using Microsoft.Win32;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;

// I17N: Non-localizable.
namespace Alrinor.Sprout.Windows.Components.Cogo.Views
{
	/// <summary>
	/// Interaction logic for RibbonTabHomeGroupCogoView.xaml
	/// </summary>
	public partial class RibbonTabHomeGroupCogoView : UserControl
	{
		public RibbonTabHomeGroupCogoView()
		{
			// Loads the XAML, creating radRibbonDropDownButton; the named field stays null until
			// this call runs.
			InitializeComponent();
		}
	}
}
