namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCodesSummary : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        public override void Execute()
        {

WriteLiteral("\r\n");

WriteLiteral("\r\n");


#line 3 "ReportSectionCodesSummary.cshtml"

    ICodeTable codeTable = Model.DynamicParameters.codeTable;

    List<ICodeGroup> codeGroups = codeTable.CodeGroups.OrderBy(cg => cg.Name).ToList();

    int rowIndex = 0;

#line default
#line hidden

WriteLiteral("<div style=\"overflow-x:auto\">\r\n    <table class=\"styled-table\">\r\n        <thead>\r\n            <tr>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_Codes);

WriteLiteral(" </th>\r\n                <th>  ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_CodeName);

WriteLiteral(" </th>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_CodeGroup);

WriteLiteral(" </th>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_CodeDescription);

WriteLiteral(" </th>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_CodeType);

WriteLiteral(" </th>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_QuickCode);

WriteLiteral(" </th>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_Linework);

WriteLiteral(" </th>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_LineColor);

WriteLiteral(" </th>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_LineWidth);

WriteLiteral(" </th>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_LineStyle);

WriteLiteral(" </th>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_ShadingColor);

WriteLiteral(" </th>\r\n                <th> ");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CodesReport_Attributes);

WriteLiteral(" </th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");


#line 36 "ReportSectionCodesSummary.cshtml"

             foreach (ICodeGroup group in codeGroups)
            {
                foreach (ICode code in group.Codes.OrderBy(c => c.Name))
                {

#line default
#line hidden

WriteLiteral("            <tr>\r\n");


#line 42 "ReportSectionCodesSummary.cshtml"

                    int attributeCount = 0;
                    if (code.Attributes != null)
                    {
                        attributeCount = code.Attributes.Count;
                    }

                    string linework = string.Empty;
                    if (code.CodeKind == CodeKind.Point)
                    {
                        linework = Format.AsEnum(code.StringableCode);
                    }

                    IFeatureStyle style = code.Style ?? new FeatureStyle();

                    string lineFormatter = string.Format(System.Globalization.CultureInfo.InvariantCulture, "width: 50px; background-color: #{0:X}; color: #{0:X}; margin: auto", style.StrokeColor.ToBgr());
                    bool lineTransparent = style.StrokeColor.A == 0;

                    double strokeWidth = (style.StrokeThickness == 0 ? 1 : style.StrokeThickness) * 0.25;
                    double strokeHeight = strokeWidth < 1 ? 1 : strokeWidth;

                    string shadingFormatter = string.Format(System.Globalization.CultureInfo.InvariantCulture, "width: 50px; background-color: #{0:X}; color: #{0:X}; margin: auto", style.ShadingColor.ToBgr());
                    bool shadingTransparent = style.ShadingColor.A == 0;

                    bool hideLine;
                    if (code.CodeKind == CodeKind.Line || code.CodeKind == CodeKind.Area)
                    {
                        hideLine = false;
                    }
                    else if (code.CodeKind != CodeKind.Point)
                    {
                        hideLine = true;
                    }
                    else
                    {
                        hideLine = !(code.StringableCode == StringableCode.Line || code.StringableCode == StringableCode.Area);
                    }

                    bool hideShading;
                    if (code.CodeKind == CodeKind.Area)
                    {
                        hideShading = false;
                    }
                    else if (code.CodeKind == CodeKind.Point)
                    {
                        hideShading = !(code.StringableCode == StringableCode.Area);
                    }
                    else
                    {
                        hideShading = true;
                    }

                    rowIndex += 1;

#line default
#line hidden

WriteLiteral("                <td>");

           Write(rowIndex);

WriteLiteral("</td>\r\n                <td>");

           Write(code.Name);

WriteLiteral("</td>\r\n                <td>");

           Write(group.Name);

WriteLiteral("</td>\r\n                <td>");

           Write(code.Description);

WriteLiteral("</td>\r\n                <td>");

           Write(Format.AsEnum(code.CodeKind));

WriteLiteral("</td>\r\n                <td>");

           Write(code.QuickCode);

WriteLiteral("</td>\r\n                <td>");

           Write(linework);

WriteLiteral("</td>\r\n");


#line 71 "ReportSectionCodesSummary.cshtml"
                    if (hideLine)
                    {

#line default
#line hidden

WriteLiteral("                <td></td>\r\n");

WriteLiteral("                <td></td>\r\n");

WriteLiteral("                <td></td>\r\n");


#line 77 "ReportSectionCodesSummary.cshtml"
                    }
                    else
                    {
                        if (lineTransparent)
                        {

#line default
#line hidden

WriteLiteral("                <td>-</td>\r\n");


#line 83 "ReportSectionCodesSummary.cshtml"
                        }
                        else
                        {

#line default
#line hidden

WriteLiteral("                <td>\r\n                    <div style=\"");

           Write(lineFormatter);

WriteLiteral("\"></div>\r\n                </td>\r\n");


#line 89 "ReportSectionCodesSummary.cshtml"
                        }

#line default
#line hidden

WriteLiteral("                <td>");

           Write(strokeWidth.ToString(System.Globalization.CultureInfo.CurrentCulture));

WriteLiteral("</td>\r\n                <td style=\"");

           Write(string.Format(System.Globalization.CultureInfo.InvariantCulture, "height:{0}px", strokeHeight));

WriteLiteral("\">");

           Write(Include("ReportSectionLineStyle", Model.WithParameters(new { style = style, codeTable = codeTable })));


#line 96 "ReportSectionCodesSummary.cshtml"
                    }

                    if (hideShading)
                    {

#line default
#line hidden

WriteLiteral("                <td></td>\r\n");


#line 102 "ReportSectionCodesSummary.cshtml"
                    }
                    else if (shadingTransparent)
                    {

#line default
#line hidden

WriteLiteral("                <td>-</td>\r\n");


#line 107 "ReportSectionCodesSummary.cshtml"
                    }
                    else
                    {

#line default
#line hidden

WriteLiteral("                <td>\r\n                    <div style=\"");

           Write(shadingFormatter);

WriteLiteral("\"></div>\r\n                </td>\r\n");


#line 113 "ReportSectionCodesSummary.cshtml"
                    }

#line default
#line hidden

WriteLiteral("                <td>");

           Write(attributeCount);

WriteLiteral("</td>\r\n            </tr>\r\n");


#line 118 "ReportSectionCodesSummary.cshtml"
                }
            }

#line default
#line hidden

WriteLiteral("        </tbody>\r\n    </table>\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
