namespace Alrinor.Sprout.Reporting.Reports
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class TransformationReport : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        public override void Execute() {
            
WriteLiteral("\r\n");

            
            #line 5 "Transformation.cshtml"
  
	Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation transformation = Model.DynamicParameters.Source;
	Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet transformationSet = Model.DynamicParameters.TransformationSet;
	Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings;

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 10 "Transformation.cshtml"
Write(Properties.Resources.TransformationReport_Title);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 11 "Transformation.cshtml"
Write(Include("_Styles.cshtml"));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 12 "Transformation.cshtml"
Write(Include("_Header.cshtml", Model.WithParameters(new { Title = Properties.Resources.TransformationReport_Title })));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 13 "Transformation.cshtml"
Write(Include("ReportSectionTransformation", Model.WithParameters(new { Transformation = transformation, TransformationSet = transformationSet, UnitSettings = unitSettings })));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

        }
        #pragma warning restore 1591
    }
}
