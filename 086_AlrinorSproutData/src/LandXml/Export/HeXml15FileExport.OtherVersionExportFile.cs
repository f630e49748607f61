/*
 * Writes an extended data context to a version-15 LandXML-extension file. ExportFile maps the root
 * object with AutoMapper and then replaces its coordinate-system element with one built here; a
 * projected transformation is added only for grid XY or grid NE systems. It then serializes the
 * tree to the context's FileName, sending progress at 0, 10, 25 and 90 percent through one shared
 * ProgressEventArgs instance. The other members are per-type helpers that turn domain codes, code
 * parts, transformations, geoid and CsCs models and projections into the generated V15 types.
 * Angles held in radians are written in the unit given by Unit.AngularUnit, and colors are written
 * as ARGB strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using AutoMapper;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using V15 = Alrinor.Sprout.Data.LandXml.HeXml.V15;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Exports the file.
        /// </summary>
        /// <param name="dataContext">The data context.</param>
        protected override void ExportFile(DataContext dataContext)
        {
            // The direct cast throws InvalidCastException for a plain DataContext. The extended
            // type supplies the coordinate system kind, the models and the approximated
            // transformation read below.
            var dc = (DataContextExtended) dataContext;

            // Runs before any mapping, so whatever it adds to the context is already there when
            // the root object is mapped.
            Alrinor.Sprout.Dom.ApplicationServices.DocFileManager.AddProjectFiles(dataContext);

            // Here the options only carry the progress arguments. The same ProgressEventArgs
            // object is changed in place and sent again at each stage.
            XmlWriteOptions writeOptions = XmlWriteOptions.Default;
            writeOptions.ProgressArguments = new ProgressEventArgs(ProgressStatus.Start, "Exporting landXML data", 0.0);
            NotifyProgress(this, writeOptions.ProgressArguments);
            // Status changes to Run after the Start notification has gone out, so the 10, 25 and
            // 90 percent notifications all carry Run.
            writeOptions.ProgressArguments.Status = ProgressStatus.Run;

            V15.HexagonLandXML landXml;
            XmlSerializer serializer;
            landXml = CreateHexagonLandXml(dc);
            writeOptions.ProgressArguments.PercentDone = 10.0;
            NotifyProgress(this, writeOptions.ProgressArguments);

            // Assigned after the root mapping, so it replaces any CoordinateSystem that the root
            // mapping may have set.
            landXml.CoordinateSystem = MapCoordinateSystem(dc);

            // For every other kind, ProjectedTransformation keeps the value MapCoordinateSystem
            // gave it, which is none.
            if (dc.CoordinateSystemKind == CoordinateSystemKind.GridXY ||
                dc.CoordinateSystemKind == CoordinateSystemKind.GridNE)
            {
                // If ApproximatedTransformation is not an ITransformation, the 'as' cast gives
                // null. MapProjectedTransformation then returns an empty element with no
                // Hybrid3DTransformation.
                landXml.CoordinateSystem.ProjectedTransformation = MapProjectedTransformation(dc.ApproximatedTransformation as ITransformation);
            }

            // These three children are mapped from the whole context through the profile. They
            // overwrite what MapCoordinateSystem produced, and GetCoordinateSystem and GetGeoid
            // are not used on this path.
            landXml.CoordinateSystem.CsCsModel = Mapper.Map<V15.HexagonLandXMLCoordinateSystemCsCsModel>(dc);
            landXml.CoordinateSystem.DatumTransformation = Mapper.Map<V15.HexagonLandXMLCoordinateSystemDatumTransformation>(dc);
            landXml.CoordinateSystem.Ellipsoid = Mapper.Map<V15.HexagonLandXMLCoordinateSystemEllipsoid>(dc);

            writeOptions.ProgressArguments.PercentDone = 25.0;
            NotifyProgress(this, writeOptions.ProgressArguments);

            serializer = CreateXmlSerializer(true);

            serializer.UnknownAttribute += OnUnknownAttribute;
            // The stream is disposed when the block exits, even if Serialize throws. In that case
            // the exception leaves the method, and the 90 percent notification is not sent.
            using (var file = new XFileStream(dataContext.FileName))
            {
                serializer.Serialize(file, landXml);
            }

            writeOptions.ProgressArguments.PercentDone = 90.0;
            NotifyProgress(this, writeOptions.ProgressArguments);
        }

        /// <summary>
        /// Returns null when the context has no local CsCs model. Otherwise it maps that model. For
        /// a context that is not a clone, it first writes the model's code table description to the
        /// repository, so calling it has a side effect.
        /// </summary>
        private V15.HexagonLandXMLCoordinateSystemCsCsModel GetCoordinateSystem(DataContextExtended dataContext)
        {
            V15.HexagonLandXMLCoordinateSystemCsCsModel landXmlCsCsModel = null;
            if (null != dataContext.CoordinateSystemsModel.LocalCsCsModel)
            {
                // Clones skip the repository write and are only mapped.
                if (!dataContext.IsClone)
                {
                    ICscsModelHelper cscsModelHelper = new CscsModelHelper();

                    cscsModelHelper.SaveCodeTableDescription(dataContext.RepositoryContext, dataContext.CoordinateSystemsModel.LocalCsCsModel);
                }

                landXmlCsCsModel = Mapper.Map<V15.HexagonLandXMLCoordinateSystemCsCsModel>(dataContext.CoordinateSystemsModel.LocalCsCsModel);
            }

            return landXmlCsCsModel;
        }

        /// <summary>
        /// Returns null when there is no local geoid model. As in GetCoordinateSystem, non-clone
        /// contexts first save the code table description. The file contents are attached only for
        /// user-defined CsCs models.
        /// </summary>
        private V15.HexagonLandXMLCoordinateSystemGeoidModel GetGeoid(DataContextExtended dataContext)
        {
            V15.HexagonLandXMLCoordinateSystemGeoidModel landXmlGeoidModel = null;
            if (null != dataContext.CoordinateSystemsModel.LocalGeoidModel)
            {
                if (!dataContext.IsClone)
                {
                    IGeoidModelHelper geoidModelHelper = new GeoidModelHelper();

                    geoidModelHelper.SaveCodeTableDescription(dataContext.RepositoryContext, dataContext.CoordinateSystemsModel.LocalGeoidModel);
                }

                // Stays null when the geoid model has no FileName. In that case no file reference
                // is attached further down.
                V12.DocFileRef geoidFileName = null;

                if (dataContext.CoordinateSystemsModel.LocalGeoidModel.FileName != null) 
                {
                    // Reads the whole geoid file into memory. The full path comes from
                    // GeoidModelManager, based on the project metadata and the model.
                    var bytes =
                        new TextDataProvider().GetBytes(GeoidModelManager.GetFullGeoidModelFileName(new CatalogOperationUnit(dataContext.ProjectMetadata), dataContext.CoordinateSystemsModel.LocalGeoidModel));
                    
                    // Example: FileName "sub\g.ggf" gives location ".\Root" + separator +
                    // "sub\g.ggf". The name is "g.ggf" followed by 32 hex digits, because the GUID
                    // is appended after the extension and GetFileName then drops the directories.
                    // The name therefore differs on every export.
                    geoidFileName = new V12.DocFileRef
                    {
                        location = ".\\Root" + Path.DirectorySeparatorChar + dataContext.CoordinateSystemsModel.LocalGeoidModel.FileName,
                        name = System.IO.Path.GetFileName(dataContext.CoordinateSystemsModel.LocalGeoidModel.FileName + Guid.NewGuid().ToString("N")),
                        type = "geoid",
                        content = bytes
                    };

                    // The trace call is made only when tracing is on.
                    if (ServiceLocator.Instance.LoggingService.IsTraceEnabled)
                    {
                        ServiceLocator.Instance.LoggingService.TraceLogType("Exporting CsCs Model to LandXML2.1:",
                            geoidFileName.location as string, geoidFileName.name as string);
                    }
                }

                // The model is mapped whether or not a file reference was built.
                landXmlGeoidModel = Mapper.Map<V15.HexagonLandXMLCoordinateSystemGeoidModel>(dataContext.CoordinateSystemsModel.LocalGeoidModel);

                // All three conditions must hold. If the CsCs model is missing or its kind is not
                // UserDefined, DocFileRef is not set, even though the bytes were read.
                if ((geoidFileName != null)
                    && (null != dataContext.CoordinateSystemsModel.LocalCsCsModel)
                    && (CscsModelKind.UserDefined == dataContext.CoordinateSystemsModel.LocalCsCsModel.CscsModelKind))
                {
                    landXmlGeoidModel.DocFileRef = geoidFileName;
                }
            }

            return landXmlGeoidModel;
        }

        /// <summary>
        /// Fills only the name, the code and the projection. ExportFile sets the transformation,
        /// CsCs model, datum and ellipsoid children afterwards.
        /// </summary>
        private V15.HexagonLandXMLCoordinateSystem MapCoordinateSystem(DataContextExtended dataContext)
        {
            var landXmlCoordinateSystem = new V15.HexagonLandXMLCoordinateSystem();
            landXmlCoordinateSystem.name = dataContext.CoordinateSystemName.Name;
            landXmlCoordinateSystem.code = dataContext.CoordinateSystemId;
            landXmlCoordinateSystem.Projection = Mapper.Map<V15.HexagonLandXMLCoordinateSystemProjection>(dataContext);

            return landXmlCoordinateSystem;
        }

        /// <summary>
        /// Tests IOnestep and then ITwostep on their own. If an object implements both, the
        /// two-step result wins because it is assigned last. A null argument, or one that
        /// implements neither, returns an element whose Hybrid3DTransformation is unset.
        /// </summary>
        private LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectedTransformation MapProjectedTransformation(ITransformation transformation)
        {
            var projectedTransformation = new V15.HexagonLandXMLCoordinateSystemProjectedTransformation();

            if (transformation is IOnestep)
            {
                // Both parts are cast explicitly, so a part that is not an ITransformation throws
                // InvalidCastException.
                var hybrid3DTransformation = MapHybrid3DTransformation((ITransformation)((IOnestep)transformation).HeightTransformation, (ITransformation)((IOnestep)transformation).PositionTransformation);
                projectedTransformation.Hybrid3DTransformation = hybrid3DTransformation;
            }

            if (transformation is ITwostep)
            {
                var hybrid3DTransformation = MapHybrid3DTransformation((ITransformation)((ITwostep)transformation).HeightTransformation, (ITransformation)((ITwostep)transformation).PositionTransformation);
                projectedTransformation.Hybrid3DTransformation = hybrid3DTransformation;
            }

            return projectedTransformation;
        }

        /// <summary>
        /// The height transformation becomes the 1D approximation and the position transformation
        /// becomes the 2D Helmert element. Each is converted through the configured AutoMapper
        /// profile.
        /// </summary>
        private V15.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation MapHybrid3DTransformation(ITransformation heightTransformation, ITransformation positionTransformation)
        {
            var hybrid3DTransformation = new LandXml.HeXml.V15.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation();
            hybrid3DTransformation.Approx1DTransformation = Mapper.Map<LandXml.HeXml.V15.Approx1DTransformationType>(heightTransformation);

            hybrid3DTransformation.Helmert2DTransformation = Mapper.Map<LandXml.HeXml.V15.Helmert2DTransformationType>(positionTransformation);
            return hybrid3DTransformation;
        }

        /// <summary>
        /// Copies the code id, group id, line style and color, then converts each code attribute
        /// pair without a culture argument.
        /// </summary>
        internal static V15.HexagonLandXMLParcelAreaCode MapParcelAreaCode(IPersistentCode parcelArea)
        {
            var landXmlParcelAreaCode = new V15.HexagonLandXMLParcelAreaCode();
            landXmlParcelAreaCode.code = parcelArea.CodeId;
            landXmlParcelAreaCode.codeGroup = parcelArea.CodeGroup.CodeGroupId;
            landXmlParcelAreaCode.style = ToLineStyleType(parcelArea.LineStyle.StrokePattern);
            landXmlParcelAreaCode.color = parcelArea.LineStyle.StrokeColor.ToArgbString();
            foreach (var pair in parcelArea.CodeAttributes)
            {
                var attributeType = CodeAttributeMap.ToAttributeType(pair);
                // Builds a new array one element longer for each pair. For example, three pairs
                // produce arrays of length 1, 2 and 3, and the last one is kept. With no pairs,
                // Attribute stays null.
                landXmlParcelAreaCode.Attribute = landXmlParcelAreaCode.Attribute != null ? landXmlParcelAreaCode.Attribute.Concat(new[] { attributeType }).ToArray() : new[] { attributeType };
            }
            return landXmlParcelAreaCode;
        }

        /// <summary>
        /// Turns each code in the given group that has at least one code part into a plan feature.
        /// Each part becomes one feature code. verticalHeight goes to every feature's constructor.
        /// Codes with no parts are skipped, and the result is an array.
        /// </summary>
        internal IEnumerable<LandXml.HeXml.V15.HexagonLandXMLPlanFeatureType> MapCodeTableCodes(DataContextExtended dataContext, string codeGroup, double verticalHeight)
        {
            // string.Equals here is ordinal and case-sensitive. A null codeGroup matches no code
            // and gives an empty result.
            IList<IPersistentCode> groupedCodes = (from c in dataContext.ProjectCodes.GroupedCodes
                                                   where c.CodeGroup.CodeGroupId.Equals(codeGroup)
                                                   select c).ToList<IPersistentCode>();

            V15.HexagonLandXMLPlanFeatureCode[] featureCodes;
            var planFeatures = new List<V15.HexagonLandXMLPlanFeatureType>();
            foreach (IPersistentCode persistentCode in groupedCodes)
            {
                // Created before the part check, so it is thrown away when the code has no parts.
                var planFeatureType = new V15.HexagonLandXMLPlanFeatureType(verticalHeight);
                if (persistentCode.CodeParts.Count > 0)
                {
                    planFeatureType.name = persistentCode.Description;
                    // A new array is made for each code, so features never share a Code array.
                    featureCodes = new V15.HexagonLandXMLPlanFeatureCode[persistentCode.CodeParts.Count];
                    for (int j = 0; j < featureCodes.Length; j++)
                    {
                        CodePart codePart = persistentCode.CodeParts[j];

                        featureCodes[j] = new V15.HexagonLandXMLPlanFeatureCode();
                        featureCodes[j].codeDesc = codePart.Description;
                        featureCodes[j].code = codePart.CodeId;
                        featureCodes[j].style = ToLineStyleType(codePart.LineStyle.StrokePattern);
                        // nameZ holds the owning code's description, not the part's description.
                        featureCodes[j].nameZ = persistentCode.Description;
                        featureCodes[j].color = codePart.LineStyle.StrokeColor.ToArgbString();
                        // The cast throws InvalidCastException if a code part is not a
                        // StringableCode.
                        featureCodes[j].codeLineworkType = ToCodeLineWorkType((StringableCode)codePart);
                        featureCodes[j].leadingZeroes = codePart.IntervalNumberLength;
                        // Blank or whitespace-only prefixes leave startNumber at its default.
                        if (!string.IsNullOrWhiteSpace(codePart.PrefixIncrementString))
                        {
                            featureCodes[j].startNumber = codePart.PrefixIncrementString;
                        }

                        // Each optional point fills a different pair of fields: XY goes to posX
                        // and posY, Nh to posN and posH, El to posE and posL. For example, an Nh
                        // point with X 5 and Y 2 gives posN 5 and posH 2. A missing point leaves
                        // its pair unset.
                        var point = codePart.XY;
                        if (point != null)
                        {
                            featureCodes[j].posX = point.X;
                            featureCodes[j].posY = point.Y;
                        }

                        point = codePart.Nh;
                        if (point != null)
                        {
                            featureCodes[j].posN = point.X;
                            featureCodes[j].posH = point.Y;
                        }

                        point = codePart.El;
                        if (point != null)
                        {
                            featureCodes[j].posE = point.X;
                            featureCodes[j].posL = point.Y;
                        }

                        // Only assignments whose AttributeId matches an attribute defined for the
                        // project are written, using an ordinal, case-sensitive match. Each
                        // becomes one attribute with a single text value made by Value.ToString(),
                        // which throws if Value is null.
                        var attributeTypes = new List<V15.AttributeType>();
                        foreach (CodePartAttributeAssignment codePartAttributeAssignment in codePart.AttributeAssignments)
                        {
                            if (dataContext.ProjectCodes.Attributes.Find(attribute => attribute.AttributeId.Equals(codePartAttributeAssignment.AttributeId)) != null)
                            {
                                attributeTypes.Add(
                                    new V15.AttributeType
                                    {
                                        name = codePartAttributeAssignment.AttributeId,
                                        Text = new[]
                                        {
                                            new V15.AttributeTypeText
                                            {
                                                content = codePartAttributeAssignment.Value.ToString()
                                            }
                                        }
                                    });
                            }
                        }
                        // With no matching assignments, Attribute stays null instead of becoming
                        // an empty array.
                        if (attributeTypes.Count > 0)
                        {
                            featureCodes[j].Attribute = attributeTypes.ToArray();
                        }
                    }

                    planFeatureType.Code = featureCodes;
                    planFeatures.Add(planFeatureType);
                }
            }
            return planFeatures.ToArray();
        }

        /// <summary>
        /// Maps the whole context to the root object. It then sets IntrinsicUnitScale from
        /// LinearUnit.Metre.ToDistanceInUnit for the context's intrinsic unit, overwriting any
        /// value the mapping gave it.
        /// </summary>
        private static V15.HexagonLandXML CreateHexagonLandXml(DataContextExtended dataContext)
        {
            V15.HexagonLandXML hexagonLandXml = Mapper.Map<V15.HexagonLandXML>(dataContext);
            hexagonLandXml.IntrinsicUnitScale = LinearUnit.Metre.ToDistanceInUnit(dataContext.Units.UnitOfMeasurement.IntrinsicUnit);

            return hexagonLandXml;
        }

        /// <summary>
        /// Same as MapParcelAreaCode except for one thing: the culture is passed to each attribute
        /// conversion, so values are formatted with that culture.
        /// </summary>
        internal static V15.CellSurfaceCodeType MapCellSurfaceCode(IPersistentCode cellSurface, CultureInfo cultureInfo)
        {
            var landXmlCellSurfaceCode = new V15.CellSurfaceCodeType();
            landXmlCellSurfaceCode.codeGroup = cellSurface.CodeGroup.CodeGroupId;
            landXmlCellSurfaceCode.code = cellSurface.CodeId;
            landXmlCellSurfaceCode.style = ToLineStyleType(cellSurface.LineStyle.StrokePattern);
            landXmlCellSurfaceCode.color = cellSurface.LineStyle.StrokeColor.ToArgbString();
            foreach (var pair in cellSurface.CodeAttributes)
            {
                var attributeType = CodeAttributeMap.ToAttributeType(pair, cultureInfo);
                landXmlCellSurfaceCode.Attribute = landXmlCellSurfaceCode.Attribute != null ? landXmlCellSurfaceCode.Attribute.Concat(new[] { attributeType }).ToArray() : new[] { attributeType };
            }
            return landXmlCellSurfaceCode;
        }

        /// <summary>
        /// Makes one line-code entry for each code that has at least one code part. The code,
        /// description, style, color and linework type come from the code itself. The parts only
        /// decide whether the code is included. Codes with no parts are dropped.
        /// </summary>
        internal static IEnumerable<V15.HexagonLandXMLPlanFeatureLineCode> MapLineCodeTableCodes(IList<IPersistentCode> surfaceLines)
        {
            var planFeatureLine = new List<V15.HexagonLandXMLPlanFeatureLineCode>();
            foreach (IPersistentCode persistentCode in surfaceLines)
            {
                var hexagonLandXmlPlanFeatureLineType = new V15.HexagonLandXMLPlanFeatureLineCode();
                if (persistentCode.CodeParts.Count > 0)
                {
                    hexagonLandXmlPlanFeatureLineType.code = persistentCode.CodeId;
                    hexagonLandXmlPlanFeatureLineType.codeDesc = persistentCode.Description;
                    hexagonLandXmlPlanFeatureLineType.style = ToLineStyleType(persistentCode.LineStyle.StrokePattern);
                    hexagonLandXmlPlanFeatureLineType.nameZ = persistentCode.Description;
                    hexagonLandXmlPlanFeatureLineType.codeLineworkType = ToCodeLineWorkType((StringableCode)persistentCode);
                    hexagonLandXmlPlanFeatureLineType.color = persistentCode.LineStyle.StrokeColor.ToArgbString();

                    var attributeTypes = new List<V15.AttributeType>();
                    // Each code attribute is rebuilt as a KeyValuePair<string, object> and
                    // converted without a culture argument.
                    foreach (var codeAttribute in persistentCode.CodeAttributes)
                    {
                        attributeTypes.Add(CodeAttributeMap.ToAttributeType(new KeyValuePair<string, object>(codeAttribute.Key, codeAttribute.Value)));
                    }

                    // With no code attributes, Attribute stays null.
                    if (attributeTypes.Count > 0)
                    {
                        hexagonLandXmlPlanFeatureLineType.Attribute = attributeTypes.ToArray();
                    }

                    planFeatureLine.Add(hexagonLandXmlPlanFeatureLineType);
                }
            }
            return planFeatureLine;
        }

        /// <summary>
        /// The type tests run in a fixed order: TmProjection, IUtm, IMercator, IGaussKruger. The
        /// first match fills its own child, so an object matching more than one test gets only the
        /// first. Any other projection, or null, returns null.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjection MapProjection(IProjection projection)
        {
            var projectionTmProjection = projection as TmProjection;

            if (projectionTmProjection != null)
            {
                return new V15.HexagonLandXMLCoordinateSystemProjection
                {
                    TransverseMercatorProjection = Mapper.Map<V15.HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection>(projectionTmProjection)
                };
            }

            var projectionUtmProjection = projection as IUtm;

            if (projectionUtmProjection != null)
            {
                return new V15.HexagonLandXMLCoordinateSystemProjection
                {
                    UTMProjection = Mapper.Map<V15.HexagonLandXMLCoordinateSystemProjectionUTMProjection>(projectionUtmProjection)
                };
            }

            var projectionMercator = projection as IMercator;
            if (projectionMercator != null)
            {
                return new V15.HexagonLandXMLCoordinateSystemProjection
                {
                    MercatorProjection = Mapper.Map<V15.HexagonLandXMLCoordinateSystemProjectionMercatorProjection>(projectionMercator)
                };
            }

            var projectionGaussKruger = projection as IGaussKruger;
            if (projectionGaussKruger != null)
            {
                return new V15.HexagonLandXMLCoordinateSystemProjection
                {
                    GaussKrugerProjection = Mapper.Map<V15.HexagonLandXMLCoordinateSystemProjectionGaussKrugerProjection>(projectionGaussKruger)
                };
            }

            return null;
        }

        /// <summary>
        /// Builds the element straight from the interface. Lambda0 is converted as a longitude and
        /// Phi0 as a latitude, from radians into Unit.AngularUnit. No scale is written.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection MapCassiniSoldnerProjection(ICassiniSoldner cassiniSoldner)
        {
            return new V15.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection
            {
                falseE = cassiniSoldner.FalseE,
                falseN = cassiniSoldner.FalseN,
                lambda0 = Angle.FromRadians(cassiniSoldner.Lambda0).ToLongitudeInUnit(Unit.AngularUnit),
                phi0 = Angle.FromRadians(cassiniSoldner.Phi0).ToLatitudeInUnit(Unit.AngularUnit)
            };
        }

        /// <summary>
        /// Wraps the element that the given mapper produces in a projection object, leaving every
        /// other projection child unset.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjection MapCassiniSoldnerProjection(ICassiniSoldner cassiniSoldner, IMapper mapper)
        {
            return new V15.HexagonLandXMLCoordinateSystemProjection
            {
                CassiniSoldnerProjection = mapper.Map<V15.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection>(cassiniSoldner)
            };
        }

        /// <summary>
        /// Writes false easting and northing, the longitude Lambda0 and the scale. No latitude of
        /// origin is set.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection MapDoubleStereographicProjection(IDoubleStereographic doubleStereographic)
        {
            return new V15.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection
            {
                falseE = doubleStereographic.FalseE,
                falseN = doubleStereographic.FalseN,
                lambda0 = Angle.FromRadians(doubleStereographic.Lambda0).ToLongitudeInUnit(Unit.AngularUnit),
                scale0 = doubleStereographic.Scale
            };
        }

        /// <summary>
        /// Wraps the mapper's result in a new projection object, as the Cassini-Soldner overload
        /// does.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjection MapDoubleStereographicProjection(IDoubleStereographic doubleStereographic, IMapper mapper)
        {
            return new V15.HexagonLandXMLCoordinateSystemProjection
            {
                DoubleStereographicProjection = mapper.Map<V15.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection>(doubleStereographic)
            };
        }

        /// <summary>
        /// Writes the origin longitude and three latitudes, Phi0, Phi1 and Phi2, each converted
        /// from radians. No scale is written.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale MapLambertProjectionWithoutScale(ILambert2 lambert2)
        {
            return new V15.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale
            {
                falseE = lambert2.FalseE,
                falseN = lambert2.FalseN,
                lambda0 = Angle.FromRadians(lambert2.Lambda0).ToLongitudeInUnit(Unit.AngularUnit),
                phi0 = Angle.FromRadians(lambert2.Phi0).ToLatitudeInUnit(Unit.AngularUnit),
                phi1 = Angle.FromRadians(lambert2.Phi1).ToLatitudeInUnit(Unit.AngularUnit),
                phi2 = Angle.FromRadians(lambert2.Phi2).ToLatitudeInUnit(Unit.AngularUnit)
            };
        }

        /// <summary>
        /// Gives the same field values as the one-argument overload, read directly from lambert2.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale MapLambertProjectionWithoutScale(ILambert2 lambert2, IMapper mapper)
        {
            return new V15.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale
            {
                falseE = lambert2.FalseE,
                falseN = lambert2.FalseN,
                lambda0 = Angle.FromRadians(lambert2.Lambda0).ToLongitudeInUnit(Unit.AngularUnit),
                phi0 = Angle.FromRadians(lambert2.Phi0).ToLatitudeInUnit(Unit.AngularUnit),
                phi1 = Angle.FromRadians(lambert2.Phi1).ToLatitudeInUnit(Unit.AngularUnit),
                phi2 = Angle.FromRadians(lambert2.Phi2).ToLatitudeInUnit(Unit.AngularUnit)
            };
        }

        /// <summary>
        /// Sets LambertProjectionWithoutScale on the passed projection, replacing any value it had,
        /// and returns that same instance. A null projection throws NullReferenceException.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjection MapLambertProjectionWithoutScale(ILambert2 lambert2, V15.HexagonLandXMLCoordinateSystemProjection projection)
        {
            projection.LambertProjectionWithoutScale = new V15.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale
            {
                falseE = lambert2.FalseE,
                falseN = lambert2.FalseN,
                lambda0 = Angle.FromRadians(lambert2.Lambda0).ToLongitudeInUnit(Unit.AngularUnit),
                phi0 = Angle.FromRadians(lambert2.Phi0).ToLatitudeInUnit(Unit.AngularUnit),
                phi1 = Angle.FromRadians(lambert2.Phi1).ToLatitudeInUnit(Unit.AngularUnit),
                phi2 = Angle.FromRadians(lambert2.Phi2).ToLatitudeInUnit(Unit.AngularUnit)
            };
            return projection;
        }

        /// <summary>
        /// Writes one latitude, Phi, along with Phi0 and the scale. This is the difference from the
        /// two-latitude variant without scale.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection MapLambertConformalConicProjection(ILambert lambert)
        {
            return new V15.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
            {
                falseE = lambert.FalseE,
                falseN = lambert.FalseN,
                lambda0 = Angle.FromRadians(lambert.Lambda0).ToLongitudeInUnit(Unit.AngularUnit),
                phi0 = Angle.FromRadians(lambert.Phi0).ToLatitudeInUnit(Unit.AngularUnit),
                phi = Angle.FromRadians(lambert.Phi).ToLatitudeInUnit(Unit.AngularUnit),
                scale0 = lambert.Scale
            };
        }

        /// <summary>
        /// Fills the same fields as the one-argument overload, directly from lambert.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection MapLambertConformalConicProjection(ILambert lambert, IMapper mapper)
        {
            return new V15.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
            {
                falseE = lambert.FalseE,
                falseN = lambert.FalseN,
                lambda0 = Angle.FromRadians(lambert.Lambda0).ToLongitudeInUnit(Unit.AngularUnit),
                phi0 = Angle.FromRadians(lambert.Phi0).ToLatitudeInUnit(Unit.AngularUnit),
                phi = Angle.FromRadians(lambert.Phi).ToLatitudeInUnit(Unit.AngularUnit),
                scale0 = lambert.Scale
            };
        }

        /// <summary>
        /// Changes the passed projection in place and returns it. Any earlier
        /// LambertConformalConicProjection is replaced.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjection MapLambertConformalConicProjection(ILambert lambert, V15.HexagonLandXMLCoordinateSystemProjection projection)
        {
            projection.LambertConformalConicProjection = new V15.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection
            {
                falseE = lambert.FalseE,
                falseN = lambert.FalseN,
                lambda0 = Angle.FromRadians(lambert.Lambda0).ToLongitudeInUnit(Unit.AngularUnit),
                phi0 = Angle.FromRadians(lambert.Phi0).ToLatitudeInUnit(Unit.AngularUnit),
                phi = Angle.FromRadians(lambert.Phi).ToLatitudeInUnit(Unit.AngularUnit),
                scale0 = lambert.Scale
            };
            return projection;
        }

        /// <summary>
        /// Builds the Mercator element from false easting and northing, Lambda0, Phi0 and the
        /// scale. The angles are converted from radians into Unit.AngularUnit.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjectionMercatorProjection MapMercatorProjection(IMercator mercator)
        {
            return new V15.HexagonLandXMLCoordinateSystemProjectionMercatorProjection
            {
                falseE = mercator.FalseE,
                falseN = mercator.FalseN,
                lambda0 = Angle.FromRadians(mercator.Lambda0).ToLongitudeInUnit(Unit.AngularUnit),
                phi0 = Angle.FromRadians(mercator.Phi0).ToLongitudeInUnit(Unit.AngularUnit),
                scale0 = mercator.Scale
            };
        }

        /// <summary>
        /// Wraps the mapper's Mercator element in a new projection object. This is the same child
        /// that MapProjection fills for IMercator inputs.
        /// </summary>
        internal static V15.HexagonLandXMLCoordinateSystemProjection MapMercatorProjection(IMercator mercator, IMapper mapper)
        {
            return new V15.HexagonLandXMLCoordinateSystemProjection
            {
                MercatorProjection = mapper.Map<V15.HexagonLandXMLCoordinateSystemProjectionMercatorProjection>(mercator)
            };
        }
    }
}
