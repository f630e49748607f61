/*
 * Exposes a Mercator projection's false easting, false northing and Lambda0 to a grid view model.
 * Both constructors call SetProjection after the base constructor to load these values from the
 * IMercator parameter.
 */
using System;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	public sealed class ProjectionMercatorGridViewModel : ProjectionFalseEastingNorthingGridViewModel
	{
		private double lambda0;

		public double Lambda0 => lambda0;

		public ProjectionMercatorGridViewModel(DomainItemViewModelContext context, IProjection projection)
			: base(context, projection)
		{
			SetProjection(projection);
		}

		public ProjectionMercatorGridViewModel(DomainItemViewModelContext context, IProjection projection, Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation)
			: base(context, projection, entityRepresentation)
		{
			SetProjection(projection);
		}

		protected override void SetProjection(IProjection newProjection)
		{
			base.SetProjection(newProjection);
			if (base.Projection == null)
			{
				// With no projection, FalseE, FalseN and Lambda0 all become NaN in one chained
				// assignment.
				FalseE = (FalseN = (lambda0 = double.NaN));
				return;
			}
			IMercator mercator = base.Projection.ProjectionParam as IMercator;
			if (mercator == null)
			{
				// A parameter of another projection type throws here and leaves the earlier values
				// in place.
				throw new ArgumentException("projection", "Argument must be of type IMercator");
			}
			FalseE = mercator.FalseE;
			FalseN = mercator.FalseN;
			lambda0 = mercator.Lambda0;
		}
	}
}
