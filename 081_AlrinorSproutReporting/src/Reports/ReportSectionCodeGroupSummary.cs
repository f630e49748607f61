namespace Alrinor.Sprout.Reporting.Reports
{
    using Microsoft.CSharp.RuntimeBinder;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCodeGroupSummary : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
    {
#line hidden

        
        public override void Execute()
        {
WriteLiteral(" ");

WriteLiteral("\r\n");

            
    var codeGroup = (ICodeGroup)Model.DynamicParameters;

            

WriteLiteral("    <Row>\r\n        <!--Column 1-->\r\n        <Cell ss:StyleID=\"Header\">");

      Write(Resources.CodesReport_CodeGroup);

WriteLiteral("</Cell>\r\n        <!--Column 2-->\r\n        <Cell ss:StyleID=\"Text\">");

      Write(codeGroup.Name);

WriteLiteral("</Cell>\r\n    </Row>\r\n    <Row>\r\n        <Cell ss:StyleID=\"Header\">");

      Write(Resources.CodesReport_Description);

WriteLiteral("</Cell>\r\n        <Cell ss:StyleID=\"Text\">");

      Write(codeGroup.Description);

WriteLiteral("</Cell>\r\n    </Row>\r\n    <Row>\r\n        <!--Column 1-->\r\n        <Cell ss:StyleID=\"Header\">");

      Write(Resources.CodeTableReport_ActivatedOnInstrument);

WriteLiteral("</Cell>\r\n        <Cell ss:StyleID=\"Text\">");

      Write(Format.AsYesNo(codeGroup.ActivatedOnInstrument));

WriteLiteral("</Cell>\r\n    </Row>\r\n ");

        }
    }
}
#pragma warning restore 1591
