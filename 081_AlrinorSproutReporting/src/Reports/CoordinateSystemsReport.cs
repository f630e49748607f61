namespace Alrinor.Sprout.Reporting.Reports
{
using System.Collections.Generic;


[System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
public class CoordinateSystemsReport : Alrinor.Sprout.Reporting.ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
{
#line hidden

public override void Execute()
{

WriteLiteral("\r\n");

   IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet> transformationSets = Model.DynamicParameters.TransformationSets as IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet>;
   Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings;
   bool showIncludeTranslation = Model.DynamicParameters.ShowIncludeTranslation;

WriteLiteral("\r\n\r\n<div class=\"report-container\">\r\n    <h2>");

           Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Title);

WriteLiteral("</h2>\r\n    ");

Write(Include("~/Reports/Layout/ReportHeader.cshtml"));

WriteLiteral("\r\n    <div class=\"main-report-content\">\r\n        ");

Write(Include("Layout/ReportGeneralInformation.cshtml", Model.WithParameters(new { ReportTitle = Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Title })));

WriteLiteral("\r\n");

         if (showIncludeTranslation)
        {
            Write(Include("~/Reports/Layout/ReportTitle.cshtml"));
        }

WriteLiteral("\r\n");

             foreach (Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet transformationSet in transformationSets)
            {
                
                Write(Include("CoordinateSystems/TransformationSetReport.cshtml", Model.WithParameters(new { TransformationSet = transformationSet, UnitSettings = unitSettings, ShowIncludeTranslation = showIncludeTranslation })));

                
            }

WriteLiteral("    </div>\r\n</div>");

}
}
}
