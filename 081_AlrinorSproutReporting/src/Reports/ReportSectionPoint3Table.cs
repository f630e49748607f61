namespace Alrinor.Sprout.Reporting.Reports
{
    #line 2 "ReportSection_Point3Table.cshtml"
using System.Linq;
    
    #line default
    #line hidden
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    #line 3 "ReportSection_Point3Table.cshtml"
using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Data.Template;
    
    #line 4 "ReportSection_Point3Table.cshtml"
using Alrinor.Sprout.Dom.Coding;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    
    #line 5 "ReportSection_Point3Table.cshtml"
using Alrinor.Sprout.Geometry;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    
    #line 6 "ReportSection_Point3Table.cshtml"
using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using RazorEngine.Configuration;
    using RazorEngine.Templating;
    
    #line 1 "ReportSection_Point3Table.cshtml"
using Resources = Alrinor.Sprout.Reporting.Properties.Resources;
    
    #line default
    #line hidden
    
    #line 7 "ReportSection_Point3Table.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "ReportSection_Point3Table.cshtml"
using RazorEngine.Text;
    
    #line default
    #line hidden
    
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionPoint3Table : ReportTemplateBase<ReportTemplateModel>
    {
        

        public override void Execute()
        {
            WriteLiteral("\r\n");

            WriteLiteral("\r\n");

            
            #line 12 "ReportSection_Point3Table.cshtml"
  
    IEnumerable<IPoint3> points = Model.DynamicParameters.Points;
    IUnitSettings unitSettings = (IUnitSettings) Model.ProjectSettings.UnitSettings;
    var rowNumber = 1;

            
            #line default
            #line hidden
            WriteLiteral("    <columns>\r\n        <column>\r\n            <description>");

            
            #line 19 "ReportSection_Point3Table.cshtml"
                   Write(Resources.PointsReport_PointId);

            
            #line default
            #line hidden
            WriteLiteral("</description>\r\n        </column>\r\n        <column>\r\n            <descripti" +
"on>");

            
            #line 22 "ReportSection_Point3Table.cshtml"
                   Write(Resources.PointsReport_PointRole);

            
            #line default
            #line hidden
            WriteLiteral("</description>\r\n        </column>\r\n        <column>\r\n            <descripti" +
"on>");

            
            #line 25 "ReportSection_Point3Table.cshtml"
                   Write(Model.OrdinateProvider.FirstHeader);

            
            #line default
            #line hidden
            WriteLiteral("</description>\r\n            <pdfcolumnsize>15</pdfcolumnsize>\r\n            <unit>");

            
            #line 27 "ReportSection_Point3Table.cshtml"
              Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
            WriteLiteral("</unit>\r\n        </column>\r\n        <column>\r\n            <description>");

            
            #line 30 "ReportSection_Point3Table.cshtml"
                   Write(Model.OrdinateProvider.SecondHeader);

            
            #line default
            #line hidden
            WriteLiteral("</description>\r\n            <pdfcolumnsize>15</pdfcolumnsize>\r\n            <unit>");

            
            #line 32 "ReportSection_Point3Table.cshtml"
              Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
            WriteLiteral("</unit>\r\n        </column>\r\n        <column>\r\n            <description>");

            
            #line 35 "ReportSection_Point3Table.cshtml"
                   Write(Model.OrdinateProvider.ThirdHeader);

            
            #line default
            #line hidden
            WriteLiteral("</description>\r\n            <pdfcolumnsize>15</pdfcolumnsize>\r\n            <unit>");

            
            #line 37 "ReportSection_Point3Table.cshtml"
              Write(Abbreviation.ForDistance);

            
            #line default
            #line hidden
            WriteLiteral("</unit>\r\n        </column>\r\n        <column>\r\n            <description>");

            
            #line 40 "ReportSection_Point3Table.cshtml"
                   Write(Resources.CodeTableReport_Code);

            
            #line default
            #line hidden
            WriteLiteral("</description>\r\n        </column>\r\n        <column>\r\n            <descripti" +
"on>");

            
            #line 43 "ReportSection_Point3Table.cshtml"
                   Write(Resources.CodesReport_CodeGroup);

            
            #line default
            #line hidden
            WriteLiteral("</description>\r\n        </column>\r\n        <column>\r\n            <descripti" +
"on>");

            
            #line 46 "ReportSection_Point3Table.cshtml"
                   Write(Resources.CodesReport_CodeDescription);

            
            #line default
            #line hidden
            WriteLiteral("</description>\r\n        </column>\r\n        <column>\r\n            <descripti" +
"on>");

            
            #line 49 "ReportSection_Point3Table.cshtml"
                   Write(Resources.CodesReport_Attributes);

            
            #line default
            #line hidden
            WriteLiteral("</description>\r\n        </column>\r\n        <column>\r\n            <descripti" +
"on>");

            
            #line 52 "ReportSection_Point3Table.cshtml"
                   Write(Resources.PointsReport_DateTime);

            
            #line default
            #line hidden
            WriteLiteral("</description>\r\n        </column>\r\n    </columns>\r\n    <rows>\r\n");

            
            #line 56 "ReportSection_Point3Table.cshtml"
    foreach (IPoint3 point in points)
    {

            
            #line default
            #line hidden
            WriteLiteral("            <row>\r\n                <value>");

            
            #line 59 "ReportSection_Point3Table.cshtml"
                  Write(rowNumber);

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n                <value>");

            
            #line 60 "ReportSection_Point3Table.cshtml"
                  Write(Model.EntityRepresentationProvider.GetPointRepresentation(point).Label);

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n                <value>");

            
            #line 61 "ReportSection_Point3Table.cshtml"
                  Write(Alrinor.Sprout.Workspace.EntityRepresentationProvider.GetPointRoleLabel(point));

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            
            #line 62 "ReportSection_Point3Table.cshtml"
                  
        var casedPoint = point as ITechnicalPoint;

        if (casedPoint != null)
        {
            var codeString = string.Empty;
            var groupString = string.Empty;
            var descriptionString = string.Empty;
            var attributesString = string.Empty;
            CodeInfo codeInfo;

            if (Model.CodeLookupTable.TryGet(casedPoint.AbstractPoint, out codeInfo))
            {
                codeString = codeInfo.Code.Name;
                groupString = codeInfo.CodeGroup.Name;
                descriptionString = codeInfo.Code.Description;
                attributesString = Format.AsDictionary(casedPoint.AbstractPoint.CodeInstances.First().Attributes, "CodeId", "CodeDescription");
            }
            
            #line default
            #line hidden
            WriteLiteral("                <value>");

            
            #line 80 "ReportSection_Point3Table.cshtml"
                      Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(casedPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            WriteLiteral("                <value>");

            
            #line 81 "ReportSection_Point3Table.cshtml"
                      Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(casedPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            WriteLiteral("                <value>");

            
            #line 82 "ReportSection_Point3Table.cshtml"
                      Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(casedPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            WriteLiteral("                <value>");

            
            #line 83 "ReportSection_Point3Table.cshtml"
                      Write(codeString);

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            WriteLiteral("                <value>");

            
            #line 84 "ReportSection_Point3Table.cshtml"
                      Write(groupString);

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            WriteLiteral("                <value>");

            
            #line 85 "ReportSection_Point3Table.cshtml"
                      Write(descriptionString);

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            WriteLiteral("                <value>");

            
            #line 86 "ReportSection_Point3Table.cshtml"
                      Write(attributesString);

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            WriteLiteral("                <value>");

            
            #line 87 "ReportSection_Point3Table.cshtml"
                      Write(Format.AsDateTime(casedPoint.DateTime));

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            
            #line 88 "ReportSection_Point3Table.cshtml"
        }
        else
        {
            var position = new Position(CoordinateReferenceSystem.LocalGrid, point);
            
            #line default
            #line hidden
            WriteLiteral("                <value>");

            
            #line 92 "ReportSection_Point3Table.cshtml"
                      Write(Format.AsDistance(Model.OrdinateProvider.GetFirstValue(Alrinor.Sprout.Dom.DataSource.UserEntered, position), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            WriteLiteral("                <value>");

            
            #line 93 "ReportSection_Point3Table.cshtml"
                      Write(Format.AsDistance(Model.OrdinateProvider.GetSecondValue(Alrinor.Sprout.Dom.DataSource.UserEntered, position), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            WriteLiteral("                <value>");

            
            #line 94 "ReportSection_Point3Table.cshtml"
                      Write(Format.AsDistance(Model.OrdinateProvider.GetThirdValue(Alrinor.Sprout.Dom.DataSource.UserEntered, position), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));

            
            #line default
            #line hidden
            WriteLiteral("</value>\r\n");

            WriteLiteral("                <value></value>\r\n");

            WriteLiteral("                <value></value>\r\n");

            WriteLiteral("                <value></value>\r\n");

            WriteLiteral("                <value></value>\r\n");

            WriteLiteral("                <value></value>\r\n");

            
            #line 100 "ReportSection_Point3Table.cshtml"
        }

            
            #line default
            #line hidden
            WriteLiteral("            </row>\r\n");

            
            #line 102 "ReportSection_Point3Table.cshtml"
        rowNumber++;
    }

            
            #line default
            #line hidden
            WriteLiteral("    </rows>\r\n");

            
        }
    }
}
