namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using AutoMapper;
    using Dom;
    using Dom.CoordinateSystems;
    using Dom.CoordinateSystems.Projections;
    using Dom.CoordinateSystems.Transformations;
    using HeXml.V11;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using HeXmlV12 = HeXml.V12;

    /// <summary>
    /// Imports a drawing database from the LandXML file format.
    /// </summary>
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Creates the transformation set.
        /// </summary>
        /// <param name="hexagonCoordinateSystem">The hexagon coordinate system.</param>
        /// <returns>TransformationSet</returns>
        private TransformationSet CreateTransformationSet(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            var transformationSet = new TransformationSet
            {
                Name = hexagonCoordinateSystem.name
            };

            // When the type is absent, TransformationSetKind keeps its default value, which
            // decides the branch below.
            if (hexagonCoordinateSystem.typeSpecified)
            {
                transformationSet.TransformationSetKind = ToTransformationSetKind(hexagonCoordinateSystem.type);
            }

            // Only Onestep and Twostep sets take their transformation from
            // ProjectedTransformation; every other kind is assembled from separate ellipsoid,
            // projection and datum transformation parts, and those parts are ignored for these two
            // kinds.
            if (transformationSet.TransformationSetKind == TransformationSetKind.OneStep || transformationSet.TransformationSetKind == TransformationSetKind.TwoStep)
            {
                var transformation = this.GetOrCreateTransformation(hexagonCoordinateSystem);
                // A null transformation leaves the set without a transformation; the set is still
                // returned and registered under its name.
                if (transformation != null)
                {
                    // A Twostep transformation carries its own ellipsoid, so the set takes it from
                    // there rather than from the file's Ellipsoid element.
#if OTHER_DOMAIN_VERSION // Transformation.Parameters
                    if (transformation.Parameters is Twostep twostepTransformation)
                    {
                        transformationSet.Ellipsoid = twostepTransformation.Ellipsoid;
                    }
#endif

#if OTHER_DOMAIN_VERSION // TransformationSet.Transformation
                    transformationSet.Transformation = transformation;
#endif
                }
            }
            else
            {
                if (hexagonCoordinateSystem.Ellipsoid != null)
                {
                    transformationSet.Ellipsoid = this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                }

                if (hexagonCoordinateSystem.Projection != null)
                {
                    transformationSet.Projection = this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                }

                if (hexagonCoordinateSystem.DatumTransformation != null)
                {
                    transformationSet.DatumTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
                }
            }

            // The geoid model and CSCS model apply to every set kind, so they are resolved outside
            // the kind branch.
            if (hexagonCoordinateSystem.GeoidModel != null)
            {
                transformationSet.GeoidModel = this.GetOrCreateGeoidModel(hexagonCoordinateSystem.GeoidModel);
            }

            if (hexagonCoordinateSystem.CsCsModel != null)
            {
                transformationSet.CscsModel = this.GetOrCreateCscsModel(hexagonCoordinateSystem.CsCsModel);
            }

            // Residuals are converted without a specified check, so an absent attribute yields
            // whatever the conversion gives for the default value.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystem.residuals, TransformationSet.ResidualsDistribution
            transformationSet.ResidualsDistribution = hexagonCoordinateSystem.residuals.ToResidualsDistribution();
#endif

            return transformationSet;
        }

        /// <summary>
        /// Creates the traverse mercator projection parameters.
        /// </summary>
        /// <param name="hexagonTransverseMercatorProjection">The hexagon transverse mercator projection.</param>
        /// <returns>TransverseMercator</returns>
        private IProjectionParam CreateTraverseMercatorProjectionParameters(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection)
        {
            // A missing projection element gives no parameters instead of failing.
            if (hexagonTransverseMercatorProjection == null)
            {
                return null;
            }

            // Offsets use the linear unit, the meridian and origin latitude use the lat/long
            // angular unit, and the zone width uses the general angular unit; the scaling factor
            // is unitless and copied as is.
            var turaganCylindricalProjectionParameter = new TransverseMercator
            {
#if OTHER_DOMAIN_VERSION // TransverseMercator.FalseEasting
                FalseEasting = hexagonTransverseMercatorProjection.falseEasting.ToDistance(this.LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // TransverseMercator.FalseNorthing
                FalseNorthing = hexagonTransverseMercatorProjection.falseNorthing.ToDistance(this.LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // TransverseMercator.CentralMeridian
                CentralMeridian = hexagonTransverseMercatorProjection.cmLongitude.ToLongitude(this.LatLongAngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // TransverseMercator.OriginLatitude
                OriginLatitude = hexagonTransverseMercatorProjection.originLatitude.ToLatitude(this.LatLongAngularUnit),
#endif
                ZoneWidth = hexagonTransverseMercatorProjection.zoneWidth.ToAngle(this.AngularUnit),
#if OTHER_DOMAIN_VERSION // TransverseMercator.ScalingFactor
                ScalingFactor = hexagonTransverseMercatorProjection.scaling
#endif
            };

            return turaganCylindricalProjectionParameter;
        }

        /// <summary>
        /// Creats the one step transformation parameters.
        /// </summary>
        /// <param name="hexagonHybrid3DTransformation">The hexagon hybrid3d transformation.</param>
        /// <returns>Onestep</returns>
        private IOnestep CreatOneStepTransformationParameters(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            // A missing hybrid element gives no parameters instead of failing.
            if (hexagonHybrid3DTransformation == null)
            {
                return null;
            }

            var onestepTransformation = new Onestep
            {
#if OTHER_DOMAIN_VERSION // Onestep.Approx1DTransformationParameters
                Approx1DTransformationParameters = this.CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.Approx1D),
#endif
#if OTHER_DOMAIN_VERSION // Onestep.Helmert2DTransformationParameters
                Helmert2DTransformationParameters = this.CreateHelmert2DTransformationParameters(hexagonHybrid3DTransformation.Helmert2D)
#endif
            };

            // HeightKind follows the 1D part; with no Approx1D parameters the transformation has
            // no height component.
#if OTHER_DOMAIN_VERSION // Onestep.Approx1DTransformationParameters
            onestepTransformation.HeightKind = onestepTransformation.Approx1DTransformationParameters?.HeightKind ?? HeightKind.NoHeight;
#endif

            return onestepTransformation;
        }

        /// <summary>
        /// Creats the two step transformation parameters.
        /// </summary>
        /// <param name="hexagonHybrid3DTransformation">The hexagon hybrid3d transformation.</param>
        /// <returns>Twostep</returns>
        private ITwostep CreatTwoStepTransformationParameters(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            if (hexagonHybrid3DTransformation == null)
            {
                return null;
            }

            var twostepTransformation = new Twostep
            {
#if OTHER_DOMAIN_VERSION // Twostep.Approx1DTransformationParameters
                Approx1DTransformationParameters = this.CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.Approx1D),
#endif
#if OTHER_DOMAIN_VERSION // Twostep.Helmert2DTransformationParameters
                Helmert2DTransformationParameters = this.CreateHelmert2DTransformationParameters(hexagonHybrid3DTransformation.Helmert2D)
#endif
            };

            // Same rule as the one-step case: without Approx1D parameters the height kind is
            // NoHeight.
#if OTHER_DOMAIN_VERSION // Twostep.Approx1DTransformationParameters
            twostepTransformation.HeightKind = twostepTransformation.Approx1DTransformationParameters?.HeightKind ?? HeightKind.NoHeight;
#endif

            return twostepTransformation;
        }

        /// <summary>
        /// Gets the or create cscs model.
        /// </summary>
        /// <param name="hexagonCscsModel">The hexagon cscs model.</param>
        /// <returns>CscsModel</returns>
        private CscsModel GetOrCreateCscsModel(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemCsCsModel hexagonCscsModel)
        {
            CscsModel cscsModel;
            // An unnamed element cannot be looked up or registered, so it is dropped and the
            // caller stores null.
            if (string.IsNullOrEmpty(hexagonCscsModel.name))
            {
                return null;
            }

            // The name is the identity: an existing model with the same name is reused and the
            // file's values for it are not read.
            if (!this.CSCSModels.TryGetValue(hexagonCscsModel.name, out cscsModel))
            {
                cscsModel = (CscsModel)Mapper.Map(hexagonCscsModel, hexagonCscsModel.GetType(), typeof(CscsModel));
                this.CSCSModels.AddChecked(hexagonCscsModel.name, cscsModel);
            }

            return cscsModel;
        }

        /// <summary>
        /// Gets the or create ellipsoid.
        /// </summary>
        /// <param name="hexagonEllipsoid">The hexagon ellipsoid.</param>
        /// <returns>Ellipsoid</returns>
        private Ellipsoid GetOrCreateEllipsoid(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            Ellipsoid ellipsoid;
            // Unnamed ellipsoids are dropped because the name is the lookup key.
            if (string.IsNullOrEmpty(hexagonEllipsoid.name))
            {
                return null;
            }

            // Reuse by name means a second ellipsoid with the same name but different values is
            // ignored.
            if (!this.Ellipsoids.TryGetValue(hexagonEllipsoid.name, out ellipsoid))
            {
                ellipsoid = this.CreateEllipsoid(hexagonEllipsoid);
                this.Ellipsoids.AddChecked(hexagonEllipsoid.name, ellipsoid);
            }

            return ellipsoid;
        }

        /// <summary>
        /// Gets the or create geoid model.
        /// </summary>
        /// <param name="hexagonGeoidModel">The hexagon geoid model.</param>
        /// <returns>GeoidModel</returns>
        private GeoidModel GetOrCreateGeoidModel(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemGeoidModel hexagonGeoidModel)
        {
            GeoidModel geoidModel;

            // Unnamed geoid models are dropped because the name is the lookup key.
            if (string.IsNullOrEmpty(hexagonGeoidModel.name))
            {
                return null;
            }

            if (!this.GeoidModels.TryGetValue(hexagonGeoidModel.name, out geoidModel))
            {
                geoidModel = (GeoidModel)Mapper.Map(hexagonGeoidModel, hexagonGeoidModel.GetType(), typeof(GeoidModel));
                this.GeoidModels.AddChecked(hexagonGeoidModel.name, geoidModel);
            }

            return geoidModel;
        }

        /// <summary>
        /// Gets the or create projection.
        /// </summary>
        /// <param name="hexagonProjection">The hexagon projection.</param>
        /// <returns>Projection</returns>
        private Projection GetOrCreateProjection(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            Projection projection;
            // Unnamed projections are dropped because the name is the lookup key.
            if (string.IsNullOrEmpty(hexagonProjection.name))
            {
                return null;
            }

            if (!this.Projections.TryGetValue(hexagonProjection.name, out projection))
            {
                projection = this.CreateProjection(hexagonProjection);
                this.Projections.AddChecked(hexagonProjection.name, projection);
            }

            return projection;
        }

        /// <summary>
        /// Gets the to create transformation.
        /// </summary>
        /// <param name="hexagonDatumTransformation">The hexagon datum transformation.</param>
        /// <returns>Transformation</returns>
        private Transformation GetOrCreateTransformation(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            Transformation transformation;

            // Unnamed datum transformations are dropped because the name is the lookup key.
            if (string.IsNullOrEmpty(hexagonDatumTransformation.name))
            {
                return null;
            }

            // Datum transformations and projected transformations share one dictionary, so a name
            // used by both resolves to whichever was registered first.
            if (!this.Transformations.TryGetValue(hexagonDatumTransformation.name, out transformation))
            {
                transformation = this.CreateTransformation(hexagonDatumTransformation);
                this.Transformations.AddChecked(hexagonDatumTransformation.name, transformation);
            }

            return transformation;
        }

        /// <summary>
        /// Gets the or create transformation.
        /// </summary>
        /// <param name="hexagonCoordinateSystem">The hexagon coordinate system.</param>
        /// <returns>Transformation</returns>
        private Transformation GetOrCreateTransformation(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            Transformation transformation;

            var hexagonProjectedTransformation = hexagonCoordinateSystem.ProjectedTransformation;
            // The projected transformation element may be absent; the null-conditional makes that
            // case return null like an empty name.
            if (string.IsNullOrEmpty(hexagonProjectedTransformation?.name))
            {
                return null;
            }

            // An existing transformation with this name is returned before the parameters are
            // built, so the file's values for it are not read.
            if (this.Transformations.TryGetValue(hexagonProjectedTransformation.name, out transformation))
            {
                return transformation;
            }

            // The key is the projected transformation's name, while the whole coordinate system is
            // passed so creation can see its type and other elements.
            transformation = this.CreateTransformation(hexagonCoordinateSystem);
            this.Transformations.AddChecked(hexagonProjectedTransformation.name, transformation);
            return transformation;
        }

        /// <summary>
        /// Gets the or create transformation set.
        /// </summary>
        /// <param name="hexagonCoordinateSystem">The hexagon coordinate system.</param>
        /// <returns>TransformationSet</returns>
        private TransformationSet GetOrCreateTransformationSet(Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            TransformationSet transformationSet;

            // Without a name the set cannot be registered, so the import gets no active coordinate
            // system.
            if (string.IsNullOrEmpty(hexagonCoordinateSystem.name))
            {
                return null;
            }

            // A set already known by this name is reused, along with all parts it already holds.
            if (!this.TransformationSets.TryGetValue(hexagonCoordinateSystem.name, out transformationSet))
            {
                transformationSet = this.CreateTransformationSet(hexagonCoordinateSystem);
                this.TransformationSets.AddChecked(hexagonCoordinateSystem.name, transformationSet);
            }

            return transformationSet;
        }

        /// <summary>
        /// Processes the coordinate system.
        /// </summary>
        private void ProcessCoordinateSystem()
        {
            // A file without a CoordinateSystem element leaves the current TransformationSet
            // untouched.
            var coordinatSystem = this.rawHexagonLandXml?.CoordinateSystem;

            if (coordinatSystem != null)
            {
                this.TransformationSet = this.GetOrCreateTransformationSet(coordinatSystem);
            }
        }
    }
}
