using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.Properties;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates the oblique mercator projection parameters.
        /// </summary>
        /// <param name="projectionParam">The projection param.</param>
        /// <returns></returns>
        private object CreateObliqueMercatorProjectionParameters(IObliqueMercator projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            // Distances are converted to the export's linear unit, the origin latitude and
            // longitude to the lat/long angular unit, and the skew to the general angular unit;
            // scale and no_off are written unchanged.
            var projection = new HexagonLandXMLCoordinateSystemProjectionObliqueMercator
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(this.LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(this.LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(this.LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(this.LatLongAngularUnit),
                skew = projectionParam.Angle.ToAngleInUnit(this.AngularUnit),
                scale = projectionParam.Scale,
#if OTHER_DOMAIN_VERSION // IObliqueMercator.No_Off
                no_off = projectionParam.No_Off
#endif
            };

            return projection;
        }

        /// <summary>
        /// Creates the polar stereographic projection parameters.
        /// </summary>
        /// <param name="projectionParam">The projection param.</param>
        /// <returns></returns>
        private object CreatePolarStereographicProjectionParameters(IPolarStereographic projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            // Same unit conversions as the other projections; the scale factor is written
            // unchanged.
            var projection = new HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(this.LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(this.LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(this.LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(this.LatLongAngularUnit),
                scale = projectionParam.Scale
            };

            return projection;
        }

        /// <summary>
        /// Creates the projected transformation.
        /// </summary>
        /// <param name="transformation">The transformation.</param>
        /// <returns>
        /// The projected transforamtion element.
        /// </returns>
        private HexagonLandXMLCoordinateSystemProjectedTransformation CreateProjectedTransformation(
            ITransformation transformation)
        {
            if (transformation == null)
            {
                return null;
            }

            // The parameter types are tested in order: hybrid 3D, then one-step, then two-step.
            // All three end up in the same Hybrid3DTransformation element through overloads of
            // CreateHybrid3DTransformation. Any other parameter type gives null.
            IHybrid3D hybrid3dTransformation = transformation.TransformationParam as IHybrid3D;
            if (hybrid3dTransformation != null)
            {
                var projectedTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                projectedTransformation.name = transformation.Name;
                projectedTransformation.Hybrid3DTransformation = this.CreateHybrid3DTransformation(hybrid3dTransformation);
                return projectedTransformation;
            }

            IOnestep onestepTransformation = transformation.TransformationParam as IOnestep;
            if (onestepTransformation != null)
            {
                var projectedTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                projectedTransformation.name = transformation.Name;
                projectedTransformation.Hybrid3DTransformation = this.CreateHybrid3DTransformation(onestepTransformation);
                return projectedTransformation;
            }

            ITwostep twostepTransformation = transformation.TransformationParam as ITwostep;
            if (twostepTransformation != null)
            {
                var projectedTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                projectedTransformation.name = transformation.Name;
                projectedTransformation.Hybrid3DTransformation = this.CreateHybrid3DTransformation(twostepTransformation);
                return projectedTransformation;
            }

            // Parameter types other than these three produce no projected transformation, and the
            // caller stores that null.
            return null;
        }

        /// <summary>
        /// Creates the projection.
        /// </summary>
        /// <param name="projection">The projection.</param>
        private HexagonLandXMLCoordinateSystemProjection CreateProjection(IProjection projection)
        {
            // projection must not be null; unlike the parameter creators, this method does not
            // check for it. An unknown parameter type leaves Item null.
            HexagonLandXMLCoordinateSystemProjection prj = new HexagonLandXMLCoordinateSystemProjection();
            prj.name = projection.Name;
            prj.Item = this.CreateProjectionParameters(projection.ProjectionParam);
            return prj;
        }

        /// <summary>
        /// Creates the projection parameters.
        /// </summary>
        /// <param name="projectionParam">The projection param.</param>
        /// <returns>The projection parameters.</returns>
        private object CreateProjectionParameters(IProjectionParam projectionParam)
        {
            // This is a first-match type dispatch, so if a parameter object implements more than
            // one of these interfaces, the earlier check decides the XML element. A null or
            // unrecognised parameter falls through to null.
            ICassiniSoldner cassiniSoldnerParameters = projectionParam as ICassiniSoldner;
            if (cassiniSoldnerParameters != null)
            {
                return this.CreateCassiniSoldnerProjectionParameters(cassiniSoldnerParameters);
            }

            ICustomized customizedParameters = projectionParam as ICustomized;
            if (customizedParameters != null)
            {
#if OTHER_DOMAIN_VERSION // CS1503
                return this.CreateCustomizedProjectionParameters(customizedParameters);
#endif
            }

            IDoubleStereographic doubleStereographicParameters = projectionParam as IDoubleStereographic;
            if (doubleStereographicParameters != null)
            {
                return this.CreateDoubleStereographicProjectionParameters(doubleStereographicParameters);
            }

            ILambert lambertParameters = projectionParam as ILambert;
            if (lambertParameters != null)
            {
                return this.CreateLambertProjectionParameters(lambertParameters);
            }

            ILambert2 lambert2Parameters = projectionParam as ILambert2;
            if (lambert2Parameters != null)
            {
                return this.CreateLambert2ProjectionParameters(lambert2Parameters);
            }

            IMercator mercatorParameters = projectionParam as IMercator;
            if (mercatorParameters != null)
            {
                return this.CreateMercatorProjectionParameters(mercatorParameters);
            }

            IObliqueMercator obliqueMercatorParameters = projectionParam as IObliqueMercator;
            if (obliqueMercatorParameters != null)
            {
                return this.CreateObliqueMercatorProjectionParameters(obliqueMercatorParameters);
            }

            IPolarStereographic polarStereographic = projectionParam as IPolarStereographic;
            if (polarStereographic != null)
            {
                return this.CreatePolarStereographicProjectionParameters(polarStereographic);
            }

            IRectifiedSkewedOrthometric rectifiedSkewedOrthometric = projectionParam as IRectifiedSkewedOrthometric;
            if (rectifiedSkewedOrthometric != null)
            {
                return this.CreateRectifiedSkewedOrthometricProjectionParameters(rectifiedSkewedOrthometric);
            }

            ITransverseMercator transverseMercatorParameters = projectionParam as ITransverseMercator;
            if (transverseMercatorParameters != null)
            {
                // The transverse mercator creator is reached before UTM, so UTM parameters that
                // also implement ITransverseMercator would be written as transverse mercator.
                return this.CreateTraverseMercatorProjectionParameters(transverseMercatorParameters);
            }

            IUtm utmParameters = projectionParam as IUtm;
            if (utmParameters != null)
            {
#if OTHER_DOMAIN_VERSION // CS1503
                return this.CreateUtmProjectionParameters(utmParameters);
#endif
            }

            return null;
        }

        /// <summary>
        /// Creates the rectified skewed orthometric projection parameters.
        /// </summary>
        /// <param name="projectionParam">The projection param.</param>
        private object CreateRectifiedSkewedOrthometricProjectionParameters(IRectifiedSkewedOrthometric projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            // The skew comes from Alpha, with its angle choice mapped separately; rectify and
            // scale are written unchanged.
            var projection = new HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(this.LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(this.LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(this.LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(this.LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION // IRectifiedSkewedOrthometric.Alpha
                skew = projectionParam.Alpha.ToAngleInUnit(this.AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // IRectifiedSkewedOrthometric.AngleChoice
                skewAngleChoiceType = this.ToAngleChoiceType(projectionParam.AngleChoice),
#endif
                rectify = projectionParam.Rectify,
                scale = projectionParam.Scale
            };
            return projection;
        }

        /// <summary>
        /// Creates the coordinate system element from the transformation set.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <param name="workUnit">The work unit.</param>
        /// <returns>The land XML coordinate system.</returns>
        private HexagonLandXMLCoordinateSystem CreateTransformationSet(
            ITransformationSet transformationSet,
            ICatalogOperationUnit workUnit)
        {
            HexagonLandXMLCoordinateSystem transformationSetLandXML = new HexagonLandXMLCoordinateSystem
            {
                name = transformationSet.Name
            };

            TransformationSetKind transformationSetKind = transformationSet.TransformationSetKind;

            // Only these three kinds get an explicit coordinate system type; for every other kind
            // the type attribute keeps its default.
            if (transformationSetKind == TransformationSetKind.Classical3D ||
                transformationSetKind == TransformationSetKind.OneStep ||
                transformationSetKind == TransformationSetKind.TwoStep)
            {
                transformationSetLandXML.type = ToCoordinateSystemType(transformationSetKind);
            }

            // One-step and two-step sets carry their ellipsoid, projection and datum
            // transformation inside the transformation parameters, so these are rebuilt from there
            // instead of from the set's own properties.
            if (transformationSetKind == TransformationSetKind.OneStep ||
                transformationSetKind == TransformationSetKind.TwoStep)
            {
#if OTHER_DOMAIN_VERSION // IOnestep.ProjectionName, ITransformationSet.Transformation, ITwostep.OriginalDatumTransformationParam, ITwostep.OriginalEllipsoid, ITwostep.OriginalPr
                if (transformationSet.Transformation != null)
                {
                    transformationSetLandXML.ProjectedTransformation =
                        this.CreateProjectedTransformation(transformationSet.Transformation);

                    // A one-step set is always written with the deprecated WGS84 ellipsoid,
                    // whatever ellipsoid the set itself holds.
                    IOnestep onestepTransformation =
                        transformationSet.Transformation.TransformationParam as IOnestep;
                    if (onestepTransformation != null)
                    {
                        transformationSetLandXML.Ellipsoid =
                            this.CreateEllipsoid(Ellipsoid.WGS84EllipsoidDeprecated);

                        if (onestepTransformation.Projection != null)
                        {
                            // The projection is wrapped in a new Projection so CreateProjection
                            // can be reused; when no projection name is stored, the name is the
                            // set name plus the resource suffix.
                            Projection projection = new Projection
                            {
                                Name = string.IsNullOrEmpty(onestepTransformation.ProjectionName) ?
                                    transformationSet.Name + Resources.ProjectionNameSuffix :
                                    onestepTransformation.ProjectionName,
                                ProjectionParam = onestepTransformation.Projection
                            };
                            transformationSetLandXML.Projection = this.CreateProjection(projection);
                        }
                        else
                        {
                            transformationSetLandXML.Projection = null;
                        }

                        // A one-step transformation never writes a separate datum transformation;
                        // its datum part is expressed only through the projected transformation
                        // element.
                        transformationSetLandXML.DatumTransformation = null;
                    }

                    // The one-step and two-step branches are separate checks, not else-if; if the
                    // parameters implement both interfaces, the two-step values overwrite the
                    // one-step ones.
                    ITwostep twostepTransformation =
                        transformationSet.Transformation.TransformationParam as ITwostep;
                    if (twostepTransformation != null)
                    {
                        transformationSetLandXML.Ellipsoid =
                            twostepTransformation.OriginalEllipsoid != null
                                ? this.CreateEllipsoid(twostepTransformation.OriginalEllipsoid)
                                : null;

                        if (twostepTransformation.OriginalProjectionParam != null)
                        {
                            Projection projection = new Projection
                            {
                                Name = string.IsNullOrEmpty(twostepTransformation.OriginalProjectionName) ?
                                    transformationSet.Name + Resources.ProjectionNameSuffix :
                                    twostepTransformation.OriginalProjectionName,
                                ProjectionParam = twostepTransformation.OriginalProjectionParam
                            };
                            transformationSetLandXML.Projection = this.CreateProjection(projection);
                        }
                        else
                        {
                            transformationSetLandXML.Projection = null;
                        }

                        if (twostepTransformation.OriginalDatumTransformationParam != null)
                        {
                            // As with the projection, a missing datum transformation name falls
                            // back to the set name plus the original transformation suffix.
                            Transformation transformation = new Transformation
                            {
                                Name = string.IsNullOrEmpty(twostepTransformation.OriginalDatumTransformationName) ?
                                    transformationSet.Name + Resources.OriginalTransformationName :
                                    twostepTransformation.OriginalDatumTransformationName,
                                TransformationParam = twostepTransformation.OriginalDatumTransformationParam
                            };
                            transformationSetLandXML.DatumTransformation =
                                this.CreateDatumTransformation(transformation);
                        }
                        else
                        {
                            transformationSetLandXML.DatumTransformation = null;
                        }
                    }
                }
                else
                {
                    // With no transformation stored, the ellipsoid and projection are left unset
                    // and no projected or datum transformation is written.
                    transformationSetLandXML.ProjectedTransformation = null;
                    transformationSetLandXML.DatumTransformation = null;
                }
#endif
            }
            else
            {
                // Classical and other kinds take ellipsoid, projection and datum transformation
                // directly from the set and never write a projected transformation.
                transformationSetLandXML.Ellipsoid = transformationSet.Ellipsoid != null
                    ? this.CreateEllipsoid(transformationSet.Ellipsoid)
                    : null;
                transformationSetLandXML.Projection = transformationSet.Projection != null
                    ? this.CreateProjection(transformationSet.Projection)
                    : null;
                transformationSetLandXML.DatumTransformation = transformationSet.DatumTransformation != null
                    ? this.CreateDatumTransformation(transformationSet.DatumTransformation)
                    : null;
                transformationSetLandXML.ProjectedTransformation = null;
            }

            // Geoid and CSCS models are written for every kind of set and need the work unit; a
            // null model leaves the element out.
#if OTHER_DOMAIN_VERSION // HeXml15FileExport.CreateGeoidModel
            transformationSetLandXML.GeoidModel = transformationSet.GeoidModel != null
                ? this.CreateGeoidModel(transformationSet.GeoidModel, workUnit)
                : null;
#endif
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystem.CscsModel
            transformationSetLandXML.CscsModel = transformationSet.CscsModel != null
                ? this.CreateCscsModel(transformationSet.CscsModel, workUnit)
                : null;
#endif
            // The residual distribution is written for every kind, regardless of which branch ran
            // above.
#if OTHER_DOMAIN_VERSION // ITransformationSet.ResidualDistribution, ToResidualDistributionKind (guarded above)
            transformationSetLandXML.residualDistributionKind =
                ToResidualDistributionKind(transformationSet.ResidualDistribution);
#endif

            return transformationSetLandXML;
        }

        /// <summary>
        /// Creates the traverse mercator projection parameters.
        /// </summary>
        /// <param name="projectionParam">The projection param.</param>
        private object CreateTraverseMercatorProjectionParameters(ITransverseMercator projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            // The zone width is written as an angle in the general angular unit, not the lat/long
            // unit used for the origin.
            var projection = new HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(this.LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(this.LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(this.LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(this.LatLongAngularUnit),
                ellwidth = projectionParam.ZoneWidth.ToAngleInUnit(this.AngularUnit),
#if OTHER_DOMAIN_VERSION // ITransverseMercator.ScaleFactor
                scale0 = projectionParam.ScaleFactor
#endif
            };
            return projection;
        }

        /// <summary>
        /// Creates the parcel for an area feature and records its extended parcel data.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>The parcel.</returns>
        protected override Parcel CreateArea(IFeature feature)
        {
            // The standard parcel holds only the feature's shape geometry, created with an empty
            // name.
            Parcel parcel = new Parcel
            {
#if OTHER_DOMAIN_VERSION // IFeature.Name
                name = feature.Name
#endif
            };
            parcel.Items = new List<object>
            {
                this.CreateCoordGeom(string.Empty, feature.Shape)
            }.ToArray();

            // The extended parcel data is kept in a separate collection rather than on the
            // standard parcel, so each area feature adds one entry there as well.
            this.hexagonXmlParcels.Add(this.CreateHexagonLandXMLParcel(feature));
            return parcel;
        }
    }
}
