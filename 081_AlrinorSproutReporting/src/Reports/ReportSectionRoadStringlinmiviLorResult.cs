namespace Alrinor.Sprout.Reporting.Reports {
    using Alrinor.Sprout.Dom.Stakeout;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using System.Web;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// has to be public
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadStringlinmiviLorResult : ReportTemplateBase<ReportTemplateModel> {
        
        public ReportSectionRoadStringlinmiviLorResult() {
        }
    }
}
