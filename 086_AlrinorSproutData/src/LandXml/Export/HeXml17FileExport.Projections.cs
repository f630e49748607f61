namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using Alrinor.Sprout.Data.LandXml;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// HeXml 1.7 file export
    /// </summary>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Create the <see cref="IObliqueMercator"/> projection parameters.
        /// </summary>
        /// <param name="projectionParam">The projection param</param>
        /// <returns>The export projection parameters</returns>
        private Object CreateObliqueMercatorProjectionParameters(IObliqueMercator projectionParam)
        {
            if (projectionParam is null)
            {
                return null;
            }

            // Lengths use the linear unit, latitude and longitude use the lat/long angular unit,
            // and alpha uses the general angular unit; the scale factor is unitless and copied as
            // is.
            var hexagonProjectParam = new HexagonLandXMLCoordinateSystemProjectionObliqueMercator
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(this.LinearUnit),
#if OTHER_DOMAIN_VERSION // IObliqueMercator.FalseEPrime stands in no part
                falseEPrime = projectionParam.FalseEPrime.ToLengthInUnit(this.LinearUnit),
#endif
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(this.LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(this.LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION // IObliqueMercator.Alpha stands in no part
                alpha = projectionParam.Alpha.ToRawAngleInUnit(this.AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // IObliqueMercator.ProjAngleType stands in no part
                angleChoice = ToAngleChoiceType(projectionParam.ProjAngleType),
#endif
                scale0 = projectionParam.Scale,
            };

            return hexagonProjectParam;
        }

        /// <summary>
        /// Create the <see cref="IPolarStereographic"/> projection parameters.
        /// </summary>
        /// <param name="projectionParam">The projection param</param>
        /// <returns>The export projection parameters</returns>
        private Object CreatePolarStereographicProjectionParameters(IPolarStereographic projectionParam)
        {
            if (projectionParam is null)
            {
                return null;
            }

            var hexagonProjectParam = new HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection();
            hexagonProjectParam.falseE = projectionParam.FalseE.ToDistanceInUnit(this.LinearUnit);
            hexagonProjectParam.falseN = projectionParam.FalseN.ToDistanceInUnit(this.LinearUnit);
            hexagonProjectParam.lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(this.LatLongAngularUnit);
            hexagonProjectParam.phi0 = projectionParam.Phi0.ToLatitudeInUnit(this.LatLongAngularUnit);
            hexagonProjectParam.scale0 = projectionParam.Scale;

            return hexagonProjectParam;
        }

        /// <summary>
        /// Create the <see cref="HexagonLandXMLCoordinateSystemProjectedTransformation"/>
        /// </summary>
        /// <param name="transformation">The transformation</param>
        /// <returns>The export transformation</returns>
        private HexagonLandXMLCoordinateSystemProjectedTransformation CreateProjectedTransformation(ITransformation transformation)
        {
            if (!(transformation is null))
            {
                // Only hybrid 3D, one-step and two-step parameters produce a record; any other
                // parameter type, like a null transformation, yields null.
                switch (transformation.TransformationParam)
                {
                    // A hybrid 3D record is named with the original hybrid 3D name instead of the
                    // transformation's own name.
                    case IHybrid3D hybrid3D:
                        HexagonLandXMLCoordinateSystemProjectedTransformation result =
                            new HexagonLandXMLCoordinateSystemProjectedTransformation
                            {
#if OTHER_DOMAIN_VERSION // ITransformation.OriginalHybrid3DTransName stands in no part
                                name = transformation.OriginalHybrid3DTransName,
#endif
                                Item = this.CreateHybrid3DTransformation(
                                    hybrid3D,
                                    transformation.ControlPointPairs)
                            };

                        return result;

                    case IOnestep onestep:
                        return new HexagonLandXMLCoordinateSystemProjectedTransformation
                        {
                            name = transformation.Name,
                            Item = this.CreateHybrid3DTransformation(
                                onestep,
                                transformation.ControlPointPairs)
                        };

                    case ITwostep twostep:
                        return new HexagonLandXMLCoordinateSystemProjectedTransformation
                        {
                            name = transformation.Name,
                            Item = this.CreateHybrid3DTransformation(
                                twostep,
                                transformation.ControlPointPairs)
                        };
                }
            }

            return null;
        }

        /// <summary>
        /// Create the <see cref="HexagonLandXMLCoordinateSystemProjection"/>
        /// </summary>
        /// <param name="projection">The <see cref="IProjection"/></param>
        /// <returns>The export projection</returns>
        private HexagonLandXMLCoordinateSystemProjection CreateProjection(IProjection projection)
        {
           // The projection parameter is cast to IProjectionParam; a projection whose parameter is
           // not one throws an invalid cast here, and a null projection throws on the name read.
           return new HexagonLandXMLCoordinateSystemProjection
                {
                    name = projection.Name,
#if OTHER_DOMAIN_VERSION // IProjection.Param stands in no part
                    Item = this.CreateProjectionParameters((IProjectionParam)projection.Param),
#endif
                };
        }

        /// <summary>
        /// Create export projection parameters
        /// </summary>
        /// <param name="projectionParam">The import projection parameters</param>
        /// <returns>The export projection parameters</returns>
        private Object CreateProjectionParameters(IProjectionParam projectionParam)
        {
            // Parameter types not listed here give a null item, so the projection is written with
            // a name but no parameters.
            switch (projectionParam)
            {
                case ICassiniSoldner cassiniSoldner:
                    return this.CreateCassiniSoldnerProjectionParameters(cassiniSoldner);

                case ICustomized customized:
                    return CreateCustomizedProjectionParameters(customized);

                case IDoubleStereographic doubleStereographic:
                    return this.CreateDoubleStereographicProjectionParameters(doubleStereographic);

                // Case order matters for pattern matching: an object that matches more than one of
                // these interfaces goes to the first case it matches.
                case ILambert lambert:
                    return this.CreateLambertProjectionParameters(lambert);

                case ILambert2 lambert2:
                    return this.CreateLambert2ProjectionParameters(lambert2);

                case IMercator mercator:
                    return this.CreateMercatorProjectionParameters(mercator);

                case IObliqueMercator obliqueMercator:
                    return this.CreateObliqueMercatorProjectionParameters(obliqueMercator);

                case IPolarStereographic polarStereographic:
                    return this.CreatePolarStereographicProjectionParameters(polarStereographic);

                case IRectifiedSkewedOrthometric rectifiedSkewedOrthometric:
                    return this.CreateRectifiedSkewedOrthometricProjectionParameters(rectifiedSkewedOrthometric);

                case ITransverseMercator transverseMercator:
                    return this.CreateTraverseMercatorProjectionParameters(transverseMercator);

                case IUtm utm:
                    return CreateUtmProjectionParameters(utm);

                default:
                    return default;
            }
        }

        /// <summary>
        /// Create the <see cref="IRectifiedSkewedOrthometric"/> projection parameters.
        /// </summary>
        /// <param name="projectionParam">The projection param</param>
        /// <returns>The export projection parameters</returns>
        private Object CreateRectifiedSkewedOrthometricProjectionParameters(IRectifiedSkewedOrthometric projectionParam)
        {
            if (projectionParam is null)
            {
                return null;
            }

            var hexagonProjectParam = new HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection();
            hexagonProjectParam.falseE = projectionParam.FalseE.ToDistanceInUnit(this.LinearUnit);
            hexagonProjectParam.falseN = projectionParam.FalseN.ToDistanceInUnit(this.LinearUnit);
            hexagonProjectParam.lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(this.LatLongAngularUnit);
            hexagonProjectParam.phi0 = projectionParam.Phi0.ToLatitudeInUnit(this.LatLongAngularUnit);
#if OTHER_DOMAIN_VERSION // IRectifiedSkewedOrthometric.Alpha stands in no part
            hexagonProjectParam.alpha = projectionParam.Alpha.ToRawAngleInUnit(this.AngularUnit);
#endif
#if OTHER_DOMAIN_VERSION // IRectifiedSkewedOrthometric.AngleChoice stands in no part
            hexagonProjectParam.angleChoice = ToAngleChoiceType(projectionParam.AngleChoice);
#endif
            // Azimuth and k are copied without unit conversion, unlike alpha, which is converted
            // to the angular unit.
#if OTHER_DOMAIN_VERSION // IRectifiedSkewedOrthometric.Azimuth stands in no part
            hexagonProjectParam.azimuth = projectionParam.Azimuth;
#endif
#if OTHER_DOMAIN_VERSION // IRectifiedSkewedOrthometric.K stands in no part
            hexagonProjectParam.k = projectionParam.K;
#endif

            return hexagonProjectParam;
        }

        /// <summary>
        /// Create the <see cref="HexagonLandXMLCoordinateSystem"/>
        /// </summary>
        /// <param name="transformationSet">The transformation set</param>
        /// <param name="workUnit">The <see cref="ICatalogOperationUnit"/></param>
        /// <returns>the export coordinate system</returns>
        private HexagonLandXMLCoordinateSystem CreateTransformationSet(
            ITransformationSet transformationSet,
            ICatalogOperationUnit workUnit)
        {
            HexagonLandXMLCoordinateSystem result = new HexagonLandXMLCoordinateSystem
            {
                siteName = transformationSet.Name,
            };

            var type = transformationSet.TransformationSetKind;
            switch (type)
            {
                // Only these three kinds are written as a type attribute; for any other kind
                // typeSpecified stays false so the attribute is left out of the file.
                case TransformationSetKind.Classical3D:
                case TransformationSetKind.OneStep:
                case TransformationSetKind.TwoStep:
                    result.type = ToTransformationSetKindType(type);
                    result.typeSpecified = true;
                    break;
            }

            // One-step and two-step sets are rebuilt from the projected transformation's
            // parameters; every other kind writes the set's own ellipsoid, projection and datum
            // transformation and never a projected transformation.
            switch (type)
            {
                case TransformationSetKind.OneStep:
                case TransformationSetKind.TwoStep:
                    if (transformationSet.ProjectedTransformation is null)
                    {
                        // With no projected transformation there is nothing to rebuild the
                        // one-step or two-step parameters from, so both transformation records are
                        // left empty; ellipsoid and projection are not set either.
                        result.ProjectedTransformation = null;
                        result.DatumTransformation = null;
                        break;
                    }

                    result.ProjectedTransformation = this.CreateProjectedTransformation(transformationSet.ProjectedTransformation);

                    // A one-step set carries its own projection but no ellipsoid or datum step, so
                    // the record gets the fixed WGS84 ellipsoid and no datum transformation.
                    var oneStep = transformationSet.ProjectedTransformation.TransformationParam as IOnestep;
                    if (!(oneStep is null))
                    {
                        result.Ellipsoid = this.CreateEllipsoid(Ellipsoid.WGS84EllipsoidDeprecated);

                        if (oneStep.Projection is null)
                        {
                            result.Projection = null;
                        }
                        else
                        {
                            Projection oneStepProjection = new Projection()
                            {
                                Name = string.IsNullOrEmpty(oneStep.OriginalProjectionName) ? $"{transformationSet.Name}_Projection" : oneStep.OriginalProjectionName,
#if OTHER_DOMAIN_VERSION // Projection.Param stands in no part
                                Param = oneStep.Projection,
#endif
                            };

                            result.Projection = this.CreateProjection(oneStepProjection);
                        }

                        result.DatumTransformation = null;
                    }

                    // Checked separately from the one-step case; if the parameters were both
                    // kinds, the two-step values set here would overwrite the ellipsoid,
                    // projection and datum set above.
                    var twoStep = transformationSet.ProjectedTransformation.TransformationParam as ITwostep;
                    if (!(twoStep is null))
                    {
                        // A two-step set keeps the ellipsoid and projection stored in its
                        // parameters rather than those on the transformation set itself.
                        if (!(twoStep.Ellipsoid is null))
                        {
                            result.Ellipsoid = this.CreateEllipsoid(twoStep.Ellipsoid);
                        }
                        else
                        {
                            result.Ellipsoid = null;
                        }

                        if (twoStep.Projection is null)
                        {
                            result.Projection = null;
                        }
                        else
                        {
                            Projection baseProjection = new Projection()
                            {
                                Name = string.IsNullOrEmpty(twoStep.OriginalProjectionName) ? $"{transformationSet.Name}_Projection" : twoStep.OriginalProjectionName,
#if OTHER_DOMAIN_VERSION // Projection.Param stands in no part
                                Param = twoStep.Projection,
#endif
                            };

                            result.Projection = this.CreateProjection(baseProjection);
                        }

#if OTHER_DOMAIN_VERSION // ITwostep.ActualDatumParameters, ITwostep.OriginalName stand in no part
                        if (twoStep.ActualDatumParameters is null)
                        {
                            result.DatumTransformation = null;
                        }
                        else
                        {
                            Transformation baseDatumTransformation = new Transformation()
                            {
                                Name = string.IsNullOrEmpty(twoStep.OriginalName) ? $"{transformationSet.Name}_Base" : twoStep.OriginalName,
                                TransformationParam = twoStep.ActualDatumParameters,
                            };

                            result.DatumTransformation = this.CreateDatumTransformation(baseDatumTransformation);
                        }
#endif
                    }

                    break;
                default:
                    result.Ellipsoid = transformationSet.Ellipsoid is null ?
                        null :
                        this.CreateEllipsoid(transformationSet.Ellipsoid);

                    result.Projection = transformationSet.Projection is null ?
                        null :
                        this.CreateProjection(transformationSet.Projection);

                    result.DatumTransformation = transformationSet.DatumTransformation is null ?
                        null :
                        this.CreateDatumTransformation(transformationSet.DatumTransformation);

                    result.ProjectedTransformation = null;

                    break;
            }

            // Geoid and CSCS models are written for every kind of set, using the work unit passed
            // in.
            result.GeoidModel = transformationSet.GeoidModel is null ?
                null :
                this.CreateGeoidModel(transformationSet.GeoidModel, workUnit);

            result.CsCsModel = transformationSet.CscsModel is null ?
                null :
                this.CreateCscsModel(transformationSet.CscsModel, workUnit);

            result.residualDistrKind = ToResidualDistrKindType(transformationSet.ResidualDistributionKind);

            return result;
        }
    }
}
