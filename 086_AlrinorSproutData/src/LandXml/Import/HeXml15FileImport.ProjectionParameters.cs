namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Data.LandXml.HeXml.V15;

    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// 创建Lambert2投影变换参数
        /// </summary>
        /// <param name="hexagonLambertProjectionWithoutScale">投影格式读入数据</param>
        /// <returns>投影变换参数</returns>
        private IProjectionParam CreateLambert2ProjectionParameters(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambertProjectionWithoutScale)
        {
            if (hexagonLambertProjectionWithoutScale == null)
            {
                return null;
            }

            Lambert2 targetProjection = new Lambert2();

            targetProjection.FalseE = hexagonLambertProjectionWithoutScale.falseE.ToDistance(this.LinearUnit);
            targetProjection.FalseN = hexagonLambertProjectionWithoutScale.falseN.ToDistance(this.LinearUnit);
            // Longitudes and latitudes are read in LatLongAngularUnit, while skew angles elsewhere
            // in this class use AngularUnit; the file can state these two units separately.
            targetProjection.Lambda0 = hexagonLambertProjectionWithoutScale.lambda0.ToLongitude(this.LatLongAngularUnit);
            targetProjection.Phi1 = hexagonLambertProjectionWithoutScale.phi1.ToLatitude(this.LatLongAngularUnit);
            targetProjection.Phi2 = hexagonLambertProjectionWithoutScale.phi2.ToLatitude(this.LatLongAngularUnit);
            // This two-parallel variant has no scale element, so Scale is left at the Lambert2
            // default.
            targetProjection.Phi0 = hexagonLambertProjectionWithoutScale.phi0.ToLatitude(this.LatLongAngularUnit);

            return targetProjection;
        }

        /// <summary>
        /// 创建Lambert投影变换参数
        /// </summary>
        /// <param name="hexagonLambertConformalConicProjection">投影格式读入数据</param>
        /// <returns>投影变换参数</returns>
        private IProjectionParam CreateLambertProjectionParameters(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection hexagonLambertConformalConicProjection)
        {
            if (hexagonLambertConformalConicProjection == null)
            {
                return null;
            }

            Lambert targetProjection = new Lambert();

            targetProjection.FalseE = hexagonLambertConformalConicProjection.falseE.ToDistance(this.LinearUnit);
            targetProjection.FalseN = hexagonLambertConformalConicProjection.falseN.ToDistance(this.LinearUnit);
            targetProjection.Lambda0 = hexagonLambertConformalConicProjection.lambda0.ToLongitude(this.LatLongAngularUnit);
            targetProjection.Phi0 = hexagonLambertConformalConicProjection.phi0.ToLatitude(this.LatLongAngularUnit);
#if OTHER_DOMAIN_VERSION // Lambert.Phi1
            targetProjection.Phi1 = hexagonLambertConformalConicProjection.phi1.ToLatitude(this.LatLongAngularUnit);
#endif
            // scale0 is copied as a plain factor with no unit conversion, for example 0.9996 stays
            // 0.9996.
            targetProjection.Scale = hexagonLambertConformalConicProjection.scale0;
            return targetProjection;
        }

        /// <summary>
        /// 创建墨卡投影变换参数
        /// </summary>
        /// <param name="hexagonMercatorProjection">投影格式读入数据</param>
        /// <returns>投影变换参数</returns>
        private IProjectionParam CreateMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection)
        {
            if (hexagonMercatorProjection == null)
            {
                return null;
            }

            Mercator targetProjection = new Mercator();

            targetProjection.FalseE = hexagonMercatorProjection.falseE.ToDistance(this.LinearUnit);
            targetProjection.FalseN = hexagonMercatorProjection.falseN.ToDistance(this.LinearUnit);
            // Mercator takes only offsets and a central meridian here; Phi0 and Scale keep the
            // Mercator defaults.
            targetProjection.Lambda0 = hexagonMercatorProjection.lambda0.ToLongitude(this.LatLongAngularUnit);

            return targetProjection;
        }

        /// <summary>
        /// 创建斜墨卡投影变换参数
        /// </summary>
        /// <param name="hexagonProjectionObliqueMercator">投影格式读入数据</param>
        /// <returns>投影变换参数</returns>
        private IProjectionParam CreateObliqueMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionObliqueMercator hexagonProjectionObliqueMercator)
        {
            if (hexagonProjectionObliqueMercator == null)
            {
                return null;
            }

            ObliqueMercator targetProjection = new ObliqueMercator()
            {
                FalseE = hexagonProjectionObliqueMercator.falseE.ToDistance(this.LinearUnit)
            };
            targetProjection.FalseN = hexagonProjectionObliqueMercator.falseN.ToDistance(this.LinearUnit);
            targetProjection.Lambda0 = hexagonProjectionObliqueMercator.lambda0.ToLongitude(this.LatLongAngularUnit);
            targetProjection.Phi0 = hexagonProjectionObliqueMercator.phi0.ToLatitude(this.LatLongAngularUnit);
            // The azimuth is kept as a raw angle, because AngleKind on the next line decides how
            // it is read.
            targetProjection.Angle = hexagonProjectionObliqueMercator.alpha.ToRawAngle(this.AngularUnit);
            targetProjection.AngleKind = ToAngleKind(hexagonProjectionObliqueMercator.alphaType);
            targetProjection.Scale = hexagonProjectionObliqueMercator.scale0;
            return targetProjection;
        }

        /// <summary>
        /// 创建球极投影变换参数
        /// </summary>
        /// <param name="hexagonPolarStereographicProjection">投影格式读入数据</param>
        /// <returns>投影变换参数</returns>
        private IProjectionParam CreatePolarStereographicProjectionParameters(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection hexagonPolarStereographicProjection)
        {
            if (hexagonPolarStereographicProjection != null)
            {
                PolarStereographic targetProjection = new PolarStereographic()
                {
                    FalseE = hexagonPolarStereographicProjection.falseE.ToDistance(this.LinearUnit)
                };
                targetProjection.FalseN = hexagonPolarStereographicProjection.falseN.ToDistance(this.LinearUnit);
                targetProjection.Lambda0 = hexagonPolarStereographicProjection.lambda0.ToLongitude(this.LatLongAngularUnit);
                targetProjection.Phi0 = hexagonPolarStereographicProjection.phi0.ToLatitude(this.LatLongAngularUnit);
                targetProjection.Scale = hexagonPolarStereographicProjection.scale0;
                return targetProjection;
            }

            return null;
        }

        /// <summary>
        /// 创建投影变换参数
        /// </summary>
        /// <param name="hexagonProjection">投影格式读入数据</param>
        /// <returns>投影变换参数</returns>
        private Projection CreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            Projection projection = new Projection();
            projection.Name = hexagonProjection.name;
            // hexagonProjection is dereferenced without a null check, so callers must pass a
            // non-null element; an unrecognised Item still yields a Projection, just with null
            // ProjectionParam.
            projection.ProjectionParam = this.CreateProjectionParameters(hexagonProjection.Item);

            return projection;
        }

        /// <summary>
        /// 创建投影变换参数
        /// </summary>
        /// <param name="hexagonProjectionParameters">投影格式读入数据</param>
        /// <returns>投影变换参数</returns>
        private IProjectionParam CreateProjectionParameters(object hexagonProjectionParameters)
        {
            /// 卡西尼投影
            HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection cassiniSoldnerProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
            if (cassiniSoldnerProjection != null)
            {
                return this.CreateCassiniSoldnerProjectionParameters(cassiniSoldnerProjection);
            }

            /// 自定义投影
            HexagonLandXMLCoordinateSystemProjectionCustomizedProjection customizedTransverseMercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
            if (customizedTransverseMercatorProjection != null)
            {
                // Customized projections carry their own conversion, so they skip this class's
                // LinearUnit and angular-unit handling and convert themselves through
                // ToSproutObject.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystemProjectionCustomizedProjection.ToSproutObject
                return (IProjectionParam)customizedTransverseMercatorProjection.ToSproutObject();
#endif
            }

            /// 双球极平面投影
            HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection doubleStereographicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
            if (doubleStereographicProjection != null)
            {
                return this.CreateDoubleStereographicProjectionParameters(doubleStereographicProjection);
            }

            /// 兰伯特投影
            HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection lambertConformalConicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
            if (lambertConformalConicProjection != null)
            {
                return this.CreateLambertProjectionParameters(lambertConformalConicProjection);
            }

            /// 兰伯特2投影
            HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale lambertProjectionWithoutScale = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
            if (lambertProjectionWithoutScale != null)
            {
                return this.CreateLambert2ProjectionParameters(lambertProjectionWithoutScale);
            }

            /// 墨卡托投影
            HexagonLandXMLCoordinateSystemProjectionMercatorProjection mercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
            if (mercatorProjection != null)
            {
                return this.CreateMercatorProjectionParameters(mercatorProjection);
            }

            /// 斜墨卡托投影
            HexagonLandXMLCoordinateSystemProjectionObliqueMercator obliqueMercator = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
            if (obliqueMercator != null)
            {
                return this.CreateObliqueMercatorProjectionParameters(obliqueMercator);
            }

            /// 球极投影
            HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection polarStereographicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
            if (polarStereographicProjection != null)
            {
                return this.CreatePolarStereographicProjectionParameters(polarStereographicProjection);
            }

            /// 倾斜地形投影
            HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection rectifiedSkewedOrthometricProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
            if (rectifiedSkewedOrthometricProjection != null)
            {
                return this.CreateRectifiedSkewedOrthometricProjectionParameters(rectifiedSkewedOrthometricProjection);
            }

            /// 横墨卡托投影
            HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection transverseMercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection;
            if (transverseMercatorProjection != null)
            {
                return this.CreateTraverseMercatorProjectionParameters(transverseMercatorProjection);
            }

            /// UTM投影
            HexagonLandXMLCoordinateSystemProjectionUTMProjection transverseMercatorProjection2 = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionUTMProjection;
            if (transverseMercatorProjection2 != null)
            {
                // UTM is converted by its own ToSproutObject as well, so no file-level unit
                // conversion is applied to it here.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystemProjectionUTMProjection.ToSproutObject
                return (IProjectionParam)transverseMercatorProjection2.ToSproutObject();
#endif
            }

            // Unknown projection kinds fall through to null instead of throwing, so one
            // unsupported projection does not stop the whole import.
            return null;
        }

        /// <summary>
        /// 创建倾斜地形投影变换参数
        /// </summary>
        /// <param name="hexagonRectifiedSkewedOrthometricProjection">投影格式读入数据</param>
        /// <returns>投影变换参数</returns>
        private IProjectionParam CreateRectifiedSkewedOrthometricProjectionParameters(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection hexagonRectifiedSkewedOrthometricProjection)
        {
            if (hexagonRectifiedSkewedOrthometricProjection == null)
            {
                return null;
            }

            RectifiedSkewedOrthometric targetProjection = new RectifiedSkewedOrthometric();
            targetProjection.FalseE = hexagonRectifiedSkewedOrthometricProjection.falseE.ToDistance(this.LinearUnit);
            targetProjection.FalseN = hexagonRectifiedSkewedOrthometricProjection.falseN.ToDistance(this.LinearUnit);
            targetProjection.Lambda0 = hexagonRectifiedSkewedOrthometricProjection.lambda0.ToLongitude(this.LatLongAngularUnit);
            targetProjection.Phi0 = hexagonRectifiedSkewedOrthometricProjection.phi0.ToLatitude(this.LatLongAngularUnit);
            // Unlike the oblique Mercator, alphaA is converted with ToAngle, and the XY angle
            // values below are copied unchanged with no unit conversion.
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.Alpha
            targetProjection.Alpha = hexagonRectifiedSkewedOrthometricProjection.alphaA.ToAngle(this.AngularUnit);
#endif
            targetProjection.AngleKind = ToAngleKind(hexagonRectifiedSkewedOrthometricProjection.alphaType);
            // XYAngleArc and XYAngleCrs are taken exactly as they are stored in the file.
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.XYAngleArc
            targetProjection.XYAngleArc = hexagonRectifiedSkewedOrthometricProjection.XYAngleArc;
#endif
#if OTHER_DOMAIN_VERSION // RectifiedSkewedOrthometric.XYAngleCrs
            targetProjection.XYAngleCrs = hexagonRectifiedSkewedOrthometricProjection.XYAngleCrs;
#endif
            return targetProjection;
        }

        /// <summary>
        /// 创建坐标系统转换参数
        /// </summary>
        /// <param name="hexagonDatumTransformation">坐标系统转换格式读入数据</param>
        /// <returns>坐标系统转换参数</returns>
        private Transformation CreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            if (hexagonDatumTransformation == null)
            {
                return null;
            }

            Transformation targetDatumTransformation = new Transformation();
            targetDatumTransformation.Name = hexagonDatumTransformation.name;
            // The Item is cast directly to Helmert3DTransformationType, so any other item type
            // throws InvalidCastException here; a null Item passes the cast and goes straight to
            // CreateHelmert3DTransformationParameters.
