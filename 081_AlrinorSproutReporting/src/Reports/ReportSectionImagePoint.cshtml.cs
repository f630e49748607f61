#pragma warning disable 1591
namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    using System.Linq;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionImagePoint : ReportTemplateBase<ReportTemplateModel> {
        public override void Execute() {
            WriteLiteral("\r\n");

    var technicalPoint = Model.DynamicParameters.TechnicalPoint as ITechnicalPoint;
    var imageGroup = Model.DynamicParameters.ImageGroup as IImageGroup;
    var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
    int pointIndex = (int)Model.DynamicParameters.Index;
    var coordinateOrder = Model.OrdinateProvider != null ? Model.OrdinateProvider.CoordinateOrder : CoordinateOrder.EastingNorthing;

    if (imageGroup == null || imageGroup.StereoPairApplication == null || imageGroup.StereoPairApplication.StereoPairs == null)
    {
        return;
    }

    var stereoPair = imageGroup.StereoPairApplication.StereoPairs.FirstOrDefault(sp =>  sp.TechnicalPoint.IsIdentical(technicalPoint));
    if (stereoPair == null)
    {
        return;
    }

    int pointFieldCount = stereoPair.ImageObservations != null ? stereoPair.ImageObservations.Count + 6 : 4;

    var codeLookupTable = Model.CodeLookupTable;
    string pointCode= null;
    string pointCodeGroup = null;
    string pointCodeValue = null;
    string pointCodeDescription = null;

    CodeInfo codeInfo;
    
    if (codeLookupTable.TryGet(technicalPoint.AbstractPoint, out codeInfo))
    {
        pointCode = codeInfo.Code.Name;
        pointCodeGroup = codeInfo.CodeGroup.Name;
        pointCodeDescription = codeInfo.Code.Description;
        pointCodeValue = Format.AsDictionary(technicalPoint.AbstractPoint.CodeInstances.First().Attributes, "Name", "Value");
    }
    else
    {
        pointCode = string.Empty;
        pointCodeGroup = string.Empty;
        pointCodeValue = string.Empty;
        pointCodeDescription = string.Empty;
    }

double horizontalStandardDeviation = double.NaN;
double verticalStandardDeviation = double.NaN;
double variance = double.NaN;

if (technicalPoint.Position != null && technicalPoint.Position.Quality != null)
{
    QualityExtensions.ComputeStandardDeviations(technicalPoint.Position.Quality, out horizontalStandardDeviation, out verticalStandardDeviation, out variance);
}

            WriteLiteral("\r\n<thead>\r\n    <tr>\r\n        <td class=\"table_cell right_align\">");
            Write(Resources.PointsReport_PointId);
            WriteLiteral("</td>\r\n");

        if (coordinateOrder == CoordinateOrder.EastingNorthing)
        {
            WriteLiteral("        <td class=\"table_cell right_align\">");
            Write(Resources.OrdinateName_Easting);
            WriteLiteral(" ");
            Write(Abbreviation.ForDistance);
            WriteLiteral("</td>\r\n");
            WriteLiteral("        <td class=\"table_cell right_align\">");
            Write(Resources.OrdinateName_Northing);
            WriteLiteral(" ");
            Write(Abbreviation.ForDistance);
            WriteLiteral("</td>\r\n");
        }
        else
        {
            WriteLiteral("        <td class=\"table_cell right_align\">");
            Write(Resources.OrdinateName_Northing);
            WriteLiteral(" ");
            Write(Abbreviation.ForDistance);
            WriteLiteral("</td>\r\n");
            WriteLiteral("        <td class=\"table_cell right_align\">");
            Write(Resources.OrdinateName_Easting);
            WriteLiteral(" ");
            Write(Abbreviation.ForDistance);
            WriteLiteral("</td>\r\n");
        }

            WriteLiteral("        <td class=\"table_cell right_align\">");
            Write(Resources.StakeoutPointsReport_Height);
            WriteLiteral(" ");
            Write(Abbreviation.ForDistance);
            WriteLiteral("</td>\r\n        <td class=\"table_cell right_align\">");
            Write(Resources.PointsReport_DateTime);
            WriteLiteral("</td>\r\n    </tr>\r\n</thead>\r\n<tr>\r\n    <td class=\"table_cell\" rowspan=\"");
            Write(pointFieldCount);
            WriteLiteral("\">");
            Write(pointIndex);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(technicalPoint.PointId());
            WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n    <td class=\"table_cell\">");
            Write(Resources.ImagePointsReport_Position);
            WriteLiteral("</td>\r\n");

if (coordinateOrder == CoordinateOrder.EastingNorthing)
{
            WriteLiteral("    <td class=\"table_cell right_align\">");
            Write(Format.AsDistance(technicalPoint.GetY(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n");
            WriteLiteral("    <td class=\"table_cell right_align\">");
            Write(Format.AsDistance(technicalPoint.GetX(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n");
}
else
{
            WriteLiteral("    <td class=\"table_cell right_align\">");
            Write(Format.AsDistance(technicalPoint.GetX(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n");
            WriteLiteral("    <td class=\"table_cell right_align\">");
            Write(Format.AsDistance(technicalPoint.GetY(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n");
}

            WriteLiteral("    <td class=\"table_cell right_align\">");
            Write(Format.AsDistance(technicalPoint.GetZ(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Format.AsDateTime(technicalPoint.DateTime));
            WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n    <td class=\"table_cell\">");
            Write(Resources.PointsReport_StandardDeviation);
            WriteLiteral("</td>\r\n");

if (coordinateOrder == CoordinateOrder.EastingNorthing)
{
            WriteLiteral("    <td class=\"table_cell right_align\">");
            Write(Format.AsDistance(verticalStandardDeviation, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n");
            WriteLiteral("    <td class=\"table_cell right_align\">");
            Write(Format.AsDistance(horizontalStandardDeviation, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n");
}
else
{
            WriteLiteral("    <td class=\"table_cell right_align\">");
            Write(Format.AsDistance(horizontalStandardDeviation, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n");
            WriteLiteral("    <td class=\"table_cell right_align\">");
            Write(Format.AsDistance(verticalStandardDeviation, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n");
}

            WriteLiteral("    <td class=\"table_cell right_align\">");
            Write(Format.AsDistance(variance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n    <td class=\"table_cell\">");
            Write(Resources.PointsReport_PointRole);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Format.AsEnum(technicalPoint.PointRole));
            WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n    <td class=\"table_cell\">");
            Write(Resources.PointsReport_Code);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Format.AsText(pointCode));
            WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n    <td class=\"table_cell\">");
            Write(Resources.PointsReport_CodeAttributes);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Format.AsText(pointCodeValue));
            WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n    <td class=\"table_cell\">");
            Write(Resources.ImagePointsReport_ImageGroup);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Format.AsText((string)EntityRepresentationProvider.GetImageGroupLabel(imageGroup)));
            WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n    <td class=\"table_cell\">");
            Write(Resources.PointsReport_CodeGroup);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Format.AsText(pointCodeGroup));
            WriteLiteral("</td>\r\n</tr>\r\n<tr>\r\n    <td class=\"table_cell\">");
            Write(Resources.PointsReport_CodeDescription);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Format.AsText(pointCodeDescription));
            WriteLiteral("</td>\r\n</tr>\r\n");

    if (stereoPair.ImageObservations != null && stereoPair.ImageObservations.Count > 0)
    {
            WriteLiteral("<tr>\r\n    <td class=\"table_cell\">");
            Write(Resources.ImagePointsReport_Observations);
            WriteLiteral("</td>\r\n</tr>\r\n");
            WriteLiteral("<tr>\r\n    <td class=\"table_cell\">");
            Write(Resources.ImagePointsReport_FromStationId);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Resources.ImagePointsReport_ToImage);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Resources.AdjustmentReport_HorizontalAngle_Abbreviated);
            WriteLiteral(" ");
            Write(Abbreviation.ForAngle);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Resources.AdjustmentReport_VerticalAngle_Abbreviated);
            WriteLiteral(" ");
            Write(Abbreviation.ForAngle);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Resources.ImagePointsReport_PixelX);
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Resources.ImagePointsReport_PixelY);
            WriteLiteral("</td>\r\n</tr>\r\n");

        foreach (var imageObservation in stereoPair.ImageObservations)
        {
            var pixelPosition = imageObservation.Position;
            double iopX = double.NaN;
            double iopY = double.NaN;

            if (imageObservation.Image != null && !pixelPosition.IsPartialNaN && pixelPosition.LengthSquared() > 0.0)
            {
                var iop = imageObservation.Image.GetPixelAngleMeasurements(new Vector2D(pixelPosition.X, pixelPosition.Y));
                iopX = iop.X;
                iopY = iop.Y;
            }

            WriteLiteral("<tr>\r\n    <td class=\"table_cell\">");
            Write(Format.AsText(imageObservation.Image != null && imageObservation.Image.InstrumentSetup != null ? imageObservation.Image.InstrumentSetup.PointId() : string.Empty));
            WriteLiteral("</td>\r\n    <td class=\"table_cell\">");
            Write(Format.AsText(imageObservation.Panorama != null ? imageObservation.Panorama.Name : imageObservation.Image.Name));
            WriteLiteral("</td>\r\n    <td class=\"table_cell right_align\">");
            Write(Format.AsAngle(iopX, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));
            WriteLiteral("</td>\r\n    <td class=\"table_cell right_align\">");
            Write(Format.AsAngle(iopY, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));
            WriteLiteral("</td>\r\n    <td class=\"table_cell right_align\">");
            Write(Format.AsNumberWith2DecimalPlaces(pixelPosition.X));
            WriteLiteral("</td>\r\n    <td class=\"table_cell right_align\">");
            Write(Format.AsNumberWith2DecimalPlaces(pixelPosition.Y));
            WriteLiteral("</td>\r\n</tr>\r\n");
        }
    }

            WriteLiteral("\r\n");
        }
    }
}
#pragma warning restore 1591
