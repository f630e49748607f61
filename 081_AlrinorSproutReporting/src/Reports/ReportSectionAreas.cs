namespace Alrinor.Sprout.Reporting.Reports
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using Data.Template;
    using Dom;
    using Dom.Features;
    using RazorEngine.Templating;

    [GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionAreas : ReportTemplateBase<ReportTemplateModel>
    {
        #pragma warning disable 1998
        public override void Execute()
        {
            IEnumerable<IArea> pointFeatures = Model.Parameters.ContainsKey("Features")
                ? Model.DynamicParameters.Features
                : Model.Content.Areas;

            WriteLiteral("<ul class=\"area-list\">\r\n");

            foreach (var point in pointFeatures)
            {
                Write(Include("ReportArea", Model.WithParameters(new { area = point })));

                if (point.Shape != null)
                {
                    // Get Control Points.
                    var pointControlPoints = point.Shape.QueryTechnicalPoints().ToList<ITechnicalPoint>();
                    Write(Include("ReportTechnicalPoints", Model.WithParameters(new { controlPoints = pointControlPoints, area = point })));
                }
            }

            WriteLiteral("</ul>\r\n");
        }
        #pragma warning restore 1998
    }
}
