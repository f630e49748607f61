namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Web;
    using System.Dynamic;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line 1 "T:\CI_Builds\TE_55806\code\Reporting\Reports\ReportSectionEllipsoid.cshtml"
    using Alrinor.Sprout.Math;
    
    #line default
    #line hidden
    using Microsoft.CSharp.RuntimeBinder;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionEllipsoid : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden
        
        #line 8 "T:\CI_Builds\TE_55806\code\Reporting\Reports\ReportSectionEllipsoid.cshtml"
        
        public override void Execute()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            var TransformationSet = (ITransformationSet) ((dynamic) Model.DynamicParameters).TransformationSet;
            var unitSettings = (IUnitSettings) ((dynamic) Model.DynamicParameters).Settings;
            
            #line default
            #line hidden
            
            #line 14 "T:\CI_Builds\TE_55806\code\Reporting\Reports\ReportSectionEllipsoid.cshtml"
             
            var ellipsoid = TransformationSet.Ellipsoid;
            var ellipsoidName = string.Format("{0} {1}", Resources.CoordinateSystemsReport_Section_Ellipsoid, ellipsoid.Name);
            
            #line default
            #line hidden
            WriteLiteral("<section><header>");
            
            #line 17 "T:\CI_Builds\TE_55806\code\Reporting\Reports\ReportSectionEllipsoid.cshtml"
           Write(ellipsoidName);
            
            #line default
            #line hidden
            WriteLiteral("</header><dl>");
            
            #line 18 "T:\CI_Builds\TE_55806\code\Reporting\Reports\ReportSectionEllipsoid.cshtml"
          Write(Resources.CoordinateSystemsReport_Ellipsoid_SemiMajotAxis);
            
            #line default
            #line hidden
            WriteLiteral("</dt><dd>");
            
            #line 18 "T:\CI_Builds\TE_55806\code\Reporting\Reports\ReportSectionEllipsoid.cshtml"
                                                                        Write(Format.AsDistance(ellipsoid.SemiMajorAxis, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
            
            #line default
            #line hidden
            WriteLiteral("</dd><dt>");
            
            #line 19 "T:\CI_Builds\TE_55806\code\Reporting\Reports\ReportSectionEllipsoid.cshtml"
          Write(Resources.CoordinateSystemsReport_Ellipsoid_ReciprocalFlattening);
            
            #line default
            #line hidden
            WriteLiteral("</dt><dd>");
            
            #line 19 "T:\CI_Builds\TE_55806\code\Reporting\Reports\ReportSectionEllipsoid.cshtml"
                                                                                   Write(Format.AsNumber(1.0 / ellipsoid.Flattening, 10));
            
            #line default
            #line hidden
            WriteLiteral("</dd></dl></section>");
            
            #line 21 "T:\CI_Builds\TE_55806\code\Reporting\Reports\ReportSectionEllipsoid.cshtml"
                            
        }
        
        #line default
        #line hidden
    }
}
#pragma warning restore 1591