#if OTHER_DOMAIN_VERSION // Transformation.Transform
            targetDatumTransformation.Transform = this.CreateHelmert3DTransformationParameters((Helmert3DTransformationType)hexagonDatumTransformation.Item);
#endif
            return targetDatumTransformation;
        }

        /// <summary>
        /// 创建坐标系统转换参数
        /// </summary>
        /// <param name="hexagonCoordinateSystem">坐标系统转换格式读入数据</param>
        /// <returns>坐标系统转换参数</returns>
        private Transformation CreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystem.IsDerivedGeographic
            if (!hexagonCoordinateSystem.IsDerivedGeographic())
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystem.TransformationSetKind
            var TransformationSetKindValue = hexagonCoordinateSystem.TransformationSetKind;
#endif
            // Only derived-geographic systems whose transformation set is BursaHybrid or Helmert3D
            // produce a Transformation here; every other kind returns null, so callers must treat
            // null as "no transformation" rather than as an error.
#if OTHER_DOMAIN_VERSION // TransformationSetKindValue (guarded above)
            if (TransformationSetKindValue != TransformationSetKind.BursaHybrid && TransformationSetKindValue != TransformationSetKind.Helmert3D)
            {
                return null;
            }
#endif

            // A direct cast is used, so an Item of any other type throws InvalidCastException
            // instead of returning null; only a missing Item reaches the null check below.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystem.Item
            HexagonLandXMLCoordinateSystemProjectedTransformation hexagonProjectedTransformation = (HexagonLandXMLCoordinateSystemProjectedTransformation)hexagonCoordinateSystem.Item;
