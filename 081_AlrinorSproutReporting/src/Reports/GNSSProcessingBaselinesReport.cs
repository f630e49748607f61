namespace Alrinor.Sprout.Reporting.Reports {
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions.Collections;
    using Alrinor.Sprout.Reporting;
    using Alrinor.Sprout.Reporting.Properties;
    using RazorEngine.Templating;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class GNSSProcessingBaselinesReport : ReportTemplateBase<ReportTemplateModel> {
        
        public GNSSProcessingBaselinesReport() {
        }
        
        public override void Execute() {
            this.WriteLiteral("\r\n");
            
            #line 6 "..\..\Reports\GNSSProcessingBaselinesReport.cshtml"
   var positionsByResult = Model.DynamicParameters.Positions as IDictionary<IGNSSProcessingResult, IDictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>>>;
    var settings = Model.DynamicParameters.Settings as IUnitSettings;
    
            
            #line default
            #line hidden
            WriteLiteral("");
            
            Write(Resources.GNSSBaselineReport_Title);
            
            WriteLiteral("");
            
            Write(Include(""));
            
            WriteLiteral("");
            
            Write(Include("", Model.WithParameters(new { title = Resources.GNSSBaselineReport_Title })));
            
            WriteLiteral("\r\n");
            
            if (Model.TransformationSetProvider != null) {
            
            #line 27 "..\..\Reports\GNSSProcessingBaselinesReport.cshtml"
  Write(Include("TransformationSetReport"));
            
            #line default
            #line hidden
            }
            
            WriteLiteral("");
            
            Write(Resources.GNSSBaselineReport_Summary);
            
            WriteLiteral("");
            
            #line 10 "..\..\Reports\GNSSProcessingBaselinesReport.cshtml"
   
    var staticBaselines = new List<IGNSSPosition>();
    var movingBaselines = new List<IGNSSPosition>();
    foreach(var result in positionsByResult) {
        foreach(var kernelResult in result.Value) {
            foreach(var p in kernelResult.Value.OrderBy(p => p.StartOfOccupation)) {
                if (p.IsBaseline()) { staticBaselines.Add(p); };
                if (p.IsMoving()) { movingBaselines.Add(p); };
            }
        }
    }
    
            
            #line default
            #line hidden
            
            #line 22 "..\..\Reports\GNSSProcessingBaselinesReport.cshtml"
 if (staticBaselines.Count > 0) {
            
            #line default
            #line hidden
            
            #line 23 "..\..\Reports\GNSSProcessingBaselinesReport.cshtml"
  Write(Include("GNSSStaticBaselinesReport", Model.WithParameters(new { title = Resources.GNSSBaselineReport_Static_Title, baselines = staticBaselines, settings = settings})));
            
            #line default
            #line hidden
            
            #line 23 "..\..\Reports\GNSSProcessingBaselinesReport.cshtml"
                                                                                                                                                                      ;
}
if (movingBaselines.Count > 0) {
            
            #line default
            #line hidden
            
            #line 25 "..\..\Reports\GNSSProcessingBaselinesReport.cshtml"
  Write(Include("GNSSStaticBaselinesReport", Model.WithParameters(new { title = Resources.GNSSBaselineReport_Moving_Title, baselines = movingBaselines, settings = settings})));
            
            #line default
            #line hidden
            
            #line 25 "..\..\Reports\GNSSProcessingBaselinesReport.cshtml"
                                                                                                                                                                      ;
}

            
            #line default
            #line hidden
            WriteLiteral("");
        }
    }
}
#pragma warning restore 1591
