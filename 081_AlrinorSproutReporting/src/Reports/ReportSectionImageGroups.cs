using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Reporting.Properties;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Reporting.Reports
{
[System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
public class ReportSectionImageGroups : ReportTemplateBase<ReportTemplateModel>
{
    public override void Execute()
    {
    WriteLiteral("\r\n");

 var imageGroups = Model.DynamicParameters.ImageGroups as IEnumerable<IImageGroup>; 
 int rowIndex = 1; 

    WriteLiteral("<caption>");
 Write(Resources.ImagePointsReport_ImageGroups);
    WriteLiteral("</caption>\r\n <thead>\r\n <tr>\r\n <th class=\"hideTableCell\" />\r\n <th>");
 Write(Resources.ImagePointsReport_Id);
    WriteLiteral("</th>\r\n <th>");
 Write(Resources.StakeoutPointsReport_Description);
    WriteLiteral("</th>\r\n <th>");
 Write(Resources.PointsReport_DateTime);
    WriteLiteral("</th>\r\n <th>");
 Write(Resources.ImagePointsReport_Stations);
    WriteLiteral("</th>\r\n <th>");
 Write(Resources.ImagePointsReport_Points);
    WriteLiteral("</th>\r\n <th>");
 Write(Resources.ImagePointsReport_Images);
    WriteLiteral("</th>\r\n </tr>\r\n<tr>\r\n<th class=\"headerSpacer\" />\r\n</tr>\r\n</thead>\r\n");

 foreach (IImageGroup current in imageGroups)
{
    int stations = current.ImageStations.Count;
    List<IImage> images = current.ImageStations.SelectMany(s => s.Images).ToList();
    int nRows = 0;
    if (images.Count > 0)
    {
        nRows = images.Count;
    }
    else
    {
        nRows = 1;
    }
    int stereoPairs = 0;
    if (current.StereoPairApplication != null)
    {
        stereoPairs = current.StereoPairApplication.StereoPairs.Count;
    }

    for (int i = 0; i < nRows; i++)
    {
    WriteLiteral("<tr>\r\n");
        if (i == 0)
        {
    WriteLiteral("<td rowspan=\"");
 Write(nRows);
    WriteLiteral("\" style=\"vertical-align: top\">");
 Write(rowIndex);
    WriteLiteral("</td>\r\n");

    WriteLiteral("<td rowspan=\"");
 Write(nRows);
    WriteLiteral("\" style=\"vertical-align: top\">");
 Write(Format.AsText(EntityRepresentationProvider.GetImageGroupLabel(current)));
    WriteLiteral("</td>\r\n");

    WriteLiteral("<td rowspan=\"");
 Write(nRows);
    WriteLiteral("\" style=\"vertical-align: top\">");
 Write(Format.AsText(current.Description));
    WriteLiteral("</td>\r\n");

    WriteLiteral("<td rowspan=\"");
 Write(nRows);
    WriteLiteral("\" style=\"vertical-align: top\">");
 Write(Format.AsDateTime(current.DateTime));
    WriteLiteral("</td>\r\n");

    WriteLiteral("<td rowspan=\"");
 Write(nRows);
    WriteLiteral("\" style=\"vertical-align: top\">");
 Write(Format.AsNumberNoDecimalPlaces(stations));
    WriteLiteral("</td>\r\n");

    WriteLiteral("<td rowspan=\"");
 Write(nRows);
    WriteLiteral("\" style=\"vertical-align: top\">");
 Write(Format.AsNumberNoDecimalPlaces(stereoPairs));
    WriteLiteral("</td>\r\n");
        }

    WriteLiteral("\r\n");
        if (images.Count > 0)
        {
    WriteLiteral("<td>");
 Write(Format.AsText(images[i].Name));
    WriteLiteral("</td>\r\n");
        }
        else
        {
    WriteLiteral("<td>");
 Write("-");
    WriteLiteral("</td>\r\n");
        }
    WriteLiteral("</tr>\r\n");
    }

 rowIndex++; 
}

    WriteLiteral("\r\n");

    }
}
}
