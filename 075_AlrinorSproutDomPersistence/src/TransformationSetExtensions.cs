/*
 * Extension methods on ITransformationSet that find local model files, copy referenced CSCS and
 * geoid models into another catalog unit, and decide whether a geoid model, CSCS model, residual
 * distribution, ellipsoid or projection can be assigned to a set. The geoid and CSCS checks hand
 * off to the GeoidModelManager and CscsModelManager singletons. The ellipsoid checks compare
 * flattening against the constants below for particular customized projection kinds. IsValid
 * chains several of these checks: the name, whether an ellipsoid and projection are present, then
 * geoid and CSCS assignability. Missing-file warnings go through a class-level NLog logger.
 */
namespace Alrinor.Sprout.Dom.Persistence
{
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Persistence.Contracts;
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public static class TransformationSetExtensions
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Precision passed to MathPrecision.AlmostEqualInDecimalPlaces when an ellipsoid's
        /// Flattening is matched against one of the flattening constants in the ellipsoid
        /// IsAssignable overloads.
        /// </summary>
        public const int DecimalPlaces = 10;

        /// <summary>
        /// 椭球体扁率
        /// 贝塞尔
        /// </summary>
        public const double FlatteningBessel = 0.0033427731816160996;
        /// <summary>
        /// 椭球体扁率
        /// grs1967
        /// </summary>
        public const double FlatteningGrs1967 = 0.003352923712962688;
        /// <summary>
        /// 椭球体扁率
        /// 国际椭球体
        /// </summary>
        public const double FlatteningInternationalHayford = 0.003367003367003367;
        /// <summary>
        /// 椭球体扁率
        /// krassowski椭球体
        /// </summary>
        public const double FlatteningKrassowski = 0.003352329869259135;
        /// <summary>
        /// 椭球体扁率
        /// 马来西亚椭球体
        /// </summary>
        public const double FlatteningMalaysia = 0.003324449296662885;


        /// <summary>
        /// Fills in LocalFileName for the set's geoid and CSCS models when it is empty. The full
        /// path comes from the model managers, which build it from the unit, and it is used only if
        /// that file exists on disk. A null set is ignored rather than raising an error, and a
        /// model that already has a LocalFileName keeps it.
        /// </summary>
        public static void EstablishLocalFilenames(this ITransformationSet transformationSet , ICatalogOperationUnit unit) {
            if (transformationSet == null)
            {
                return;
            }

            if (transformationSet.GeoidModel != null)
            {
                IGeoidModel currentGeoidModel = (IGeoidModel)transformationSet.GeoidModel;
                if (string.IsNullOrEmpty(currentGeoidModel.LocalFileName) && !string.IsNullOrEmpty(currentGeoidModel.FileName))
                {
                    // A FileName that differs from its own Path.GetFileName result carries a
                    // directory part. That is logged as a warning, and the lookup below still
                    // runs.
                    if (!string.Equals(currentGeoidModel.FileName, Path.GetFileName(currentGeoidModel.FileName)))
                    {
                        Logger.Warn(String.Format(CultureInfo.InvariantCulture, "Geoid model file {0} cannot be found", currentGeoidModel.FileName));
                    }
                    // GeoidModelManager builds the path from the unit and the model; the CSCS
                    // branch below follows the same pattern with CscsModelManager.
                    String geoidModelFullFileName = GeoidModelManager.GetFullGeoidModelFileName(unit, currentGeoidModel);
                    // LocalFileName is set only when the resolved path is non-empty and present on
                    // disk; otherwise it stays empty.
                    if (!string.IsNullOrEmpty(geoidModelFullFileName) && File.Exists(geoidModelFullFileName))
                    {
                        currentGeoidModel.LocalFileName = geoidModelFullFileName;
                    }
                }
            }

            if (transformationSet.CscsModel != null)
            {
                ICscsModel currentCscsModel = (ICscsModel)transformationSet.CscsModel;
                // The CSCS model is handled after the geoid model, so returning here skips none of
                // the geoid work above.
                if (!string.IsNullOrEmpty(currentCscsModel.LocalFileName))
                {
                    return;
                }

                if (!string.IsNullOrEmpty(currentCscsModel.FileName))
                {
                    if (!string.Equals(currentCscsModel.FileName, Path.GetFileName(currentCscsModel.FileName)))
                    {
                        Logger.Warn(string.Format(CultureInfo.InvariantCulture, "Cscs model file {0} cannot be found", currentCscsModel.FileName));
                    }
                    string fullCscsModelFileName = CscsModelManager.GetFullCscsModelFileName(unit, currentCscsModel);
                    // An empty path ends the method, while a path that does not exist simply
                    // leaves LocalFileName unset.
                    if (string.IsNullOrEmpty(fullCscsModelFileName))
                    {
                        return;
                    }
                    if (File.Exists(fullCscsModelFileName))
                    {
                        currentCscsModel.LocalFileName = fullCscsModelFileName;
                    }
                }
            }
        }
        /// <summary>
        /// 将transformationSet中引用的Eps,dat等复制到目标目录
        /// </summary>
        public static void CopyModels(this ITransformationSet transformationSet, 
            ICatalogOperationUnitProvider src, 
            ICatalogOperationUnit dst, 
            bool overwrite,
            out CscsModel dstCscsModel,
            out GeoidModel dstGeoidModel)
        {
            // A null set or a null source is rejected before anything is read or copied.
            if (transformationSet == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.Err_ArgumentNull);
            }

