using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Processes the Non-Geomatic Codes for Line
        /// </summary>
        /// <param name="line"></param>
        /// <param name="hexagonLineCode"></param>
        private void ProcessLineCodes(IFeature line, HexagonLandXMLPlanFeatureLineCode hexagonLineCode)
        {
            // The style is created lazily, so IsValueCreated stays false unless the file supplies
            // a usable color or a non-default style. In that case the line keeps its current
            // style.
            Lazy<FeatureStyle> defStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            if (!hexagonLineCode.color.IsEmptyOrNull())
            {
                // A color string that fails to parse is ignored rather than reported.
                if (Conversion.TryParseColor(hexagonLineCode.color, out Color c))
                {
                    defStyle.Value.ShadingColor = c;
                }
            }

            if (hexagonLineCode.style != default)
            {
                defStyle.Value.StrokePattern = ToStrokePattern(hexagonLineCode.style);
            }

            if (!string.IsNullOrEmpty(hexagonLineCode.code))
            {
                codeInstance = new CodeInstance(hexagonLineCode.code, DataSource);
                code = new Code(hexagonLineCode.code, CodeKind.Line);
            }

            // A description without a code still creates a Code, but its id is empty. Such a code
            // can reach the code table only if its IsValid allows an empty id.
            if (!hexagonLineCode.codeDesc.IsEmptyOrNull())
            {
                if (code == null)
                {
                    code = new Code(hexagonLineCode.code, CodeKind.Line);
                }
#if OTHER_DOMAIN_VERSION // Code.Value
                code.Value = hexagonLineCode.codeDesc;
#endif
            }

            if (!hexagonLineCode.codeGroup.IsEmptyOrNull())
            {
                codeGroup = new CodeGroup(hexagonLineCode.codeGroup);
            }

            // Any attributes element, even an empty array, forces a code instance and a code to
            // exist. An instance created here has no CodeId, so it is never attached to the line.
            if (hexagonLineCode.attributes != null)
            {
                if (codeInstance == null)
                {
                    codeInstance = new CodeInstance { DataSource = DataSource };
                }

                if (codeInstance.Attributes == null)
                {
                    codeInstance.Attributes = new Dictionary<string, object>();
                }

                if (code == null)
                {
                    code = new Code { CodeKind = CodeKind.Line };
                }

                var attributes = hexagonLineCode.attributes;

                for (int j = 0; j < attributes.Length; j++)
                {
                    var attribute = attributes[j];
                    if (attribute.name == null)
                        continue;

                    // TryAdd keeps the first value of a repeated attribute name, while the code
                    // definition below still gets one CodeAttribute per occurrence, duplicates
                    // included.
                    codeInstance.Attributes.TryAdd(attribute.name, attribute.value);
                    code.Attributes.Add(new CodeAttribute(attribute.name));
                }
            }

            // The code joins the group before the validity checks, so an invalid code stays inside
            // a group object that is then dropped.
            if (code != null && codeGroup != null)
            {
                codeGroup.Codes.Add(code);
            }

            // Only an instance carrying a code id is attached to the line. Attribute-only
            // instances are discarded.
            if (codeInstance != null && !codeInstance.CodeId.IsEmptyOrNull())
            {
#if OTHER_DOMAIN_VERSION // IFeature.AddCodeInstance
                line.AddCodeInstance(codeInstance);
#endif
            }

            // Groups are registered only when both the group and its code are valid. A code
            // without a group never reaches the code table.
            if (codeGroup != null && codeGroup.IsValid)
            {
                if (code != null && code.IsValid)
                {
                    CodeTableBuilder.AddCodeGroup(codeGroup);
                }
            }

            if (defStyle.IsValueCreated && defStyle.Value.IsValid)
            {
                line.Style = defStyle.Value;

                // The code takes the same style object as the line, not a copy.
                if (code != null)
                {
#if OTHER_DOMAIN_VERSION // Code.Data
                    code.Data = defStyle.Value;
#endif
                }
            }
        }

        /// <summary>
        /// Processes the LandXML 1.5 TpsPoint Non-Geomatic codes.
        /// </summary>
        /// <param name="technicalPoint">Point to add the NonGeomatic codes to.</param>
        /// <param name="hexagonPointCode">Hexagon LandXML 1.5 point code element, see also <see cref="HexagonLandXMLTpsPointsTpsPointPointCode"/>.</param>
        private void ProcessPointCodes(ITechnicalPoint technicalPoint, HexagonLandXMLPointPointCode hexagonPointCode)
        {
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            if (!string.IsNullOrEmpty(hexagonPointCode.code))
            {
                codeInstance = new CodeInstance(hexagonPointCode.code, DataSource);
                code = new Code(hexagonPointCode.code, CodeKind.Point);
            }

            if (!hexagonPointCode.codeDesc.IsEmptyOrNull())
            {
                if (code == null)
                {
                    code = new Code(hexagonPointCode.code, CodeKind.Point);
                }
#if OTHER_DOMAIN_VERSION // Code.Value
                code.Value = hexagonPointCode.codeDesc;
#endif
            }

            if (!hexagonPointCode.codeGroup.IsEmptyOrNull())
            {
                codeGroup = new CodeGroup(hexagonPointCode.codeGroup);
            }

            // Add attributes to code instance
            if (hexagonPointCode.attributes != null)
            {
                if (codeInstance == null)
                {
                    codeInstance = new CodeInstance { DataSource = DataSource };
                }

                if (codeInstance.Attributes == null)
                {
                    codeInstance.Attributes = new Dictionary<string, object>();
                }

                if (code == null)
                {
                    code = new Code { CodeKind = CodeKind.Point };
                }

                var attributes = hexagonPointCode.attributes;

                for (int j = 0; j < attributes.Length; j++)
                {
                    var attribute = attributes[j];
                    if (attribute.name == null)
                        continue;

                    codeInstance.Attributes.TryAdd(attribute.name, attribute.value);
                    code.Attributes.Add(new CodeAttribute(attribute.name));
                }
            }

            // A symbol alone is enough to create an unnamed point code.
#if OTHER_DOMAIN_VERSION // Code.Kind, Code.Symbol, HexagonLandXMLPointPointCode.HasSymbol, HexagonLandXMLPointPointCode.symbol, LandXmlEnumConverter (guarded above)
            if (hexagonPointCode.HasSymbol())
            {
                if (code == null)
                {
                    code = new Code { Kind = CodeKind.Point };
                }
                code.Symbol = LandXmlEnumConverter.ToPointSymbol(hexagonPointCode.symbol);
            }
#endif

            if (code != null && codeGroup != null)
            {
                codeGroup.Codes.Add(code);
            }

            if (codeInstance != null && !codeInstance.CodeId.IsEmptyOrNull())
            {
                // The cast assumes every technical point wraps an AbstractPoint. Any other point
                // type throws InvalidCastException here.
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Point
                var point = (AbstractPoint)technicalPoint.Point;
#endif
#if OTHER_DOMAIN_VERSION // point (guarded above)
                point.GetOrAddCodeInstance(codeInstance);
#endif
                /* Existing entities need to be stored in the ModifiedExistingEntities hashset. */
#if OTHER_DOMAIN_VERSION // AbstractPoint.IsNew
                if (!point.IsNew)
                {
                    ModifiedExistingEntities.Add(point);
                }
#endif
            }

            if (codeGroup != null && codeGroup.IsValid)
            {
                if (code != null)
                {
                    if (code.IsValid)
                    {
                        CodeTableBuilder.AddCodeGroup(codeGroup);
                    }
                }
            }

            // The group name becomes the point's PointCode even when the group itself was rejected
            // as invalid above.
            if (!hexagonPointCode.codeGroup.IsEmptyOrNull())
            {
                if (technicalPoint.Info == null)
                {
                    technicalPoint.Info = new PointInfo();
                }

#if OTHER_DOMAIN_VERSION // IPointInfo.PointCode
                technicalPoint.Info.PointCode = hexagonPointCode.codeGroup;
#endif
            }
        }

        /// <summary>
        /// Imports the file's transformation set into transfSets, but only when it is valid and no
        /// existing set has the same string form, compared ordinally and ignoring case. The units,
        /// CRS and coordinate system steps must run first because they build TransformationSet.
        /// </summary>
        public void ImportTransformationSet(IList<ITransformationSet> transfSets, IPersistenceCatalog catalog)
        {
            DetermineUnits();
            DetermineCRS();
            ProcessCoordinateSystem();
            if (TransformationSet != null && Conversion.IsValidTransformationSet(TransformationSet))
            {
                // Check that transformation set does not yet exist in existing transformation sets
                var transfSet = transfSets.Any(t => t.ToString().EqualsOrdinalIgnoreCase(TransformationSet.ToString()));
                if (!transfSet)
                {
                    // The read-write unit covers only the component writes. The in-memory list is
                    // updated after the unit is disposed.
                    using (var unit = catalog.BeginReadWrite())
                    {
                        ProcessCoordinateSystemComponents(unit);
                    }

                    // A data source already set on the set is kept. Only a missing one is filled
                    // with this import's source.
                    if (TransformationSet.DataSource == null)
                    {
                        TransformationSet.DataSource = DataSource;
                    }

                    transfSets.Add(TransformationSet);
                }
            }
        }

        /// <summary>
        /// Takes an object but always casts it to HexagonLandXMLCoordinateSystemCsCsModel. Any
        /// other type throws InvalidCastException, and null throws ArgumentNullException.
        /// </summary>
        private static CscsModel CreateCscsModel(object hexagonCscsModel)
        {
            if (hexagonCscsModel == null)
                throw new ArgumentNullException(nameof(hexagonCscsModel));

            string fileName;
            var csCsFile = ((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).fileRef;
            // A missing file reference or a blank name leaves FileName null instead of empty.
#if OTHER_DOMAIN_VERSION // string.name
            if (csCsFile != null && !csCsFile.name.IsEmptyOrNull())
            {
                fileName = csCsFile.name;
            }
            else
            {
                fileName = null;
            }
#endif
            var csCsModel = new CscsModel();

            csCsModel.Name = ((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).name;
#if OTHER_DOMAIN_VERSION // CscsModel.Type, LandXmlEnumConverter (guarded above)
            csCsModel.Type = LandXmlEnumConverter.ToCscsModelType(((HexagonLandXMLCoordinateSystemCsCsModel)hexagonCscsModel).csCsModelKind);
#endif
#if OTHER_DOMAIN_VERSION // CS0165
            csCsModel.FileName = fileName.IsEmptyOrNull() ? null : fileName;
#endif
            return csCsModel;
        }

        /// <summary>
        /// Unlike CreateCscsModel, a null input returns null here rather than throwing, so callers
        /// must accept a missing projection.
        /// </summary>
        private static IProjectionParam CreateCustomizedProjectionParameters(object hexagonCustomizedProjection)
        {
            if (hexagonCustomizedProjection == null)
            {
                return null;
            }

            var customized = new Customized();

#if OTHER_DOMAIN_VERSION // Customized.ProjectionParamWkt, HexagonCustomizedProjection, LandXmlEnumConverter (guarded above)
            customized.ProjectionParamWkt = LandXmlEnumConverter.ToProjectionWkt(((HexagonCustomizedProjection)hexagonCustomizedProjection).ProjectionParamWkt);
#endif

            return customized;
        }
    }
}
