using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using CoordinateSystemsFactory = Alrinor.Sprout.Dom.CoordinateSystems.Factory;
using CscsModel = Alrinor.Sprout.Dom.CoordinateSystems.CscsModel;
using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;
using Alrinor.Sprout.Model;
using Customized = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Customized;
using ControlPoint = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint;
using ControlPointPair = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPointPair;
using Approx1D = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Approx1D;
using External = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.External;
using Helmert2D = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert2D;
using Helmert3D = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert3D;
using Lambert2 = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert2;
using Lambert = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert;
using Mercator = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Mercator;
using ObliqueMercator = Alrinor.Sprout.Dom.CoordinateSystems.Projections.ObliqueMercator;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using HexagonApproxMode = Alrinor.Sprout.Data.LandXml.HeXml.V17.ApproxMode;
    using HexagonApproximation = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumApproximation;
    using HexagonCustomized = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
    using HexagonExternal = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationExternalTransformation;
    using HexagonHelmert2D = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationHelmert2DTransformation;
    using HexagonHelmert3D = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation;
    using HeXmlModel = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemModel;
    using HexagonCoordinateSystemProjectionCassiniSoldner = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
    using HexagonCoordinateSystemProjectionDoubleStereographic = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
    using HexagonCoordinateSystemProjectionLambert = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
    using HexagonCoordinateSystemProjectionLambertConformalConic = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
    using HexagonCoordinateSystemProjectionMercator = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
    using HexagonCoordinateSystemProjectionProjectedTransformationHybrid3D = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation;
    using HexagonCoordinateSystemProjectionProjectedTransformationObliqueMercator = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
    using HexagonCoordinateSystemProjectionUTM = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionUTMProjection;
    using HexagonCscsDatumTransformationApproximation = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationApproximation;

    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Codes

        protected override List<Code> GetPointCodes(IEnumerable<Point> points, HexAttachment hexAttachment)
        {
            var hexPointCodes = GetHexPointCodes(points);

            var codes = new List<Code>();

            codes.AddRange(GetPointCodes(hexPointCodes));
            codes.AddRange(GetLineCodes(hexPointCodes));

            return codes;
        }

        private static Dictionary<string, List<HeXml.V17.AttributePropertyType>> GetHexPointCodes(
            IEnumerable<Point> points)
        {
            var hexPointCodes = new Dictionary<string, List<HeXml.V17.AttributePropertyType>>();

            foreach (var hexPoint in points)
            {
                // Points whose code string is empty or equals the point name carry no real code
                // and are skipped; the name is kept as a note by SetPointInfo instead.
                if (!(hexPoint.codeString == hexPoint.name || string.IsNullOrEmpty(hexPoint.codeString)))
                {
                    if (!hexPointCodes.ContainsKey(hexPoint.codeString))
                    {
                        hexPointCodes.Add(hexPoint.codeString, new List<HeXml.V17.AttributePropertyType>());
                    }

                    // Attributes from every point sharing a code string are merged into one list,
                    // so duplicates across points stay as repeated entries; a null Attribute adds
                    // nothing but still registers the code.
                    hexPointCodes[hexPoint.codeString].AddRange(hexPoint.Attribute ?? Enumerable.Empty<HeXml.V17.AttributePropertyType>());
                }
            }

            return hexPointCodes;
        }

        private static List<Code> GetPointCodes(IReadOnlyDictionary<string, List<HeXml.V17.AttributePropertyType>> hexPointCodes)
        {
            var codes = new List<Code>();

            // Only code strings that LineWorkCode does not recognise become point codes; the rest
            // are handled by GetLineCodes, so each dictionary key ends up in exactly one of the
            // two lists.
            foreach (var codeCandidate in hexPointCodes.Select(x => new
                                                                    {
                                                                        codestring = x.Key,
                                                                        attributes = x.Value
                                                                    })
                .Where(codeCandidate => LineWorkCode(codeCandidate.codestring) == null))
            {
                var strCode = codeCandidate.codestring;
                var attributes = codeCandidate.attributes;

                var code = new Code
                           {
                               Name = strCode,
                               CodeInstances = new CodeInstanceCollection(),
                           };

                // The plain "NATURAL" code is renamed here, but a match in LandxmlToDomaincode
                // below overrides this name.
                if (strCode == "NATURAL")
                {
                    code.Name = "TPS.1.6 - Natural";
                }

                if (HexElements.LandxmlToDomaincode.ContainsKey(strCode))
                {
                    var domainCode = HexElements.LandxmlToDomaincode[strCode];

                    // The shared domain code's StringableCode is cleared while Value is read and
                    // then put back, so Value is taken without the stringable part and the shared
                    // entry in LandxmlToDomaincode is left as it was.
                    var tmp = domainCode.StringableCode;
                    domainCode.StringableCode = null;
                    code.Name = domainCode.Value;
                    domainCode.StringableCode = tmp;
                }

                if (attributes != null)
                {
                    foreach (var stringableAttribute in attributes.OfType<HeXml.V17.Code>())
                    {
                        var stringableCode = new StringableCode
                                             {
                                                 Name = stringableAttribute.name,
                                                 Value = stringableAttribute.value,
                                             };

                        var codeInstance = new CodeInstance
                                           {
                                               StringableCode = stringableCode,
                                               DataSource = HdmDataSource,
                                           };

                        code.CodeInstances.Add(codeInstance);
                    }
                }

                // Every code gets at least one instance; with no Code attributes a single instance
                // with a null StringableCode is added so the code still carries the data source.
                if (code.CodeInstances.Count == 0)
                {
                    code.CodeInstances.Add(new CodeInstance
                                           {
                                               StringableCode = null,
                                               DataSource = HdmDataSource
                                           });
                }

                codes.Add(code);
            }

            return codes;
        }

        private static List<Code> GetLineCodes(IReadOnlyDictionary<string, List<HeXml.V17.AttributePropertyType>> hexPointCodes)
        {
            var codes = new List<Code>();
            foreach (var codeCandidate in hexPointCodes.Select(x => new
                                                                    {
                                                                        codestring = x.Key,
                                                                        attributes = x.Value
                                                                    })
                .Where(codeCandidate => LineWorkCode(codeCandidate.codestring) != null))
            {
                var strCode = codeCandidate.codestring;
                var attributes = codeCandidate.attributes;

                // The code is keyed and named by the LineWorkCode result rather than the raw code
                // string, so lookups in LandxmlToDomaincode use that result.
                var codeName = LineWorkCode(strCode);
                var code = new Code
                           {
                               Name = codeName,
                               CodeInstances = new CodeInstanceCollection(),
                           };

                if (HexElements.LandxmlToDomaincode.ContainsKey(codeName))
                {
                    var domainCode = HexElements.LandxmlToDomaincode[codeName];

                    var tmp = domainCode.StringableCode;
                    domainCode.StringableCode = null;
                    code.Name = domainCode.Value;
                    domainCode.StringableCode = tmp;
                }

                if (attributes != null)
                {
                    // Grouping by codeGroup and flattening again keeps line codes of the same
                    // group next to each other in CodeInstances.
                    var hexLineCodes = attributes
                        .OfType<HeXml.V17.HexagonLandXMLPlanFeatureLineCode>()
                        .GroupBy(x => x.codeGroup);

                    foreach (var hexLineCode in hexLineCodes.SelectMany(group => group))
                    {
                        // Each instance stores the line-code attribute as name and the line-work
                        // code name as value, not the domain name that may have replaced
                        // code.Name.
                        code.CodeInstances.Add(new CodeInstance
                                               {
                                                   StringableCode = new StringableCode
                                                                    {
                                                                        Name = hexLineCode.Attribute,
                                                                        Value = codeName
                                                                    },
                                                   DataSource = HdmDataSource,
                                               });
                    }
                }

                // As with point codes, a code without line-code attributes still gets one instance
                // with a null StringableCode.
                if (code.CodeInstances.Count == 0)
                {
                    code.CodeInstances.Add(new CodeInstance
                                           {
                                               StringableCode = null,
                                               DataSource = HdmDataSource
                                           });
                }

                codes.Add(code);
            }

            return codes;
        }

        #endregion

        #region PointInformation

        protected override void SetPointInfo(Alrinor.Sprout.Data.LandXml.V12.Point sourcePoint, ITechnicalPoint destPoint)
        {
            // The destination is checked first, so a transient destination throws even when the
            // source is null.
            if (destPoint.AbstractPoint.IsTransient()) throw new ArgumentNullException("destination");
            if (sourcePoint == null) throw new ArgumentNullException("source");

            // The cast throws InvalidCastException if the point is a plain LandXML point rather
            // than the extended type.
            var hexPoint = (HeXml.V17.Point)sourcePoint;

            // Geodetic and geodetic cartesian points get neither a note nor a code here.
            if (!(destPoint.AbstractPoint is GeodeticPoint) && !(destPoint.AbstractPoint is GeodeticCartesianPoint))
            {
                // An empty or null name clears any existing Info rather than leaving it.
                destPoint.Info = string.IsNullOrEmpty(hexPoint.name) 
                                 ? null
                                 : new PointInfo {Note = hexPoint.name};

                // Points whose code string is the name or a line-work code get only the note.
                if (hexPoint.codeString == hexPoint.name || LineWorkCode(hexPoint.codeString) != null)
                {
                    return;
                }

                // The built point code is only local and is not assigned to destPoint in the code
                // shown.
                var hexPointCode = new HeXml.V17.HexagonLandXMLPointPointCode
                                   {
                                       code = hexPoint.codeString,
                                       codeDesc = hexPoint.codeString,
                                   };

                if (hexPoint.codeLineworkSpecified)
                {
                    hexPointCode.codeLinework = true;
                }

                if (hexPoint.Attribute != null)
                {
                    hexPointCode.codeInformation = hexPoint.Attribute.OfType<HeXml.V17.Code>().ToArray();
                    hexPointCode.codeCharacteristic = hexPoint.Attribute.OfType<HeXml.V17.Characteristic>().ToArray();
                    hexPointCode.codeMeasurement = hexPoint.Attribute.OfType<HeXml.V17.Measurement>().ToArray();
                }
            }
        }

        #endregion

        #region Coordinate System

        protected override void InitializeCscsModel(HeXmlModel xmldom)
        {
            var cscsModel = GetCscsModel(xmldom, HdmDataSource);

            var hexProjection = xmldom.CoordinateSystem.ProjectionSystem;
            if (hexProjection != null)
            {
                var projection = GetProjection(hexProjection);

                cscsModel.Projection = projection;
            }

            var hexDatumTransformation = xmldom.CoordinateSystem.DatumTransformation;
            if (hexDatumTransformation != null)
            {
                var transformation = GetDatumTransformation(hexDatumTransformation);
                cscsModel.DatumTransformation = transformation;
            }

            // NonProjectedSpecified is reset before NonProjected is read, so the flag does not go
            // back into any later serialisation of this element.
            xmldom.CoordinateSystem.NonProjectedSpecified = false;
            if (xmldom.CoordinateSystem.NonProjected != null)
            { 
                // The non-projected value is kept only as text in Info, for example "Non
                // Projected=True".
                cscsModel.Info = "Non Projected=" + xmldom.CoordinateSystem.NonProjected;
            }

            CscsModels.Add(cscsModel);
        }

        /// <summary>
        /// CscsDefinition must be present; a null definition throws NullReferenceException.
        /// DocFileRef and CscsModelFile are optional and leave Name and FileName null.
        /// </summary>
        private static CscsModel GetCscsModel(HeXmlModel xmldom, IDataSource hdmDataSource = null)
        {
            var hexCscsDefinition = xmldom.CoordinateSystem.CscsDefinition;

            var cscsModel = new CscsModel
                            {
                                Name = null != hexCscsDefinition.DocFileRef ? hexCscsDefinition.DocFileRef.name : null,
                                CoordinateSystemName = hexCscsDefinition.name,
                                ModelKind = ToCscsModelKind(hexCscsDefinition.CscsModelKind),
                                FileName = null,
                                DataSource = hdmDataSource,
                            };

            if (hexCscsDefinition.CscsModelFile != null)
            {
                cscsModel.FileName = hexCscsDefinition.CscsModelFile.docFileRef;
            }

            return cscsModel;
        }

        private static Projection GetProjection(HeXml.V17.HexagonLandXMLCoordinateSystemProjectionSurveyingProjection projection)
        {
            Projection projections;

            var tmp = projection as HexagonCustomized;
            var hexagonCustomizedKind = tmp?.customizedProjectionKind;
            // Any projection carrying a customized kind becomes a Customized projection, whatever
            // its concrete type, and the type checks below are skipped.
            if (null != hexagonCustomizedKind)
            {
                projections = new Customized
                              {
                                  ProjectionKind = ToCustomizedProjectionKind(hexagonCustomizedKind.Value)
                              };
            }
            else
            {
                if (projection is HeXml.V17.HexagonLandXMLCoordinateSystemProjectionUTMProjection)
                {
                    var temp = (HexagonCoordinateSystemProjectionUTM) projection;

                    projections = new Utm
                                  {
                                      ZoneNumber = int.Parse(temp.zoneNumber ?? "0", CultureInfo.InvariantCulture),
                                      Hemisphere = (temp.hemisphere == HeXml.V17.HemisphereType.northern)
                                                       ? Hemisphere.North
                                                       : (temp.hemisphere == HeXml.V17.HemisphereType.southern)
                                                             ? Hemisphere.South
                                                             : Hemisphere.Unknown,
                                  };
                }
                else if (projection is HeXml.V17.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)
                {
                    var hexCassini = (HexagonCoordinateSystemProjectionCassiniSoldner) projection;

                    projections = new CassiniSoldner
                                  {
                                      FalseE = hexCassini.falseE,
                                      FalseN = hexCassini.falseN,
                                      Lambda0 = hexCassini.lambda0.ToLongitude(AngularUnit.Degree),
                                      Phi0 = hexCassini.phi0.ToLatitude(AngularUnit.Degree),
                                  };
                }
                else if (projection is HeXml.V17.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)
                {
                    var hexDoubleStereographic = (HexagonCoordinateSystemProjectionDoubleStereographic) projection;
                    projections = new DoubleStereographic
                                  {
                                      FalseE = hexDoubleStereographic.falseE,
                                      Lambda0 = hexDoubleStereographic.lambda0,
                                      Phi0 = hexDoubleStereographic.phi0,
                                      Scale0 = hexDoubleStereographic.scale0
                                  };
                }
                else if (projection is HeXml.V17.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)
                {
                    var hexLambert = (HexagonCoordinateSystemProjectionLambert) projection;
                    projections = new Lambert2
                                  {
                                      FalseN = hexLambert.falseN,
                                      Lambda0 = hexLambert.lambda0,
                                      Phi0 = hexLambert.phi0,
                                      Phi1 = hexLambert.phi1,
                                      Phi2 = hexLambert.phi2
                                  };
                }
                else if (projection is HeXml.V17.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)
                {
                    var hexLambert = (HexagonCoordinateSystemProjectionLambertConformalConic) projection;
                    projections = new Lambert
                                  {
                                      FalseN = hexLambert.falseN,
                                      Lambda0 = hexLambert.lambda0,
                                      Phi0 = hexLambert.phi0,
                                      Phi = hexLambert.phi,
                                      Scale = hexLambert.scale0,
                                  };
                }
                else if (projection is HeXml.V17.HexagonLandXMLCoordinateSystemProjectionMercatorProjection)
                {
                    var hexMercator = (HexagonCoordinateSystemProjectionMercator) projection;
                    projections = new Mercator
                                  {
                                      FalseE = hexMercator.falseE,
                                      FalseN = hexMercator.falseN,
                                      Lambda0 = hexMercator.lambda0
                                  };
                }
                else if (projection is HexagonCoordinateSystemProjectionProjectedTransformationHybrid3D)
                {
                    var hexProjectedTransformationHybrid3D =
                        (HexagonCoordinateSystemProjectionProjectedTransformationHybrid3D) projection;

                    projections = new ObliqueMercator
                    {
                        Angle = hexProjectedTransformationHybrid3D.angle,
                        FalseE = hexProjectedTransformationHybrid3D.falseE,
                        FalseN = hexProjectedTransformationHybrid3D.falseN,
                        Lambda0 = hexProjectedTransformationHybrid3D.lambda0,
                        Phi0 = hexProjectedTransformationHybrid3D.phi0
                    };
                }
                else if (projection is HeXml.V17.HexagonLandXMLCoordinateSystemProjectionObliqueMercator)
                {
                    var hexObliqueMercator =
                        (HexagonCoordinateSystemProjectionProjectedTransformationObliqueMercator) projection;
                    projections = new ObliqueMercator
                    {
                        FalseE = hexObliqueMercator.falseE,
                        FalseN = hexObliqueMercator.falseN,
                        Lambda0 = hexObliqueMercator.lambda0,
                        Phi0 = hexObliqueMercator.phi0,
                        Angle = hexObliqueMercator.angle,
                    };
                }
                else
                {
                    // Any other projection subtype stops the import of the whole coordinate
                    // system.
                    throw new NotSupportedException("Unsupported projection type: " + projection.GetType());
                }
            }

            // Name and the false easting and northing offsets are shared by every projection and
            // set after the specific type is built.
            projections.Name = projection.name;
            projections.FalseEYOffset = projection.falseEYoffset;
            projections.FalseNXOffset = projection.falseNXoffset;

            return projections;
        }

        private static Transformation GetDatumTransformation(
            Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXmlCoordinateSystemDatumTransformation datumTransformation)
        {
            Transformation transformation;

            // The LandXML 1.2 datum transformation check comes first, so such an object is always
            // read as a mode-only approximation even if it matches a later type.
            if (datumTransformation as Alrinor.Sprout.Data.LandXml.V12.LandXmlCoordinateSystemDatumTransformation != null)
            {
                var hexApproximation = (HexagonApproximation)datumTransformation;
                var mode = hexApproximation.mode == HexagonApproxMode.absolutemensuration
                               ? ApproxMode.Absolutemensuration
                               : ApproxMode.Relativemensuration;

                transformation = new Approx1D(mode);
            }
            else if (datumTransformation as Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationApproximation != null)
            {
                var hexApproximation = (HexagonCscsDatumTransformationApproximation)datumTransformation;

                var approx1D = new Approx1D(ApproxMode.Absolutemensuration);
                // If several 1D approximation items are present the last one wins; with none, A,
                // B, C, X0 and Y0 keep their defaults.
                foreach (var parameterItem in hexApproximation.Items)
                {
                    var hexApproximation1D = parameterItem as Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationApproximation1DTransformation;
                    if (hexApproximation1D != null)
                    {
                        approx1D.A = hexApproximation1D.parA;
                        approx1D.B = hexApproximation1D.parB;
                        approx1D.C = hexApproximation1D.parC;
                        approx1D.X0 = hexApproximation1D.X0.ToDistance(Alrinor.Sprout.Math.Units.LinearUnit.Meter);
                        approx1D.Y0 = hexApproximation1D.Y0.ToDistance(Alrinor.Sprout.Math.Units.LinearUnit.Meter);
                    }
                }

                transformation = approx1D;
            }
            else if (datumTransformation as HexagonExternal != null)
            {
                var hexExternal = (HexagonExternal)datumTransformation;
                transformation = new External
                                 {
                                     ModelFile = hexExternal.name == null ? null : hexExternal.name.value,
                                     ProgramFile = null != hexExternal.program ? hexExternal.program.value : null,
                                 };
            }
            else if (datumTransformation as HexagonHelmert2D != null)
            {
                var hexHelmert2D = (HexagonHelmert2D)datumTransformation;
                var x = hexHelmert2D.shiftdX;
                var y = hexHelmert2D.shiftdY;
                var rotationX = hexHelmert2D.rotationOriginalX;
                var rotationY = hexHelmert2D.rotationOriginalY;

                transformation = new Helmert2D
                                 {
                                     Rotation = hexHelmert2D.rotation.ToRawAngle(AngularUnit.Circle),
                                     RotationOrigin = new Vector2D(rotationX, rotationY),
                                     Shift = new Vector2D(x, y),
                                     Scale = hexHelmert2D.scale,
                                     ModelKind = hexHelmert2D.transformationModel ==
                                                    HeXml.V17.TransformationModelType.ISO19111
                                                    ? TransformationModelKind.Iso19111
                                                    : TransformationModelKind.Standard
                                 };
            }
            else if (datumTransformation as HexagonHelmert3D != null)
            {
                var hexHelmert3D = (HexagonHelmert3D)datumTransformation;
                var rotation = hexHelmert3D.rotationX.ToRawAngle(AngularUnit.Circle);
                var rotationY = hexHelmert3D.rotationY.ToRawAngle(AngularUnit.Circle);
                var rotationZ = hexHelmert3D.rotationZ.ToRawAngle(AngularUnit.Circle);
                var rotationOriginalX = hexHelmert3D.rotationOriginalX;
                var rotationOriginalY = hexHelmert3D.rotationOriginalY;
                var rotationOriginalZ = hexHelmert3D.rotationOriginalZ;
                var x = hexHelmert3D.shiftdX;
                var y = hexHelmert3D.shiftdY;
                var z = hexHelmert3D.shiftdZ;

                transformation = new Helmert3D
                                 {
                                     HeightKind = ToHeightKind(hexHelmert3D.heightKind),
                                     ModelKind = hexHelmert3D.transformationModel ==
                                                 HeXml.V17.TransformationModelType.ISO19111
                                                    ? TransformationModelKind.Iso19111
                                                    : TransformationModelKind.Standard,
                                     Rotation = new Vector3D(rotation, rotationY, rotationZ),
                                     RotationOrigin = new Vector3D(rotationOriginalX, rotationOriginalY, rotationOriginalZ),
                                     Scale = hexHelmert3D.scale,
                                     Shift = new Vector3D(x, y, z),
                                 };

            }
            else
            {
                // An unknown transformation type aborts the import rather than being skipped.
                throw new NotSupportedException("Transformation not supported.");
            }

            transformation.Name = datumTransformation.name;

            if (datumTransformation.Items != null)
            {
                var hexTransformationItems = datumTransformation.Items;

                foreach (var hexTransformationItem in hexTransformationItems)
                {
                    // Only cartesian common point pairs become control point pairs; other item
                    // kinds in Items are ignored.
                    var commonPointPair =
                        hexTransformationItem as HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart;

                    if (commonPointPair != null)
                    {
                        var sourcePoint = new ControlPoint
                                          {
                                              PointId = commonPointPair.systemAPtId,
                                              Position =
                                                  new Position(commonPointPair.systemAX, commonPointPair.systemAY,
                                                               commonPointPair.systemAZ,
                                                               Alrinor.Sprout.Dom.CoordinateReferenceSystem.WGS84Cartesian),
                                          };

                        var destinationPoint = new ControlPoint
                                               {
                                                   PointId = commonPointPair.systemBPtId,
                                                   Position =
                                                       new Position(commonPointPair.systemBX, commonPointPair.systemBY,
                                                                    commonPointPair.systemBZ,
                                                                    Alrinor.Sprout.Dom.CoordinateReferenceSystem.WGS84Cartesian),
                                               };

                        // A pair side without a height is moved to the local cartesian system
                        // instead of WGS84 cartesian, and its height kind is not read.
                        if (commonPointPair.systemAZSpecified)
                        {
                            sourcePoint.Position.Z = commonPointPair.systemAZ;
                            sourcePoint.Position.CRS.HeightKind = ToHeightKind(commonPointPair.heightKindA);
                        }
                        else
                        {
                            sourcePoint.Position.CRS = Alrinor.Sprout.Dom.CoordinateReferenceSystem.LocalCartesian;
                        }

                        if (commonPointPair.systemBZSpecified)
                        {
                            destinationPoint.Position.Z = commonPointPair.systemBZ;
                            destinationPoint.Position.CRS.HeightKind = ToHeightKind(commonPointPair.heightKindB);
                        }
                        else
                        {
                            destinationPoint.Position.CRS = Alrinor.Sprout.Dom.CoordinateReferenceSystem.LocalCartesian;
                        }

                        // Only the destination point is marked as a control point.
                        destinationPoint.PointRole = PointRole.Controlpoint;

                        var controlPointPair = new ControlPointPair
                                               {
                                                   SourcePoint = sourcePoint,
                                                   DestinationPoint = destinationPoint,
                                                   ControlPointUsage = ToControlPointUsage(commonPointPair.useKind),
                                                   DestinationResidual = new Vector3D(commonPointPair.residualX, commonPointPair.residualY, commonPointPair.residualZ),
                                               };
                        transformation.ControlPointPairs.Add(controlPointPair);
                    }
                }
            }
            return transformation;
        }

        private static HeightKind ToHeightKind(HeXml.V17.HeightKindType hexagonHeightKind)
        {
            HeightKind heightKind;

            switch (hexagonHeightKind)
            {
                case HeXml.V17.HeightKindType.orthometric:
                    heightKind = HeightKind.Orthometric;
                    break;
                case HeXml.V17.HeightKindType.normal:
                    heightKind = HeightKind.Normal;
                    break;
                case HeXml.V17.HeightKindType.normalOrthometric:
                    heightKind = HeightKind.NormalOrthometric;
                    break;
                case HeXml.V17.HeightKindType.geodetic:
                    heightKind = HeightKind.Geodetic;
                    break;
                default:
                    // A height kind without a domain counterpart throws, which stops the
                    // transformation import.
                    throw new ArgumentOutOfRangeException();
            }
            return heightKind;
        }

        protected override void SetGeodeticDatum(HeXmlModel xmldom)
        {
            var hexDatum = xmldom.CoordinateSystem.GeodeticDatum;
            // A document file reference on the datum is recorded as a geoid model with an
            // undefined coordinate system.
            if (hexDatum.DocFileRef != null)
            {
                var geoidModel = new GeoidModel
                {
                    Name = hexDatum.DocFileRef.name,
                    CoordinateSystem = CoordinateSystemKind.Undefined,
                };

                GeoidModels.Add(geoidModel);
            }
            var instance = CoordinateSystemsFactory.CreateGeodeticDatum(hexDatum.datum,
                                                                        ToGeodeticDatumKind(hexDatum.datumName));
            instance.Name = hexDatum.datum;
            instance.HeightOffset = hexDatum.heightOffset;
            

            // A datum without an ellipsoid throws from GetEllipsoid after the geoid model has
            // already been added.
            instance.Ellipsoid = GetEllipsoid(hexDatum);

            GeodeticDatums.Add(instance);
        }

        private static GeodeticDatumKind ToGeodeticDatumKind(Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType hexagonGeodeticDatumKind)
        {
            // Datum kinds not listed below map to Undefined instead of throwing.
            var cscsDatumKind = GeodeticDatumKind.Undefined;

            switch (hexagonGeodeticDatumKind)
            {
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.ITRF:
                    cscsDatumKind = GeodeticDatumKind.Itrf;
                    break;
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.user:
                    cscsDatumKind = GeodeticDatumKind.User;
                    break;
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.NAD27:
                    cscsDatumKind = GeodeticDatumKind.Nad27;
                    break;
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.NAD83:
                    cscsDatumKind = GeodeticDatumKind.Nad83;
                    break;
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.ED50:
                    cscsDatumKind = GeodeticDatumKind.Ed50;
                    break;
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.ED79:
                    cscsDatumKind = GeodeticDatumKind.Ed79;
                    break;
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.WGS72:
                    cscsDatumKind = GeodeticDatumKind.Wgs1972;
                    break;
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.WGS84:
                    cscsDatumKind = GeodeticDatumKind.Wgs1984;
                    break;
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.GSK2011:
                    cscsDatumKind = GeodeticDatumKind.Gsk2011;
                    break;
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.PZ90:
                    cscsDatumKind = GeodeticDatumKind.Pz90;
                    break;
                case Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType.SIRGAS2000:
                    cscsDatumKind = GeodeticDatumKind.Sirgas2000;
                    break;
            }

            return cscsDatumKind;
        }

        private static Ellipsoid GetEllipsoid(HeXml.V17.HexagonLandXMLCoordinateSystemGeodeticDatum geodeticDatum)
        {
            Ellipsoid ellipsoid;

            if (geodeticDatum.Ellipsoid != null)
            {
                var hexEllipsoid = geodeticDatum.Ellipsoid;
                ellipsoid = new Ellipsoid
                            {
                                Name = hexEllipsoid.name,
                                Flattening = hexEllipsoid.ReciprocFlattening,
                                SemiMajorAxis = hexEllipsoid.SemiMajorAxis,
                            };
            }
            else
            {
                throw new NotSupportedException("Ellipsoid Type not supported.");
            }
            return ellipsoid;
        }

