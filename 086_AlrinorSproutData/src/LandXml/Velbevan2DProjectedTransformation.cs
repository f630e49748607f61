/*
 * Builds the model's 2D Helmert transformation from a LandXML Helmert2D element, copying rotation
 * and scale, packing shift and rotation origin into vectors, and deriving the model kind from
 * transformationModel; a null element throws InvalidOperationException.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using NLog;
using System;

namespace Alrinor.Sprout.Data.LandXml
{
	internal class Velbevan2DProjectedTransformation : Helmert2D
	{
		public Velbevan2DProjectedTransformation(Helmert2DTransformationType transParams) : base()
		{
			if (transParams != null)
			{
				Name = HXml.Hybrid3DTransElem;
				ModelKind = Helmert2DTransformationType.GetModelKind(transParams.transformationModel);
				Rotation = transParams.rotation;
				Scale = transParams.scale;
				// The shift keeps its file signs, unlike the negated shift of the 3D datum
				// transformation.
				Shift = new Vector2D(transParams.shiftdX, transParams.shiftdY);
				RotationOrigin = new Vector2D(transParams.rotationOriginalX, transParams.rotationOriginalY);
			}
			else
				throw new InvalidOperationException($"Missing '{HXml.HelmertTransElem}' element for projected transformation: {nameof(Velbevan2DProjectedTransformation)}");
		}
	}
}