#endif
#if OTHER_DOMAIN_VERSION // hexagonProjectedTransformation (guarded above)
            if (hexagonProjectedTransformation == null)
            {
                return null;
            }
#endif

            IProjectionParam projectionParameters = null;
            string originalProjectionName = null;
            if (hexagonCoordinateSystem.Projection != null)
            {
                // Going through GetOrCreateProjection lets this transformation share the same
                // Projection instance as other references to that projection element instead of
                // building a second copy.
                Projection projection = this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                if (projection != null)
                {
                    originalProjectionName = projection.Name;
                    // The projection's parameters are attached to the transformation below, so
                    // projection-based hybrid steps use the same origin, offsets and scale as the
                    // coordinate system itself.
                    projectionParameters = (IProjectionParam)projection.ProjectionParam;
                }
            }

            var targetCoordinateSystem = new Transformation();
#if OTHER_DOMAIN_VERSION // hexagonProjectedTransformation (guarded above)
            targetCoordinateSystem.Name = hexagonProjectedTransformation.name;
#endif

            // BursaHybrid takes the one-step path and returns immediately, so the datum
            // transformation and ellipsoid blocks further down apply only to the Helmert3D
            // two-step case.
#if OTHER_DOMAIN_VERSION // TransformationSetKindValue (guarded above), hexagonProjectedTransformation (guarded above)
            if (TransformationSetKindValue == TransformationSetKind.BursaHybrid)
            {
                var projection3d = this.CreatOneStepTransformationParameters(
                    hexagonProjectedTransformation.Hybrid3DTransformation);
                projection3d.Projection = projectionParameters;
                projection3d.OriginalProjectionName = originalProjectionName;
                targetCoordinateSystem.Transform = projection3d;
                return targetCoordinateSystem;
            }
