/*
 * Builds the model's 3D Helmert datum transformation from a LandXML datum element: rotation, shift
 * and rotation origin become vectors, scale and height kind are copied, and the name comes from
 * the datum element itself; a missing Helmert3D child throws InvalidOperationException.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using NLog;
using System;

namespace Alrinor.Sprout.Data.LandXml
{
	internal class Velbevan3DTransformation : Helmert3D
	{
		public Velbevan3DTransformation(HexagonLandXMLCoordinateSystemDatumTransformation datumTransformation) : base()
		{
			var transformParams = datumTransformation.Helmert3DTransformation;
			if (transformParams != null)
			{
				Name = datumTransformation.name;
				ModelKind = Helmert3DTransformationType.GetModelKind(transformParams.transformationModel);
				Rotation = new Vector3D(transformParams.rotationX, transformParams.rotationY, transformParams.rotationZ);

				// Shift is multiplied with -1 to follow Hexagon rule;
				Shift = new Vector3D(transformParams.shiftdX * -1.0, transformParams.shiftdY * -1.0, transformParams.shiftdZ * -1.0);
				// The shift above is negated per axis, e.g. file values (100, -20, 5) are stored
				// as (-100, 20, -5); rotation, scale and rotation origin keep their signs.
				Scale = transformParams.scale;
				HeightKind = transformParams.heightKind.ConvertTo<HeightKind>();

				RotationOrigin = new Vector3D(transformParams.rotationOriginalX, transformParams.rotationOriginalY, transformParams.rotationOriginalZ);
			}
			else
				throw new InvalidOperationException($"Missing '{HXml.HelmerTransParamElem}' element for datum transformation {datumTransformation.name}");
		}
	}
}
