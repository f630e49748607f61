namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Reporting.Properties;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class RenameToolReport : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");

            dynamic parameters = Model.DynamicParameters;
            var dynamicParameters = parameters.RenamedObjects as IEnumerable<Tuple<string, string, string>>;

            WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <title>");
            Write(Resources.RenameToolReport_Title);
            WriteLiteral("</title>\r\n    ");
            Write(Include("ReportHead"));
            WriteLiteral("\r\n</head>\r\n<body>\r\n    <div class=\"tab-properties\">");
            Write(Include("ReportSectionSummary", Model.WithParameters(new { Title = Resources.RenameToolReport_Title })));
            WriteLiteral("</div>\r\n    <div>");
            Write(Include("ReportSectionProject"));
            WriteLiteral("</div>\r\n    <div class=\"reportContent\">");
            Write(Resources.PointsReport_Summary);
            WriteLiteral("\r\n    <table>\r\n        <tr>\r\n            <th>");
            Write(Resources.RenameTool_OldValue);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.RenameTool_NewValue);
            WriteLiteral("</th>\r\n            <th>");
            Write(Resources.RenameTool_ObjectType);
            WriteLiteral("</th>\r\n        </tr>");

            foreach (var item in dynamicParameters)
            {
                WriteLiteral("\r\n            <tr><td>");
                Write(item.Item1);
                WriteLiteral("</td>\r\n                <td>");
                Write(item.Item2);
                WriteLiteral("</td>\r\n                <td>");
                Write(item.Item3);
                WriteLiteral("</td></tr>");
            }

            WriteLiteral("\r\n    </table>\r\n    </div>\r\n</body>\r\n</html>\r\n");
        }

        public RenameToolReport()
        {
        }
    }
}
