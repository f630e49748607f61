namespace Alrinor.Sprout.Reporting.Report
{
    /// <summary>
    /// The precompiled template of the general report category: a heading with the report's name.
    /// </summary>
    public class General : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("<h1>");
            Write(Model.Metadata?.DisplayName);
            WriteLiteral("</h1>\r\n");
        }
    }
}
