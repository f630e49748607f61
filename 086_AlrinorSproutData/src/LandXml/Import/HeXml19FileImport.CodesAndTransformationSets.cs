using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Workspace;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport
    {
        private void ProcessLineCodes(IFeature line, HexagonLandXMLPlanFeatureLineCode hexagonLineCode)
        {
            // Line styling.
            var style = new Lazy<FeatureStyle>(() => new FeatureStyle());

            // Feature code
            var codeInstance = default(CodeInstance);

            var codeGroup = default(CodeGroup);

            var code = default(Code);

            // Line color
            if (!string.IsNullOrEmpty(hexagonLineCode.OIMPointOfCurve_Color)
                && Conversion.TryParseColor(hexagonLineCode.OIMPointOfCurve_Color, out Color lineColor))
            {
                style.Value.StrokeColor = lineColor;
            }

            // line Thickness
            if (hexagonLineCode.OIMPointOfCurve_Weight != 0)
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.Weight
                style.Value.Weight = hexagonLineCode.OIMPointOfCurve_Weight.AsDouble();
#endif
            }

            // Line Type
            if (!string.IsNullOrEmpty(hexagonLineCode.code))
            {
                codeInstance = new CodeInstance(hexagonLineCode.code, DataSource);
                code = new Code(hexagonLineCode.code, CodeKind.Line);
            }

            // Description
            if (!string.IsNullOrEmpty(hexagonLineCode.TubeDescriptionDescriptionKey))
            {
                // A description alone still yields a Code, even when the code text is empty, so
                // that the description can travel with its group.
                code ??= new Code(hexagonLineCode.code, CodeKind.Line);
                code.Description = hexagonLineCode.TubeDescriptionDescriptionKey;
            }

            // Code Group
            if (!string.IsNullOrEmpty(hexagonLineCode.codeGroup))
            {
                codeGroup = new CodeGroup(hexagonLineCode.codeGroup);
            }

            var attributes = hexagonLineCode.Attribute;
            if (attributes is not null)
            {
                // Attributes force a CodeInstance and Code even without a code text; such an
                // instance has no CodeId and is therefore not assigned to the line below.
                codeInstance ??= new CodeInstance { DataSource = DataSource };
                codeInstance.Attributes ??= new Dictionary<string, object>();
#if OTHER_DOMAIN_VERSION // Code.Kind
                code ??= new Code { Kind = CodeKind.Line };
#endif

                foreach (var attribute in attributes)
                {
                    // TryAdd keeps the first value when a name repeats, while the Code gets one
                    // CodeAttribute per entry, so it can hold duplicate names.
                    codeInstance.Attributes.TryAdd(attribute.name, attribute.value);
                    code.Attributes.Add(new CodeAttribute(attribute.name));
                }
            }

            if (code is not null && codeGroup is not null)
            {
                codeGroup.Codes.Add(code);
            }

            if (!string.IsNullOrEmpty(codeInstance?.CodeId))
            {
#if OTHER_DOMAIN_VERSION // IFeature.Code
                line.Code = codeInstance;
#endif
            }

            // The group goes into the code table only when both it and its code pass validation;
            // an invalid pair is dropped silently.
#if OTHER_DOMAIN_VERSION // Code.IsValid, CodeGroup.IsValid
            if (codeGroup is not null && codeGroup.IsValid() && code is not null && code.IsValid())
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }
#endif

#if OTHER_DOMAIN_VERSION // FeatureStyle.IsValid
            if (style.IsValueCreated && style.Value.IsValid() && code is not null)
            {
                // An existing style on the line is never overwritten, but the code always takes
                // the imported style.
#if OTHER_DOMAIN_VERSION // IFeature.StyleProperties
                if (line.StyleProperties is null)
                {
                    line.StyleProperties = style.Value;
                }
#endif

#if OTHER_DOMAIN_VERSION // Code.StyleProperties
                code.StyleProperties = style.Value;
#endif
            }
