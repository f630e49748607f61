#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using RazorEngine.Templating;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Reporting.Properties;
    
    
    [GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ImagePointsReport : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

 var points = (Model.DynamicParameters.ImagePointDefinitions as IEnumerable<ITechnicalPoint>);if (points == null || !points.Any(tp => Model.Content.TechnicalPointToStereoPairApplicationImageGroup[tp].Any()))
{
    points = Model.Content.LibraryTechnicalPoints.Where(tp => Model.Content.TechnicalPointToStereoPairApplicationImageGroup[tp].Any());
}

 var imageGroupToPoints = new Dictionary<IImageGroup, IList<ITechnicalPoint>>(Alrinor.Sprout.Model.EntityIdComparer<IImageGroup>.Instance);
foreach (var tp in points)
{
    // get all image groups
    foreach (var imageGroup in Model.Content.TechnicalPointToStereoPairApplicationImageGroup[tp])
    {
        IList<ITechnicalPoint> tps;
        if (!imageGroupToPoints.TryGetValue(imageGroup, out tps))
        {
            tps = new List<ITechnicalPoint>();
            imageGroupToPoints.Add(imageGroup, tps);
        }

        tps.Add(tp);
    }
}

var units = Model.DynamicParameters.UnitSettings as Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings;
var counter = 0;

WriteLiteral("\r\n<h1>");

 Write(Resources.ImagePointsReport_Title);

WriteLiteral("</h1>\r\n");

 Write(Include("Shared/ReportHeader.cshtml"));

WriteLiteral("\r\n");

 Write(Include("Shared/ReportTitle.cshtml", Model.WithParameters(new { title = Resources.ImagePointsReport_Title })));

WriteLiteral("\r\n");

 Write(Include("Shared/ReportInfo.cshtml"));

WriteLiteral("\r\n");

WriteLiteral("<span");

WriteLiteral(" id=\"SumaryHeader\"");

WriteLiteral(" class=\"customBreakAfterPageHeader\"");

WriteLiteral(">\r\n");

WriteLiteral("    <h2");

WriteLiteral(" class=\"CHeader\"");

WriteLiteral(">");

    Write(Resources.PointsReport_Summary);

WriteLiteral("</h2>\r\n");

WriteLiteral("</span>\r\n<br />\r\n");

 foreach (var kv in imageGroupToPoints.OrderBy(k => k.Key.Name))
{
    foreach (var p in kv.Value.OrderBy(tp => tp.PointId()).ThenBy(tp => tp.DateTime))
    {
        counter++;
               Write(Include("ImagePoints/ImagePointTable.cshtml", Model.WithParameters(new { p, imageGroup = kv.Key, unitSettings = units, counter })));
    }
}

 Write(Include("ImagePoints/ImagePointSummaryTable.cshtml", Model.WithParameters(new { imageGroups = imageGroupToPoints.Keys.OrderBy(imageGroup => imageGroup.Name) })));

WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
