using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Interactivity
{
	/// <summary>
	/// Objects of this class create styled shapes for model objects.
	/// </summary>
	public partial class StyledShapeFactory : IStyledShapeFactory
	{
		/// <summary>
		/// Creates <see cref="LayeredStyledShape" /> objects based on the given <see cref="IImage" /> model
		/// object.
		/// </summary>
		/// <param name="objectReference">An object reference to the associated image model object.</param>
		/// <param name="image">An image model object.</param>
		/// <param name="localPosition">The local position of the image.</param>
		/// <returns>The <see cref="LayeredStyledShape" /> objects for the given model object.</returns>
		public IEnumerable<LayeredStyledShape> CreateStyledShapes(IObjectReference objectReference, IImage image, IPosition localPosition)
		{
			// The identifier and plan-coordinate labels need a plan position. The height label
			// below is checked on its own, so a position with only Z still gets a height label.
			if (localPosition.HasXY())
			{
				// An image without a name gets no identifier label, even when the layer is
				// visible.
				if (this.predefinedOverlays.ImageId.IsVisible && !string.IsNullOrEmpty(image.Name))
				{
					IPredefinedLayer predefinedLayer = this.predefinedOverlays.ImageId;

					Text geometry = new Text(
						image.Name,
						localPosition,
						new Vector2D(predefinedLayer.OverlayStyle.OffsetX, 0));

					ShapeStyle style = new ShapeStyle()
					{
						StrokeColor = predefinedLayer.OverlayStyle.BrushColor,
					};

					// Each label is yielded lazily, in the order identifier, position, height. No
					// shape is built until the caller enumerates the result.
					yield return new LayeredStyledShape(objectReference, geometry, style, predefinedLayer);
				}

				if (this.predefinedOverlays.Position.IsVisible)
				{
					double firstOrdinate, secondOrdinate;
					// No context object is passed to the ordinate provider. If either ordinate
					// comes back NaN, the position label is skipped rather than showing NaN.
					this.ordinateProvider.GetOrdinates(null, localPosition, out firstOrdinate, out secondOrdinate);

					if (!double.IsNaN(firstOrdinate) && !double.IsNaN(secondOrdinate))
					{
						IPredefinedLayer predefinedLayer = this.predefinedOverlays.Position;

						// The text is made from the current UI culture's format, with short
						// headers and formatted distances for both ordinates. Each label is offset
						// only horizontally, by the layer's OffsetX, from the image position.
						Text geometry = new Text(
							string.Format(CultureInfo.CurrentUICulture,
								Properties.Resources.OrdinatesForDisplay,
								this.ordinateProvider.FirstHeaderShort,
								this.ToFormattedDistance(firstOrdinate, true),
								this.ordinateProvider.SecondHeaderShort,
								this.ToFormattedDistance(secondOrdinate, true)),

							localPosition,
							new Vector2D(predefinedLayer.OverlayStyle.OffsetX, 0));

						ShapeStyle style = new ShapeStyle()
						{
							StrokeColor = predefinedLayer.OverlayStyle.BrushColor,
						};

						yield return new LayeredStyledShape(objectReference, geometry, style, predefinedLayer);
					}
				}
			}

			if (this.predefinedOverlays.Height.IsVisible && localPosition.HasZ())
			{
				// A NaN height yields no height label.
				double thirdOrdinate = this.ordinateProvider.GetThirdValue(null, localPosition);

				if (!double.IsNaN(thirdOrdinate))
				{
					IPredefinedLayer predefinedLayer = this.predefinedOverlays.Height;

					// This reuses the two-pair format with a null second pair, so the second
					// header and value come out empty.
					Text geometry = new Text(
						string.Format(CultureInfo.CurrentUICulture,
							Properties.Resources.OrdinatesForDisplay,
							this.ordinateProvider.ThirdHeader,
							this.ToFormattedDistance(thirdOrdinate, true),
							null,
							null),

						localPosition,
						new Vector2D(predefinedLayer.OverlayStyle.OffsetX, 0));

					ShapeStyle style = new ShapeStyle()
					{
						StrokeColor = predefinedLayer.OverlayStyle.BrushColor,
					};

					yield return new LayeredStyledShape(objectReference, geometry, style, predefinedLayer);
				}
			}
		}

		/// <summary>
		/// Creates a <see cref="LayeredStyledShape" /> for the given bounding volume.
		/// </summary>
		/// <param name="objectReference">An object reference to the associated model object.</param>
		/// <param name="center">The center of the bounding volume.</param>
		/// <param name="externalReliability">The external reliability that was used to create the received bounding volume.</param>
		public IEnumerable<LayeredStyledShape> CreateBoundingVolume(IObjectReference objectReference, Vector3D center, IExternalReliability externalReliability)
		{
			// Uses the same scaling rule as the error ellipse. Example: factor 20, extent 250
			// gives a box scale of 5.
			double boxScaling = this.Context.AdjustmentSettings.ReliabilityBoxVisualisationScaleFactor
				* this.drawTransformationProvider().MaxExtend * 0.001;

			// The box is centred on the point, so each side spans the reliability value times the
			// scale. A NaN Z reliability becomes 0, which gives a flat box instead of NaN
			// coordinates.
			Vector3D halfExtent = new Vector3D(
				externalReliability.ExternalReliabilityX * boxScaling / 2,
				externalReliability.ExternalReliabilityY * boxScaling / 2,
				MathUtil.ValueNaNAware(externalReliability.ExternalReliabilityZ, 0) * boxScaling / 2);

			// The unit box corners are stretched by the half extent on each axis and then moved to
			// the centre. The normals are kept unchanged.
			Solid shape = Solid.CreateBox(
				FaceKind.Outer,
				p => new Point3N(
					center.X + p.GetX() * halfExtent.X,
					center.Y + p.GetY() * halfExtent.Y,
					center.Z + p.GetZ() * halfExtent.Z,
					p.Normal,
					DimensionKind.XYZ));

			yield return new LayeredStyledShape(
					objectReference,
					shape,
					new ShapeStyle
					{
						ShadingColor = this.predefinedLayers.Reliability.Style.ShadingColor,
						StrokeColor = this.predefinedLayers.Reliability.Style.StrokeColor,
					},
					this.predefinedLayers.Reliability);
		}

		/// <summary>
		/// Creates a <see cref="LayeredStyledShape" /> for the given error ellipse.
		/// </summary>
		/// <param name="objectReference">An object reference to the associated model object.</param>
		/// <param name="center">The center of the error ellipse.</param>
		/// <param name="majorRadius">The major semi axis of the error ellipse.</param>
		/// <param name="minorRadius">The minor semi axis of the error ellipse.</param>
		/// <param name="heightRadius">The vertical semi axis of the error ellipse.</param>
		/// <param name="phi">Rotation angle around the z axis.</param>
		public IEnumerable<LayeredStyledShape> CreateErrorEllipse(IObjectReference objectReference, Vector3D center, double majorRadius,
			double minorRadius, double heightRadius, double phi)
		{
			// Scale factor times the drawing's largest extent, divided by 1000, so shapes grow
			// with the scene. Example: factor 10, extent 500 gives 10 × 500 × 0.001 = 5 drawing
			// units per unit of radius.
			double heightScaling = this.Context.AdjustmentSettings.AbsoluteErrorEllipseVisualisationScaleFactor
				* this.drawTransformationProvider().MaxExtend * 0.001;

			majorRadius *= heightScaling;
			minorRadius *= heightScaling;
			heightRadius *= heightScaling;

			Solid shape;
			// A vertical semi-axis of 0.001 or less, after scaling, counts as flat. Such ellipses
			// are drawn as an upper half sphere, and every point gets an upward normal.
			if (heightRadius > 0.001)
			{
				// Scaling comes before the rotation, so phi turns the already stretched axes about
				// z. The ellipse centre is added only after the transform.
				var m = Matrix4D.CreateScale(majorRadius, minorRadius, heightRadius) * Matrix4D.CreateRotationZ(phi);

				shape = Solid.CreateSphere(
					FaceKind.Outer,
					p =>
					{
						var pos = new Vector3D(p.GetX(), p.GetY(), p.GetZ());
						pos = Vector3D.Transform(pos, m);
						return new Point3N(center + pos, p.Normal, DimensionKind.XYZ);
					});
			}
			else
			{
				var m = Matrix4D.CreateScale(majorRadius, minorRadius, heightRadius) * Matrix4D.CreateRotationZ(phi);

				shape = Solid.CreateUpperHalfSphere(
					FaceKind.Outer,
					p =>
						{
							var pos = new Vector3D(p.GetX(), p.GetY(), p.GetZ());
							pos = Vector3D.Transform(pos, m);
							return new Point3N(center + pos, Vector3D.UnitZ, DimensionKind.XYZ);
						});
			}

			yield return new LayeredStyledShape(
					objectReference,
					shape,
					new ShapeStyle
					{
						ShadingColor = this.predefinedLayers.AbsoluteErrorEllipse.Style.ShadingColor,
						StrokeColor = this.predefinedLayers.AbsoluteErrorEllipse.Style.StrokeColor,
					},
					this.predefinedLayers.AbsoluteErrorEllipse);
		}
	}
}
