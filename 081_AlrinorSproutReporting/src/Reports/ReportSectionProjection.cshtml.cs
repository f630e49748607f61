namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "ReportSectionProjection.cshtml"        
using System; 
			  using Alrinor.Sprout.Dom.CoordinateSystems.Projections; 
			  using Alrinor.Sprout.Dom.Persistence.Settings;
			  using Alrinor.Sprout.Dom.CoordinateSystems;
			  using TS = Alrinor.Sprout.Dom;

    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionProjection : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("    ");

            
            #line 9 "ReportSectionProjection.cshtml"
     
				ITransformationSet transformationSet = Model.DynamicParameters.TransformationSet;
				IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings;

            
            #line 15 "ReportSectionProjection.cshtml"
     
				IProjection projection = (IProjection)transformationSet.Projection;

				string title = String.Format(
					"{0} {1}",
					Reporting.Properties.Resources.CoordinateSystemsReport_Section_Projection,
					projection.Name);

    
            
            #line default
            #line hidden
WriteLiteral("    <h2>");

            
            #line 20 "ReportSectionProjection.cshtml"
   Write(title);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n");

            
            #line 22 "ReportSectionProjection.cshtml"
     
				String templateReference = null;

                IProjectionParam param = projection.ProjectionParam;

				if (param is CassiniSoldner)
					templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_CassiniSoldner.cshtml";
				else if (param is Customized)
					templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_Customized.cshtml";
                else if (param is DoubleStereographic)
                    templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_DoubleStereographic.cshtml";
				else if (param is Lambert)
					templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_Lambert.cshtml";
                else if (param is Lambert2)
                    templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_Lambert2.cshtml";
				else if (param is Mercator)
					templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_Mercator.cshtml";
				else if (param is ObliqueMercator)
					templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_ObliqueMercator.cshtml";
				else if (param is PolarStereographic)
					templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_PolarStereographic.cshtml";
				else if (param is TransverseMercator)
					templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_TransverseMercator.cshtml";
				else if(param is RectifiedSkewedOrthometric)
					templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_RectifiedSkewedOrthometric.cshtml";
				else if (param is Utm)
					templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_Utm.cshtml";
				else if (param is TransverseMercatorSRS)
					templateReference = "Reports/ReportSectionProjection_ProjParams/ProjParam_TransverseMercator.cshtml";
				
				    
            
            #line default
            #line hidden
WriteLiteral("    ");

            
            #line 44 "ReportSectionProjection.cshtml"
Write(Include(templateReference, Model.WithParameters(new {TransformationSet = transformationSet, UnitSettings = unitSettings})));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

        }
    }
}
