/*
 * Builds the model's one-dimensional approximate height transformation from a LandXML Approx1D
 * element. It copies the A, B and C coefficients, the X0/Y0 barycentre and the height kind, then
 * attaches input and output similarity transformations. A null element throws
 * InvalidOperationException.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using NLog;
using System;

namespace Alrinor.Sprout.Data.LandXml
{
	internal class Velbevan1DProjectedTransformation : Approx1D
	{
		public Velbevan1DProjectedTransformation(Approx1DTransformationType approxTransformation) : base()
		{
			if (approxTransformation != null)
			{
				Name = HXml.Approx1DTransElem;
				ModelKind = TransformationModelKind.Unabridged; // Not defined for Hexagon specific formats.
				A = approxTransformation.parA;
				B = approxTransformation.parB;
				C = approxTransformation.parC;
				Barycentre = new Vector2D(approxTransformation.X0, approxTransformation.Y0);
				HeightKind = approxTransformation.heightKind.ConvertTo<HeightKind>();

				// Both converters get identical arguments, so input and output similarity
				// transformations are configured the same way.
				IInputConverter inputConverter = new HecInputConverter(-1, -1, 1);
				IOutputConverter outputConverter = new HecOutputConverter(-1, -1, 1);
				InputTransformation = new SimilarityTransformation(inputConverter);
				OutputTransformation = new SimilarityTransformation(outputConverter);

				// Runs last, after every property above is assigned.
				LogHelmertParams(this.TransformationModel);
			}
			else
				throw new InvalidOperationException($"Missing '{HXml.Approx1DTransElem}' element for projected transformation: {nameof(Velbevan1DProjectedTransformation)}");
		}
	}
}