#if OTHER_VERSION // another version of ToControlPointUsage; the fuller one is built from HeXml17File.Extensions.cs
        private static ControlPointUsage ToControlPointUsage(HeXml.V17.UseKind useKind)
        {
            // Every use kind other than FULL omits heights.
            return useKind == HeXml.V17.UseKind.FULL ? ControlPointUsage.Full : ControlPointUsage.OmitHeight;
        }
#endif

        #endregion

        #region TransformationModel

        protected override List<TransformationModel> GetTransformationModel(Alrinor.Sprout.Data.LandXml.V12.CoordinateSystemDatumTransformation datumTransformation)
        {
            var transformationModels = new List<TransformationModel>();

            if (datumTransformation as Alrinor.Sprout.Data.LandXml.V12.LandXmlCoordinateSystemDatumTransformation != null)
            {
                var landxmlCoordinateSystemDatumTransformation =
                    (Alrinor.Sprout.Data.LandXml.V12.LandXmlCoordinateSystemDatumTransformation)datumTransformation;
                // Items and each nested item array may be null; both are treated as empty.
                foreach (var hexTransformationItems in landxmlCoordinateSystemDatumTransformation.Items ?? new object[] {})
                {
                    foreach (var hexTransModel in hexTransformationItems as object[] ?? new object[] {})
                    {                       
                        var hexApproximation1D = hexTransModel as HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationApproximation1DTransformation;
                        // Only 1D approximations with a length give a calibration-heights model;
                        // the name element must then be present or this throws.
                        if (hexApproximation1D?.length != null)
                        {
                            transformationModels.Add(new V12.TransformationModel
                            {
                                operationId = hexApproximation1D.name.value,
                                operationType = LandXmlTransformationType.CalibrationHeights,
                                hAdjOffsetLengthValue = hexApproximation1D.length.Value,
                                hAdjOffsetLengthUnit = hexApproximation1D.length.unit,
                            });
                        }
                    }
                }
            }

            return transformationModels;
        }

        #endregion
    }
}
