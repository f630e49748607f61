using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Surfaces.SurfaceTemplate;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

using NLog;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
	/// <summary>
	/// I manage the surfaces data tab.
	/// </summary>
	internal sealed class SurfacesTabViewModel : TabViewModelBase
	{
		#region Data members
		/// <summary>
		/// My builder for creating the surfaces grid.
		/// </summary>
		private readonly SurfacesTreeBuilder surfacesTreeBuilder;

		/// <summary>
		/// I am a logging object to aid with debugging
		/// </summary>
		private static readonly Logger Log = LogHelper.GetLogger<SurfacesTabViewModel>();
		#endregion

		#region TabViewModelBase implementation
		/// <summary>
		/// I am always true, because I am the surfaces tab.
		/// </summary>
		public override bool HasItems
		{
			// The surfaces tab is never reported as empty, so it is always shown.
			get
			{
				return true;
			}
		}
		#endregion

		#region Public Members
		/// <summary>
		/// Gets the surfaces grid.
		/// </summary>
		public RootContainerViewModel SurfacesGrid
		{
			// Always null, so a grid bound to this shows no surfaces.
			get
			{
				return null;
			}
		}
		#endregion
	}
}
