using static Alrinor.Sprout.Math.Units.UnitExtensions;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.Properties;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Persistence.Contracts;
using Projection = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjection;
using HmPolarStereographic = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
using DatumTransformation = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemDatumTransformation;
using ProjectedTransformation = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjectedTransformation;

namespace Alrinor.Sprout.Data.LandXml.Export
{
#pragma warning disable 1591, 419
    internal sealed partial class HeXml18FileExport : Export.LandXml12FileExport
    {
        #region HexagonLandXMLCoordinateSystem

        /// <summary>
        /// 创建坐标系统设置
        /// </summary>
        /// <param name="workUnit">The work unit.</param>
        /// <param name="transformationSet">Coordinate system setings.</param>
        /// <returns>LandXml coordinate system setings</returns>
        private HexagonLandXMLCoordinateSystem CreateTransformationSet(ITransformationSet transformationSet, ICatalogOperationUnit workUnit)
        {
            HexagonLandXMLCoordinateSystem hmCoordinateSystem = new HexagonLandXMLCoordinateSystem();
            hmCoordinateSystem.name = transformationSet.Name;
            hmCoordinateSystem.residualDistributionKind = UnifyResidualDistributionKind(transformationSet.ResidualDistributionKind);

#if OTHER_DOMAIN_VERSION
            TransformationSetKind transformationSetKind = transformationSet.Kind;
#endif
            // The type attribute and its typeSpecified flag are written only for these three
            // kinds. For every other kind the type attribute is left out of the XML.
#if OTHER_DOMAIN_VERSION
            if (transformationSetKind == TransformationSetKind.Parametric3d
                || transformationSetKind == TransformationSetKind.Parametric2d
                || transformationSetKind == TransformationSetKind.DateRecorded)
            {
#if OTHER_DOMAIN_VERSION
                hmCoordinateSystem.type = UnifyCoordinateSystemType(transformationSet.Kind);
#endif
                hmCoordinateSystem.typeSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION
            switch (transformationSetKind)
            {
                case TransformationSetKind.Parametric2d:
                case TransformationSetKind.DateRecorded:
                    {
                        // When there is no transformation, Item and DatumTransformation are set to
                        // null and the switch is left. Ellipsoid and Projection are left
                        // unassigned. The geoid and CSCS models after the switch are still
                        // written.
#if OTHER_DOMAIN_VERSION
                        if (transformationSet.Transformation == null)
                        {
                            hmCoordinateSystem.Item = null;
                            hmCoordinateSystem.DatumTransformation = null;
                            break;
                        }
#endif

                        // This is a hard cast, so a non-null Transformation of another type throws
                        // InvalidCastException instead of being skipped.
#if OTHER_DOMAIN_VERSION
                        ITransformation transformation = (ITransformation)transformationSet.Transformation;
#endif
                        hmCoordinateSystem.Item = CreateProjectedTransformation(transformation);

                        // A onestep parameter set carries no ellipsoid of its own, so the WGS84
                        // ellipsoid is written in its place. A onestep set also never produces a
                        // datum transformation.
                        IOnestep onestep = transformation.TransformationParam as IOnestep;
                        if (onestep != null)
                        {
                            hmCoordinateSystem.Ellipsoid = CreateEllipsoid(Ellipsoid.WGS84EllipsoidDeprecated);
                            if (onestep.Projection == null)
                            {
                                hmCoordinateSystem.Projection = null;
                            }
                            else
                            {
                                var projection = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection();
                                // An empty projection name falls back to the set name plus the
                                // resource suffix. For example, a set named "Site A" with suffix
                                // "_Proj" exports as "Site A_Proj".
#if OTHER_DOMAIN_VERSION
                                projection.Name = string.IsNullOrEmpty(onestep.ProjectionName) ? (transformationSet.Name + Resources.ProjectionNameSuffix) : onestep.ProjectionName;
                                projection.ProjectionParam = onestep.ProjectionParam;
#endif
                                hmCoordinateSystem.Projection = CreateProjection(projection);
                            }
                            hmCoordinateSystem.DatumTransformation = null;
                        }

                        // Unlike onestep, the ellipsoid, projection and datum transformation here
                        // all come from the twostep itself. Each is written as null when missing.
                        ITwostep twostep = transformation.TransformationParam as ITwostep;
                        if (twostep != null)
                        {
                            hmCoordinateSystem.Ellipsoid = twostep.Ellipsoid == null ? null : CreateEllipsoid(twostep.Ellipsoid);
                            if (twostep.Projection == null)
                            {
                                hmCoordinateSystem.Projection = null;
                            }
                            else
                            {
                                var projection = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection();
#if OTHER_DOMAIN_VERSION
                                projection.Name = string.IsNullOrEmpty(twostep.ProjectionName) ? (transformationSet.Name + Resources.ProjectionNameSuffix) : twostep.ProjectionName;
                                projection.ProjectionParam = twostep.ProjectionParam;
#endif
                                hmCoordinateSystem.Projection = CreateProjection(projection);
                            }

#if OTHER_DOMAIN_VERSION
                            if (twostep.DatumTransformationParam == null)
                            {
                                hmCoordinateSystem.DatumTransformation = null;
                            }
                            else
                            {
                                // A temporary Transformation is built only to carry the name and
                                // parameters into CreateDatumTransformation. The name falls back
                                // to the set name plus the datum suffix when empty.
                                Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation transformation1 = new Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation();
                                transformation1.Name = string.IsNullOrEmpty(twostep.DatumTransformationName) ? (transformationSet.Name + Resources.DatumTransformationNameSuffix) : twostep.DatumTransformationName;
                                transformation1.TransformationParam = (ITransformationParam)twostep.DatumTransformationParam;
                                hmCoordinateSystem.DatumTransformation = CreateDatumTransformation(transformation1);
                            }
#endif
                        }
                    }
                    break;
                // Any other kind, including Parametric3d, takes its ellipsoid, projection and
                // datum transformation from the set's own properties. Item, the projected
                // transformation, is always null on this path.
                default:
                    {
                        hmCoordinateSystem.Ellipsoid = transformationSet.Ellipsoid == null ? null : CreateEllipsoid(transformationSet.Ellipsoid);
                        hmCoordinateSystem.Projection = transformationSet.Projection == null ? null : CreateProjection((IProjection)transformationSet.Projection);
                        hmCoordinateSystem.DatumTransformation = transformationSet.DatumTransformation == null ? null : CreateDatumTransformation((ITransformation)transformationSet.DatumTransformation);
                        hmCoordinateSystem.Item = null;
                    }
                    break;
            }
#endif

            // The geoid and CSCS models are exported for every kind, independently of the switch
            // above. The work unit is passed only to these two.
            hmCoordinateSystem.GeoidModel = transformationSet.GeoidModel == null ? null : CreateGeoidModel(((IGeoidModel)transformationSet.GeoidModel), workUnit);
            hmCoordinateSystem.CsCsModel = transformationSet.CscsModel == null ? null : CreateCscsModel(((ICscsModel)transformationSet.CscsModel), workUnit);

            return hmCoordinateSystem;
        }
        #endregion HexagonLandXMLCoordinateSystem

        #region HexagonLandXMLCoordinateSystemProjection

        /// <summary>
        /// 创建投影设置  Creates the projection.
        /// </summary>
        /// <param name="projection">投影参数. The projection.</param>
        /// <returns>LandXml 投影设置. LandXml projection.</returns>
        private HexagonLandXMLCoordinateSystemProjection CreateProjection(IProjection projection)
        {
            return new HexagonLandXMLCoordinateSystemProjection()
            {
#if OTHER_DOMAIN_VERSION
                type = projection.ToHexgonLandXmlProjectionType(),
#endif
                Item = CreateProjectionParameters(projection.ProjectionParam),
            };
        }

        #region 坐标投影类别 Projection kind

        /// <summary>
        /// Types are tested in a fixed order, and the first interface the parameter implements
        /// wins. A type that implements several, such as ILambert and ILambert2, is exported as the
        /// earlier one. Moving a check changes which element is written. An unmatched type, or
        /// null, returns null, leaving the projection element without parameters.
        /// </summary>
        private object CreateProjectionParameters(IProjectionParam projectionParam)
        {
            var cassiniSoldner = projectionParam as ICassiniSoldner;
            if (cassiniSoldner != null)
            {
                return this.CreateCassiniSoldnerProjectionParameters(cassiniSoldner);
            }
            var customized = projectionParam as ICustomized;
            if (customized != null)
            {
                return CreateCustomizedProjectionParameters(customized);
            }
            var doubleStereographic = projectionParam as IDoubleStereographic;
            if (doubleStereographic != null)
            {
                return this.CreateDoubleStereographicProjectionParameters(doubleStereographic);
            }
            var lambert = projectionParam as ILambert;
            if (lambert != null)
            {
                return this.CreateLambertProjectionParameters(lambert);
            }
            var lambert2 = projectionParam as ILambert2;
            if (lambert2 != null)
            {
                return this.CreateLambert2ProjectionParameters(lambert2);
            }
            var mercator = projectionParam as IMercator;
            if (mercator != null)
            {
                return this.CreateMercatorProjectionParameters(mercator);
            }
            var obliqueMercator = projectionParam as IObliqueMercator;
            if (obliqueMercator != null)
            {
                return this.CreateObliqueMercatorProjectionParameters(obliqueMercator);
            }
            var polarStereographic = projectionParam as IPolarStereographic;
            if (polarStereographic != null)
            {
                return this.CreatePolarStereographicProjectionParameters(polarStereographic);
            }
            var rectifiedSkewedOrthometric = projectionParam as IRectifiedSkewedOrthometric;
            if (rectifiedSkewedOrthometric != null)
            {
                return this.CreateRectifiedSkewedOrthometricProjectionParameters(rectifiedSkewedOrthometric);
            }
            var transverseMercator = projectionParam as ITransverseMercator;
            if (transverseMercator != null)
            {
                return this.CreateTraverseMercatorProjectionParameters(transverseMercator);
            }
            var utm = projectionParam as IUtm;
            if (utm != null)
            {
                return CreateUtmProjectionParameters(utm);
            }

            return null;
        }

        /// <summary>
        /// Distances are converted to LinearUnit, longitude and latitude to LatLongAngularUnit, and
        /// the scale factor is copied as is.
        /// </summary>
        private object CreatePolarStereographicProjectionParameters(IPolarStereographic projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }
            return new HmPolarStereographic()
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                scale0 = projectionParam.Scale0,
#endif
            };
        }

