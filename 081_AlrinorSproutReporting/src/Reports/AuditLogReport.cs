namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Reporting.Properties;

    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class AuditLogReport : ReportTemplateBase<ReportTemplateModel>
    {
        public AuditLogReport()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

            // Cache the parameters
            dynamic headers = Model.DynamicParameters.Headers;
            dynamic entries = Model.DynamicParameters.Entries;
            dynamic signatures = Model.DynamicParameters.Signatures;

WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <meta charset=\"utf-8\" />\r\n    <title>");

            Write(Resources.AuditLogReport_Title);

WriteLiteral("</title>\r\n    ");

            // header
            Write(Include("Partials/Header.cshtml"));

WriteLiteral("\r\n</head>\r\n<body>\r\n    ");

            Write(Include("Partials/ReportTitle.cshtml", Model.WithParameters(new { Title = Resources.AuditLogReport_Title })));

WriteLiteral("\r\n    ");

            Write(Include("Partials/AuditLogHeader.cshtml"));

WriteLiteral("\r\n    <div class=\"section_start\">\r\n        ");

            Write(Resources.AuditLogReport_EntriesTitle);

WriteLiteral("\r\n    </div>\r\n    <div class=\"m-leftpadding\">\r\n        <table class=\"autlog_actual\">\r\n");

            for (int i = 0; i < headers.Length; i++)
            {
WriteLiteral("            <tr class=\"keeptogethercorap\">\r\n                <td>");

                Write(headers[i]);

WriteLiteral("</td>\r\n                <td>");

                Write(entries[i]);

WriteLiteral("</td>\r\n                <td>");

                Write(signatures[i]);

WriteLiteral("</td>\r\n            </tr>\r\n");
            }

WriteLiteral("        </table>\r\n    </div>\r\n</body>\r\n</html>\r\n");
        }
    }
}