#endif

            // Both paths read the same Hybrid3DTransformation element; only the set kind decides
            // whether it is turned into one-step or two-step parameters.
#if OTHER_DOMAIN_VERSION // hexagonProjectedTransformation (guarded above)
            var projection4N = this.CreatTwoStepTransformationParameters(hexagonProjectedTransformation.Hybrid3DTransformation);
#endif
#if OTHER_DOMAIN_VERSION // projection4N (guarded above)
            projection4N.Projection = projectionParameters;
#endif
#if OTHER_DOMAIN_VERSION // projection4N (guarded above)
            projection4N.OriginalProjectionName = originalProjectionName;
#endif

            if (hexagonCoordinateSystem.DatumTransformation != null)
            {
                // The Helmert3D datum step is looked up through the shared cache, and its
                // Transform is cast to IHelmert3D, which holds as long as
                // CreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation) is what
                // fills that cache.
                Transformation datumTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
                if (datumTransformation != null)
                {
#if OTHER_DOMAIN_VERSION // ITwostep.Helmert3D, Transformation.Transform
                    projection4N.Helmert3D = (IHelmert3D)datumTransformation.Transform;
#endif
                    // The two-step result takes its name from the datum transformation, not from
                    // the projected transformation, while the outer Transformation keeps the
                    // projected transformation's name.
#if OTHER_DOMAIN_VERSION // ITwostep.Name
                    projection4N.Name = datumTransformation.Name;
#endif
                }

                // The ellipsoid is attached only when a datum transformation element is present; a
                // system with an ellipsoid but no datum transformation leaves
                // projection4N.Ellipsoid unset.
                if (hexagonCoordinateSystem.Ellipsoid != null)
                {
                    Ellipsoid ellipsoid = this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                    if (ellipsoid != null)
                    {
#if OTHER_DOMAIN_VERSION // projection4N (guarded above)
                        projection4N.Ellipsoid = ellipsoid;
#endif
                    }
                }
            }

#if OTHER_DOMAIN_VERSION // Transformation.Transform
            targetCoordinateSystem.Transform = projection4N;
#endif
            return targetCoordinateSystem;
        }

    }
}