        /// <summary>
        /// The azimuth angle uses AngularUnit rather than LatLongAngularUnit, unlike the origin
        /// coordinates.
        /// </summary>
        private object CreateRectifiedSkewedOrthometricProjectionParameters(
         IRectifiedSkewedOrthometric projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }
            return new HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection()
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit),
                angle = projectionParam.Angle.ToAngleInUnit(AngularUnit),
#if OTHER_DOMAIN_VERSION
                angleChoice = this.ToAngleChoiceType(projectionParam.AngleChoice),
                scale0 = projectionParam.Scale0,
                falseNortherly = projectionParam.FalseNortherly,
#endif
            };
        }

        /// <summary>
        /// This method handles transverse mercator parameters. Here the scale property is Scale,
        /// not Scale0 as in the other projections.
        /// </summary>
        private object CreateTraverseMercatorProjectionParameters(ITransverseMercator projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }
            return new HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection()
            {
                falseE = projectionParam.FalseE.ToDistanceInUnit(LinearUnit),
                falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit),
                lambda0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit),
                phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                angle = projectionParam.Angle.ToAngleInUnit(AngularUnit),
#endif
                scale0 = projectionParam.Scale,
            };
        }
        #endregion Projection Kind
        #endregion HexagonLandXMLCoordinateSystemProjection


        #region HexagonLandXMLCoordinateSystemTransformation

        /// <summary>
        /// Creates the local to local transformation.
        /// </summary>
        /// <param name="transformation">The paramter.</param>
        /// <returns>LandXml local to local transformation.</returns>
        private ProjectedTransformation CreateProjectedTransformation(ITransformation transformation)
        {
            // Returns null when there is nothing to export. The caller then writes a null Item.
            if (transformation == null || transformation.TransformationParam == null)
            {
                return null;
            }
            // Hybrid3D, onestep and twostep parameters all map into the same
            // Hybrid3DTransformation element together with the control point pairs. They differ
            // only through the overload of CreateHybrid3DTransformation that is chosen. Any other
            // parameter type returns null.
            IHybrid3D hybrid3D = transformation.TransformationParam as IHybrid3D;
            if (hybrid3D != null)
            {
                return new HexagonLandXMLCoordinateSystemProjectedTransformation()
                {
#if OTHER_DOMAIN_VERSION
                    type = transformation.ToHexgonLandXmlTransformationType(),
#endif
                    Hybrid3DTransformation = this.CreateHybrid3DTransformation(
                        hybrid3D, transformation.ControlPointPairs),
                };
            }
            IOnestep onestep = transformation.TransformationParam as IOnestep;
            if (onestep != null)
            {
                return new HexagonLandXMLCoordinateSystemProjectedTransformation()
                {
#if OTHER_DOMAIN_VERSION
                    type = transformation.ToHexgonLandXmlTransformationType(),
#endif
                    Hybrid3DTransformation = this.CreateHybrid3DTransformation(
                        onestep, transformation.ControlPointPairs),
                };
            }
            ITwostep twostep = transformation.TransformationParam as ITwostep;
            if (twostep != null)
            {
                return new HexagonLandXMLCoordinateSystemProjectedTransformation()
                    {
#if OTHER_DOMAIN_VERSION
                    type = transformation.ToHexgonLandXmlTransformationType(),
#endif
                    Hybrid3DTransformation = this.CreateHybrid3DTransformation(
                    twostep, transformation.ControlPointPairs),
                };
            }
            return null;
        }

        #endregion HexagonLandXMLCoordinateSystemTransformation


    }
#pragma warning restore 1591, 419
}
