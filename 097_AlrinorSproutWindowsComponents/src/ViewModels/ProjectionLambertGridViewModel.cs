/*
 * Exposes the parameters of a Lambert projection as read-only values for a grid view model. Each
 * constructor runs the base constructor and then SetProjection. SetProjection copies the false
 * easting and northing into the base FalseE and FalseN, and copies Phi0, Lambda0, Scale and Phi
 * into fields behind getters.
 */
using System;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	public sealed class ProjectionLambertGridViewModel : ProjectionFalseEastingNorthingGridViewModel
	{
		private double lambda0;

		private double phi;

		private double phi0;

		private double scaleFactor;

		public double Phi0 => phi0;

		public double Lambda0 => lambda0;

		public double ScaleFactor => scaleFactor;

		public double Phi => phi;

		public ProjectionLambertGridViewModel(DomainItemViewModelContext context, IProjection projection)
			: base(context, projection)
		{
			SetProjection(projection);
		}

		public ProjectionLambertGridViewModel(DomainItemViewModelContext context, IProjection projection, Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation)
			: base(context, projection, entityRepresentation)
		{
			SetProjection(projection);
		}

		/// <summary>
		/// The base step runs first. The null check and the parameter read then use base.Projection
		/// as it stands after that call, not newProjection directly.
		/// </summary>
		protected override void SetProjection(IProjection newProjection)
		{
			base.SetProjection(newProjection);
			if (base.Projection == null)
			{
				// With a null projection, the chained assignment sets all six values to NaN, so
				// every getter reads NaN instead of keeping old values.
				FalseE = (FalseN = (phi0 = (lambda0 = (scaleFactor = (phi = double.NaN)))));
				return;
			}
			ILambert lambert = base.Projection.ProjectionParam as ILambert;
			if (lambert == null)
			{
				// A projection whose parameter is not ILambert throws here, before any value is
				// copied.
				throw new ArgumentException("projection", "Argument must be of type ILambert");
			}
			FalseE = lambert.FalseE;
			FalseN = lambert.FalseN;
			phi0 = lambert.Phi0;
			lambda0 = lambert.Lambda0;
			scaleFactor = lambert.Scale;
			phi = lambert.Phi;
		}
	}
}
