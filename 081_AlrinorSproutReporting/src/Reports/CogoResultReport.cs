namespace Alrinor.Sprout.Reporting.Reports
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Web;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Reporting.Properties;

#line default

#line hidden

    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class CogoResultReport : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {

WriteLiteral("\r\n");

            IEnumerable<ICogoApplication> cogoApplication = this.Model.DynamicParameters.CogoApplication as IEnumerable<ICogoApplication>;

#line default

#line hidden

WriteLiteral("    ");

Write(Resources.CogoResultReport_Title);

WriteLiteral("\r\n");

Write(this.Include("1_head"));

WriteLiteral("    ");

Write(Include((string)Resources.CogoResultReport_Title, this.Model.WithParameters(new { Title = Resources.CogoResultReport_Title })));

#line default

#line hidden

WriteLiteral("\r\n    ");

Write(this.Include("1_header"));

#line default

#line hidden

WriteLiteral("\r\n");

         foreach (ICogoApplication cogo in cogoApplication)
        {
            this.Write(this.Include("ReportSectionCogoApplication", this.Model.WithParameters(new { CogoApplication = cogo })));
        }

WriteLiteral("\r\n");

        }

            #line default
            #line hidden
    }
}
