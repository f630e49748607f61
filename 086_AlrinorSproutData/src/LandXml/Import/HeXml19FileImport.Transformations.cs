namespace Alrinor.Sprout.Data.LandXml.Import
{
	using Alrinor.Sprout.Data.LandXml.HeXml.V19;
	using Alrinor.Sprout.Dom.CoordinateSystems;
	using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
	using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
	using Alrinor.Sprout.Math.Units;
	using System.Linq;

	internal sealed partial class HeXml19FileImport : LandXml12FileImport
	{
        /// <summary>
        /// Maps a deserialized projection element to the model's parameter type by trying each
        /// known element type in turn; the first match wins, and null comes back for null input or
        /// any element type not listed here, so a new projection kind must be added as another
        /// branch.
        /// </summary>
        private IProjectionParam CreateProjectionParameters(object hexagonProjectionParameters)
        {
            HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection;
            HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection =
                hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
            if (hexagonCassiniSoldnerProjection != null)
                return CreateCassiniSoldnerProjectionParameters(hexagonCassiniSoldnerProjection);

            HexagonLandXMLCoordinateSystemProjectionCustomizedProjection hexagonCustomizedProjection =
                hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
            if (hexagonCustomizedProjection != null)
                return CreateCustomizedProjectionParameters(hexagonCustomizedProjection);

            HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographicProjection =
                hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
            if (hexagonDoubleStereographicProjection != null)
                return CreateDoubleStereographicProjectionParameters(hexagonDoubleStereographicProjection);

            HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
                hexagonLambertConformalConicProjection = hexagonProjectionParameters as
                    HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
            if (hexagonLambertConformalConicProjection != null)
                return CreateLambertProjectionParameters(hexagonLambertConformalConicProjection);

            HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambert2Projection =
                hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
            if (hexagonLambert2Projection != null)
                return CreateLambert2ProjectionParameters(hexagonLambert2Projection);

            HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection =
                hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
            if ((hexagonMercatorProjection != null))
                return CreateMercatorProjectionParameters(hexagonMercatorProjection);

            HexagonLandXMLCoordinateSystemProjectionObliqueMercator hexagonObliqueMercator =
                hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
            if ((hexagonObliqueMercator != null))
                return CreateObliqueMercatorProjectionParameters(hexagonObliqueMercator);

            HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection hexagonPolarStereographicProjection =
                hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
            if (hexagonPolarStereographicProjection != null)
                return CreatePolarStereographicProjectionParameters(hexagonPolarStereographicProjection);

            HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
                hexagonRectifiedSkewedOrthometricProjection = hexagonProjectionParameters as
                    HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
            if (hexagonRectifiedSkewedOrthometricProjection != null)
                return CreateRectifiedSkewedOrthometricProjectionParameters(hexagonRectifiedSkewedOrthometricProjection);

            // This branch casts twice with as where the other branches cast once; the result is
            // the same, because the second cast only runs after the first has matched.
            if ((hexagonProjectionParameters as
                HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection) != null)
            {
                hexagonTransverseMercatorProjection =
                    hexagonProjectionParameters as
                        HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection;
                return CreateTraverseMercatorProjectionParameters(hexagonTransverseMercatorProjection);
            }

            HexagonLandXMLCoordinateSystemProjectionUTMProjection hexagonUTMProjection =
                hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionUTMProjection;
#if OTHER_DOMAIN_VERSION // CreateUTMProjectionParameters missing
            if ((hexagonUTMProjection != null))
                return (IProjectionParam) CreateUTMProjectionParameters(hexagonUTMProjection);
#endif

            return null;
        }

        private IProjectionParam CreateRectifiedSkewedOrthometricProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
                hexagonRectifiedSkewedOrthometricProjection)
        {
            // Null input gives null, as in the other Create methods, so CreateProjectionParameters
            // can pass its result through without checking it.
            if ((hexagonRectifiedSkewedOrthometricProjection != null))
            {
                RectifiedSkewedOrthometric param = new RectifiedSkewedOrthometric();
                // Each value here reads .Value with no HasValue check, so an element that lacks
                // any of these parameters throws instead of leaving a default.
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.GridOrigin1
                param.GridOrigin1 =
                    hexagonRectifiedSkewedOrthometricProjection.GridAngle.Value.ToLinear(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.GridOrigin2
                param.GridOrigin2 =
                    hexagonRectifiedSkewedOrthometricProjection.Latitude.Value.ToLinear(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.GridOrigin3
                param.GridOrigin3 = hexagonRectifiedSkewedOrthometricProjection.Longitude.Value.ToAngle(
                    LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.P20
                param.P20 = hexagonRectifiedSkewedOrthometricProjection.P20.Value.ToLatitude(
                    LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.P25
                param.P25 = hexagonRectifiedSkewedOrthometricProjection.Parameter25.Value.ToAngle(
                    AngularUnit);
#endif
                // The datum kind is mapped enum to enum through the configured AutoMapper profile,
                // so each file value needs a mapping for a model value.
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.ProjectionDatumKind
                param.ProjectionDatumKind =
                    hexagonRectifiedSkewedOrthometricProjection.RectifiedSkewedOrthometricDatum
                        .MapTo<HexagonLandXMLRectifiedSkewedOrthometricDatumKind, RectifiedSkewedOrthometricDatumKind>();
#endif
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.PreferCentralMeridian
                param.PreferCentralMeridian = hexagonRectifiedSkewedOrthometricProjection.PreferCentralMeridian;
#endif
                param.Scale = hexagonRectifiedSkewedOrthometricProjection.Scale;
                return param;
            }
            return null;
        }


        /// <summary>
        /// Builds a datum transformation from a Helmert 3D element. Control point pairs stay null,
        /// not empty, when the file has no common points, so readers must tell "none given" apart
        /// from an empty list.
        /// </summary>
        private Transformation CreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
		{
			if (hexagonDatumTransformation == null)
			{
				return null;
			}

			return new Transformation
			{
				Name = hexagonDatumTransformation.name,
				TransformationParam = this.CreateHelmert3DTransformationParameters(hexagonDatumTransformation.Helmert3DTransformation),
				ControlPointPairs = hexagonDatumTransformation.Helmert3DTransformation.CommonPointPairCart != null ? this.CreateControlPointPairs(hexagonDatumTransformation.Helmert3DTransformation.CommonPointPairCart).ToList() : null
			};
		}

		/// <summary>
		/// Returns a transformation only for the two projected kinds and only when the file has a
		/// projected transformation; every other case gives null. Bursa-Wolf gets one-step
		/// parameters, while Molodensky-Badekas gets two-step parameters that also carry the datum
		/// transformation and ellipsoid.
		/// </summary>
		private Transformation CreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
		{
			if (!hexagonCoordinateSystem.CoordinateSystemKindSpecified)
			{
				return null;
			}

#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystem.CoordinateSystemKind, HexagonLandXMLCoordinateSystemKind missing
			var transformationSetKind = hexagonCoordinateSystem.CoordinateSystemKind.MapTo<HexagonLandXMLCoordinateSystemKind, TransformationSetKind>();
#endif
#if OTHER_DOMAIN_VERSION // transformationSetKind guarded above
			if (transformationSetKind != TransformationSetKind.BursaWolfProjected && transformationSetKind != TransformationSetKind.MolodenskyBadekasProjected)
			{
				return null;
			}
#endif

			HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformation = hexagonCoordinateSystem.ProjectedTransformation;
			if (projectedTransformation == null)
			{
				return null;
			}

			// The projection is resolved before either branch, so both kinds can record its
			// parameters and name. Without a usable projection, both stay null and the
			// transformation is still built.
			IProjectionParam projectionParam = null;
			string projectionName = null;
			if (hexagonCoordinateSystem.Projection != null)
			{
				// The GetOrCreate lookup is used so that the same projection element reused across
				// the file ends up as one shared model object.
				Projection projection = this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
				if (projection != null)
				{
					projectionParam = projection.ProjectionParam;
					projectionName = projection.Name;
				}
			}

			var transformation = new Transformation
			{
				Name = projectedTransformation.name,
				ControlPointPairs = projectedTransformation.Hybrid3DTransformation.CommonPointPair != null ? this.CreateControlPointPairs(projectedTransformation.Hybrid3DTransformation.CommonPointPair).ToList() : null
			};

			// Bursa-Wolf returns early here; everything below applies only to Molodensky-Badekas.
#if OTHER_DOMAIN_VERSION // transformationSetKind guarded above
			if (transformationSetKind == TransformationSetKind.BursaWolfProjected)
			{
				IOnestep transformationParameters = this.CreatOneStepTransformationParameters(projectedTransformation.Hybrid3DTransformation);
#if OTHER_DOMAIN_VERSION // IOnestep.ProjectionParam
				transformationParameters.ProjectionParam = projectionParam;
#endif
				transformationParameters.OriginalProjectionName = projectionName;
				transformation.TransformationParam = (ITransformationParam)transformationParameters;
				return transformation;
			}
#endif

			ITwostep twoStepParameters = this.CreatTwoStepTransformationParameters(projectedTransformation.Hybrid3DTransformation);
#if OTHER_DOMAIN_VERSION // ITwostep.ProjectionParam
			twoStepParameters.ProjectionParam = projectionParam;
#endif
			twoStepParameters.OriginalProjectionName = projectionName;
			if (hexagonCoordinateSystem.DatumTransformation != null)
			{
				Transformation operationalTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
				if (operationalTransformation != null)
				{
					// The cast assumes the datum transformation's parameters implement IHelmert3D;
					// CreateTransformation for datum elements builds those from a Helmert 3D
					// element.
#if OTHER_DOMAIN_VERSION // ITwostep.UpdatedOperationalHelmert
					twoStepParameters.UpdatedOperationalHelmert = (IHelmert3D)operationalTransformation.TransformationParam;
#endif
#if OTHER_DOMAIN_VERSION // ITwostep.UpdatedOperationalTransformationName
					twoStepParameters.UpdatedOperationalTransformationName = operationalTransformation.Name;
#endif
				}
			}

			if (hexagonCoordinateSystem.Ellipsoid != null)
			{
				Ellipsoid ellipsoid = this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
				if (ellipsoid != null)
				{
#if OTHER_DOMAIN_VERSION // ITwostep.OriginalDestinationDatumEllipsoid
					twoStepParameters.OriginalDestinationDatumEllipsoid = ellipsoid;
#endif
				}
			}

			transformation.TransformationParam = (ITransformationParam)twoStepParameters;
			return transformation;
		}

		/// <summary>
		/// Builds the full transformation set for one coordinate system. Projected kinds take their
		/// ellipsoid and transformation from the combined projected transformation. All other kinds
		/// take the ellipsoid, projection and datum transformation from separate elements.
		/// </summary>
		private TransformationSet CreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
		{
			var transformationSet = new TransformationSet { Name = hexagonCoordinateSystem.name };
			// If no kind is specified, the enum's default value is kept, and the set falls into
			// the non-projected branch below.
			if (hexagonCoordinateSystem.CoordinateSystemKindSpecified)
			{
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystem.CoordinateSystemKind, HexagonLandXMLCoordinateSystemKind missing
				transformationSet.TransformationSetKind = hexagonCoordinateSystem.CoordinateSystemKind.MapTo<HexagonLandXMLCoordinateSystemKind, TransformationSetKind>();
#endif
			}

			if (transformationSet.TransformationSetKind == TransformationSetKind.BursaWolfProjected || transformationSet.TransformationSetKind == TransformationSetKind.MolodenskyBadekasProjected)
			{
				Transformation operationalTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem);
				if (operationalTransformation != null)
				{
					// Only two-step parameters carry a destination ellipsoid, so for Bursa-Wolf
					// the set's destination ellipsoid is never filled in here.
					var twostep = operationalTransformation.TransformationParam as Twostep;
					if (twostep != null)
					{
#if OTHER_DOMAIN_VERSION // TransformationSet.DestinationEllipsoid, Twostep.OriginalDestinationDatumEllipsoid
						transformationSet.DestinationEllipsoid = twostep.OriginalDestinationDatumEllipsoid;
#endif
					}

#if OTHER_DOMAIN_VERSION // TransformationSet.Transformation
					transformationSet.Transformation = operationalTransformation;
#endif
				}
			}
			else
			{
				if (hexagonCoordinateSystem.Ellipsoid != null)
				{
#if OTHER_DOMAIN_VERSION // TransformationSet.DestinationEllipsoid
					transformationSet.DestinationEllipsoid = this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
#endif
				}

				if (hexagonCoordinateSystem.Projection != null)
				{
#if OTHER_DOMAIN_VERSION // TransformationSet.DestinationProjection
					transformationSet.DestinationProjection = this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
#endif
				}

				if (hexagonCoordinateSystem.DatumTransformation != null)
				{
					transformationSet.DatumTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
				}
			}

			if (hexagonCoordinateSystem.GeoidModel != null)
			{
				transformationSet.GeoidModel = this.GetOrCreateGeoidModel(hexagonCoordinateSystem.GeoidModel);
			}

			if (hexagonCoordinateSystem.CsCsModel != null)
			{
				transformationSet.CscsModel = this.GetOrCreateCscsModel(hexagonCoordinateSystem.CsCsModel);
			}

			// The residual distribution is taken from the processing option only while it still
			// holds the default value. On a newly created set it always does, so the mapping runs
			// every time.
			if (transformationSet.ResidualDistributionKind == default(Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind))
			{
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystem.ProcessingOption, HexagonLandXMLProcessingOptionBase missing
				transformationSet.ResidualDistributionKind = hexagonCoordinateSystem.ProcessingOption.MapTo<HexagonLandXMLProcessingOptionBase, Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind>();
#endif
			}

			return transformationSet;
		}

		/// <summary>
		/// Builds transverse Mercator parameters. Central meridian and latitude of origin are
		/// converted with the lat/long angular unit, but the zone width uses the general angular
		/// unit, because it is a span rather than a position.
		/// </summary>
		private IProjectionParam CreateTraverseMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection)
		{
			if (hexagonTransverseMercatorProjection == null)
			{
				return null;
			}

			var param = new TransverseMercator
			{
				FalseE = hexagonTransverseMercatorProjection.falseEasting.ToDistance(LinearUnit)
			};
			param.FalseN = hexagonTransverseMercatorProjection.falseNorthing.ToDistance(LinearUnit);
			param.Lambda0 = hexagonTransverseMercatorProjection.centralMeridian.ToAngle(LatLongAngularUnit);
			param.Phi0 = hexagonTransverseMercatorProjection.latitudeOfOrigin.ToAngle(LatLongAngularUnit);
			param.ZoneWidth = hexagonTransverseMercatorProjection.zoneWidth.ToAngle(AngularUnit);
			// The scale factor is unitless, so it is copied without any conversion.
#if OTHER_DOMAIN_VERSION // TransverseMercator.ScaleOnCM
			param.ScaleOnCM = hexagonTransverseMercatorProjection.scaleOnCM;
#endif
			return param;
		}
	}
}
