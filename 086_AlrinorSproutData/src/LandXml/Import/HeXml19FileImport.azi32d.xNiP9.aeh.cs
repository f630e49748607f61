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
                style.Value.Weight = hexagonLineCode.OIMPointOfCurve_Weight.AsDouble();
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

            var attributes = hexagonLineCode.attribute;
            if (attributes is not null)
            {
                // Attributes force a CodeInstance and Code even without a code text; such an
                // instance has no CodeId and is therefore not assigned to the line below.
                codeInstance ??= new CodeInstance { DataSource = DataSource };
                codeInstance.Attributes ??= new Dictionary<string, object>();
                code ??= new Code { Kind = CodeKind.Line };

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
                line.Code = codeInstance;
            }

            // The group goes into the code table only when both it and its code pass validation;
            // an invalid pair is dropped silently.
            if (codeGroup is not null && codeGroup.IsValid() && code is not null && code.IsValid())
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }

            if (style.IsValueCreated && style.Value.IsValid() && code is not null)
            {
                // An existing style on the line is never overwritten, but the code always takes
                // the imported style.
                if (line.StyleProperties is null)
                {
                    line.StyleProperties = style.Value;
                }

                code.StyleProperties = style.Value;
            }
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

            var attributes = hexagonPointCode.attribute;
            if (attributes is not null)
            {
                // Same rule as for lines: attributes create an instance without a CodeId, which is
                // then not assigned to the point.
                codeInstance ??= new CodeInstance { DataSource = DataSource };
                codeInstance.Attributes ??= new Dictionary<string, object>();
                code ??= new Code { Kind = CodeKind.Point };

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
                code ??= new Code { Kind = CodeKind.Point };
                code.Linework = Conversion.ConvertLinework(hexagonPointCode.codeLinework);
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
                abstractPoint.Code = codeInstance;
                // Points that were already stored are collected so that the changed code is saved
                // for them as well; new points are saved anyway.
                if (!abstractPoint.IsNew)
                {
                    ModifiedExistingEntities.Add(abstractPoint);
                }
            }

            if (codeGroup is not null && codeGroup.IsValid() && code is not null && code.IsValid())
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }

            // Information
            if (!string.IsNullOrEmpty(hexagonPointCode.codeInformation))
            {
                // PointInfo is created only when information text is present, and an existing one
                // is reused so its other fields stay.
                technicalPoint.PointInfo ??= new PointInfo();
                technicalPoint.PointInfo.Information = hexagonPointCode.codeInformation;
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

            var file = ((HexagonLandXMLCoordinateSystemCsmodel)hexagonCscsModel).File;
            var filename = file is null ? null : file.name;

            CscsModel cscsModel = new CscsModel()
            {
                CSName = ((HexagonLandXMLCoordinateSystemCsmodel)hexagonCscsModel).name,
                Authority = ((HexagonLandXMLCoordinateSystemCsmodel)hexagonCscsModel).authority.ToString(),
                FileName = string.IsNullOrEmpty(filename) ? null : filename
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
                    ProjectionKind = Conversion.ConvertCustomizedProjection(((HexagonLandXMLCoordinateSystemCustomizedProjection)hexagonCustomizedProjection).name)
                };
        }
        private static GeoidModel CreateGeoidModel(object hexagonGeoidModel)
        {
            if (hexagonGeoidModel is null)
            {
                throw new ArgumentNullException("hexagonGeoidModel");
            }

            var file = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).File;
            var filename = file is null ? null : file.name;

            GeoidModel geoidModel = new GeoidModel()
            {
                GeoidModelName = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).name,
                EpochYear = (int)((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).epoch,
                GeodeticDatum = ((HexagonLandXMLCoordinateSystemGeoidModel)hexagonGeoidModel).geodeticDatumKind.ConvertGeodeticDatumKind(),
                FileName = string.IsNullOrEmpty(filename) ? null : filename
            };

            return geoidModel;
        }
    }
}