            if (src == null)
            {
                throw new System.ArgumentNullException("src");
            }

            // Both outputs start null. Each is set only when dst already holds a model with the
            // same Hash, so a model copied below leaves its output null. Callers see null both for
            // a model that was not referenced and for one that was just copied.
            dstCscsModel = null;
            dstGeoidModel = null;

            // With no models referenced, no read session is opened on src.
            if (transformationSet.CscsModel == null && transformationSet.GeoidModel == null)
            {
                return;
            }

            // One read session on src serves both copies and is disposed when the block ends.
            using (var q = src.BeginRead())
            {
                if (transformationSet.CscsModel != null)
                {
                    // Duplicates are found by Hash. If dst already holds a CscsModel whose Hash
                    // equals the set's, that instance is returned and nothing is copied.
                    dstCscsModel = dst.Get<CscsModel>().FirstOrDefault(m => m.Hash == ((ICscsModel)transformationSet.CscsModel).Hash);
                    if (dstCscsModel == null)
                    {
                        // The overwrite flag is passed straight through to the copy helper.
                        transformationSet.CscsModel.CopyCscsModel(q, dst, overwrite);
                    }
                }

                if (transformationSet.GeoidModel != null)
                {
                    // Same Hash lookup for the geoid model, done whatever the CSCS step found.
                    dstGeoidModel = dst.Get<GeoidModel>().FirstOrDefault(m => m.Hash == ((IGeoidModel)transformationSet.GeoidModel).Hash);
                    if (dstGeoidModel == null)
                    {
                        transformationSet.GeoidModel.CopyGeoidModel(q, dst, overwrite);
                    }
                }
            }
        }

        /// <summary>
        /// 检查transformationSet的Geoid参数是否有效
        /// </summary>
        public static Boolean IsAssignable(this ITransformationSet transformationSet, IGeoidModel geoidModel)
        {
            if (transformationSet == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.Err_ArgumentNull);
            }

            if (geoidModel == null)
            {
                throw new System.ArgumentNullException("geoidModel");
            }

            return GeoidModelManager.Instance.IsAssignable(transformationSet, geoidModel);
        }
        /// <summary>
        /// 检查transformationSet的Geoid参数是否有效
        /// </summary>
        public static Boolean IsAssignable(this ITransformationSet transformationSet,
            IGeoidModel geoidModel,
            IEllipsoid ellipsoid,
            IProjection projection)
        {
            if (transformationSet == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.Err_ArgumentNull);
            }

            // projection is not checked here and may reach GeoidModelManager as null.
            if (geoidModel == null)
            {
                throw new System.ArgumentNullException("geoidModel");
            }

            if (ellipsoid == null)
            {
                throw new System.ArgumentNullException("ellipsoid");
            }

            return GeoidModelManager.Instance.IsAssignable(transformationSet, geoidModel, ellipsoid, projection);
        }

        /// <summary>
        /// Passes the arguments straight to CscsModelManager, so every rule for this case comes
        /// from there.
        /// </summary>
        public static Boolean IsAssignable(this ITransformationSet transformationSet, ICscsModel cscsModel)
        {
            return CscsModelManager.Instance.IsAssignable(transformationSet, cscsModel);
        }

        public static Boolean IsAssignable(this ITransformationSet transformationSet , 
            ICscsModel cscsModel,
            IEllipsoid ellipsoid,
            IProjection projection)
        {
            if (transformationSet == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.Err_ArgumentNull);
            }

            if (cscsModel == null)
            {
                throw new System.ArgumentNullException("cscsModel");
            }

            if (ellipsoid == null)
            {
                throw new System.ArgumentNullException("ellipsoid");
            }

            // Unlike the geoid overload with the same shape, this one does not accept a null
            // projection.
            if (projection == null)
            {
                throw new System.ArgumentNullException("projection");
            }

            return CscsModelManager.Instance.IsAssignable(transformationSet, cscsModel, ellipsoid, projection);
        }

        /// <summary>
        /// The answer depends only on the set's transformation kind and its control point pairs.
        /// </summary>
        public static Boolean IsAssignable(this ITransformationSet transformationSet, ResidualDistributionKind residualDistributionKind)
        {
            if (transformationSet == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.Err_ArgumentNull);
            }

            // A set without any transformation has nothing to distribute residuals over.
            if (!transformationSet.HasTransformation())
            {
                return false;
            }

            var tKind = transformationSet.TransformationSetKind;
            // Topocentric sets need at least one control point pair on the datum transformation. A
            // missing transformation, a null list or an empty list each give false.
            if (tKind == TransformationSetKind.TopocentricProjectionTopocentric)
            {
                if (transformationSet.HasDatumTransformation())
                {
                    if (transformationSet.DatumTransformation.ControlPointPairs != null)
                    {
                        return transformationSet.DatumTransformation.ControlPointPairs.Count > 0;
                    }
                }
                return false;
            }
            else if (tKind == TransformationSetKind.ProjectedGeographic || tKind == TransformationSetKind.ProjectedProjected)
            {
                // Projected kinds apply the same rule to the projected transformation's control
                // point pairs.
                if (transformationSet.HasProjectedTransformation())
                {
                    if (transformationSet.ProjectedTransformation.ControlPointPairs != null)
                    {
                        return transformationSet.ProjectedTransformation.ControlPointPairs.Count > 0;
                    }
                }
                return false;
            }
            
            // Every other kind is accepted without looking at control points.
            return true;
        }


        /// <summary>
        /// Checks an ellipsoid against the set. A ProjectedGeographic transformation rejects any
        /// ellipsoid, and a ProjectedProjected one accepts only an ellipsoid equal to the set's
        /// own. Otherwise, if the set's own projection is customized, that projection fixes the
        /// flattening.
        /// </summary>
        public static Boolean IsAssignable(this ITransformationSet transformationSet, IEllipsoid ellipsoid)
        {
            if (transformationSet == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.Err_ArgumentNull);
            }

            if (ellipsoid == null)
            {
                throw new System.ArgumentNullException("ellipsoid");
            }

            if (transformationSet.HasTransformation())
            {
                var tsKind = transformationSet.TransformationSetKind;
                if (tsKind == TransformationSetKind.ProjectedGeographic)
                {
                    return false;
                }
                if (tsKind == TransformationSetKind.ProjectedProjected)
                {
                    // This uses the ellipsoid's Equals against the set's Ellipsoid, so the
                    // flattening constants play no part in this case.
                    return ellipsoid.Equals(transformationSet.Ellipsoid);
                }
            }

            // Without a projection, or with projection parameters that are not ICustomized, any
            // ellipsoid passes.
            if (transformationSet.HasProjection())
            {
                if (transformationSet.Projection.ProjectionParam is ICustomized customizedProjection)
                {
                    // Each listed customized kind fixes one flattening, and the ellipsoid passes
                    // when its Flattening agrees with that constant to DecimalPlaces places. For
                    // example, a BorneoRSO projection accepts an ellipsoid only if its Flattening
                    // matches FlatteningKrassowski. A customized kind not listed here rejects
                    // every ellipsoid.
                    switch (customizedProjection.ProjectionKind)
                    {
                        case CustomizedProjectionKind.WardIrianJWBReefTriangInPerth:
                        case CustomizedProjectionKind.LightPyramidGPSReferncePlaneCanada:
                        case CustomizedProjectionKind.WinnieshiekCounty1980SPF:
                        case CustomizedProjectionKind.DecaturCounty1980SPF:
                        case CustomizedProjectionKind.LyonCountySPF:
                        case CustomizedProjectionKind.ChickasawCounty1980SPF:
                            return MathPrecision.AlmostEqualInDecimalPlaces(ellipsoid.Flattening, FlatteningBessel, DecimalPlaces);
                        case CustomizedProjectionKind.ClallamCountyWashingtonStatePlaneV10InFeet:
                        case CustomizedProjectionKind.PacificIslandCKagelLA:
                        case CustomizedProjectionKind.KusaieLA2Kusaie:
                        case CustomizedProjectionKind.OceanographicLauderdaleCountyFL:
                        case CustomizedProjectionKind.TNCountyLoudonSPF:
                        case CustomizedProjectionKind.DecaturCountyIA:
                        case CustomizedProjectionKind.DecaturCountyIA99:
                        case CustomizedProjectionKind.DecaturCountyMO:
                            return MathPrecision.AlmostEqualInDecimalPlaces(ellipsoid.Flattening, FlatteningInternationalHayford, DecimalPlaces);
                        case CustomizedProjectionKind.AlbertCountyNBNAD27:
                            return MathPrecision.AlmostEqualInDecimalPlaces(ellipsoid.Flattening, FlatteningMalaysia, DecimalPlaces);
                        case CustomizedProjectionKind.AlbertCountyNBSPF:
                            return MathPrecision.AlmostEqualInDecimalPlaces(ellipsoid.Flattening, FlatteningGrs1967, DecimalPlaces);
                        case CustomizedProjectionKind.BorneoRSO:
                            return MathPrecision.AlmostEqualInDecimalPlaces(ellipsoid.Flattening, FlatteningKrassowski, DecimalPlaces);
                        default:
                            return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Same rules as the single-ellipsoid overload, except that the customized-projection test
        /// uses the supplied projection instead of the set's own. This lets an ellipsoid be checked
        /// against a projection that is about to be assigned.
        /// </summary>
        public static Boolean IsAssignable(this ITransformationSet transformationSet, IEllipsoid ellipsoid, IProjection currentProjection)
        {
            if (transformationSet == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.Err_ArgumentNull);
            }

            if (ellipsoid == null)
            {
                throw new System.ArgumentNullException("ellipsoid");
            }

            if (currentProjection == null)
            {
                throw new System.ArgumentNullException("currentProjection");
            }

            if (transformationSet.HasTransformation())
            {
                var tKind = transformationSet.TransformationSetKind;
                if (tKind == TransformationSetKind.ProjectedGeographic)
                {
                    return false;
                }
                if (tKind == TransformationSetKind.ProjectedProjected)
                {
                    return ellipsoid.Equals(transformationSet.Ellipsoid);
                }
            }

            // A non-customized projection accepts any ellipsoid once the transformation checks
            // above pass.
            if (currentProjection.ProjectionParam is ICustomized customizedProjection)
            {
                CustomizedProjectionKind customProjectionName =  customizedProjection.ProjectionKind;
                switch (customProjectionName)
                {
                    case CustomizedProjectionKind.WinnieshiekCounty1980SPF:
                    case CustomizedProjectionKind.DecaturCounty1980SPF:
                    case CustomizedProjectionKind.WardIrianJWBReefTriangInPerth:
                    case CustomizedProjectionKind.LightPyramidGPSReferncePlaneCanada:
                    case CustomizedProjectionKind.LyonCountySPF:
                    case CustomizedProjectionKind.ChickasawCounty1980SPF:
                        return MathPrecision.AlmostEqualInDecimalPlaces(ellipsoid.Flattening, FlatteningBessel, DecimalPlaces);
                    case CustomizedProjectionKind.KusaieLA2Kusaie:
                    case CustomizedProjectionKind.OceanographicLauderdaleCountyFL:
                    case CustomizedProjectionKind.TNCountyLoudonSPF:
                    case CustomizedProjectionKind.DecaturCountyIA:
                    case CustomizedProjectionKind.DecaturCountyIA99:
                    case CustomizedProjectionKind.DecaturCountyMO:
                    case CustomizedProjectionKind.ClallamCountyWashingtonStatePlaneV10InFeet:
                    case CustomizedProjectionKind.PacificIslandCKagelLA:
                        return MathPrecision.AlmostEqualInDecimalPlaces(ellipsoid.Flattening, FlatteningInternationalHayford, DecimalPlaces);
                    case CustomizedProjectionKind.AlbertCountyNBNAD27:
                        return MathPrecision.AlmostEqualInDecimalPlaces(ellipsoid.Flattening, FlatteningMalaysia, DecimalPlaces);
                    case CustomizedProjectionKind.AlbertCountyNBSPF:
                        return MathPrecision.AlmostEqualInDecimalPlaces(ellipsoid.Flattening, FlatteningGrs1967, DecimalPlaces);
                    case CustomizedProjectionKind.BorneoRSO:
                        return MathPrecision.AlmostEqualInDecimalPlaces(ellipsoid.Flattening, FlatteningKrassowski, DecimalPlaces);
                    default:
                        return false;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// ProjectedGeographic sets reject every projection, and ProjectedProjected sets accept
        /// only a projection equal to the set's current Projection. All other sets, including sets
        /// with no transformation, accept any projection.
        /// </summary>
        public static Boolean IsAssignable(this ITransformationSet transformationSet, IProjection projection)
        {
            if (transformationSet == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.Err_ArgumentNull);
            }

            if (projection == null)
            {
                throw new System.ArgumentNullException("projection");
            }

            if (transformationSet.HasTransformation())
            {
                if (transformationSet.TransformationSetKind == TransformationSetKind.ProjectedGeographic)
                {
                    return false;
                }
                else if (transformationSet.TransformationSetKind == TransformationSetKind.ProjectedProjected)
                {
                    return projection.Equals(transformationSet.Projection);
                }
            }

            return true;
        }


        /// <summary>
        /// Runs a fixed sequence of checks and returns false at the first one that fails.
        /// </summary>
        public static Boolean IsValid(this ITransformationSet transformationSet)
        {
            if (transformationSet == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.Err_ArgumentNull);
            }

            // An empty name is invalid, and so is a name equal to the deprecated WGS84 ellipsoid's
            // name.
            if (string.IsNullOrEmpty(transformationSet.Name) ||
                transformationSet.Name == Ellipsoid.WGS84EllipsoidDeprecated.Name)
            {
                return false;
            }

            // A set needs either a transformation or an ellipsoid, and a projection without an
            // ellipsoid is rejected.
            if (!transformationSet.HasTransformation() && !transformationSet.HasEllipsoid())
            {
                return false;
            }

            if (transformationSet.HasProjection() && !transformationSet.HasEllipsoid())
            {
                return false;
            }

            // The geoid check comes before the CSCS one. When a CSCS model is present, its
            // assignability is the final answer; otherwise the set is valid at this point.
            if (transformationSet.HasGeoidModel())
            {
                // This calls the single-argument geoid overload, so only GeoidModelManager's rules
                // apply, with no ellipsoid or projection passed in.
                if (!transformationSet.IsAssignable(transformationSet.GeoidModel))
                {
                    return false;
                }
            }

            if (transformationSet.HasCscsModel())
            {
                if (transformationSet.IsAssignable(transformationSet.CscsModel))
                {
                    return true;
                }

                return false;
            }

            return true;
        }

    }
}
