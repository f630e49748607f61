namespace Alrinor.Sprout.Reporting.Reports {
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Workspace;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionDataSourceInfo : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel> {
        
#line hidden

        public ReportSectionDataSourceInfo() {
        }

        public override void Execute() {
WriteLiteral("\r\n");

 
    Alrinor.Sprout.Dom.IDataSource dataSource = ((dynamic)this.Model.DynamicParameters).DataSource as Alrinor.Sprout.Dom.IDataSource;

WriteLiteral("\r\n");

    if (dataSource == null)
    {
        return;
    }

WriteLiteral("\r\n<div class=\"report-section-content\">\r\n    <div class=\"report-section-title\">");

   Write(Alrinor.Sprout.Reporting.Properties.Resources.DataSourceReport_Details);

WriteLiteral("</div>\r\n");

WriteLiteral("    <div class=\"spacer\"></div>\r\n\r\n    <div class=\"report-section-content-inner\"" +
">\r\n        <div class=\"report-section-title\">");

                                  Write(Alrinor.Sprout.Reporting.Properties.Resources.DataSourceReport_General);

WriteLiteral("</div>\r\n        <table class=\"report-properties-table\">\r\n            <tr>\r\n      " +
"          <td class=\"name-column\">");

                                 Write(Alrinor.Sprout.Reporting.Properties.Resources.DataSourceReport_Name);

WriteLiteral("</td>\r\n                <td>");

               Write(this.Format.AsText(dataSource.Name));

WriteLiteral("</td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

               Write(Alrinor.Sprout.Reporting.Properties.Resources.DataSourceReport_Creator);

WriteLiteral("</td>\r\n                <td>");

               Write(this.Format.AsText(dataSource.Creator));

WriteLiteral("</td>\r\n            </tr>\r\n\r\n            <tr>\r\n                <td>");

               Write(Alrinor.Sprout.Reporting.Properties.Resources.DataSourceReport_Format);

WriteLiteral("</td>\r\n                <td>");

            Write(Alrinor.Sprout.Workspace.EntityRepresentationProvider.GetDataFormatLabel(dataSource));

WriteLiteral("</td>\r\n            </tr>\r\n            <tr>\r\n                <td>");

               Write(Alrinor.Sprout.Reporting.Properties.Resources.Description);

WriteLiteral("</td>\r\n                <td>");

               Write(this.Format.AsText(dataSource.Description));

WriteLiteral("</td>\r\n            </tr>\r\n\r\n            <tr>\r\n                <td>");

               Write(Alrinor.Sprout.Reporting.Properties.Resources.DataSourceReport_Version);

WriteLiteral("</td>\r\n                <td>");

               Write(this.Format.AsText(dataSource.VersionInfo()));

WriteLiteral("</td>\r\n            </tr>\r\n            <tr>\r\n                <td class=\"name-column\">");

               Write(Alrinor.Sprout.Reporting.Properties.Resources.DataSourceReport_Imported);

WriteLiteral("</td>\r\n");

            if (dataSource.IsUserEntered() || dataSource.IsPredefined())
            {

WriteLiteral("                <td>");

               Write("-");

WriteLiteral("</td>\r\n            </tr>\r\n");

            }
            else
            {

WriteLiteral("                <td>");

               Write(this.Format.AsDateTime(dataSource.Created));

WriteLiteral("</td>\r\n            </tr>\r\n");

            }

WriteLiteral("        </table>\r\n    </div>\r\n</div>\r\n");

        }
    }
}
