using System.Collections.Generic;
using System.Linq;
using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using HexagonCscsModel = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemCsCsModel;
using HexagonCustomizedProjection = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        #region LandXML 1.2 & Hextagon extended code handling methods

        /// <summary>
        /// Maps one extended line code onto the line's code instance, a project code group and an
        /// optional line style.
        /// </summary>
        private void ProcessLineCodes(IFeature line, HexagonLandXMLPlanFeatureLineCode hexagonLineCode)
        {
            //Convert line style
            Lazy<FeatureStyle> lineStyle = new Lazy<FeatureStyle>(() => new FeatureStyle());
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            if (!String.IsNullOrEmpty(hexagonLineCode.color))
            {
                Color color;

                // An unparsable colour is ignored rather than failing the import.
                if (Conversion.TryParseColor(hexagonLineCode.color, out color))
                {
#if OTHER_DOMAIN_VERSION
                    lineStyle.Value.Set(Preferences.LineColor, color);
#endif
                }
            }
            // Type 0 is treated as "no stroke pattern given".
            if (hexagonLineCode.type != 0)
            {
#if OTHER_DOMAIN_VERSION
                StrokePatterns strokePatterns = ToStrokePattern(hexagonLineCode.type);
                lineStyle.Value.Set(Preferences.LineStrokePattern, strokePatterns);
#endif
            }

            if (!String.IsNullOrEmpty(hexagonLineCode.code))
            {
                codeInstance = new CodeInstance(hexagonLineCode.code, DataSource);
                code = new Code(hexagonLineCode.code, CodeKind.General);
            }

            // A description with no code text still produces a Code, built with the empty or null
            // code text.
            if (!String.IsNullOrEmpty(hexagonLineCode.description))
            {
                if (code == null)
                {
                    code = new Code(hexagonLineCode.code, CodeKind.General);
                }
                code.Description = hexagonLineCode.description;
            }

            if (!String.IsNullOrEmpty(hexagonLineCode.codeGroup))
            {
                codeGroup = new CodeGroup(hexagonLineCode.codeGroup);
            }

            // Attributes require an instance and a code to hold them, so both are created here if
            // the code text was empty.
            if (hexagonLineCode.Items != null)
            {
                if (codeInstance == null)
                {
                    codeInstance = new CodeInstance()
                    {
                        DataSource = DataSource
                    };
                }
                if (codeInstance.Attributes == null)
                {
                    codeInstance.Attributes = new Dictionary<string, object>();
                }
                if (code == null)
                {
                    code = new Code()
                    {
                        CodeKind = CodeKind.General
                    };
                }

                var currListIndex = 0;
                while (currListIndex < hexagonLineCode.Items.Length)
                {
                    AttributeType attr = hexagonLineCode.Items[currListIndex];

                    codeInstance.Attributes.TryAdd(attr.name, ToCodeAttributeValue(attr));
                    code.Attributes.Add(new CodeAttribute(attr.name));
                    currListIndex++;
                }
            }

            if (code != null && codeGroup != null)
            {
                codeGroup.Codes.Add(code);
            }

            // A code instance made only from attributes has no CodeId, so it is not attached to
            // the line; its attributes are then dropped.
            if (codeInstance != null && !String.IsNullOrEmpty(codeInstance.CodeId))
            {
                line.GetOrAddCodeInstance(codeInstance);
            }

            // The group is registered only when both group and code pass validation; an invalid
            // code leaves the group out of the code table, even though the code was added to it.
            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }

            // The style is applied only if colour or stroke pattern actually set something and a
            // code exists. The line keeps any style it already had; the code always takes the new
            // one.
            if (lineStyle.IsValueCreated && lineStyle.Value.IsValid && code != null)
            {
                if (line.Style == null)
                {
                    line.Style = lineStyle.Value;
                }
                code.Style = lineStyle.Value;
            }
        }

        /// <summary>
        /// Same mapping as for line codes, but the Code is of kind EndOfLine, has no style, and
        /// also carries the stringable flag and the point's code information.
        /// </summary>
        private void ProcessPointCodes(ITechnicalPoint technicalPoint, HexagonLandXMLPointPointCode hexagonPointCode)
        {
            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            if (!String.IsNullOrEmpty(hexagonPointCode.code))
            {
                codeInstance = new CodeInstance(hexagonPointCode.code, DataSource);
                code = new Code(hexagonPointCode.code, CodeKind.EndOfLine);
            }

            if (!String.IsNullOrEmpty(hexagonPointCode.description))
            {
                if (code == null)
                {
                    code = new Code(hexagonPointCode.code, CodeKind.EndOfLine);
                }
                code.Description = hexagonPointCode.description;
            }

            if (!String.IsNullOrEmpty(hexagonPointCode.codeGroup))
            {
                codeGroup = new CodeGroup(hexagonPointCode.codeGroup);
            }

            if (hexagonPointCode.Items != null)
            {
                if (codeInstance == null)
                {
                    codeInstance = new CodeInstance()
                    {
                        DataSource = DataSource
                    };
                }
                if (codeInstance.Attributes == null)
                {
                    codeInstance.Attributes = new System.Collections.Generic.Dictionary<string, object>();
                }
                if (code == null)
                {
                    code = new Code()
                    {
                        CodeKind = CodeKind.EndOfLine
                    };
                }

                for (var attributeIndex = 0; attributeIndex < hexagonPointCode.Items.Length; attributeIndex++)
                {
                    AttributeType attr = hexagonPointCode.Items[attributeIndex];

                    codeInstance.Attributes.TryAdd(attr.name, ToCodeAttributeValue(attr));
                    code.Attributes.Add(new CodeAttribute(attr.name));
                }
            }

            // The stringable value is used only when the XML marks it as specified; it may create
            // a Code with no code text.
            if (hexagonPointCode.stringableSpecified)
            {
                if (code == null)
                {
                    code = new Code()
                    {
                        CodeKind = CodeKind.EndOfLine
                    };
                }
                code.StringableCode = ToCodeStringableValue(hexagonPointCode.stringable);
            }

            if (code != null && codeGroup != null)
            {
                codeGroup.Codes.Add(code);
            }

            // As with lines, an instance without a CodeId is never attached. Points that already
            // existed are recorded as modified so the change to them is kept with the import.
            if (codeInstance != null && !String.IsNullOrEmpty(codeInstance.CodeId))
            {
#if OTHER_DOMAIN_VERSION
                var abstractPoint = (AbstractPoint)technicalPoint.Point;
                abstractPoint.GetOrAddCodeInstance(codeInstance);
                if (!abstractPoint.IsNew)
                {
                    ModifiedExistingEntities.Add(abstractPoint);
                }
#endif
            }

            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
            {
                CodeTableBuilder.AddCodeGroup(codeGroup);
            }

            // Point info is created on demand before the code information text is parsed into it.
            if (!String.IsNullOrEmpty(hexagonPointCode.codeInformation))
            {
#if OTHER_DOMAIN_VERSION
                if (technicalPoint.PointInfo == null)
                {
                    technicalPoint.PointInfo = new PointInfo();
                }
                technicalPoint.PointInfo.ParseHexagonCodeInformation(hexagonPointCode.codeInformation);
#endif
            }
        }

        #endregion LandXML 1.2 & Hextagon extended code handling methods

        #region Public methods

        /// <summary>
        /// Units and CRS are determined first because ProcessCoordinateSystem and the validity
        /// check depend on them.
        /// </summary>
        public void ImportTransformationSet(IList<ITransformationSet> transfSets, IPersistenceCatalog catalog)
        {
            DetermineUnits();
            DetermineCRS();
            ProcessCoordinateSystem();

            // A set is imported only when it exists, passes validation and its Id is not already
            // in the list, so importing the same file twice adds nothing new.
#if OTHER_DOMAIN_VERSION
            if (TransformationSet != null && Conversion.IsValidTransformationSet(TransformationSet) && !transfSets.Any(enumerableTransfSet => enumerableTransfSet.Id == TransformationSet.Id))
            {
                // Coordinate-system components are written inside a read-write unit on the
                // catalogue; the unit is disposed before the set is added to the caller's list.
                using (ICatalogOperationUnit operationUnit = catalog.BeginReadWrite())
                {
                    ProcessCoordinateSystemComponents(operationUnit);
                }

                // A DataSource already set on the transformation set is kept; only a missing one
                // is filled with this import's source.
                if (TransformationSet.DataSource == null)
                {
                    TransformationSet.DataSource = DataSource;
                }

                transfSets.Add(TransformationSet);
            }
#endif
        }

        #endregion Public methods

        #region Hexagon extensions methods

        /// <summary>
        /// Throws on null input; the argument is expected to be a HexagonCscsModel.
        /// </summary>
        private static CscsModel CreateCscsModel(object hexagonCscsModel)
        {
            if (hexagonCscsModel == null)
            {
                throw new System.ArgumentNullException("hexagonCscsModel");
            }
            else
            {
                string awkt = null;
                var doc = ((HexagonCscsModel)hexagonCscsModel).DocSource;
                if (doc != null)
                {
                    awkt = doc.name;
                }
                CscsModel CscsModel = new CscsModel()
                {
                    Name = ((HexagonCscsModel)hexagonCscsModel).name
                };

#if OTHER_DOMAIN_VERSION
                CscsModel.Kind = ToCscsModelKind(((HexagonCscsModel)hexagonCscsModel).kind);
#endif
                // An empty document name is stored as null, so an empty AWKT never appears.
#if OTHER_DOMAIN_VERSION
                CscsModel.AWKT = String.IsNullOrEmpty(awkt) ? null : awkt;
#endif
                return CscsModel;
            }
        }

        /// <summary>
        /// Returns null when no customized projection is given; only the projection kind is carried
        /// over.
        /// </summary>
        private static Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjectionParam CreateCustomizedProjectionParameters(
            object hexagonCustomizedProjection)
        {
            if (hexagonCustomizedProjection != null)
            {
                Alrinor.Sprout.Dom.CoordinateSystems.Projections.Customized customizedParam = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.Customized();
#if OTHER_DOMAIN_VERSION
                customizedParam.Kind = ToCustomizedProjectionKind(
                    ((HexagonCustomizedProjection)hexagonCustomizedProjection).projectionType);
#endif
                return customizedParam;
            }

            return null;
        }

        #endregion Hexagon extensions methods
    }
}
