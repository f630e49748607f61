/*
 * Code-behind for a user control whose ForceLoadTemplate simply passes through to the
 * NodeContentControl element's ForceCreateNew call.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Views
{
	public partial class RootContainerView : UserControl
	{
		public RootContainerView()
		{
			InitializeComponent();
		}

		public void ForceLoadTemplate()
		{
			NodeContentControl.ForceCreateNew();
		}
	}
}
