using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning
{
	/// <summary>
	/// Interaction logic for ScanningTabView.xaml
	/// </summary>
	public partial class ScanningTabView
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ScanningTabView"/> class.
		/// </summary>
		public ScanningTabView()
		{
			// Builds the element tree declared in ScanningTabView.xaml; nothing in the view can be
			// used until this has run.
			this.InitializeComponent();
		}
	}
}
