/*
 * Code-behind for the processing tab's XAML view; the constructor loads its markup.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using System.Windows.Controls;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Processing
{
	public partial class ProcessingTabView : UserControl
	{
		public ProcessingTabView()
		{
			InitializeComponent();
		}
	}
}
