namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Reporting.Properties;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class CutFillMapReport : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

    var surfaces = ((IEnumerable<ICutFillMap>)(Model.DynamicParameters.Source ?? Model.Content.CutFillMaps)).OrderBy(s => s.FeatureId).ToList();

WriteLiteral("<html>\r\n<head>\r\n    <meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\" />" +
"\r\n    <title>");

      Write(Resources.CutFillMapReport_Title);

WriteLiteral(" - ");

                                              Write(Include("Reports/ReportTitleTail"));

WriteLiteral("</title>\r\n    ");

Write(Include("Reports/ReportCommonStyleSheet", Model.WithParameters(new { Table = Resources.CutFillMapReport_Title })));

WriteLiteral("\r\n</head>\r\n<body>\r\n<div class=\"page\">\r\n");

   Write(Include("ReportHeader", Model.WithParameters(new { Title = Resources.CutFillMapReport_Title })));

WriteLiteral("\r\n");

 foreach (var surface in surfaces)
{
Write(Include("Primitives/CutFillMap", Model.WithParameters(new { Surface = surface })));
}

WriteLiteral("</div>\r\n</body>\r\n</html>\r\n");

        }
    }
}
