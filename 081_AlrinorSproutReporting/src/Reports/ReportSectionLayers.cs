namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Collections.Generic;
    using System.Globalization;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Reporting.Properties;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionLayers : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\n");
            WriteLiteral("<div class=\"section-content\">\n");
            IEnumerable<ILayer> layers = Model.DynamicParameters.Layers;
            int i = 1;
            WriteLiteral("<h2 class=\"section-header\">");
            Write(Resources.CodeTableReport_Layers);
            WriteLiteral("</h2><table class=\"tb-data-table\"><thead><tr><th>");
            Write(Resources.CodeTableReport_LayerName);
            WriteLiteral("</th>\n<th>");
            Write(Resources.CodeTableReport_Color);
            WriteLiteral("</th>\n<th>");
            Write(Resources.CodesReport_LineWidth);
            WriteLiteral("</th>\n<th>");
            Write(Resources.CodesReport_LineStyle);
            WriteLiteral("</th></tr></thead><tbody>");
            foreach (ILayer layer in layers)
            {
                WriteLiteral("<tr><td>");
                Write(i);
                WriteLiteral("</td>\n<td>");
                Write(layer.Name);
                WriteLiteral("</td>\n<td>");
                IFeatureStyle style = layer.Style;
                if (style != null)
                {
                    string colorHex = string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", style.StrokeColor.R, style.StrokeColor.G, style.StrokeColor.B);
                    Color color = style.StrokeColor;
                    int thickness = style.StrokeThickness == 0 ? 1 : style.StrokeThickness;
                    double lineWidth = thickness * 0.25;
                    double displayWidth = lineWidth < 1d ? 1d : lineWidth;
                    if (color.A == 0)
                    {
                        WriteLiteral("<div style=\"background-color:#000000\"></div>");
                    }
                    else
                    {
                        WriteLiteral("<div style=\"background-color:");
                        Write(colorHex);
                        WriteLiteral("\" class=\"color-palette\"></div>");
                    }
                    WriteLiteral("</td>\n<td>");
                    Write(lineWidth.ToString(CultureInfo.CurrentCulture));
                    WriteLiteral(" <div class=\"line-width\" style=\"height:");
                    Write(string.Format("{0}px", displayWidth));
                    WriteLiteral("\"></div></td>\n<td>");
                    WriteLiteral("Solid");
                }
                else
                {
                    WriteLiteral("</td>\n<td>");
                    WriteLiteral("</td>\n<td>");
                    WriteLiteral("</td>\n<td>");
                }
                i++;
                WriteLiteral("</td>\n</tr>");
            }
            WriteLiteral(@"</tbody></table>
</div>");
        }
    }
}
