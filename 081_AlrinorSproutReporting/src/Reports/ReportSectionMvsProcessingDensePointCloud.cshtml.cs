using Microsoft.CSharp.RuntimeBinder;
using RazorEngine.Compilation;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Reporting.Reports;
using Alrinor.Sprout.Reporting.Properties;
using Alrinor.Sprout.Workspace;
namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Dynamic;
    using RazorEngine;
    using RazorEngine.Templating;
    using RazorEngine.Text;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionMvsProcessingDensePointCloud : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

    // variables
    IMvsProcessingResult result = Model.DynamicParameters.MvsResult as IMvsProcessingResult;
    IMvsProcessingParameter param = result.Parameter;
    IMvsProcessingStatistics statistics = result.Statistics as IMvsProcessingStatistics;
    IMvsKernelResult perKeyPointData = Model.DynamicParameters.PerKeyPointData as IMvsKernelResult;
    IUnitSettings unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
    int minSupport = param != null ? param.NumberOfObservationsFilterThreshold : 0;
    double sigma = param != null ? param.APrioriSigmaFilterThreshold : double.NaN;

    IImageGroup imageGroup = null;
    string imageGroupLabel = string.Empty;
    if (!string.IsNullOrEmpty(result.ImageGroup))
    {
        imageGroup = ((IQueryCache)Model.Content).ImageGroups.Find(result.ImageGroup);
        if (imageGroup != null)
            imageGroupLabel = EntityRepresentationProvider.GetImageGroupLabel(imageGroup);
    }

    string orientationResult = result.Name;
    bool hasCameraPoses = perKeyPointData != null && perKeyPointData.CameraPoses != null && perKeyPointData.CameraPoses.Count > 0;
    if (!hasCameraPoses && result.MvsApplication != null)
    {
        string orientationResultId = result.MvsApplication.OrientationResult;
        if (orientationResultId != null && !result.IsIdentical(orientationResultId))
        {
            var orientationProcessingResult = ((IQueryCache)Model.Content).MvsProcessingResults.Find(orientationResultId);
            if (orientationProcessingResult != null)
                orientationResult = orientationProcessingResult.Name;
        }
    }

    string pointCloudId = string.Empty;
    string pointCloudDescription = string.Empty;
    double minHeight = double.NaN;
    double maxHeight = double.NaN;
    long pointCount = 0;

    if (perKeyPointData != null && perKeyPointData.DensePointCloud != null)
    {
        var pointCloud = perKeyPointData.DensePointCloud as PointCloud;
        if (pointCloud != null)
        {
            pointCount = pointCloud.PointCount;
            AxisAlignedBox boundingBox = pointCloud.GetBoundingBox();
            minHeight = boundingBox.Min.Z;
            maxHeight = boundingBox.Max.Z;
        }
    }

    if (imageGroup != null && imageGroup.MvsApplication != null && imageGroup.MvsApplication.DensePointCloud != null)
    {
        var point3DCloudFeature = imageGroup.MvsApplication.DensePointCloud;
        if (result.IsIdentical(point3DCloudFeature.MvsProcessingResult.Result))
        {
            pointCloudId = point3DCloudFeature.FeatureId;
            pointCloudDescription = point3DCloudFeature.Description;
            var scanPointCloud = point3DCloudFeature.Shape as PointCloud;
            if (scanPointCloud != null)
            {
                pointCount = scanPointCloud.PointCount;
                AxisAlignedBox scanBoundingBox = scanPointCloud.GetBoundingBox();
                minHeight = scanBoundingBox.Min.Z;
                maxHeight = scanBoundingBox.Max.Z;
            }
        }
    }

    if (pointCount == 0 && statistics != null)
        pointCount = statistics.DensePointCount;

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

            Write(Resources.MvsProcessing_DensePointCloud_PointCloudId);

WriteLiteral(":</div><p");

WriteLiteral(" class=\"c0\"");

WriteLiteral(">");

   Write(pointCloudId);

