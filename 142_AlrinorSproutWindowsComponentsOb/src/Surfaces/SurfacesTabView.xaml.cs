using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
	/// <summary>
	/// Interaction logic for SurfacesTabView.xaml
	/// </summary>
	public partial class SurfacesTabView
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SurfacesTabView"/> class.
		/// </summary>
		public SurfacesTabView()
		{
			// Builds the element tree declared in SurfacesTabView.xaml; nothing in the view can be
			// used until this has run.
			this.InitializeComponent();
		}
	}
}
