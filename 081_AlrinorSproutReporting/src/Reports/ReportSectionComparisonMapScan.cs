#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Pcl.Shapes;
    using Alrinor.Sprout.Reporting.Properties;
    
    #line 1 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
    using System;
    
    #line default
    #line hidden
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionComparisonMapScan : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
WriteLiteral("\r\n");

#line 2 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
 
var comparisonMap = Model.DynamicParameters.ComparisonMap as IComparisonMap;

IScan scan = null;
if (Model.Parameters.ContainsKey("Scan"))
{
    scan = Model.DynamicParameters.Scan;
}

if (scan == null)
{
    return;
}

var referenceScan = false;
var toScan = false;
var continuousScan = false;

if (Model.Parameters.ContainsKey("ReferenceScan"))
{
    referenceScan = Model.DynamicParameters.ReferenceScan;
}

if (Model.Parameters.ContainsKey("ToScan"))
{
    toScan = Model.DynamicParameters.ToScan;
}

if (Model.Parameters.ContainsKey("ContinuousScan"))
{
    continuousScan = Model.DynamicParameters.ContinuousScan;
}

// a selection covers several point clouds or named parts of one
var selection = (referenceScan && (comparisonMap.References.Count > 1 || comparisonMap.References.Any(c => c.Properties != null && c.Properties.ContainsKey("PointCloudName"))))
             || (toScan && (comparisonMap.Targets.Count > 1 || comparisonMap.Targets.Any(c => c.Properties != null && c.Properties.ContainsKey("PointCloudName"))));

string title;
if (selection)
{
    title = referenceScan ? Resources.ComparisonMapReport_ReferencePointCloudSelection : Resources.ComparisonMapReport_ToPointCloudSelection;
}
else
{
    var titleFormat = referenceScan ? Resources.ComparisonMapReport_ReferencePointCloud : (toScan ? Resources.ComparisonMapReport_ToPointCloud : Resources.ComparisonMapReport_PointCloud);
    title = string.Format(titleFormat, Format.AsText(scan.FeatureId));
}

var countLabel = referenceScan ? Resources.ComparisonMapReport_ReferenceCount : Resources.ComparisonMapReport_MeasuredCount;

var pointCount = 0L;
var pointCloud = (referenceScan || continuousScan) ? (scan.Shape as PointCloud) : (comparisonMap.Shape as PointCloud);
if (pointCloud != null)
{
    pointCount = pointCloud.PointCount;
}

var variousDates = (referenceScan && comparisonMap.References.Count > 1) || (toScan && comparisonMap.Targets.Count > 1);

var setup = scan.Setup as ITPSInstrumentSetup;

#line default
#line hidden
WriteLiteral("    <table class=\"DataGrid\">\r\n");

#line 58 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
 if (continuousScan)
{

#line default
#line hidden
WriteLiteral("        <tr>\r\n            <th colspan=\"2\">");

#line 60 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                         Write(title);

#line default
#line hidden
WriteLiteral("</th>\r\n        </tr>\r\n");

#line 62 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
}
else
{

#line default
#line hidden
WriteLiteral("        <tr>\r\n            <td class=\"Label\" colspan=\"2\">");

#line 66 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                                       Write(title);

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n");

#line 68 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
}

#line default
#line hidden
WriteLiteral("\r\n");

#line 70 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
 if (setup != null)
{
    var technicalPoint = (ITechnicalPoint)((ISetup)setup).TechnicalPoint;
    var pointId = technicalPoint.AbstractPoint.PointId;
    var pointRole = technicalPoint.PointRole;
    var dateTime = variousDates ? Resources.ComparisonMapReport_VariousDates : Format.AsDateTime(((ISetup)setup).DateTime);
    var instrumentHeight = setup.InstrumentHeight;

    string instrumentInfo = null;
    if (setup.InstrumentInfo != null)
    {
        instrumentInfo = string.Format("{0} ({1})", setup.InstrumentInfo.Name, setup.InstrumentInfo.SerialNumber);
    }

#line default
#line hidden
WriteLiteral("        <tr>\r\n            <td class=\"Label\">");

#line 84 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                          Write(Resources.ComparisonMapReport_PointSource);

#line default
#line hidden
WriteLiteral("</td>\r\n            <td class=\"Value\">");

#line 85 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                           Write(Format.AsText(pointId));

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n");

WriteLiteral("        <tr>\r\n            <td class=\"Label\">");

#line 88 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                          Write(Resources.ComparisonMapReport_PointRole);

#line default
#line hidden
WriteLiteral("</td>\r\n            <td class=\"Value\">");

#line 89 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                           Write(Format.AsEnum(pointRole));

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n");

WriteLiteral("        <tr>\r\n            <td class=\"Label\">");

#line 92 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                          Write(Resources.ComparisonMapReport_DateTime);

#line default
#line hidden
WriteLiteral("</td>\r\n            <td class=\"Value\">");

#line 93 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                           Write(dateTime);

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n");

WriteLiteral("        <tr>\r\n            <td class=\"Label\">");

#line 96 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                          Write(Resources.ComparisonMapReport_InstrumentHeight);

#line default
#line hidden
WriteLiteral("</td>\r\n            <td class=\"Value\">");

#line 97 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                           Write(Format.AsDistance(instrumentHeight, false));

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n");

WriteLiteral("        <tr>\r\n            <td class=\"Label\">");

#line 100 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                          Write(Resources.ComparisonMapReport_InstrumentType);

#line default
#line hidden
WriteLiteral("</td>\r\n            <td class=\"Value\">");

#line 101 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                           Write(Format.AsText(instrumentInfo));

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n");

#line 103 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
}
else
{
    var dateTime = variousDates ? Resources.ComparisonMapReport_VariousDates : Format.AsDateTime(scan.DataSource.Created);

#line default
#line hidden
WriteLiteral("        <tr>\r\n            <td class=\"Label\">");

#line 108 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                          Write(Resources.ComparisonMapReport_DateTime);

#line default
#line hidden
WriteLiteral("</td>\r\n            <td class=\"Value\">");

#line 109 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                           Write(dateTime);

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n");

#line 111 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
}

#line default
#line hidden
WriteLiteral("        <tr>\r\n            <td class=\"Label\">");

#line 113 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                          Write(countLabel);

#line default
#line hidden
WriteLiteral("</td>\r\n            <td class=\"Value\">");

#line 114 "..\..\Reports\ReportSectionComparisonMapScan.cshtml"
                           Write(pointCount);

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n    </table>\r\n");

        }
    }
}
#pragma warning restore 1591
