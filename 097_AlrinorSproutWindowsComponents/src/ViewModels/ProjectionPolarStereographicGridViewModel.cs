/*
 * Holds the settings of a polar stereographic projection for a grid view model. False easting and
 * northing go to the base, while Phi0, Lambda0 and the scale factor sit in fields behind read-only
 * properties. Each constructor calls SetProjection once the base constructor is done, and a later
 * call replaces or clears the values.
 */
using System;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	public sealed class ProjectionPolarStereographicGridViewModel : ProjectionFalseEastingNorthingGridViewModel
	{
		private double lambda0;

		private double phi0;

		private double scaleFactor;

		public double Phi0 => phi0;

		public double Lambda0 => lambda0;

		public double ScaleFactor => scaleFactor;

		public ProjectionPolarStereographicGridViewModel(DomainItemViewModelContext context, IProjection projection)
			: base(context, projection)
		{
			SetProjection(projection);
		}

		public ProjectionPolarStereographicGridViewModel(DomainItemViewModelContext context, IProjection projection, Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation)
			: base(context, projection, entityRepresentation)
		{
			SetProjection(projection);
		}

		protected override void SetProjection(IProjection newProjection)
		{
			base.SetProjection(newProjection);
			if (base.Projection == null)
			{
				// Without a projection, all five values are set to NaN in one chained assignment.
				FalseE = (FalseN = (phi0 = (lambda0 = (scaleFactor = double.NaN))));
				return;
			}
			IPolarStereographic polarStereographic = base.Projection.ProjectionParam as IPolarStereographic;
			if (polarStereographic == null)
			{
				// The parameter must be IPolarStereographic; otherwise this throws after the base
				// call but before any value is copied.
				throw new ArgumentException("projection", "Argument must be of type IPolarStereographic");
			}
			FalseE = polarStereographic.FalseE;
			FalseN = polarStereographic.FalseN;
			phi0 = polarStereographic.Phi0;
			lambda0 = polarStereographic.Lambda0;
			scaleFactor = polarStereographic.Scale;
		}
	}
}
