/*
 * Converts coordinate-system elements read from a HeXml V12 LandXML document into the DOM's
 * projection, transformation, geoid-model and CSCS-model objects, and imports the points of the
 * survey source. Projection converters pass each distance through the class's LinearUnit and each
 * origin angle through LatLongAngularUnit. Transformations, geoid models and CSCS models are
 * cached by name in dictionaries held on the class, so each name is built once and the same
 * instance is handed back on later lookups. The Create methods build new transformations by
 * delegating to the Helmert, Hybrid3D and Approx1D converters, and a missing nested element yields
 * null rather than an exception. ConvertPoints walks the survey points and skips those classed as
 * averaged.
 */
namespace LandXmlImport
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Math;

    using Approx1DTransformationType = Alrinor.Sprout.Data.LandXml.HeXml.V12.Approx1DTransformationType;
    using Helmert2DTransformationType = Alrinor.Sprout.Data.LandXml.HeXml.V12.Helmert2DTransformationType;
    using Helmert3DTransformationType = Alrinor.Sprout.Data.LandXml.HeXml.V12.Helmert3DTransformationType;
    using HexagonLandXMLCoordinateSystemCsCsModel = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemCsCsModel;
    using HexagonLandXMLCoordinateSystemDatumTransformation = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemDatumTransformation;
    using HexagonLandXMLCoordinateSystemGeoidModel = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemGeoidModel;
    using HexagonLandXMLCoordinateSystemProjectedTransformation = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectedTransformation;
    using HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation;
    using HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
    using HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
    using HexagonLandXMLPoint = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLPoint;
    using PointClassType = Alrinor.Sprout.Data.LandXml.HeXml.V12.PointClassType;

    internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
    {
        /// <summary>
        /// Returns null when the projection element is absent. Otherwise the false easting and
        /// northing are converted as distances in LinearUnit, and the origin longitude (lambda0)
        /// and latitude (phi0) are converted in LatLongAngularUnit. The scale factor is copied as
        /// read, with no unit conversion.
        /// </summary>
        private IProjectionParam ConvertDoubleStereographicProjection(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection xmlParameters)
        {
            if (xmlParameters == null)
            {
                return null;
            }

            var parameters = new DoubleStereographic();
            SetDoubleStereographicFalseE(parameters, ConvertToDistance(GetDoubleStereographicFalseE(xmlParameters), LinearUnit));
            SetDoubleStereographicFalseN(parameters, ConvertToDistance(GetDoubleStereographicFalseN(xmlParameters), LinearUnit));
            SetDoubleStereographicLambda0(parameters, ConvertToLongitude(GetDoubleStereographicLambda0(xmlParameters), LatLongAngularUnit));
            SetDoubleStereographicPhi0(parameters, ConvertToLatitude(GetDoubleStereographicPhi0(xmlParameters), LatLongAngularUnit));
            SetDoubleStereographicScale(parameters, GetDoubleStereographicScale0(xmlParameters));
            return parameters;
        }

        /// <summary>
        /// Follows the same pattern as the double stereographic converter, with false origin and
        /// origin angles converted the same way, but no scale factor is read or set for this
        /// projection.
        /// </summary>
        private IProjectionParam ConvertCassiniSoldnerProjection(HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection xmlParameters)
        {
            if (xmlParameters == null)
            {
                return null;
            }

            var parameters = new CassiniSoldner();
            SetCassiniSoldnerFalseE(parameters, ConvertToDistance(GetCassiniSoldnerFalseE(xmlParameters), LinearUnit));
            SetCassiniSoldnerFalseN(parameters, ConvertToDistance(GetCassiniSoldnerFalseN(xmlParameters), LinearUnit));
            SetCassiniSoldnerLambda0(parameters, ConvertToLongitude(GetCassiniSoldnerLambda0(xmlParameters), LatLongAngularUnit));
            SetCassiniSoldnerPhi0(parameters, ConvertToLatitude(GetCassiniSoldnerPhi0(xmlParameters), LatLongAngularUnit));
            return parameters;
        }

        /// <summary>
        /// Returns the cached transformation for this name, creating it on the first request. An
        /// element with a missing or empty name gives null even if it carries Helmert data. The
        /// dictionary is the same one that ConvertProjectedTransformation uses, so a datum and a
        /// projected transformation with the same name resolve to whichever was converted first.
        /// </summary>
        private Transformation ConvertDatumTransformation(HexagonLandXMLCoordinateSystemDatumTransformation xml)
        {
            if (IsNullOrEmptyString(GetDatumTransformationName(xml)))
            {
                return null;
            }

            Transformation transformation;
            // A cache hit returns the existing instance, so every reference to one name shares a
            // single Transformation object.
            if (this.Transformations.TryGetValue((string)GetDatumTransformationName(xml), out transformation) == true)
            {
                return transformation;
            }

            // The new transformation is built only on a cache miss and is stored under its name
            // before being returned, so later lookups reuse it.
            transformation = this.CreateDatumTransformation(xml);
            this.Transformations.AddChecked((string)GetDatumTransformationName(xml), transformation);
            return transformation;
        }

        /// <summary>
        /// Builds a named Transformation whose parameter is the converted Helmert 3D element. If
        /// the element has no Helmert 3D child, the transformation is still created, with a null
        /// parameter.
        /// </summary>
        private Transformation CreateDatumTransformation(HexagonLandXMLCoordinateSystemDatumTransformation xml)
        {
            if (xml == null)
            {
                return null;
            }

            var transformation = new Transformation();
            SetTransformationName(transformation, GetDatumTransformationName(xml));
            SetTransformationParam(transformation, this.ConvertHelmert3DTransformation((Helmert3DTransformationType)GetDatumTransformationHelmert3D(xml)));
            return transformation;
        }

        /// <summary>
        /// Uses the same name-keyed cache as ConvertDatumTransformation and the same shared
        /// Transformations dictionary. An empty name gives null, and a hit returns the stored
        /// instance.
        /// </summary>
        private Transformation ConvertProjectedTransformation(HexagonLandXMLCoordinateSystemProjectedTransformation xml)
        {
            if (IsNullOrEmptyString(GetProjectedTransformationName(xml)))
            {
                return null;
            }

            Transformation transformation;
            if (this.Transformations.TryGetValue((string)GetProjectedTransformationName(xml), out transformation) == true)
            {
                return transformation;
            }

            transformation = this.CreateProjectedTransformation(xml);
            this.Transformations.AddChecked((string)GetProjectedTransformationName(xml), transformation);
            return transformation;
        }

        /// <summary>
        /// Builds a named Transformation whose parameter is a Hybrid3D. The parameter is null when
        /// the element has no hybrid child.
        /// </summary>
        private Transformation CreateProjectedTransformation(HexagonLandXMLCoordinateSystemProjectedTransformation xml)
        {
            var transformation = default(Transformation);
            if (xml == null)
            {
                return null;
            }

            transformation = new Transformation();
            SetTransformationName(transformation, GetProjectedTransformationName(xml));
            SetTransformationParam(transformation, this.ConvertHybrid3DTransformation((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)GetProjectedTransformationHybrid3D(xml)));
            return transformation;
        }

        /// <summary>
        /// Combines a height part, taken from the Approx1D element, with a position part, taken
        /// from the Helmert 2D element. Each part is converted independently, so either one can be
        /// null while the Hybrid3D itself is still returned.
        /// </summary>
        private ITransformationParam ConvertHybrid3DTransformation(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation xml)
        {
            Hybrid3D transformation = default(Hybrid3D);
            if (xml == null)
            {
                return null;
            }

            transformation = new Hybrid3D();
            SetHybrid3DHeightTransformation(transformation, this.ConvertApprox1DTransformation((Approx1DTransformationType)GetHybrid3DApprox1D(xml)));
            SetHybrid3DPositionTransformation(transformation, this.ConvertHelmert2DTransformation((Helmert2DTransformationType)GetHybrid3DHelmert2D(xml)));
            return transformation;
        }

        /// <summary>
        /// Returns null when the element is absent. The three rotations are converted with
        /// AngularUnit, not LatLongAngularUnit, into raw angles. The rotation origin and the shift
        /// are converted as distances in LinearUnit. The scale is copied unconverted, and the
        /// height kind and model kind are mapped to their DOM equivalents.
        /// </summary>
        private ITransformationParam ConvertHelmert3DTransformation(Helmert3DTransformationType xml)
        {
            Helmert3D transformation = default(Helmert3D);
            if (xml == null)
            {
                return null;
            }

            transformation = new Helmert3D();
            SetHelmert3DRotation(transformation, new Vector3D(ConvertToRawAngle(GetHelmert3DRotationX(xml), AngularUnit), ConvertToRawAngle(GetHelmert3DRotationY(xml), AngularUnit), ConvertToRawAngle(GetHelmert3DRotationZ(xml), AngularUnit)));
            SetHelmert3DRotationOrigin(transformation, new Vector3D(ConvertToDistance(GetHelmert3DRotationOriginalX(xml), LinearUnit), ConvertToDistance(GetHelmert3DRotationOriginalY(xml), LinearUnit), ConvertToDistance(GetHelmert3DRotationOriginalZ(xml), LinearUnit)));
            SetHelmert3DShift(transformation, new Vector3D(ConvertToDistance(GetHelmert3DShiftX(xml), LinearUnit), ConvertToDistance(GetHelmert3DShiftY(xml), LinearUnit), ConvertToDistance(GetHelmert3DShiftZ(xml), LinearUnit)));
            SetHelmert3DScale(transformation, GetHelmert3DScale(xml));
            SetHelmert3DHeightKind(transformation, ToHeightKind(GetHelmert3DHeightKind(xml)));
            SetHelmert3DModelKind(transformation, ConvertTransformationModelKind(GetHelmert3DTransformationModel(xml)));
            return transformation;
        }

        /// <summary>
        /// This is the planar counterpart of the 3D converter. It converts a single rotation angle
        /// with AngularUnit and a 2D rotation origin and shift with LinearUnit, and copies the
        /// scale unconverted. It sets no height kind, because height is handled by the Approx1D
        /// part of a Hybrid3D.
        /// </summary>
        private ITransformationParam ConvertHelmert2DTransformation(Helmert2DTransformationType xml)
        {
            Helmert2D transformation = default(Helmert2D);
            if (xml == null)
            {
                return null;
            }

            transformation = new Helmert2D();
            SetHelmert2DRotation(transformation, ConvertToRawAngle(GetHelmert2DRotation(xml), AngularUnit));
            SetHelmert2DRotationOrigin(transformation, new Vector2D(ConvertToDistance(GetHelmert2DRotationOriginalX(xml), LinearUnit), ConvertToDistance(GetHelmert2DRotationOriginalY(xml), LinearUnit)));
            SetHelmert2DShift(transformation, new Vector2D(ConvertToDistance(GetHelmert2DShiftX(xml), LinearUnit), ConvertToDistance(GetHelmert2DShiftY(xml), LinearUnit)));
            SetHelmert2DScale(transformation, GetHelmert2DScale(xml));
            SetHelmert2DModelKind(transformation, ConvertTransformationModelKind(GetHelmert2DTransformationModel(xml)));
            return transformation;
        }

        /// <summary>
        /// Coefficients A, B and C are copied as read, without unit conversion. Only the barycentre
        /// coordinates X0 and Y0 are converted as distances in LinearUnit. The height kind is
        /// mapped to the DOM enum in the same way as for Helmert 3D.
        /// </summary>
        private ITransformationParam ConvertApprox1DTransformation(Approx1DTransformationType xml)
        {
            Approx1D approx = default(Approx1D);
            if (xml == null)
            {
                return null;
            }

            approx = new Approx1D();
            SetApprox1DParameterA(approx, GetApprox1DParameterA(xml));
            SetApprox1DParameterB(approx, GetApprox1DParameterB(xml));
            SetApprox1DC(approx, GetApprox1DParameterC(xml));
            SetBarycentre(approx, new Vector2D(ConvertToDistance(GetTransformX0(xml), LinearUnit), ConvertToDistance(GetTransformY0(xml), LinearUnit)));
            SetApprox1DHeightKind(approx, ToHeightKind(GetTransformHeightKind(xml)));
            return approx;
        }

        /// <summary>
        /// Uses the same name-keyed caching as the transformations, but with its own GeoidModels
        /// dictionary. An empty name gives null, and a repeated name returns the stored model.
        /// </summary>
        private GeoidModel ConvertGeoidModel(HexagonLandXMLCoordinateSystemGeoidModel xml)
        {
            GeoidModel geoidModel = default(GeoidModel);
            if (IsNullOrEmptyString(GetGeoidModelName(xml)))
            {
                return null;
            }
            else if (this.GeoidModels.TryGetValue((string)GetGeoidModelName(xml), out geoidModel) == true)
            {
                return geoidModel;
            }

            // On a cache miss the model is built by ForwardFirst and cast to GeoidModel, then
            // stored under its name.
            geoidModel = (GeoidModel)ForwardFirst(xml);
            this.GeoidModels.AddChecked((string)GetGeoidModelName(xml), geoidModel);
            return geoidModel;
        }

        /// <summary>
        /// Caches CSCS models by name in the CSCSModels dictionary, following the same steps as
        /// ConvertGeoidModel, but it builds new entries through ForwardSecond instead.
        /// </summary>
        private CscsModel ConvertCsCsModel(HexagonLandXMLCoordinateSystemCsCsModel xml)
        {
            var cscsModel = default(CscsModel);
            if (IsNullOrEmptyString(GetCscsModelName(xml)))
            {
                return null;
            }
            else if (this.CSCSModels.TryGetValue((string)GetCscsModelName(xml), out cscsModel) == true)
            {
                return cscsModel;
            }

            cscsModel = (CscsModel)ForwardSecond(xml);
            this.CSCSModels.AddChecked((string)GetCscsModelName(xml), cscsModel);
            return cscsModel;
        }

        /// <summary>
        /// Does nothing when there is no survey source or when the source holds no point array.
        /// Otherwise each point is handed to ImportPoint in array order.
        /// </summary>
        private void ConvertPoints()
        {
            if (this.surveySource == null)
            {
                return;
            }

            var points = (HexagonLandXMLPoint[])GetLandXmlPoint(this.surveySource);
            if (points == null)
            {
                return;
            }

            foreach (var point in points)
            {
                // Points whose class is averaged are skipped and never reach ImportPoint. Points
                // of every other class are imported.
                if (GetPointClass(point) == PointClassType.averaged)
                {
                    continue;
                }

                ImportPoint(point);
            }
        }
    }
}
