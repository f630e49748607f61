namespace Alrinor.Sprout.Reporting.Reports {
using RazorEngine.Templating;
using System.Web;



[System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
public class FlightReport : ReportTemplateBase<ReportTemplateModel> {

#line hidden

public override void Execute() {






WriteLiteral("\r\n");



var imageGroup = Model.DynamicParameters.ImageGroup as Alrinor.Sprout.Dom.Imaging.IImageGroup;
object flight = Model.DynamicParameters.Flight;

WriteLiteral("    <h1>");


Write(Properties.Resources.FlightReport_Title);

WriteLiteral("</h1>\r\n");

Write(Include(SiteConstants.TemplateStyles));

WriteLiteral("\r\n\r\n");

Write(Include(SiteConstants.TemplateHeader, Model.WithParameters(new { Title = Properties.Resources.FlightReport_Title })));

WriteLiteral("\r\n");

Write(Include(SiteConstants.TemplateScripts));

WriteLiteral("\r\n    ");

Write(Include(SiteConstants.FlightImageGroupTemplate, Model.WithParameters(new { ImageGroup = imageGroup, Flight = flight })));

WriteLiteral("\r\n\r\n\r\n");


}
}
}
