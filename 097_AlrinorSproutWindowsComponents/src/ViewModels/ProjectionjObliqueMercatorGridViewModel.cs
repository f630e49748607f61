/*
 * Presents a projection's oblique Mercator parameters as read-only values for a grid view. Both
 * constructors run the base constructor and then SetProjection, which copies the false easting and
 * northing, origin, angle, angle kind and scale from the projection's parameters, or resets them
 * all to NaN when no projection is set.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	using System;
	using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
	using Alrinor.Sprout.Utility;

	public sealed class ProjectionjObliqueMercatorGridViewModel : ProjectionFalseEastingNorthingGridViewModel
	{
		double angle;
		FastLazy<string> angleKind;
		double lambda0;
		double phi0;
		double scaleFactor;

		public ProjectionjObliqueMercatorGridViewModel(DomainItemViewModelContext context, IProjection projection)
			: base(context, projection)
		{
			SetProjection(projection);
		}

		public ProjectionjObliqueMercatorGridViewModel(DomainItemViewModelContext context, IProjection projection, Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation)
			: base(context, projection, entityRepresentation)
		{
			SetProjection(projection);
		}

		public double Lambda0
		{
			get { return lambda0; }
		}

		public double Phi0
		{
			get { return phi0; }
		}

		public double Angle
		{
			get { return angle; }
		}

		public string AngleKind
		{
			get { return angleKind.Value; }
		}

		public double ScaleFactor
		{
			get { return scaleFactor; }
		}

		protected override void SetProjection(IProjection newProjection)
		{
			base.SetProjection(newProjection);
			// A projection whose parameters are not oblique Mercator is rejected with
			// ArgumentException; a null projection is allowed and falls to the NaN branch.
			IObliqueMercator obliqueMercator = Projection != null ? Projection.ProjectionParam as IObliqueMercator : null;
			if (Projection != null && obliqueMercator == null)
			{
				throw new ArgumentException("Unexpected projection parameters.", nameof(newProjection));
			}
			if (obliqueMercator != null)
			{
				FalseE = obliqueMercator.FalseE;
				FalseN = obliqueMercator.FalseN;
				lambda0 = obliqueMercator.Lambda0;
				phi0 = obliqueMercator.Phi0;
				angle = obliqueMercator.Angle;
				// The angle kind's translation is held lazily and resolved only when AngleKind is
				// read.
				angleKind = EnumTranslationProvider.GetLazyTranslation(obliqueMercator.AngleKind);
				scaleFactor = obliqueMercator.Scale;
			}
			else
			{
				// NaN marks each numeric value as unset rather than zero.
				FalseE = double.NaN;
				FalseN = double.NaN;
				lambda0 = double.NaN;
				phi0 = double.NaN;
				angle = double.NaN;
				angleKind = FastLazy.Empty;
				scaleFactor = double.NaN;
			}
		}
	}
}
