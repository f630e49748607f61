using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml11FileImport : LandXml12FileImport
	{
		private ITwostep CreatTwoStepTransformationParameters
		    (HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
		{
			if (hexagonHybrid3DTransformation == null)
			{
				return null;
			}

			var twostep = new Twostep
			              {
				              HeightTransformation = this
					              .CreateApprox1DTransformationParameters(
						              hexagonHybrid3DTransformation.Approx1DTransformation)
			              };

			// The planar Helmert part is set after the height transformation is assigned; the
			// geoid kind below is derived from the height part alone.
#if OTHER_DOMAIN_VERSION
			twostep.Set
				(this.CreateHelmert2DTransformationParameters(
					hexagonHybrid3DTransformation.Helmert2DTransformation));
#endif

			// Without a one-dimensional height transformation, the height kind falls back to its
			// default value.
#if OTHER_DOMAIN_VERSION
			twostep.Height.GeoidModel = twostep.HeightTransformation != null
				? twostep.HeightTransformation.GetAdaptedHeightKind()
				: default(HeightKind);
#endif

			return twostep;
		}

		private CscsModel GetOrCreateCscsModel(HexagonLandXMLCoordinateSystemCsCsModel hexagonCscsModel)
		{
			CscsModel targetCscsModel;

			// Every lookup keys on the source name: a blank name yields null and nothing is
			// cached; an existing entry is reused, so a second definition with the same name is
			// ignored.
			if (string.IsNullOrWhiteSpace(hexagonCscsModel.name))
			{
				return null;
			}
			else if (CSCSModels.TryGetValue(hexagonCscsModel.name, out targetCscsModel))
			{
				return targetCscsModel;
			}
			else
			{
				targetCscsModel = CreateCscsModel(hexagonCscsModel);
				this.CSCSModels.AddChecked(hexagonCscsModel.name, targetCscsModel);
			}

			return targetCscsModel;
		}

		private Ellipsoid GetOrCreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
		{
			Ellipsoid targetEllipsoid;

			if (!string.IsNullOrWhiteSpace(hexagonEllipsoid.name))
			{
				if (!this.Ellipsoids.TryGetValue(hexagonEllipsoid.name, out targetEllipsoid))
				{
					targetEllipsoid = this.CreateEllipsoid(hexagonEllipsoid);
					this.Ellipsoids.AddChecked(hexagonEllipsoid.name, targetEllipsoid);
				}

				return targetEllipsoid;
			}

			return null;
		}

		private GeoidModel GetOrCreateGeoidModel(HexagonLandXMLCoordinateSystemGeoidModel hexagonGeoidModel)
		{
			GeoidModel targetGeoidModel;

			if (!string.IsNullOrWhiteSpace(hexagonGeoidModel.name))
			{
				if (!this.GeoidModels.TryGetValue(hexagonGeoidModel.name, out targetGeoidModel))
				{
					targetGeoidModel = CreateGeoidModel(hexagonGeoidModel);
					this.GeoidModels.AddChecked(hexagonGeoidModel.name, targetGeoidModel);
				}

				return targetGeoidModel;
			}

			return null;
		}

		private Projection GetOrCreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
		{
			Projection targetProjection;

			if (string.IsNullOrWhiteSpace(hexagonProjection.name))
			{
				return null;
			}

			if (!this.Projections.TryGetValue(hexagonProjection.name, out targetProjection))
			{
				targetProjection = this.CreateProjection(hexagonProjection);
				this.Projections.AddChecked(hexagonProjection.name, targetProjection);
			}

			return targetProjection;
		}

		private Transformation GetOrCreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
		{
			Transformation targetTransformation;

			// Unlike the other lookups, this test uses IsNullOrEmpty, so a whitespace-only name is
			// used as a key.
			if (string.IsNullOrEmpty(hexagonDatumTransformation.name))
			{
				return null;
			}

			if (!this.Transformations.TryGetValue(hexagonDatumTransformation.name, out targetTransformation))
			{
				targetTransformation = this.CreateTransformation(hexagonDatumTransformation);
				this.Transformations.AddChecked(hexagonDatumTransformation.name, targetTransformation);
			}

			return targetTransformation;
		}

		private Transformation GetOrCreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
		{
			HexagonLandXMLCoordinateSystemProjectedTransformation hexagonProjectedTransformation =
				hexagonCoordinateSystem.ProjectedTransformation;

			// A coordinate system without a projected transformation gives a null name and so no
			// transformation.
			var name = hexagonProjectedTransformation?.name;

			Transformation targetTransformation;

			// The transformation is cached under the projected transformation's name but built
			// from the whole coordinate system.
			if (string.IsNullOrWhiteSpace(name))
			{
				return null;
			}
			else if (!this.Transformations.TryGetValue(name, out targetTransformation))
			{
				targetTransformation = this.CreateTransformation(hexagonCoordinateSystem);
				this.Transformations.AddChecked(name, targetTransformation);
			}

			return targetTransformation;
		}

		private TransformationSet GetOrCreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
		{
			TransformationSet targetTransformationSet;

			// Transformation sets are keyed by the coordinate system's own name.
			if (string.IsNullOrWhiteSpace(hexagonCoordinateSystem.name))
			{
				return null;
			}
			else if (this.TransformationSets.TryGetValue(hexagonCoordinateSystem.name, out targetTransformationSet))
			{
				return targetTransformationSet;
			}
			else
			{
				targetTransformationSet = this.CreateTransformationSet(hexagonCoordinateSystem);
				this.TransformationSets.AddChecked(hexagonCoordinateSystem.name, targetTransformationSet);
			}

			return targetTransformationSet;
		}

		private void ProcessCoordinateSystem()
		{
			var hexagonCoordinateSystem = this.rawHexagonLandXml?.CoordinateSystem;
			// A file without a coordinate system leaves TransformationSet unchanged.
			if (hexagonCoordinateSystem == null)
			{
				return;
			}

			this.TransformationSet = GetOrCreateTransformationSet(hexagonCoordinateSystem);
		}

		private void CreateAreas()
		{
			// Only parcels that carry coordinates are considered; each parcel's CoordGeom items
			// are flattened into curves, and null curves are dropped before the polygon is built.
			foreach (var parcel in this.RawLandXml.Items.OfType<Parcels>().SelectMany(eb => eb.Parcel).Where(p => p.Items != null))
			{
				Polygon contourPolygon;

#if OTHER_DOMAIN_VERSION
				var curveInfos = parcel.Items.OfType<CoordGeom>().SelectMany(c => c.ToCurveInfos());
#endif

#if OTHER_DOMAIN_VERSION
				contourPolygon = new Polygon(curveInfos.Select(x => x.Curve).WhereNotNull(), DimensionKind.D2);
#endif

				// A parcel whose curves form no boundary is skipped silently, so it never reaches
				// the name check or the validity check below.
#if OTHER_DOMAIN_VERSION
				if (contourPolygon.EnumerateBoundaries().Count() <= 0)
				{
					continue;
				}
#endif

#if OTHER_DOMAIN_VERSION
				var area = new Area { Contour = contourPolygon };
#endif
				// A blank parcel name falls back to the object ID, which may itself be blank.
#if OTHER_DOMAIN_VERSION
				area.SetName(string.IsNullOrWhiteSpace(parcel.name) ? parcel.oID : parcel.name);
#endif
				if (parcel.Feature != null)
				{
					// Codes come only from the feature named exactly "Elements" under ordinal
					// comparison; when no such feature exists, FirstOrDefault yields null and
					// ToDictionary receives null.
#if OTHER_DOMAIN_VERSION
					ProcessAreaCodes(area, parcel.Feature.FirstOrDefault(f => string.CompareOrdinal(f.name, "Elements") == 0)
					                                   .ToDictionary());
#endif
				}

				// An area left without a name is not registered, but it is still checked for
				// validity below.
#if OTHER_DOMAIN_VERSION
				if (!string.IsNullOrWhiteSpace(area.Name))
				{
					this.Areas.TryAddChecked(area.Name, area);
				}
#endif

				// The validity check runs after the area may already have been added, so a failing
				// parcel aborts the import with that area left in Areas.
#if OTHER_DOMAIN_VERSION
				if (!area.IsValid)
				{
					throw new InvalidDataException();
				}
#endif
			}
		}
	}
}
