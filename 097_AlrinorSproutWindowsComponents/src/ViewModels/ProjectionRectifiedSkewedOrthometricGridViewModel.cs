/*
 * Presents the parameters of a rectified skewed orthometric projection to a grid view model. Each
 * constructor calls SetProjection after the base constructor. SetProjection fills the false
 * easting and northing on the base, and fills Lambda0, Phi0, Angle, the scale factor, the Rectify
 * flag and a translated angle kind in fields. A null projection resets them to NaN, FastLazy.Empty
 * and false.
 */
using System;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	public sealed class ProjectionRectifiedSkewedOrthometricGridViewModel : ProjectionFalseEastingNorthingGridViewModel
	{
		private double angle;

		/// <summary>
		/// Holds the translation wrapper for the projection's AngleKind enum; its Value is read
		/// each time the AngleKind property is read.
		/// </summary>
		private Utility.FastLazy<string> angleKind;

		private double lambda0;

		private double phi0;

		private bool rectify;

		private double scaleFactor;

		public double Lambda0 => lambda0;

		public double Phi0 => phi0;

		public double Angle => angle;

		public double ScaleFactor => scaleFactor;

		public string AngleKind => angleKind.Value;

		public bool Rectify => rectify;

		public ProjectionRectifiedSkewedOrthometricGridViewModel(DomainItemViewModelContext context, IProjection projection)
			: base(context, projection)
		{
			SetProjection(projection);
		}

		public ProjectionRectifiedSkewedOrthometricGridViewModel(DomainItemViewModelContext context, IProjection projection, Alrinor.Sprout.Dom.Features.EntityRepresentation entityRepresentation)
			: base(context, projection, entityRepresentation)
		{
			SetProjection(projection);
		}

		protected override void SetProjection(IProjection newProjection)
		{
			base.SetProjection(newProjection);
			if (base.Projection == null)
			{
				FalseE = (FalseN = (phi0 = (lambda0 = (scaleFactor = (angle = double.NaN)))));
				// The angle kind gets FastLazy.Empty in place of a translation, and rectify
				// becomes false because a bool has no NaN to mark it unset.
				angleKind = Utility.FastLazy.Empty;
				rectify = false;
				return;
			}
			IRectifiedSkewedOrthometric rectifiedSkewedOrthometric = base.Projection.ProjectionParam as IRectifiedSkewedOrthometric;
			if (rectifiedSkewedOrthometric == null)
			{
				throw new ArgumentException("projection", "Argument must be of type IRectifiedSkewedOrthometric");
			}
			FalseE = rectifiedSkewedOrthometric.FalseE;
			FalseN = rectifiedSkewedOrthometric.FalseN;
			lambda0 = rectifiedSkewedOrthometric.Lambda0;
			phi0 = rectifiedSkewedOrthometric.Phi0;
			angle = rectifiedSkewedOrthometric.Angle;
			// The enum value is handed to EnumTranslationProvider. The returned wrapper is stored,
			// and its text is taken only through the AngleKind getter.
			angleKind = Utility.EnumTranslationProvider.GetLazyTranslation(rectifiedSkewedOrthometric.AngleKind);
			scaleFactor = rectifiedSkewedOrthometric.Scale;
			rectify = rectifiedSkewedOrthometric.Rectify;
		}
	}
}
