#pragma warning disable 1591
namespace Alrinor.Sprout.Reporting.Reports
{
    using Dom.Persistence.Settings;
    using Dom;
    using Dom.Cache;
    using Dom.Extended;
    using Dom.Cogo;
    using Dom.Cogo.Applications;
    using Geomatics.Math;
    using Utility.Comparer;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Extensions;
    using System.Linq;
    using System.Web;
    using Data.Template;
    using RazorEngine.Text;
    using RazorEngine.Templating;

    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionPointsReport : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            IUnitSettings unitSettings = null;
            WriteLiteral("\r\n");
            {
                System.Collections.Generic.IEnumerable<ITechnicalPoint> technicalPoints = this.Model.DynamicParameters.TechnicalPoints as System.Collections.Generic.IEnumerable<ITechnicalPoint>;

                unitSettings = ((ProjectSettings) this.Model.ProjectSettings).UnitSettings;
                TPSSettings tpsSettings = (TPSSettings) this.Model.TpsSettings;
                var orderedList = technicalPoints.WhereNotNull().OrderBy(tp => tp.AbstractPoint.PointId, NaturalStringComparer.DefaultInstance).ThenBy(tp => tp, TechnicalPointByRoleComparer.Instance).ToList();
                List<ITechnicalPoint> averagedPoints = orderedList.Where(tp => tp.IsAveraged()).ToList();
                List<ITechnicalPoint> forwardIntersectionPoints = orderedList.Where(tp => ((IQueryCache) this.Model.Content).TechnicalPointToCogoApplication[tp].Any(a => a.Parameter is ICogoForwardIntersectionParameter)).ToList();
                HashSet<string> uniquePointIDs = new HashSet<string>();

                List<ExtendedTechnicalPoint> localGridPoints = new List<ExtendedTechnicalPoint>();
                List<ExtendedTechnicalPoint> wgs84Points = new List<ExtendedTechnicalPoint>();
                
                foreach (var techPoint in orderedList)
                {
                    // Work out Unique IDs:
                    var id = techPoint.PointId();
                    if (!uniquePointIDs.Contains(id))
                    {
                        // Add to uniqueID list:
                        uniquePointIDs.AddIfNotNull(id);

                        var tp = new ExtendedTechnicalPoint(techPoint, this.Model.OrdinateProvider, this.Model.TransformationSetProvider);

                        if (tp.Position.LocalGridPosition.HasXYOrZ())
                        {
                            localGridPoints.Add(tp);
                        }
                        else if (tp.Position.WGS84EllipsoidalPosition.HasXY())
                        {
                            wgs84Points.Add(tp);
                        }
                    }
                }

#line default
#line hidden
            WriteLiteral("<h1 class=report-section-name>");

#line 37 "ReportSectionPointsReport.cshtml"
                                                 Write(Properties.Resources.PointsReport_Summary);

#line default
#line hidden
            WriteLiteral("</h1>\r\n");

#line 38 "ReportSectionPointsReport.cshtml"
                    if (localGridPoints.Count > 0)
                    {
                        Write(Include("ReportSectionPointsReportSummary.cshtml", this.Model.WithParameters(new { PointDescriptor = localGridPoints, UnitSettings = unitSettings })));

#line default
#line hidden
            WriteLiteral("<br />\r\n");

#line 39 "ReportSectionPointsReport.cshtml"
                    }

#line default
#line hidden
            WriteLiteral("\r\n");

#line 41 "ReportSectionPointsReport.cshtml"
                    if (wgs84Points.Count > 0)
                    {
                        Write(Include("ReportSectionPointsReportWgs84Summary.cshtml", this.Model.WithParameters(new { PointDescriptor = wgs84Points, UnitSettings = unitSettings })));

#line default
#line hidden
            WriteLiteral("<br />\r\n");

#line 43 "ReportSectionPointsReport.cshtml"
                    }

#line default
#line hidden
            WriteLiteral("\r\n");

#line 45 "ReportSectionPointsReport.cshtml"
                    if (averagedPoints.Count > 0)
                    {
                        Write(Include("ReportSectionPointsReportComponent.cshtml", this.Model.WithParameters(new { TechnicalPoints = averagedPoints, UnitSettings = unitSettings, TpsSettings = tpsSettings })));
                    }

#line default
#line hidden
            WriteLiteral("\r\n");

#line 49 "ReportSectionPointsReport.cshtml"
                    if (forwardIntersectionPoints.Count > 0)
                    {
                        Write(Include("ReportSectionPointsReportForwardIntersection.cshtml", this.Model.WithParameters(new { TechnicalPoints = forwardIntersectionPoints, UnitSettings = unitSettings })));
                    }

#line default
#line hidden
            }
        }

        public ReportSectionPointsReport()
        {
        }
    }
}
#pragma warning restore 1591