WriteLiteral("</p>\r\n\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

            Write(Resources.MvsProcessing_DensePointCloud_Description);

WriteLiteral(":</div>\r\n");

 if (!string.IsNullOrEmpty(pointCloudDescription))
{
WriteLiteral("<p class=\"c0\">");

   Write(pointCloudDescription);

WriteLiteral("</p>\r\n");
}
else
{
WriteLiteral("<p class=\"c0\">");

   Write("-");

WriteLiteral("</p>\r\n");
}

WriteLiteral("<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

   Write(Resources.MvsProcessing_DensePointCloud_ProcessingResolution);

WriteLiteral(":</div>\r\n");

if (param != null)
{
WriteLiteral("<p class=\"c0\">");

   Write(Format.AsEnum(param.Resolution));

WriteLiteral("</p>\r\n");
}
else
{
WriteLiteral("<p class=\"c0\">");

   Write("-");

WriteLiteral("</p>\r\n");
}

WriteLiteral("<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

   Write(Resources.MvsProcessing_DensePointCloud_DateTime);

WriteLiteral(":</div><p");

WriteLiteral(" class=\"c0\"");

WriteLiteral(">");

   Write(Format.AsDateTime(result.Created));

WriteLiteral("</p>\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

   Write(Resources.MvsProcessing_DensePointCloud_FilteringThreshold);

WriteLiteral(":</div>\r\n");

if (!double.IsNaN(sigma))
{
WriteLiteral("<p class=\"c0\">");

   Write(Format.AsDistance(sigma, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</p>\r\n");
}
else
{
WriteLiteral("<p class=\"c0\">");

   Write("-");

WriteLiteral("</p>\r\n");
}

WriteLiteral("<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

   Write(Resources.MvsProcessing_DensePointCloud_ImageGroup);

WriteLiteral(":</div>\r\n");

if (!string.IsNullOrEmpty(imageGroupLabel))
{
WriteLiteral("<p class=\"c0\">");

   Write(imageGroupLabel);

WriteLiteral("</p>\r\n");
}
else
{
WriteLiteral("<p class=\"c0\">");

   Write("-");

WriteLiteral("</p>\r\n");
}

WriteLiteral("<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

              Write(Resources.MvsProcessing_DensePointCloud_MinimumNumberOfMatchesPerPoint);

WriteLiteral(":</div><p");

WriteLiteral(" class=\"c0\"");

WriteLiteral(">");

 Write(Format.AsNumberNoDecimalPlaces(minSupport));

WriteLiteral("</p>\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

   Write(Resources.MvsProcessing_DensePointCloud_Orientation);

WriteLiteral(":</div>\r\n");

if (!string.IsNullOrEmpty(orientationResult))
{
WriteLiteral("<p class=\"c0\">");

   Write(orientationResult);

WriteLiteral("</p>\r\n");
}
else
{
WriteLiteral("<p class=\"c0\">");

   Write("-");

WriteLiteral("</p>\r\n");
}

WriteLiteral("<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

   Write(Resources.MvsProcessing_DensePointCloud_Points);

WriteLiteral(":</div><p");

WriteLiteral(" class=\"c0\"");

WriteLiteral(">");

   Write(Format.AsNumberNoDecimalPlaces(pointCount));

WriteLiteral("</p>\r\n");

WriteLiteral("<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

   Write(Resources.MvsProcessing_DensePointCloud_MaxHeight);

WriteLiteral(":</div>\r\n");

if (!double.IsNaN(maxHeight))
{
WriteLiteral("<p class=\"c0\">");

   Write(Format.AsDistance(maxHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</p>\r\n");
}
else
{
WriteLiteral("<p class=\"c0\">");

   Write("-");

WriteLiteral("</p>\r\n");
}

WriteLiteral("<div");

WriteLiteral(" class=\"col0\"");

WriteLiteral(">");

   Write(Resources.MvsProcessing_DensePointCloud_MinHeight);

WriteLiteral(":</div>\r\n");

if (!double.IsNaN(minHeight))
{
WriteLiteral("<p class=\"c0\">");

   Write(Format.AsDistance(minHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));

WriteLiteral("</p>\r\n");
}
else
{
WriteLiteral("<p class=\"c0\">");

   Write("-");

WriteLiteral("</p>\r\n");
}

WriteLiteral("\r\n");

        }
    }
}
