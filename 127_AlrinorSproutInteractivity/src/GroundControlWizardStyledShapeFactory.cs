/*
 * Chooses the map icon for a technical point from its ground control point status and otherwise
 * falls back to the base factory's icon. A point counts only if at least one of its image
 * observations has a position that is not NaN. The checks run in a fixed order: active control
 * point, active check point, then inactive check point or inactive control point (both drawn as
 * do-not-use). CreatePointShape wraps a sprite in the predefined point layer. The sprite's source
 * rectangle is a 14-pixel cell picked from a strip by the enum value.
 */
namespace Alrinor.Sprout.Interactivity {
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Imaging.Applications;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Geometry.Shapes;
	using Alrinor.Sprout.Graphics.Xna.Geometry;
	using Alrinor.Sprout.Interactivity.Properties;
	using Alrinor.Sprout.Media;
	using Alrinor.Sprout.Media.Contracts;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Workspace;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;

	public sealed partial class GroundControlWizardStyledShapeFactory : StyledShapeFactory
	{
		/// <summary>
		/// Anchor offset within the sprite, shared by every point icon.
		/// </summary>
		private static readonly Point2 PointKindSymbolInsertionPoint;

		/// <summary>
		/// Tint applied to the shared do-not-use cell for both inactive cases.
		/// </summary>
		private static readonly Color DoNotUseIconColor;
		private static readonly Color CheckPointIconColor;
		private static readonly Color ControlPointIconColor;

		private readonly IMvsApplication mvsApplication;

		protected override LayeredStyledShape CreatePointIconShape(ITechnicalPoint technicalPoint, IPosition position, IObjectReference objectReference)
		{
			// The first match wins, so a point listed as an active ground control point gets the
			// control icon even if it is also a verification point; a null application or
			// collection yields null and falls through.
			var groundControlPoint = mvsApplication?.GroundControlPoints?.FirstOrDefault(gcp => gcp != null && gcp.IsActive && gcp.TechnicalPoint.IsIdentical(technicalPoint) && gcp.ImageObservations.Any(io => io.Position.IsNaN == false));
			if(groundControlPoint != null)
			{
				return CreatePointShape(position, PointKind.ControlPoint, ControlPointIconColor);
			}

			IMvsApplication manager = mvsApplication;
			groundControlPoint = manager?.VerificationGroundControlPoints?.FirstOrDefault(gcp => gcp != null && gcp.IsActive && gcp.TechnicalPoint.IsIdentical(technicalPoint) && gcp.ImageObservations.Any(io => io.Position.IsNaN == false));
			if(groundControlPoint != null)
			{
				return CreatePointShape(position, PointKind.CheckPoint, CheckPointIconColor);
			}

			// Any returns bool?, which is null when the application or collection is null;
			// comparing with true treats that as no match.
			bool? isInactiveVerificationGcp = mvsApplication?.VerificationGroundControlPoints?.Any(gcp => gcp.TechnicalPoint.IsIdentical(technicalPoint) && !gcp.IsActive && gcp.ImageObservations.Any(io => io.Position.IsNaN == false));
			if(isInactiveVerificationGcp == true)
			{
				return CreatePointShape(position, PointKind.DoNotUse, DoNotUseIconColor);
			}

			bool? isInactiveGcp = mvsApplication?.GroundControlPoints?.Any(gcp => gcp.TechnicalPoint.IsIdentical(technicalPoint) && !gcp.IsActive && gcp.ImageObservations.Any(io => io.Position.IsNaN == false));
			if(isInactiveGcp == true)
			{
				return CreatePointShape(position, PointKind.DoNotUse, DoNotUseIconColor);
			}

			return base.CreatePointIconShape(technicalPoint, position, objectReference);
		}

		private static Rectangle2 GetPointDecoratorSourceRectangle(PointKind pointDecorator)
		{
			// The enum value selects the cell horizontally, e.g. CheckPoint (1) gives x = 14 and
			// DoNotUse (2) gives x = 28, each 14 by 14.
			return new Rectangle2((int)pointDecorator * 14, 0d, 14, 14);
		}

		private LayeredStyledShape CreatePointShape(IPosition position, PointKind pointKind, Color color)
		{
			return new LayeredStyledShape(
				new StaticSprite<PointKind>(
					pointKind,
					Comparer<PointKind>.Default,
					position,
					true,
					PointKindSymbolInsertionPoint,
					GetPointDecoratorSourceRectangle(pointKind),
					0f,
					color),
				Context.PredefinedLayers.Point.Style,
				Context.PredefinedLayers.Point);
		}

		private enum PointKind
		{
			Undefined = -1,
			/// <summary>
			/// Values follow Undefined, so ControlPoint is 0, CheckPoint 1 and DoNotUse 2, matching
			/// the sprite cell order.
			/// </summary>
			ControlPoint,
			CheckPoint,
			DoNotUse,
		}
	}
}
