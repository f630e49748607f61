/*
 * Builds a hybrid 3D projected transformation by splitting the LandXML Hybrid3D element into a 2D
 * Helmert position part and a 1D approximate height part, each built by its own constructor.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using NLog;
using System;

namespace Alrinor.Sprout.Data.LandXml
{
	internal class Velbevan3DProjectedTransformation : Hybrid3D
	{
		public Velbevan3DProjectedTransformation(HexagonLandXMLCoordinateSystemProjectedTransformation projTransformation) : base()
		{
			var transformParams = projTransformation.Hybrid3DTransformation;
			// Only a missing Hybrid3D element throws; either child may be absent, and then
			// PositionTransformation or HeightTransformation stays as the base constructor left
			// it.
			if (transformParams != null)
			{
				if (transformParams.Helmert2DTransformation != null)
				{
					var hel2D = new Velbevan2DProjectedTransformation(transformParams.Helmert2DTransformation);
					PositionTransformation = hel2D;
				}

				if (transformParams.Approx1DTransformation != null)
				{
					var approx1D = new Velbevan1DProjectedTransformation(transformParams.Approx1DTransformation);
					HeightTransformation = approx1D;
				}
			}
			else
				throw new InvalidOperationException($"Missing '{HXml.Hybrid3DTransElem}' element for projected transformation {projTransformation.name}");
		}
	}
}