#endif
        }

        private void ProcessPointCodes(ITechnicalPoint technicalPoint, HexagonLandXMLPointPointCode hexagonPointCode)
        {
            // Feature Code
            var codeInstance = default(CodeInstance);

            // Feature Group
            var codeGroup = default(CodeGroup);

            var code = default(Code);

            if (!string.IsNullOrEmpty(hexagonPointCode.code))
            {
                codeInstance = new CodeInstance(hexagonPointCode.code, DataSource);
                code = new Code(hexagonPointCode.code, CodeKind.Point);
            }

            // Description
            if (!string.IsNullOrEmpty(hexagonPointCode.codeDesc))
            {
                code ??= new Code(hexagonPointCode.code, CodeKind.Point);
                code.Description = hexagonPointCode.codeDesc;
            }

            // Group Name
            if (!string.IsNullOrEmpty(hexagonPointCode.codeGroup))
            {
                codeGroup = new CodeGroup(hexagonPointCode.codeGroup);
            }

            var attributes = hexagonPointCode.Attribute;
            if (attributes is not null)
            {
                // Same rule as for lines: attributes create an instance without a CodeId, which is
                // then not assigned to the point.
                codeInstance ??= new CodeInstance { DataSource = DataSource };
                codeInstance.Attributes ??= new Dictionary<string, object>();
#if OTHER_DOMAIN_VERSION // Code.Kind
                code ??= new Code { Kind = CodeKind.Point };
#endif

                foreach (var attribute in attributes)
                {
                    codeInstance.Attributes.TryAdd(attribute.name, attribute.value);
                    code.Attributes.Add(new CodeAttribute(attribute.name));
                }
            }

            // Linework
            if (hexagonPointCode.codeLineworkSpecified)
            {
                // Linework is recorded on the code even when no code text or description was
                // given.
#if OTHER_DOMAIN_VERSION // Code.Kind
                code ??= new Code { Kind = CodeKind.Point };
#endif
#if OTHER_DOMAIN_VERSION // Code.Linework
                code.Linework = Conversion.ConvertLinework(hexagonPointCode.codeLinework);
#endif
            }

            if (code is not null && codeGroup is not null)
            {
                codeGroup.Codes.Add(code);
            }

            if (!string.IsNullOrEmpty(codeInstance?.CodeId))
            {
                // The cast assumes the point's AbstractPoint is an AbstractPoint; any other
                // implementation throws InvalidCastException.
                var abstractPoint = (AbstractPoint)technicalPoint.AbstractPoint;
#if OTHER_DOMAIN_VERSION // AbstractPoint.Code
                abstractPoint.Code = codeInstance;
#endif
                // Points that were already stored are collected so that the changed code is saved
                // for them as well; new points are saved anyway.
#if OTHER_DOMAIN_VERSION // AbstractPoint.IsNew
                if (!abstractPoint.IsNew)
                {
                    ModifiedExistingEntities.Add(abstractPoint);
                }
#endif
            }

#if OTHER_DOMAIN_VERSION // Code.IsValid, CodeGroup.IsValid
            if (codeGroup is not null && codeGroup.IsValid() && code is not null && code.IsValid())
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }
#endif

            // Information
            if (!string.IsNullOrEmpty(hexagonPointCode.codeInformation))
            {
                // PointInfo is created only when information text is present, and an existing one
                // is reused so its other fields stay.
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.PointInfo
                technicalPoint.PointInfo ??= new PointInfo();
#endif
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.PointInfo
                technicalPoint.PointInfo.Information = hexagonPointCode.codeInformation;
#endif
            }
        }
        public void ImportTransformationSet(IList<ITransformationSet> transfSets, IPersistenceCatalog catalog)
        {
            // Units, CRS and the coordinate system are read first because the validity and
            // duplicate checks below work on the TransformationSet these steps build.
            DetermineUnits();
            DetermineCRS();
            ProcessCoordinateSystem();
            // The set is added only if none of its target positions matches a target position of a
            // set already in the list; one shared target point is enough to treat it as a
            // duplicate and skip it.
#if OTHER_DOMAIN_VERSION // ITransformationSet.Coordinates, TransformationSet.Coordinates
            if (TransformationSet is not null
                && Conversion.IsValidTransformationSet(TransformationSet)
                && !transfSets.Any(t => t.Coordinates.GetPositions(PositionKind.Target)
                                        .Intersect(TransformationSet.Coordinates.GetPositions(PositionKind.Target)).Any()))
            {
                // if the imported transformation set is a duplicate, skip it.
                using (var ouw = catalog.BeginReadWrite())
                {
                    // Components are written inside one read-write unit of work, and only for a
                    // set that passed the checks, so skipped duplicates leave the catalog
                    // untouched.
                    ProcessCoordinateSystemComponents(ouw);
                }

                // A DataSource already set on the imported set is kept; the importer's own source
                // fills it only when it is missing.
                if (TransformationSet.DataSource is null)
                {
                    TransformationSet.DataSource = this.DataSource;
                }

                transfSets.Add(TransformationSet);
            }
#endif
        }
        /// <summary>
        /// Takes object so callers can pass the parsed element directly; anything other than a
        /// Csmodel throws InvalidCastException.
        /// </summary>
        private static CscsModel CreateCscsModel(object hexagonCscsModel)
        {
            if (hexagonCscsModel is null)
            {
                throw new ArgumentNullException("hexagonCscsModel");
            }

#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystemCsmodel missing
            var file = ((HexagonLandXMLCoordinateSystemCsmodel)hexagonCscsModel).File;
#endif
#if OTHER_DOMAIN_VERSION // file guarded above
            var filename = file is null ? null : file.name;
#endif

            CscsModel cscsModel = new CscsModel()
            {
#if OTHER_DOMAIN_VERSION // CscsModel.CSName
                CSName = ((HexagonLandXMLCoordinateSystemCsmodel)hexagonCscsModel).name,
#endif
#if OTHER_DOMAIN_VERSION // CscsModel.Authority
                Authority = ((HexagonLandXMLCoordinateSystemCsmodel)hexagonCscsModel).authority.ToString(),
#endif
#if OTHER_DOMAIN_VERSION // filename guarded above
                FileName = string.IsNullOrEmpty(filename) ? null : filename
#endif
            };

            return cscsModel;
        }
        /// <summary>
        /// Unlike the other factories, null input yields null instead of an exception.
        /// </summary>
        private static IProjectionParam CreateCustomizedProjectionParameters(object hexagonCustomizedProjection)
        {
            return hexagonCustomizedProjection is null ? null :
                new Customized()
                {
#if OTHER_DOMAIN_VERSION // Conversion.ConvertCustomizedProjection, HexagonLandXMLCoordinateSystemCustomizedProjection missing
                    ProjectionKind = Conversion.ConvertCustomizedProjection(((HexagonLandXMLCoordinateSystemCustomizedProjection)hexagonCustomizedProjection).name)
#endif
                };
        }
        private static GeoidModel CreateGeoidModel(object hexagonGeoidModel)
        {
            if (hexagonGeoidModel is null)
            {
                throw new ArgumentNullException("hexagonGeoidModel");
            }

            var file = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).File;
#if OTHER_DOMAIN_VERSION // string.name
            var filename = file is null ? null : file.name;
#endif

            GeoidModel geoidModel = new GeoidModel()
            {
#if OTHER_DOMAIN_VERSION // GeoidModel.GeoidModelName
                GeoidModelName = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).name,
#endif
#if OTHER_DOMAIN_VERSION // GeoidModel.EpochYear
                EpochYear = (int)((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).epoch,
#endif
#if OTHER_DOMAIN_VERSION // GeodeticDatumKindType.ConvertGeodeticDatumKind
                GeodeticDatum = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).geodeticDatumKind.ConvertGeodeticDatumKind(),
#endif
#if OTHER_DOMAIN_VERSION // filename guarded above
                FileName = string.IsNullOrEmpty(filename) ? null : filename
#endif
            };

            return geoidModel;
        }
    }
}
