using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Surfaces
{
	/// <summary>
	/// The state and constructor of the custom contour row: the surface it was opened from and the contour values UpdateContour reads.
	/// </summary>
	public sealed partial class CustomContourItemViewModel
	{
		private Surface surface;
		private FastLazy<IObjectReference> objectReference;
		private Double minorInterval = Double.NaN;
		private Double majorFrequency;
		private Int32 numberOfContourLines;

		public CustomContourItemViewModel( DomainItemViewModelContext context, Contour contour, Surface surface )
			: base( context, contour )
		{
			UpdateContour( surface );
		}
	}
}
