using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math.Units;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    sealed internal partial class HeXml17FileImport : LandXml12FileImport
    {
        #region CoordinateSystem Element

        /// <summary>
        /// Maps each projection element type from the file to the matching model parameters, tested
        /// in a fixed order of type checks.
        /// </summary>
        private IProjectionParam CreateProjectionParameters(object hexagonProjectionParameters)
        {
            if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection)
            {
                return CreateCassiniSoldnerProjectionParameters(hexagonCassiniSoldnerProjection);
            }
            else if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionCustomizedProjection hexagonCustomizedProjection)
            {
                // Customized and UTM projections are cast as they stand rather than converted; an
                // element that does not implement IProjectionParam throws InvalidCastException.
                return (IProjectionParam)hexagonCustomizedProjection.AnyElement;
            }
            else if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographicProjection)
            {
                return CreateDoubleStereographicProjectionParameters(hexagonDoubleStereographicProjection);
            }
            else if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection hexagonLambertConformalConicProjection)
            {
                return CreateLambertProjectionParameters(hexagonLambertConformalConicProjection);
            }
            else if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambert2Projection)
            {
                return CreateLambert2ProjectionParameters(hexagonLambert2Projection);
            }
            else if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection)
            {
                return CreateMercatorProjectionParameters(hexagonMercatorProjection);
            }
            else if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionObliqueMercator hexagonObliqueMercator)
            {
                return CreateObliqueMercatorProjectionParameters(hexagonObliqueMercator);
            }
            else if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection hexagonPolarStereographicProjection)
            {
                return CreatePolarStereographicProjectionParameters(hexagonPolarStereographicProjection);
            }
            else if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection hexagonRectifiedSkewedOrthometricProjection)
            {
                return CreateRectifiedSkewedOrthometricProjectionParameters(hexagonRectifiedSkewedOrthometricProjection);
            }
            else if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection)
            {
                return CreateTraverseMercatorProjectionParameters(hexagonTransverseMercatorProjection);
            }
            else if (hexagonProjectionParameters is HexagonLandXMLCoordinateSystemProjectionUTMProjection hexagonUTMProjection)
            {
                return (IProjectionParam)hexagonUTMProjection;
            }

            // Null for any projection element type not listed above, including null input, so
            // callers must allow for no projection parameters.
            return null;
        }

        private IProjectionParam CreateRectifiedSkewedOrthometricProjectionParameters(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection hexagonRectifiedSkewedOrthometricProjection)
        {
            if (hexagonRectifiedSkewedOrthometricProjection != null)
            {
                RectifiedSkewedOrthometric rectifiedSkewedOrthometric = new RectifiedSkewedOrthometric();

                rectifiedSkewedOrthometric.FalseE = hexagonRectifiedSkewedOrthometricProjection.falseE.ToDistance(LinearUnit);

                rectifiedSkewedOrthometric.FalseN = hexagonRectifiedSkewedOrthometricProjection.falseN.ToDistance(LinearUnit);

                // Origin longitude and latitude use the lat/long angular unit, while the skew
                // angle below uses the general angular unit; the file can give these in different
                // units.
                rectifiedSkewedOrthometric.Lambda0 = hexagonRectifiedSkewedOrthometricProjection.lambda0.ToAngle(LatLongAngularUnit);

                rectifiedSkewedOrthometric.Phi0 = hexagonRectifiedSkewedOrthometricProjection.phi0.ToAngle(LatLongAngularUnit);

#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.Angle1 stands in no part
                rectifiedSkewedOrthometric.Angle1 = hexagonRectifiedSkewedOrthometricProjection.angle.ToAngle(AngularUnit);
#endif

                // The angle kind records how the skew angle is to be read by the projection.
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.Angle1Kind stands in no part
                rectifiedSkewedOrthometric.Angle1Kind = ToAngleKind(hexagonRectifiedSkewedOrthometricProjection.type);
#endif

#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.Flag stands in no part
                rectifiedSkewedOrthometric.Flag = hexagonRectifiedSkewedOrthometricProjection.rectify;
#endif

#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.K0 stands in no part
                rectifiedSkewedOrthometric.K0 = hexagonRectifiedSkewedOrthometricProjection.k0;
#endif

                return rectifiedSkewedOrthometric;
            }

            return null;
        }

        #endregion

        #region Coordinate System Model

        /// <summary>
        /// Builds a named Helmert 3D datum transformation; returns null when the element is absent.
        /// </summary>
        private Transformation CreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            if (hexagonDatumTransformation != null)
            {
                Transformation transformation = new Transformation();

                transformation.Name = hexagonDatumTransformation.name;

                // The datum type value is cast straight to Helmert3DTransformationType, so the two
                // enums must keep matching numeric values.
                transformation.TransformationParam = CreateHelmert3DTransformationParameters((Helmert3DTransformationType)hexagonDatumTransformation.type);

                // Unlike the projected variant, this reads the Cartesian common point pairs of the
                // Helmert 3D element; with none, the list is null.
                transformation.ControlPointPairs = hexagonDatumTransformation.Helmert3DTransformation.CommonPointPairCart != null ? CreateControlPointPairs(hexagonDatumTransformation.Helmert3DTransformation.CommonPointPairCart).ToList() : null;

                return transformation;
            }

            return null;
        }

        private Transformation CreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            // Without a specified type there is no transformation set kind to pick a parameter
            // shape from, so no projected transformation is built at all.
            if (!hexagonCoordinateSystem.typeSpecified)
            {
                return null;
            }

            TransformationSetKind transformationSetKind = ToTransformationSetKind(hexagonCoordinateSystem.type);

            // Only the hybrid 3D and CCST kinds carry a projected transformation; every other kind
            // returns null here, and CreateTransformationSet reads its projection, ellipsoid and
            // datum transformation directly instead.
            if (transformationSetKind != TransformationSetKind.Hybrid3DTransformation && transformationSetKind != TransformationSetKind.Ccst)
            {
                return null;
            }

            // A direct cast, so a ProjectedTransformation of any other runtime type throws
            // InvalidCastException instead of yielding null.
            HexagonLandXMLCoordinateSystemProjectedTransformation hexagonProjectedTransformation = (HexagonLandXMLCoordinateSystemProjectedTransformation)hexagonCoordinateSystem.ProjectedTransformation;

            if (hexagonProjectedTransformation == null)
            {
                return null;
            }

            IProjectionParam projectionParam = null;

            string originalProjectionName = null;

            if (hexagonCoordinateSystem.Projection != null)
            {
                // Projections are looked up or created once and shared, so the parameters and name
                // come from that projection rather than from a fresh copy.
                Projection projection = GetOrCreateProjection(hexagonCoordinateSystem.Projection);

                if (projection != null)
                {
                    projectionParam = projection.ProjectionParam;

                    originalProjectionName = projection.Name;
                }
            }

            Transformation transformation = new Transformation();

            transformation.Name = hexagonProjectedTransformation.name;

            // Control point pairs are read before the kind is checked, so both the one-step and
            // the two-step result carry them; with no common point pairs the list is null, not
            // empty.
            transformation.ControlPointPairs = hexagonProjectedTransformation.Hybrid3DTransformation.CommonPointPair != null ? CreateControlPointPairs(hexagonProjectedTransformation.Hybrid3DTransformation.CommonPointPair).ToList() : null;

            // The hybrid 3D kind returns here with a one-step parameter set and never reads the
            // datum transformation or ellipsoid; only the CCST kind continues past this branch.
            if (transformationSetKind == TransformationSetKind.Hybrid3DTransformation)
            {
                IOnestep oneStepHybrid3DTransformationParameters = CreatOneStepTransformationParameters(hexagonProjectedTransformation.Hybrid3DTransformation);

                oneStepHybrid3DTransformationParameters.Projection = projectionParam;

                oneStepHybrid3DTransformationParameters.OriginalProjectionName = originalProjectionName;

                transformation.TransformationParam = (ITransformationParam)oneStepHybrid3DTransformationParameters;

                return transformation;
            }

            ITwostep twoStepTransformationParameters = CreatTwoStepTransformationParameters(hexagonProjectedTransformation.Hybrid3DTransformation);

            twoStepTransformationParameters.Projection = projectionParam;

            twoStepTransformationParameters.OriginalProjectionName = originalProjectionName;

            if (hexagonCoordinateSystem.DatumTransformation != null)
            {
                Transformation datumTransformation = GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);

                if (datumTransformation != null)
                {
                    // The datum transformation's parameters must be Helmert 3D, or this cast
                    // throws. Its name is copied onto the parameters because the two-step set
                    // keeps only the parameters, not the Transformation that holds the name.
                    twoStepTransformationParameters.DatumTransformation = (IHelmert3D)datumTransformation.TransformationParam;

#if OTHER_DOMAIN_VERSION // IHelmert3D.Name stands in no part
                    twoStepTransformationParameters.DatumTransformation.Name = datumTransformation.Name;
#endif
                }
            }

            if (hexagonCoordinateSystem.Ellipsoid != null)
            {
                Ellipsoid ellipsoid = GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);

                if (ellipsoid != null)
                {
                    twoStepTransformationParameters.Ellipsoid = ellipsoid;
                }
            }

            transformation.TransformationParam = (ITransformationParam)twoStepTransformationParameters;

            return transformation;
        }

        /// <summary>
        /// The set always gets its name and, when the type is specified, its kind; a set with no
        /// type is treated as a non-projected kind and reads its components one by one.
        /// </summary>
        private TransformationSet CreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            TransformationSet transformationSet = new TransformationSet()
            {
                Name = hexagonCoordinateSystem.name
            };

            if (hexagonCoordinateSystem.typeSpecified)
            {
                transformationSet.TransformationSetKind = ToTransformationSetKind(hexagonCoordinateSystem.type);
            }

            // For these two kinds the ellipsoid comes from the two-step parameters; a one-step
            // result is not a Twostep, so the set's ellipsoid stays unset.
            if (transformationSet.TransformationSetKind == TransformationSetKind.Hybrid3DTransformation || transformationSet.TransformationSetKind == TransformationSetKind.Ccst)
            {
                Transformation transformation = GetOrCreateTransformation(hexagonCoordinateSystem);

                if (transformation != null)
                {
                    Twostep twostep = transformation.TransformationParam as Twostep;

                    if (twostep != null)
                    {
                        transformationSet.Ellipsoid = twostep.Ellipsoid;
                    }

#if OTHER_DOMAIN_VERSION // TransformationSet.Transformation stands in no part
                    transformationSet.Transformation = transformation;
#endif
                }
            }
            else
            {
                if (hexagonCoordinateSystem.Ellipsoid != null)
                {
                    transformationSet.Ellipsoid = GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                }

                if (hexagonCoordinateSystem.Projection != null)
                {
                    transformationSet.Projection = GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                }

                if (hexagonCoordinateSystem.DatumTransformation != null)
                {
                    transformationSet.DatumTransformation = GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
                }
            }

            if (hexagonCoordinateSystem.GeoidModel != null)
            {
                transformationSet.GeoidModel = GetOrCreateGeoidModel(hexagonCoordinateSystem.GeoidModel);
            }

            if (hexagonCoordinateSystem.CsCsModel != null)
            {
                transformationSet.CscsModel = GetOrCreateCscsModel(hexagonCoordinateSystem.CsCsModel);

                // The residual distribution is still at its initial value here, since nothing
                // earlier in this method sets it, so it is always taken from the CSCS model. If
                // GetOrCreateCscsModel returns null, reading its kind throws.
#if OTHER_DOMAIN_VERSION // TransformationSet.ResidualDistribution, ICscsModel.ResidualDistributionKind stand in no part
                if (transformationSet.ResidualDistribution == ResidualDistributionKind.Unknown)
                {
                    transformationSet.ResidualDistribution = transformationSet.CscsModel.ResidualDistributionKind;
                }
#endif
            }

            return transformationSet;
        }

        #endregion

        #region ProjectionParameters

        private IProjectionParam CreateTraverseMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection)
        {
            if (hexagonTransverseMercatorProjection != null)
            {
                TransverseMercator transverseMercator = new TransverseMercator()
                {
                    FalseE = hexagonTransverseMercatorProjection.falseE.ToDistance(LinearUnit)
                };

                transverseMercator.FalseN = hexagonTransverseMercatorProjection.falseN.ToDistance(LinearUnit);

                transverseMercator.Lambda0 = hexagonTransverseMercatorProjection.lambda0.ToAngle(LatLongAngularUnit);

                // The origin latitude sits in the generated member Item, not a phi0 member, and
                // uses the lat/long unit like lambda0.
                transverseMercator.Phi0 = hexagonTransverseMercatorProjection.Item.ToAngle(LatLongAngularUnit);

                // The zone width is an angle in the general angular unit, not the lat/long unit.
                transverseMercator.ZoneWidth = hexagonTransverseMercatorProjection.zoneWidth.ToAngle(AngularUnit);

#if OTHER_DOMAIN_VERSION // TransverseMercator.K0 stands in no part
                transverseMercator.K0 = (double)hexagonTransverseMercatorProjection.k0;
#endif

                return transverseMercator;
            }

            return null;
        }

        #endregion

        #region Transformation Parameters

        private IOnestep CreatOneStepTransformationParameters(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            if (hexagonHybrid3DTransformation != null)
            {
                Onestep onestep = new Onestep();

#if OTHER_DOMAIN_VERSION // Onestep.Approx1DTransformationModel stands in no part
                onestep.Approx1DTransformationModel = CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.Approx1DTransformation);
#endif

                // The hybrid type value is cast straight to Helmert2DTransformationType, so the
                // two enums must keep matching numeric values.
#if OTHER_DOMAIN_VERSION // Onestep.Helmert2DTransformation stands in no part
                onestep.Helmert2DTransformation = CreateHelmert2DTransformationParameters((Helmert2DTransformationType)hexagonHybrid3DTransformation.type);
#endif

                // This reads the local ellipsoid model of the new Onestep instead of the approx 1D
                // model assigned above. A value that is not Approx1D makes the cast throw, and a
                // null one gives an undefined height kind.
#if OTHER_DOMAIN_VERSION // Onestep.LocalEllipsoidModel stands in no part
                var approx1D = (Approx1D)onestep.LocalEllipsoidModel;
#endif

#if OTHER_DOMAIN_VERSION // Onestep.LocalEllipsoidModelHeightKind stands in no part
                onestep.LocalEllipsoidModelHeightKind = approx1D?.HeightKind ?? HeightKind.Undefined;
#endif

                return onestep;
            }

            return null;
        }

        #endregion
    }
}
