using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Data.LandXml.Properties;
using DomProjection = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection;
using DomTransformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        #region Overrides of LandXML12FileExport

        /// <summary>
        /// Builds a fresh CoordinateSystems from the felt's coordinate-system models and assigns it
        /// to felt.CoordinateSystems at the end. Each model is written as a file reference or as a
        /// named kind, optionally with a transformation and control points.
        /// </summary>
        protected override void WriteCsCsModels(Felt felt)
        {
            // With no models, the method returns before anything is built, and
            // felt.CoordinateSystems keeps whatever it held.
            if (felt.CscsModels.IsEmpty()) return;

            // A null ExportName gives an empty name instead of null.
            CoordinateSystems coordinateSystems = new CoordinateSystems { name = this.ExportName != null ? ExportName.ToString() : string.Empty };
            foreach (var cscsModel in felt.CscsModels)
            {
                HexagonLandXMLCoordinateSystemCsCsModel cscsModelxml = new HexagonLandXMLCoordinateSystemCsCsModel();

                // Cases are tested in order. A non-empty file name produces a file reference,
                // while a null or empty name falls to default, which writes the model's name and
                // kind.
                switch (cscsModel.FileName)
                {
                    case string cscsModelFileName when !string.IsNullOrEmpty(cscsModelFileName):
                        {
                            // Only the last path segment goes into the reference name. For
                            // example, a file name such as models/site.csc gives site.csc.
                            string cscsModelName = Path.GetFileName(cscsModelFileName);
                            STPRefObjKindType refObjType = STPRefObjKindType.text;
                            // The full location is resolved by CscsModelManager using a newly
                            // created operation unit, so it does not depend on the path stored on
                            // the model.
                            String cscsModelLocation = CscsModelManager.GetFullCscsModelFileName(ICatalogOperationUnitExtensions.CreateOperationUnit(), cscsModel);
                            // UTM models are referenced with the dxf_locProp kind. Every other
                            // coordinate-system kind keeps the text kind set above.
                            if (cscsModel.CoordinateSystem == CoordinateSystemKind.Utm)
                            {
                                refObjType = STPRefObjKindType.dxf_locProp;
                            }

                            // The base class's CreateFieldFile receives the short name and the
                            // resolved location before the reference is recorded.
                            LandXml12FileExport.CreateFieldFile(cscsModelName, cscsModelLocation);
                            cscsModelxml.DocFileRef = new DocFileRef() { name = cscsModelName, location = cscsModelLocation, refObjType = refObjType };
                            break;
                        }
                    default:
                        {
                            cscsModelxml.name = cscsModel.Name;
                            // The domain enum's name is parsed into the schema enum, ignoring
                            // case, so Utm would match a member spelled utm or UTM. A name with no
                            // matching member makes Enum.Parse throw ArgumentException.
                            cscsModelxml.csCsModelKind = (CscsModelKindType)Enum.Parse(typeof(CscsModelKindType), cscsModel.CoordinateSystem.ToString(), true);
                            break;
                        }
                }

                // Every transformation gets its name written. Only a Helmert3D instance also fills
                // the parameter body.
                if (cscsModel.Transformation != null)
                {
                    var trans = new HexagonLandXMLCoordinateSystemDatumTransformation();
                    trans.name = cscsModel.Transformation.Name;
                    if (cscsModel.Transformation is Helmert3D helmert3D)
                    {
                        trans.Helmert3DTransformation = helmert3D;
                    }

                    cscsModelxml.Transformation = trans;
                }

                if (cscsModel.ControlPoints != null)
                {
                    // Each control point is converted by GetControlPoint, which the base export
                    // defines, and the results are collected into an array.
                    cscsModelxml.ControlPoints = cscsModel.ControlPoints.Select(GetControlPoint).ToArray();
                }

                coordinateSystems.CsCsModel = cscsModelxml;
            }

            felt.CoordinateSystems = coordinateSystems;
        }

        /// <summary>
        /// Writes an ellipsoid and projection into coordinateSystems, which must already hold
        /// Ellipsoid, Ellipsoid.Item and Projection. A Transformation replaces the projection, or
        /// passes it on to CreateLandXmlFile.
        /// </summary>
        protected override void WriteProjection(DomProjection projection, ref CoordinateSystems coordinateSystems)
        {
            string projName = projection.Name;

            // The as-casts below give null if Ellipsoid.Item is not the extended ellipsoid type,
            // and the assignment then throws. These ellipsoid fields are written before the
            // switch, so they stay changed even if the default case later throws.
            coordinateSystems.Ellipsoid.name = projection.Ellipsoid.Name;
            (coordinateSystems.Ellipsoid.Item as HexagonLandXMLCoordinateSystemEllipsoid).ReciprocFlattening = projection.Ellipsoid.ReciprocalFlattening;
            (coordinateSystems.Ellipsoid.Item as HexagonLandXMLCoordinateSystemEllipsoid).SemiMajorAxis = projection.Ellipsoid.SemiMajorAxis;

            // Patterns are tested top to bottom, so an object matching several types takes the
            // first matching case. Lambert2 is tested before the general Lambert.
            switch (projection)
            {
                // The double stereographic mapping copies the false easting, origin longitude and
                // latitude, and scale. No false northing is written.
                case DoubleStereographic doubleStereographic:
                    var doubleStereographicProj = new HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection();
                    doubleStereographicProj.falseE = doubleStereographic.FalseE;
                    doubleStereographicProj.lambda0 = doubleStereographic.Lambda0;
                    doubleStereographicProj.phi0 = doubleStereographic.Phi0;
                    doubleStereographicProj.scale0 = doubleStereographic.Scale;

                    coordinateSystems.Projection.Item = doubleStereographicProj;
                    coordinateSystems.Projection.name = projName;
                    break;
                // Lambert2 maps to the two-parallel Lambert form without scale, copying phi1 and
                // phi2.
                case Lambert2 lab2:
                    var lambert = new HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale();
                    lambert.falseE = lab2.FalseE;
                    lambert.falseN = lab2.FalseN;
                    lambert.lambda0 = lab2.Lambda0;
                    lambert.phi0 = lab2.Phi0;
                    lambert.phi1 = lab2.Phi1;
                    lambert.phi2 = lab2.Phi2;

                    coordinateSystems.Projection.Item = lambert;
                    coordinateSystems.Projection.name = projName;
                    break;
                // The general Lambert maps to the conformal conic form, with a single phi in
                // addition to phi0.
                case Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert lab:

                    var lambertConicalProj = new HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection();
                    lambertConicalProj.falseE = lab.FalseE;
                    lambertConicalProj.falseN = lab.FalseN;
                    lambertConicalProj.phi0 = lab.Phi0;
                    lambertConicalProj.phi = lab.Phi;

                    coordinateSystems.Projection.Item = lambertConicalProj;
                    coordinateSystems.Projection.name = projName;
                    break;

                case Mercator mercator:

                    var mercatorProj = new HexagonLandXMLCoordinateSystemProjectionMercatorProjection();
                    mercatorProj.falseE = mercator.FalseE;
                    mercatorProj.falseN = mercator.FalseN;
                    mercatorProj.lambda0 = mercator.Lambda0;

                    coordinateSystems.Projection.Item = mercatorProj;
                    coordinateSystems.Projection.name = projName;
                    break;

                // ToAngleChoiceType converts the domain's angle kind into the schema's choice
                // item, which goes into Item alongside the numeric angle.
                case ObliqueMercator obltMercator:

                    var obltMercatorProj = new HexagonLandXMLCoordinateSystemProjectionObliqueMercator();
                    obltMercatorProj.falseE = obltMercator.FalseE;
                    obltMercatorProj.lambda0 = obltMercator.Lambda0;
                    obltMercatorProj.phi0 = obltMercator.Phi0;
                    obltMercatorProj.angle = obltMercator.Angle;
                    obltMercatorProj.Item = ToAngleChoiceType(obltMercator.AngleKind);
                    obltMercatorProj.scale0 = obltMercator.Scale;

                    coordinateSystems.Projection.Item = obltMercatorProj;
                    coordinateSystems.Projection.name = projName;
                    break;

                case PolarStereographic polarStereographic:

                    var polarStereographicProj = new HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection();
                    polarStereographicProj.falseE = polarStereographic.FalseE;
                    polarStereographicProj.falseN = polarStereographic.FalseN;
                    polarStereographicProj.lambda0 = polarStereographic.Lambda0;
                    polarStereographicProj.phi0 = polarStereographic.Phi0;
                    polarStereographicProj.scale0 = polarStereographic.Scale;

                    coordinateSystems.Projection.Item = polarStereographicProj;
                    coordinateSystems.Projection.name = projName;
                    break;

                // This case writes a projected transformation in place of a plain projection. The
                // easting is captured so that CreateLandXmlFile receives it when the parameters
                // are hybrid 3D.
                case Transformation transformation:
                    coordinateSystems.ProjectedTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                    coordinateSystems.ProjectedTransformation.name = transformation.TransformationParam.Name;
                    // The easting stays null unless the parameters are a hybrid 3D transformation.
                    double? easting = null;

                    switch (transformation.TransformationParam)
                    {
                        case ProjectedTransformationHybrid3DTransformation p3t:
                            {
                                // TransformationCommonPointPair
                                var projectedTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation();

                                if (p3t.CommonPointPairs != null)
                                {
                                    // The overload of GetCommonPointPairPair that takes the
                                    // easting returns the selector that converts each pair. It is
                                    // called once, and the selector is then applied to every pair.
                                    projectedTransformation.CommonPointPair = p3t.CommonPointPairs.Select(GetCommonPointPairPair(p3t.Easting)).ToArray();
                                }

                                projectedTransformation.systemBSpecificEasting = p3t.Easting;
                                coordinateSystems.ProjectedTransformation.Item = projectedTransformation;
                                easting = p3t.Easting;
                                break;
                            }

                        // Other parameter kinds get only the name written. Item stays unset and
                        // the easting stays null.
                        default:
                            break;
                    }

                    if (transformation.TransformationParam.OriginalProjection != null)
                    {
                        // When an original projection exists, coordinateSystems, that projection
                        // and the captured easting are passed to CreateLandXmlFile. The Projection
                        // and Ellipsoid written above are not changed here.
                        CreateLandXmlFile(coordinateSystems, transformation.TransformationParam.OriginalProjection, easting);
                    }
                    else
                    {
                        // Without an original projection, Projection and Ellipsoid are replaced by
                        // new objects: a plane projection named from resources with fixed
                        // transverse Mercator parameters, and the transformation's own ellipsoid.
                        var planeProjection = new HexagonLandXMLCoordinateSystemProjection();
                        planeProjection.name = Properties.Resources.LandXmlPlaneBaseCoordinateSystemName;
                        planeProjection.Item = CreateUtmProjectionParameters(transformation);
                        coordinateSystems.Projection = planeProjection;
                        coordinateSystems.Ellipsoid = new HexagonLandXMLCoordinateSystemEllipsoid()
                        {
                            name = transformation.TransformationParam.Ellipsoid.Name,
                            ReciprocFlattening = transformation.TransformationParam.Ellipsoid.ReciprocalFlattening,
                            SemiMajorAxis = transformation.TransformationParam.Ellipsoid.SemiMajorAxis
                        };
                    }

                    break;

                // The rectified skewed orthometric mapping copies the northing offset, origin
                // latitude, angle with its kind, the rectify value and the scale. No easting or
                // origin longitude is written.
                case RectifiedSkewedOrthometric rectifiedSkewedOrthometric:
                    var rsoProjection = new HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection();
                    rsoProjection.falseN = rectifiedSkewedOrthometric.FalseN;
                    rsoProjection.phi0 = rectifiedSkewedOrthometric.Phi0;
                    rsoProjection.angle = rectifiedSkewedOrthometric.Angle;
                    rsoProjection.angleType = ToAngleChoiceType(rectifiedSkewedOrthometric.AngleKind);
                    rsoProjection.rectify = rectifiedSkewedOrthometric.Rectify;
                    rsoProjection.scale0 = rectifiedSkewedOrthometric.Scale;

                    coordinateSystems.Projection.Item = rsoProjection;
                    coordinateSystems.Projection.name = projName;
                    break;
                default:
                    // Any projection type without a case ends up here. Changes already made to
                    // coordinateSystems, such as the ellipsoid fields, remain.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Lets the base class write first, then overwrites the type, ellipsoid, projection and
        /// transformations from felt.TransformationSet. The base values therefore survive only
        /// where the set leaves a part null. felt.TransformationSet must not be null, because it is
        /// read without a check.
        /// </summary>
        protected override void WriteCoordinateSystem(Felt felt, CoordinateSystems coordinateSystems)
        {
            base.WriteCoordinateSystem(felt, coordinateSystems);
            // The set's kind is converted to the schema coordinate-system type by
            // ToCoordinateSystemType.
            coordinateSystems.type = ToCoordinateSystemType(felt.TransformationSet.TransformationSetKind);
            // An ellipsoid present in the set replaces the whole Ellipsoid object. A null
            // ellipsoid leaves the base class's result untouched.
            if (felt.TransformationSet.Ellipsoid != null)
            {
                var ellipsoid = new HexagonLandXMLCoordinateSystemEllipsoid()
                {
                    name = felt.TransformationSet.Ellipsoid.Name,
                    ReciprocFlattening = felt.TransformationSet.Ellipsoid.ReciprocalFlattening,
                    SemiMajorAxis = felt.TransformationSet.Ellipsoid.SemiMajorAxis
                };
                coordinateSystems.Ellipsoid = ellipsoid;
            }

            if (felt.TransformationSet.Projection != null)
            {
                // A new Projection object is created before the switch. If the switch throws,
                // coordinateSystems keeps this object without an Item or name.
                coordinateSystems.Projection = new HexagonLandXMLCoordinateSystemProjection();
                // The projection kinds listed here match those in WriteProjection, except for
                // Transformation and rectified skewed orthometric, which reach the default case
                // and throw.
                switch (felt.TransformationSet.Projection)
                {
                    case DoubleStereographic doubleStereographic:
                        var doubleStereographicProj = new HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection();
                        doubleStereographicProj.falseE = doubleStereographic.FalseE;
                        doubleStereographicProj.lambda0 = doubleStereographic.Lambda0;
                        doubleStereographicProj.phi0 = doubleStereographic.Phi0;
                        doubleStereographicProj.scale0 = doubleStereographic.Scale;

                        coordinateSystems.Projection.Item = doubleStereographicProj;
                        break;
                    case Lambert2 lab2:
                        var lambert = new HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale();
                        lambert.falseE = lab2.FalseE;
                        lambert.falseN = lab2.FalseN;
                        lambert.lambda0 = lab2.Lambda0;
                        lambert.phi0 = lab2.Phi0;
                        lambert.phi1 = lab2.Phi1;
                        lambert.phi2 = lab2.Phi2;

                        coordinateSystems.Projection.Item = lambert;
                        break;
                    case Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert lab:

                        var lambertConicalProj = new HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection();
                        lambertConicalProj.falseE = lab.FalseE;
                        lambertConicalProj.falseN = lab.FalseN;
                        lambertConicalProj.phi0 = lab.Phi0;
                        lambertConicalProj.phi = lab.Phi;

                        coordinateSystems.Projection.Item = lambertConicalProj;
                        break;
                    case Mercator mercator:
                        var mercatorProj = new HexagonLandXMLCoordinateSystemProjectionMercatorProjection();
                        mercatorProj.falseE = mercator.FalseE;
                        mercatorProj.falseN = mercator.FalseN;
                        mercatorProj.lambda0 = mercator.Lambda0;

                        coordinateSystems.Projection.Item = mercatorProj;
                        break;
                    case ObliqueMercator obltMercator:
                        var obltMercatorProj = new HexagonLandXMLCoordinateSystemProjectionObliqueMercator();
                        obltMercatorProj.falseE = obltMercator.FalseE;
                        obltMercatorProj.lambda0 = obltMercator.Lambda0;
                        obltMercatorProj.phi0 = obltMercator.Phi0;
                        obltMercatorProj.angle = obltMercator.Angle;
                        obltMercatorProj.Item = ToAngleChoiceType(obltMercator.AngleKind);
                        obltMercatorProj.scale0 = obltMercator.Scale;

                        coordinateSystems.Projection.Item = obltMercatorProj;
                        break;
                    case PolarStereographic polarStereographic:
                        var polarStereographicProj = new HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection();
                        polarStereographicProj.falseE = polarStereographic.FalseE;
                        polarStereographicProj.falseN = polarStereographic.FalseN;
                        polarStereographicProj.lambda0 = polarStereographic.Lambda0;
                        polarStereographicProj.phi0 = polarStereographic.Phi0;
                        polarStereographicProj.scale0 = polarStereographic.Scale;

                        coordinateSystems.Projection.Item = polarStereographicProj;
                        break;
                    default:
                        throw new NotSupportedException();
                }

                // The name is set once after the switch, so every matched case gets the
                // projection's own name.
                coordinateSystems.Projection.name = felt.TransformationSet.Projection.Name;
            }

            if (felt.TransformationSet.DatumTransformation != null)
            {
                coordinateSystems.DatumTransformation = new HexagonLandXMLCoordinateSystemDatumTransformation();
                coordinateSystems.DatumTransformation.name = felt.TransformationSet.DatumTransformation.Name;
                if (felt.TransformationSet.DatumTransformation != null)
                {
                    // The domain datum transformation is cast to the schema Helmert 3D type, which
                    // only works if a conversion between the two exists or the runtime object is
                    // of that type.
                    coordinateSystems.DatumTransformation.Helmert3DTransformation = (HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation)felt.TransformationSet.DatumTransformation;
                }
            }

            // Writes the set's projected transformation in the same way as the Transformation case
            // of WriteProjection, but records no easting and makes no CreateLandXmlFile call.
            if (felt.TransformationSet.ProjectedTransformation != null)
            {
                coordinateSystems.ProjectedTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                coordinateSystems.ProjectedTransformation.name = felt.TransformationSet.ProjectedTransformation.TransformationParam.Name;
                switch (felt.TransformationSet.ProjectedTransformation.TransformationParam)
                {
                    case ProjectedTransformationHybrid3DTransformation p3t:
                        {
                            // TransformationCommonPointPair
                            var projectedTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation();

                            if (p3t.CommonPointPairs != null)
                            {
                                // As in WriteProjection, GetCommonPointPairPair with the easting
                                // builds one selector, which is applied to every pair.
                                projectedTransformation.CommonPointPair = p3t.CommonPointPairs.Select(GetCommonPointPairPair(p3t.Easting)).ToArray();
                            }

                            projectedTransformation.systemBSpecificEasting = p3t.Easting;
                            coordinateSystems.ProjectedTransformation.Item = projectedTransformation;
                            break;
                        }

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Converts one control-point pair into a cartesian common-point pair. Only a source given
        /// in WGS84 cartesian form produces a result. Any other source returns null, and callers
        /// that project pairs into arrays keep that null as an element.
        /// </summary>
        protected override HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPair GetCommonPointPairPair(IControlPointPair pair)
        {
            // The source coordinates are taken from the WGS84 cartesian position, with ellipsoidal
            // height.
            if (pair.SourcePoint.Position.IsWGS84Cartesian())
            {
                HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart pairTran = new HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart();
                pairTran.systemAX = pair.SourcePoint.Position.XWgs84;
                pairTran.systemAY = pair.SourcePoint.Position.YWgs84;
                pairTran.systemAZ = pair.SourcePoint.Position.ZWgs84;
                pairTran.heightKindA = HeightKindType.ellipsoidal;

                // The source point ID is written only when the position is also local cartesian.
                // Otherwise systemAPtId keeps its default.
                if (pair.SourcePoint.Position.IsLocalCartesian())
                {
                    pairTran.systemAPtId = pair.SourcePoint.PointId;
                }

                // Only X and Y of the destination are written, even though its height kind is
                // marked ellipsoidal.
                pairTran.systemBPtId = pair.DestinationPoint.PointId;
                pairTran.systemBX = pair.DestinationPoint.Position.X;
                pairTran.systemBY = pair.DestinationPoint.Position.Y;
                pairTran.heightKindB = HeightKindType.ellipsoidal;

                // Residuals are optional, and with no destination residual the residual fields
                // keep their defaults.
                if (pair.DestinationResidual != null)
                {
                    pairTran.residualX = pair.DestinationResidual.X;
                    pairTran.residualY = pair.DestinationResidual.Y;
                    pairTran.residualZ = pair.DestinationResidual.Z;
                }

                return pairTran;
            }

            return null;
        }

        /// <summary>
        /// Writes a domain transformation into coordinateSystems according to its runtime type.
        /// Hybrid 3D and Helmert 2D need ProjectedTransformation to exist, Helmert 3D needs
        /// DatumTransformation to exist, and a three-step transformation replaces Ellipsoid and
        /// Projection. Other types write nothing.
        /// </summary>
        protected override void WriteDatumTransformation(DomTransformation transformation, ref CoordinateSystems coordinateSystems)
        {
            switch (transformation)
            {
                case ProjectedTransformationHybrid3DTransformation projTransHybrid:
                    // The domain object itself is assigned as Item, so this relies on a conversion
                    // to the schema item type.
                    coordinateSystems.ProjectedTransformation.Item = projTransHybrid;
                    coordinateSystems.ProjectedTransformation.name = transformation.Name;
                    break;
                case Helmert2D helmert2D:
                    var projTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformationHelmert2DTransformation();
                    // The model kind decides which parameters are written. A kind outside Kind1 to
                    // Kind5 writes no parameters and leaves transformationModel at its default.
                    switch (helmert2D.ModelKind)
                    {
                        case TransformationModelKind.Kind1:
                            projTransformation.rotation = helmert2D.Rotation;
                            projTransformation.rotationOriginalX = helmert2D.RotationOrigin.X;
                            projTransformation.rotationOriginalY = helmert2D.RotationOrigin.Y;
                            projTransformation.shiftdX = helmert2D.Shift.X;
                            projTransformation.shiftdN = helmert2D.Shift.Y;
                            projTransformation.scale = helmert2D.Scale;
                            // Kind1 sets the model type directly to ModelKind1. The other kinds
                            // get it from ToTransformationModelType.
                            projTransformation.transformationModel = TransformationModelType.ModelKind1;
                            break;
                        case TransformationModelKind.Kind2:
                            projTransformation.scale = helmert2D.Scale;
                            projTransformation.transformationModel = ToTransformationModelType(helmert2D.ModelKind);
                            break;
                        case TransformationModelKind.Kind3:
                            projTransformation.scale1 = helmert2D.Scale1;
                            projTransformation.scale2 = helmert2D.Scale2;
                            projTransformation.transformationModel = ToTransformationModelType(helmert2D.ModelKind);
                            break;
                        case TransformationModelKind.Kind4:
                            projTransformation.scaleDegreeSeconds = helmert2D.ScaleDegreeSeconds;
                            projTransformation.transformationModel = ToTransformationModelType(helmert2D.ModelKind);
                            break;
                        case TransformationModelKind.Kind5:
                            projTransformation.scale1 = helmert2D.Scale1;
                            projTransformation.scale2 = helmert2D.Scale2;
                            projTransformation.rotation = helmert2D.Rotation;
                            projTransformation.rotationOriginalX = helmert2D.RotationOrigin.X;
                            projTransformation.rotationOriginalY = helmert2D.RotationOrigin.Y;
                            projTransformation.shiftdX = helmert2D.Shift.X;
                            projTransformation.shiftdN = helmert2D.Shift.Y;
                            projTransformation.transformationModel = ToTransformationModelType(helmert2D.ModelKind);
                            break;
                    }

                    if (helmert2D.ControlPoints != null)
                    {
                        // This overload takes the whole control-point collection and returns the
                        // selector applied to each element. Pairs with a non-WGS84 source may end
                        // up as null entries, depending on what that selector does.
                        projTransformation.CommonPointPair = helmert2D.ControlPoints.Select(GetCommonPointPairPair(helmert2D.ControlPoints)).ToArray();
                    }

                    coordinateSystems.ProjectedTransformation.Item = projTransformation;
                    coordinateSystems.ProjectedTransformation.name = transformation.Name;

                    break;
                case Helmert3D helmert3D:
                    // The Helmert 3D model kinds follow the same pattern as the 2D ones, with
                    // shiftdU added for the vertical shift in Kind1 and Kind5.
                    var datTransformation = new HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation();

                    switch (helmert3D.TransformationModel)
                    {
                        case TransformationModelKind.Kind1:
                            datTransformation.rotation = helmert3D.Rotation;
                            datTransformation.rotationOriginalX = helmert3D.RotationOrigin.X;
                            datTransformation.rotationOriginalY = helmert3D.RotationOrigin.Y;
                            datTransformation.shiftdX = helmert3D.Shift.X;
                            datTransformation.shiftdN = helmert3D.Shift.Y;
                            datTransformation.shiftdU = helmert3D.Shift.Z;
                            datTransformation.scale = helmert3D.Scale;
                            datTransformation.transformationModel = ToTransformationModelType(helmert3D.TransformationModel);
                            break;
                        case TransformationModelKind.Kind2:
                            datTransformation.scale = helmert3D.Scale;
                            datTransformation.transformationModel = ToTransformationModelType(helmert3D.TransformationModel);
                            break;
                        case TransformationModelKind.Kind3:
                            datTransformation.scale1 = helmert3D.Scale1;
                            datTransformation.scale2 = helmert3D.Scale2;
                            datTransformation.transformationModel = ToTransformationModelType(helmert3D.TransformationModel);
                            break;
                        case TransformationModelKind.Kind4:
                            datTransformation.scaleDegreeSeconds = helmert3D.ScaleDegreeSeconds;
                            datTransformation.transformationModel = ToTransformationModelType(helmert3D.TransformationModel);
                            break;
                        case TransformationModelKind.Kind5:
                            datTransformation.scale1 = helmert3D.Scale1;
                            datTransformation.scale2 = helmert3D.Scale2;
                            datTransformation.rotation = helmert3D.Rotation;
                            datTransformation.rotationOriginalX = helmert3D.RotationOrigin.X;
                            datTransformation.rotationOriginalY = helmert3D.RotationOrigin.Y;
                            datTransformation.shiftdX = helmert3D.Shift.X;
                            datTransformation.shiftdN = helmert3D.Shift.Y;
                            datTransformation.shiftdU = helmert3D.Shift.Z;
                            datTransformation.transformationModel = ToTransformationModelType(helmert3D.TransformationModel);
                            break;
                    }

                    if (helmert3D.ControlPoints != null)
                    {
                        // Control points are converted by the selector returned from
                        // GetHelmert3dCommonPointPairPair for this collection.
                        datTransformation.CommonPointPair = helmert3D.ControlPoints.Select(GetHelmert3dCommonPointPairPair(helmert3D.ControlPoints)).ToArray();
                    }

                    // Only Helmert3DTransformation is replaced. DatumTransformation must already
                    // exist and keeps its current name.
                    coordinateSystems.DatumTransformation.Helmert3DTransformation = datTransformation;
                    break;
                // A three-step transformation replaces Ellipsoid with its own ellipsoid and
                // Projection with a new plane projection named from resources. The switch below
                // then fills the projection parameters.
                case ThreeStep threeStep:
                    coordinateSystems.Ellipsoid = new HexagonLandXMLCoordinateSystemEllipsoid()
                    {
                        name = threeStep.Ellipsoid.Name,
                        ReciprocFlattening = threeStep.Ellipsoid.ReciprocalFlattening,
                        SemiMajorAxis = threeStep.Ellipsoid.SemiMajorAxis
                    };
                    coordinateSystems.Projection = new HexagonLandXMLCoordinateSystemProjection();
                    coordinateSystems.Projection.name = Properties.Resources.LandXmlPlaneBaseCoordinateSystemName;

                    switch (threeStep.Projection)
                    {
                        case DoubleStereographic doubleStereographic:
                            var doubleStereographicProj = new HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection();
                            doubleStereographicProj.falseE = doubleStereographic.FalseE;
                            doubleStereographicProj.lambda0 = doubleStereographic.Lambda0;
                            doubleStereographicProj.phi0 = doubleStereographic.Phi0;
                            doubleStereographicProj.scale0 = doubleStereographic.Scale;

                            coordinateSystems.Projection.Item = doubleStereographicProj;
                            break;
                        case Mercator mercator:
                            var mercatorProj = new HexagonLandXMLCoordinateSystemProjectionMercatorProjection();
                            mercatorProj.falseE = mercator.FalseE;
                            mercatorProj.falseN = mercator.FalseN;
                            mercatorProj.lambda0 = mercator.Lambda0;

                            coordinateSystems.Projection.Item = mercatorProj;
                            break;
                        case ObliqueMercator obltMercator:
                            var obltMercatorProj = new HexagonLandXMLCoordinateSystemProjectionObliqueMercator();
                            obltMercatorProj.falseE = obltMercator.FalseE;
                            obltMercatorProj.lambda0 = obltMercator.Lambda0;
                            obltMercatorProj.phi0 = obltMercator.Phi0;
                            obltMercatorProj.angle = obltMercator.Angle;
                            obltMercatorProj.Item = ToAngleChoiceType(obltMercator.AngleKind);
                            obltMercatorProj.scale0 = obltMercator.Scale;

                            coordinateSystems.Projection.Item = obltMercatorProj;
                            break;
                        case PolarStereographic polarStereographic:
                            var polarStereographicProj = new HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection();
                            polarStereographicProj.falseE = polarStereographic.FalseE;
                            polarStereographicProj.falseN = polarStereographic.FalseN;
                            polarStereographicProj.lambda0 = polarStereographic.Lambda0;
                            polarStereographicProj.phi0 = polarStereographic.Phi0;
                            polarStereographicProj.scale0 = polarStereographic.Scale;

                            coordinateSystems.Projection.Item = polarStereographicProj;
                            break;
                        case Lambert2 lab2:
                            var lambert = new HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale();
                            lambert.falseE = lab2.FalseE;
                            lambert.falseN = lab2.FalseN;
                            lambert.lambda0 = lab2.Lambda0;
                            lambert.phi0 = lab2.Phi0;
                            lambert.phi1 = lab2.Phi1;
                            lambert.phi2 = lab2.Phi2;

                            coordinateSystems.Projection.Item = lambert;
                            break;
                        case Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert lab:

                            var lambertConicalProj = new HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection();
                            lambertConicalProj.falseE = lab.FalseE;
                            lambertConicalProj.falseN = lab.FalseN;
                            lambertConicalProj.phi0 = lab.Phi0;
                            lambertConicalProj.phi = lab.Phi;

                            coordinateSystems.Projection.Item = lambertConicalProj;
                            break;
                        // Projection types not listed fall here. Without an original projection,
                        // nothing more is done, and Projection keeps its name but no Item.
                        default:
                            if (threeStep.OriginalProjection != null)
                            {
                                // The transverse Mercator parameters are fixed constants and are
                                // built before the original projection is written out.
                                var utmProjectionParameters = CreateUtmProjectionParameters(threeStep);
                                // The name is rewritten in place on the domain object: the
                                // directory and extension are stripped and the resource suffix is
                                // appended. For example, dir/grid.prj becomes grid followed by the
                                // suffix. The new name remains on the object after export.
                                threeStep.OriginalProjection.Name = Path.GetFileNameWithoutExtension(threeStep.OriginalProjection.Name) + Properties.Resources.ProjectionNameSuffix;
                                CreateLandXmlFile(coordinateSystems, threeStep.OriginalProjection);
                                // Projection is rebuilt after CreateLandXmlFile, so the plane
                                // projection with the transverse Mercator parameters is what
                                // remains, whatever that call left in Projection.
                                coordinateSystems.Projection = new HexagonLandXMLCoordinateSystemProjection();
                                coordinateSystems.Projection.name = Properties.Resources.LandXmlPlaneBaseCoordinateSystemName;
                                coordinateSystems.Projection.Item = utmProjectionParameters;
                            }

                            break;
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns a transverse Mercator parameter set made only of constants. Origin latitude is
        /// 0, false easting 500000, false northing 0 and scale 0.9996. lambda0 is computed from
        /// constants alone, so every call yields the same values.
        /// </summary>
        private static object CreateUtmProjectionParameters(ITransformation utm)
        {
            var projectionParameters = new HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection();

            projectionParameters.phi0 = 0;
            projectionParameters.falseE = 500000;
            projectionParameters.falseN = 0;
            projectionParameters.scale0 = 0.9996;
            projectionParameters.lambda0 = 2 * System.Math.Atan(0.25 * 6378137 * 0.9996 * System.Math.Sqrt((6378137 - 6356752.3) / (6378137 + 6356752.3)));

            return projectionParameters;
        }

        /// <summary>
        /// Builds a projection through CreateProjection, then gives it the domain projection's
        /// name. A null projection throws ArgumentNullException before CreateProjection is reached.
        /// </summary>
        private static object CreateCustomizedProjectionParameters(DomProjection projection)
        {
            if (projection == null) throw new ArgumentNullException(nameof(projection));

            var hexagonLandXmlProjection = CreateProjection(projection);
            hexagonLandXmlProjection.name = projection.Name;

            return hexagonLandXmlProjection;
        }

        /// <summary>
        /// Fills p directly for a rectified skewed orthometric transformation and sends every other
        /// type to the base class's Apply.
        /// </summary>
        protected override void Apply(Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation transformation, HexagonLandXMLCoordinateSystemProjection p)
        {
            switch (transformation)
            {
                case RectifiedSkewedOrthometric rectifiedSkewedOrthometric:
                    {
                        // The name is taken from the transformation, and Item is replaced with a
                        // new rectified skewed orthometric projection built from the same fields
                        // that WriteProjection copies.
                        p.name = transformation.Name;
                        p.Item = new HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
                        {
                            falseN = rectifiedSkewedOrthometric.FalseN,
                            phi0 = rectifiedSkewedOrthometric.Phi0,
                            angle = rectifiedSkewedOrthometric.Angle,
                            angleType = ToAngleChoiceType(rectifiedSkewedOrthometric.AngleKind),
                            rectify = rectifiedSkewedOrthometric.Rectify,
                            scale0 = rectifiedSkewedOrthometric.Scale
                        };
                        break;
                    }
                default:
                    {
                        base.Apply(transformation, p);
                        break;
                    }
            }
        }
        #endregion
    }
}
