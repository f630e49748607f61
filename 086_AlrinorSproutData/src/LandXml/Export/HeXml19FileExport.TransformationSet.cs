using System;
using System.Xml;
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using NLog;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// HeXml19FileExport class.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        #region CreateCoordinateSystems

        /// <summary>
        /// Creates the projection parameters.
        /// </summary>
        /// <param name="projectionParam">The projection param.</param>
        /// <returns>System.Object.</returns>
        private object CreateProjectionParameters(IProjectionParam projectionParam)
        {
            // The first interface that matches decides the output, so a value implementing more
            // than one of these interfaces is exported by the earliest check, and reordering the
            // checks can change the file.
            if (projectionParam is ICassiniSoldner)
            {
                return CreateCassiniSoldnerProjectionParameters(projectionParam as ICassiniSoldner);
            }

            if (projectionParam is ICustomized)
            {
#if OTHER_DOMAIN_VERSION // CreateCustomizedProjectionParameters guarded
                return CreateCustomizedProjectionParameters(projectionParam as ICustomized);
#endif
            }

            if (projectionParam is IDoubleStereographic)
            {
                return CreateDoubleStereographicProjectionParameters(projectionParam as IDoubleStereographic);
            }

            if (projectionParam is ILambert)
            {
                return CreateLambertProjectionParameters(projectionParam as ILambert);
            }

            if (projectionParam is ILambert2)
            {
                return CreateLambert2ProjectionParameters(projectionParam as ILambert2);
            }

            if (projectionParam is IMercator)
            {
                return CreateMercatorProjectionParameters(projectionParam as IMercator);
            }

            if (projectionParam is IObliqueMercator)
            {
                return CreateObliqueMercatorProjectionParameters(projectionParam as IObliqueMercator);
            }

            if (projectionParam is IPolarStereographic)
            {
                return CreatePolarStereographicProjectionParameters(projectionParam as IPolarStereographic);
            }

            if (projectionParam is IRectifiedSkewedOrthometric)
            {
                return CreateRectifiedSkewedOrthometricProjectionParameters(projectionParam as IRectifiedSkewedOrthometric);
            }

            if (projectionParam is ITransverseMercator)
            {
                return CreateTraverseMercatorProjectionParameters(projectionParam as ITransverseMercator);
            }

            if (projectionParam is IUtm)
            {
                return CreateUtmProjectionParameters(projectionParam as IUtm);
            }

            // A projection kind not listed here yields null, so no projection parameters are
            // written for it.
            return null;
        }

        /// <summary>
        /// Creates the rectified skewed orthometric projection parameters.
        /// </summary>
        /// <param name="projectionParam">The projection param.</param>
        /// <returns>System.Object.</returns>
        private object CreateRectifiedSkewedOrthometricProjectionParameters(IRectifiedSkewedOrthometric projectionParam)
        {
            // A null parameter yields null rather than an empty projection element.
            if (projectionParam == null)
            {
                return null;
            }

            // Easting and northing offsets use the file's linear unit. The azimuth uses the
            // general angular unit, while the origin latitude and longitude use the lat/long
            // angular unit, so the two kinds of angle can be written in different units. The
            // angles go through XmlConvert, which formats them independently of the current
            // culture.
            return new HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
            {
#if OTHER_DOMAIN_VERSION // IRectifiedSkewedOrthometric.FalseEasting
                falseE = ValueWithAutoUnitConverting(projectionParam.FalseEasting, this.LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // IRectifiedSkewedOrthometric.FalseNorthing
                falseN = ValueWithAutoUnitConverting(projectionParam.FalseNorthing, this.LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION // IRectifiedSkewedOrthometric.Azimuth
                alpha = XmlConvert.ToString(ValueWithAutoUnitConverting(projectionParam.Azimuth, this.AngularUnit)),
#endif
                phi = XmlConvert.ToString(ValueWithAutoUnitConverting(projectionParam.Phi0, this.LatLongAngularUnit)),
#if OTHER_DOMAIN_VERSION // CS0029 Cannot implicitly convert type 'string' to 'double'
                lambda0 = XmlConvert.ToString(ValueWithAutoUnitConverting(projectionParam.Lambda0, this.LatLongAngularUnit)),
#endif
                angleChoice = ToAngleChoiceType(projectionParam.AngleKind),
#if OTHER_DOMAIN_VERSION // IRectifiedSkewedOrthometric.ApplyToEasting
                B = projectionParam.ApplyToEasting,
#endif
                scale = projectionParam.Scale,
            };
        }

        /// <summary>
        /// Creates the transformation set.
        /// </summary>
        /// <param name="transformationSet">The transformation set.</param>
        /// <param name="workUnit">The catalog operation unit.</param>
        /// <returns>HexagonLandXMLCoordinateSystem.</returns>
        private HexagonLandXMLCoordinateSystem CreateTransformationSet(ITransformationSet transformationSet, ICatalogOperationUnit workUnit)
        {
            HexagonLandXMLCoordinateSystem coordinateSystem = new HexagonLandXMLCoordinateSystem();
            coordinateSystem.name = transformationSet.Name;

#if OTHER_DOMAIN_VERSION // ITransformationSet.CoordinateSystemKind
            TransformationSetKind transformationSetKind = transformationSet.CoordinateSystemKind;
#endif
            // A missing CSCS model is written as null rather than passed on for conversion.
            coordinateSystem.CsCsModel = transformationSet.CscsModel == null ? null : this.CreateCscsModel(transformationSet.CscsModel, workUnit);
#if OTHER_DOMAIN_VERSION // ITransformationSet.EpsgCode
            coordinateSystem.EpsgCode = Convert.ToString(transformationSet.EpsgCode);
#endif
            // CoordinateSystemType is written only for grid and WGS84 kinds. The Specified flag is
            // the XmlSerializer switch for an optional value-type attribute, so without it the
            // type is not emitted.
#if OTHER_DOMAIN_VERSION // transformationSetKind guarded above
            if (transformationSetKind == TransformationSetKind.Grid
                || transformationSetKind == TransformationSetKind.WGS84
                || transformationSetKind == TransformationSetKind.Wgs84Normal)
            {
#if OTHER_DOMAIN_VERSION // ITransformationSet.CoordinateSystemKind
                coordinateSystem.CoordinateSystemType = this.ToCoordinateSystemType(transformationSet.CoordinateSystemKind);
#endif
                coordinateSystem.CoordinateSystemTypeSpecified = true;
            }
#endif

#if OTHER_DOMAIN_VERSION // transformation guarded above, transformationSetKind guarded above
            if (transformationSetKind == TransformationSetKind.WGS84
                || transformationSetKind == TransformationSetKind.Wgs84Normal)
            {
                // Because of the `as` cast, a transformation that is not an ITransformation is
                // treated like a missing one, and both transformation elements are cleared.
#if OTHER_DOMAIN_VERSION // ITransformationSet.Transformation
                ITransformation transformation = transformationSet.Transformation as ITransformation;
#endif

                if (transformation == null)
                {
                    coordinateSystem.Transformation = null;
                    coordinateSystem.DatumTransformation = null;
                }
                else
                {
                    coordinateSystem.Transformation = this.CreateProjectedTransformation(transformation);

                    // The one-step and two-step checks are independent. A parameter matching both
                    // ends with the two-step values, because that block runs last and overwrites.
                    // A parameter matching neither leaves the ellipsoid, projection and datum
                    // transformation as the constructor set them.
                    IOnestep onestep = transformation.TransformationParam as IOnestep;
                    if (onestep != null)
                    {
                        // A one-step transformation always writes the WGS84 ellipsoid, whatever
                        // the set itself holds, and never writes a datum transformation.
                        coordinateSystem.Ellipsoid = this.CreateEllipsoid(Ellipsoid.WGS84EllipsoidDeprecated);
                        if (onestep.Projection != null)
                        {
                            Projection projection = new Projection();
                            // Without its own name, the projection is named after the set, with
                            // Resources.Suffix appended.
#if OTHER_DOMAIN_VERSION // IOnestep.Name
                            projection.Name = string.IsNullOrEmpty(onestep.Name) ? transformationSet.Name + Resources.Suffix : onestep.Name;
#endif
#if OTHER_DOMAIN_VERSION // Projection.ProjectionSep
                            projection.ProjectionSep = onestep.Projection;
#endif
                            coordinateSystem.Projection = this.CreateProjection(projection);
                        }
                        else
                        {
                            coordinateSystem.Projection = null;
                        }

                        coordinateSystem.DatumTransformation = null;
                    }

                    ITwostep twostep = transformation.TransformationParam as ITwostep;
                    if (twostep != null)
                    {
                        coordinateSystem.Ellipsoid = twostep.Ellipsoid == null ?
                            null : this.CreateEllipsoid(twostep.Ellipsoid);

                        if (twostep.Projection != null)
                        {
                            Projection projection = new Projection();
#if OTHER_DOMAIN_VERSION // ITwostep.Name
                            projection.Name = string.IsNullOrEmpty(twostep.Name) ? transformationSet.Name + Resources.Suffix : twostep.Name;
#endif
#if OTHER_DOMAIN_VERSION // Projection.ProjectionSep
                            projection.ProjectionSep = twostep.Projection;
#endif
                            coordinateSystem.Projection = this.CreateProjection(projection);
                        }
                        else
                        {
                            coordinateSystem.Projection = null;
                        }

#if OTHER_DOMAIN_VERSION // ITwostep.TranslationModel, ITwostep.TranslationModelName, Transformation.TranslationMode
                        if (twostep.TranslationModel == null)
                        {
                            coordinateSystem.DatumTransformation = null;
                        }
                        else
                        {
                            Transformation trans = new Transformation();
                            // Without a translation model name, the datum transformation is named
                            // after the set, with Resources.DatumTransformation appended.
                            trans.Name = string.IsNullOrEmpty(twostep.TranslationModelName) ? transformationSet.Name + Resources.DatumTransformation : twostep.TranslationModelName;
                            trans.TranslationMode = twostep.TranslationModel;
                            coordinateSystem.DatumTransformation = this.CreateDatumTransformation(trans);
                        }
#endif
                    }
                }
            }
            else
            {
                coordinateSystem.Ellipsoid = transformationSet.Ellipsoid == null ? null : this.CreateEllipsoid(transformationSet.Ellipsoid);
                // This cast throws InvalidCastException if the stored projection is not an
                // IProjection.
                coordinateSystem.Projection = transformationSet.Projection == null ? null : this.CreateProjection((IProjection)transformationSet.Projection);
                coordinateSystem.DatumTransformation = transformationSet.DatumTransformation == null ? null : this.CreateDatumTransformation(transformationSet.DatumTransformation);
                // Only WGS84 kinds carry a projected transformation, so it is cleared for every
                // other kind.
                coordinateSystem.Transformation = null;
            }
#endif

            // The geoid model is exported for every set kind, after the kind-specific branches. It
            // shares workUnit with the CSCS model.
            coordinateSystem.GeoidModel = transformationSet.GeoidModel == null ?
                null : this.CreateGeoidModel((IGeoidModel)transformationSet.GeoidModel, workUnit);
            return coordinateSystem;
        }

        #endregion CreateCoordinateSystems

        private object CreateTraverseMercatorProjectionParameters(ITransverseMercator projectionParam)
        {
            // A null parameter yields null, matching the other projection builders.
            if (projectionParam == null)
            {
                return null;
            }

            // The false origin uses the linear unit. The central meridian and origin latitude use
            // the lat/long angular unit, and the azimuth uses the general angular unit. The scale
            // is copied without conversion, since it has no unit.
            return new HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection
            {
                falseE = ValueWithAutoUnitConverting(projectionParam.FalseE, this.LinearUnit),
                falseN = ValueWithAutoUnitConverting(projectionParam.FalseN, this.LinearUnit),
#if OTHER_DOMAIN_VERSION // CS0029 Cannot implicitly convert type 'string' to 'double'
                lambda0 = XmlConvert.ToString(ValueWithAutoUnitConverting(projectionParam.Lambda0, this.LatLongAngularUnit)),
#endif
                phi = XmlConvert.ToString(ValueWithAutoUnitConverting(projectionParam.Phi0, this.LatLongAngularUnit)),
#if OTHER_DOMAIN_VERSION // ITransverseMercator.Azimuth
                azimuth = XmlConvert.ToString(ValueWithAutoUnitConverting(projectionParam.Azimuth, this.AngularUnit)),
#endif
                scale0 = projectionParam.Scale
            };
        }
    }
}
