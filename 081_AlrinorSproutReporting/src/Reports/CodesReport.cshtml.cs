namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Reporting.Properties;
    using RazorEngine;
    using RazorEngine.Templating;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCode : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionCode()
        {
        }

        public override void Execute()
        {
            WriteLiteral("\r\n\r\n");
            WriteLiteral("\r\n");

            ICode code = Model.DynamicParameters.Codes;
            ICodeTable codeTable = Model.DynamicParameters.CodeTable;

            WriteLiteral("<h3>");
            Write(Resources.CodeTableReport_Code);
            WriteLiteral(": ");
            Write(code.Name);
            WriteLiteral("</h3>\r\n<table>\r\n<thead>\r\n<tr>\r\n<th>");
            Write(Resources.CodeTableReport_Class);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodesReport_CodeDescription);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodesReport_CodeType);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodesReport_QuickCode);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodesReport_Linework);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodesReport_LineColor);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodesReport_LineWidth);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodesReport_LineStyle);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodesReport_ShadingColor);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodeTableReport_Block);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodeTableReport_Layer);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodeTableReport_StyleOption);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodesReport_Attributes);
            WriteLiteral("</th>\r\n</tr>\r\n</thead>\r\n<tbody>\r\n<tr>\r\n");

            var classifications = ((CodeClassificationManager)CodeClassificationManager.Instance).GetRestrictingClassifications(
                code).ToList();

            var classificationsString = classifications.Any() ? string.Join(", ", classifications.Select(c => c.DisplayName)) : CodeClassification.Advanced.DisplayName;

            int attributeCount = 0;
            if (code.Attributes != null)
            {
                attributeCount = code.Attributes.Count;
            }

            string stringable = string.Empty;
            if (code.CodeKind == CodeKind.Point)
            {
                stringable = Format.AsEnum(code.StringableCode);
            }

            // get the default feature style for this code
            IFeatureStyle codeStyle = code.Style;
            if (codeStyle == null)
            {
                codeStyle = new FeatureStyle();
            }

            var colorline = string.Format(CultureInfo.InvariantCulture, "#{0:X6}", codeStyle.StrokeColor.ToBgr());
            var visible = codeStyle.StrokeColor.A != 0;

            var thickness = 1;
            if (codeStyle.StrokeThickness == 0)
            {
                thickness = 1;
            }
            else
            {
                thickness = codeStyle.StrokeThickness;
            }
            var width = (thickness * 0.25);
            var lineHeight = width < 1.0 ? 1.0 : width;

            var color = string.Format(CultureInfo.InvariantCulture, "#{0:X6}", codeStyle.ShadingColor.ToBgr());
            var visibleShading = codeStyle.ShadingColor.A != 0;

            bool showLinework = code.CodeKind == CodeKind.Line ||
                                code.CodeKind == CodeKind.Area ||
                                (code.CodeKind == CodeKind.Point &&
                                 (code.StringableCode == StringableCode.Line ||
                                  code.StringableCode == StringableCode.Area));
            bool showShading = code.CodeKind == CodeKind.Area ||
                               (code.CodeKind == CodeKind.Point && code.StringableCode == StringableCode.Area);

            var layerName = code.Layer == null || code.CodeKind == CodeKind.Free ? string.Empty : ((ILayer)code.Layer).Name;

            string blockName = string.Empty;
            string blockImageHtml = string.Empty;
            if (code.BlockReferences != null)
            {
                var blockReference = code.BlockReferences.FirstOrDefault();
                if (blockReference != null && blockReference.Block != null)
                {
                    blockName = blockReference.Block.Name;
                    //Preview Image
                    if (blockReference.Block.PreviewThumbnail != null)
                    {
                        string blockImage = Convert.ToBase64String(blockReference.Block.PreviewThumbnail);
                        blockImageHtml = string.Format("<img src=\"data:image/png;base64,{0}\" />", blockImage);
                    }
                }
            }

            FeatureStyleSource fsSource = FeatureStyleSource.None;

            switch (code.StyleSource)
            {
                case FeatureStyleSource.None:
                case FeatureStyleSource.Default:
                case FeatureStyleSource.Layer:
                case FeatureStyleSource.Block:
                {
                    fsSource = FeatureStyleSource.Layer;
                    break;
                }
                case FeatureStyleSource.Code:
                {
                    fsSource = FeatureStyleSource.Code;
                    break;
                }
            }

            bool showStyleOption = code.CodeKind == CodeKind.Line ||
                                   code.CodeKind == CodeKind.Area ||
                                   code.CodeKind == CodeKind.Point;

            WriteLiteral("<td>");
            Write(classificationsString);
            WriteLiteral("</td>\r\n<td>");
            Write(code.Description);
            WriteLiteral("</td>\r\n<td>");
            Write(Format.AsEnum(code.CodeKind));
            WriteLiteral("</td>\r\n<td>");
            Write(code.QuickCode);
            WriteLiteral("</td>\r\n<td>");
            Write(stringable);
            WriteLiteral("</td>\r\n");

            if (!showLinework)
            {
                WriteLiteral("<td></td>\r\n");
                WriteLiteral("<td></td>\r\n");
                WriteLiteral("<td></td>\r\n");
            }
            else
            {
                if (!visible)
                {
                    WriteLiteral("<td>-</td>\r\n");
                }
                else
                {
                    WriteLiteral("<td><div style=\"width:20px;height:12px;background-color:");
                    Write(colorline);
                    WriteLiteral("\"></div></td>\r\n");
                }

                WriteLiteral("<td class=\"width\">");
                Write(width.ToString(CultureInfo.CurrentCulture));
                WriteLiteral("<div style=\"height:");
                Write(string.Format("{0}px", lineHeight));
                WriteLiteral(";width:40px;background-color:black\"></div></td>\r\n");
                Write(Include("LineStyle", Model.WithParameters(new Alrinor.Sprout.Utility.Pair<IFeatureStyle, ICodeTable>(codeStyle, codeTable))));
            }

            if (!showShading)
            {
                WriteLiteral("<td></td>\r\n");
            }
            else if (!visibleShading)
            {
                WriteLiteral("<td>-</td>\r\n");
            }
            else
            {
                WriteLiteral("<td><div style=\"width:20px;height:12px;background-color:");
                Write(color);
                WriteLiteral("\"></div></td>\r\n");
            }

            if (string.IsNullOrEmpty(blockImageHtml))
            {
                WriteLiteral("<td></td>\r\n");
            }
            else
            {
                WriteLiteral("<td class=\"block\">");
                Write(blockImageHtml);
                WriteLiteral("<br />");
                Write(blockName);
                WriteLiteral("</td>\r\n");
            }

            WriteLiteral("<td>");
            Write(layerName);
            WriteLiteral("</td>\r\n");

            if (showStyleOption)
            {
                WriteLiteral("<td class=\"style\">");
                Write(Format.AsEnum(fsSource));
                WriteLiteral("</td>\r\n");
            }
            else
            {
                WriteLiteral("<td></td>\r\n");
            }

            WriteLiteral("<td>");
            Write(attributeCount);
            WriteLiteral("</td>\r\n</tr>\r\n</tbody>\r\n</table>\r\n");

            if (code.Attributes != null && code.Attributes.Count > 0)
            {
                int attributeIndex = 0;

                WriteLiteral("\r\n<table class=\"attributes\">\r\n<thead>\r\n<tr>\r\n");
                WriteLiteral("<th>#</th>\r\n<th>");
                Write(Resources.CodeTableReport_AttributeName);
                WriteLiteral("</th>\r\n<th>");
                Write(Resources.CodeTableReport_AttributeType);
                WriteLiteral("</th>\r\n<th>");
                Write(Resources.CodeTableReport_ValueType);
                WriteLiteral("</th>\r\n<th>");
                Write(Resources.CodeTableReport_ValueRegion);
                WriteLiteral("</th>\r\n<th>");
                Write(Resources.CodeTableReport_ChoiceList);
                WriteLiteral("</th>\r\n<th>");
                Write(Resources.CodeTableReport_RangeFrom);
                WriteLiteral("</th>\r\n<th>");
                Write(Resources.CodeTableReport_RangeTo);
                WriteLiteral("</th>\r\n<th>");
                Write(Resources.CodeTableReport_DefaultValue);
                WriteLiteral("</th>\r\n</tr>\r\n</thead>\r\n<tbody>\r\n");

                foreach (var codeAttribute in code.Attributes.OrderBy(c => c.Name))
                {
                    attributeIndex = attributeIndex + 1;

                    string choiceList = string.Empty;
                    if (codeAttribute.Choicelist != null && codeAttribute.Choicelist.Count > 0)
                    {
                        choiceList = string.Join(", ", codeAttribute.Choicelist.Select(c => c.ToString()));
                    }

                    WriteLiteral("<tr>\r\n<td>");
                    Write(attributeIndex);
                    WriteLiteral("</td>\r\n<td>");
                    Write(codeAttribute.Name);
                    WriteLiteral("</td>\r\n<td>");
                    Write(Format.AsEnum(codeAttribute.AttributeKind));
                    WriteLiteral("</td>\r\n<td>");
                    Write(Format.AsEnum(codeAttribute.AttributeType));
                    WriteLiteral("</td>\r\n<td>");
                    Write(Format.AsEnum(codeAttribute.ValueRegion));
                    WriteLiteral("</td>\r\n<td>");
                    Write(choiceList);
                    WriteLiteral("</td>\r\n<td>");
                    Write(codeAttribute.RangeFrom);
                    WriteLiteral("</td>\r\n<td>");
                    Write(codeAttribute.RangeTo);
                    WriteLiteral("</td>\r\n<td>");
                    Write(codeAttribute.DefaultValue);
                    WriteLiteral("</td>\r\n</tr>\r\n");
                }

                WriteLiteral("</tbody>\r\n</table>\r\n");
            }

            WriteLiteral("\r\n");

            if (code.BlockReferences == null || code.BlockReferences.Count <= 0)
            {
                return;
            }

            if (!code.BlockReferences.Any(b => b.Block != null && b.Attributes != null && b.Attributes.Count > 0))
            {
                return;
            }

            WriteLiteral("\r\n<table class=\"blockattributes\">\r\n<thead>\r\n<tr>\r\n");
            WriteLiteral("<th>#</th>\r\n<th>");
            Write(Resources.CodeTableReport_BlockAttributeName);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodeTableReport_Prompt);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodeTableReport_DefaultValue);
            WriteLiteral("</th>\r\n<th>");
            Write(Resources.CodeTableReport_ValueToExport);
            WriteLiteral("</th>\r\n</tr>\r\n</thead>\r\n<tbody>\r\n");

            foreach (var blockReference in code.BlockReferences.Where(b => b.Block != null && b.Attributes != null && b.Attributes.Count > 0).OrderBy(b => b.Block.Name))
            {
                int countattributes = 0;
                var attributeDefinitions = blockReference.Block.AttributeDefinitions;

                foreach (var blockAttribute in blockReference.Attributes.OrderBy(b => ((IBlockText)b).Tag))
                {
                    countattributes = countattributes + 1;
                    string blockAttributeName = ((IBlockText)blockAttribute).Tag;
                    string prompt = string.Empty;
                    string defaultValue = string.Empty;
                    var attrStructure = string.IsNullOrEmpty(blockAttribute.MappedCodeAttribute)
                        ? Resources.None
                        : blockAttribute.MappedCodeAttribute;

                    if (attributeDefinitions != null)
                    {
                        var blockAttributeDefault =
                            attributeDefinitions.FirstOrDefault(b => string.Equals(((IBlockText)b).Tag, blockAttributeName));
                        if (blockAttributeDefault != null)
                        {
                            prompt = blockAttributeDefault.Prompt;
                            defaultValue = blockAttributeDefault.Default;
                        }
                    }

                    WriteLiteral("<tr>\r\n<td>");
                    Write(countattributes);
                    WriteLiteral("</td>\r\n<td>");
                    Write(Format.AsText(blockAttributeName));
                    WriteLiteral("</td>\r\n<td>");
                    Write(Format.AsText(prompt));
                    WriteLiteral("</td>\r\n<td>");
                    Write(defaultValue);
                    WriteLiteral("</td>\r\n<td>");
                    Write(Format.AsText(attrStructure));
                    WriteLiteral("</td>\r\n</tr>\r\n");
                }
            }

            WriteLiteral("</tbody>\r\n</table>\r\n");
        }
    }
}
