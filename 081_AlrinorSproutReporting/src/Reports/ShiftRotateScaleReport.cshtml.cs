#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    using System.Dynamic;
    using RazorEngine.Templating;

    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Contracts;
    using Alrinor.Sprout.Geomatics.Contracts.Math;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Workspace.Project;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ShiftRotateScaleReport : ReportTemplateBase<ReportTemplateModel>
    {
        #line hidden

        public ShiftRotateScaleReport()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

    ShiftRotateScaleResult result = this.Model.DynamicParameters.Source;
    var transformParameters = result.TransformationParameters;
    var pairs = result.ControlPointPairs;

    var sourcePoints = result.TechnicalPoints.Values.OrderBy(tp => tp.AbstractPoint.PointId, NaturalStringComparer.DefaultInstance).ToList();
    var destinationPoints = result.TechnicalPoints.Keys.OrderBy(tp => tp.AbstractPoint.PointId, NaturalStringComparer.DefaultInstance).ToList();

    var units = this.Model.ProjectSettings.UnitSettings;

WriteLiteral("<h1>");
Write(Resources.ShiftRotateScaleReport_Title);
WriteLiteral("</h1>\r\n\r\n");
Write(Include(ReportTemplateBase<ReportTemplateModel>.BasicStyleSheet));
WriteLiteral("\r\n\r\n");
Write(Include(ReportTemplateBase<ReportTemplateModel>.ReportHeader, this.Model.WithParameters(new { Title = Resources.ShiftRotateScaleReport_Title })));
WriteLiteral("\r\n\r\n");
Write(Include(ReportTemplateBase<ReportTemplateModel>.ProjectInformationTable));
WriteLiteral("\r\n\r\n<h2>");
Write(Resources.ShiftRotateScaleReport_Parameters);
WriteLiteral("</h2>\r\n\r\n");

    if (transformParameters is HelmertXYH)
    {
Write(Include(ReportTemplateBase<ReportTemplateModel>.ShiftRotateScaleResultXYH, this.Model.WithParameters(new { Result = result })));
    }

    if (transformParameters is Helmert3D)
    {
Write(Include(ReportTemplateBase<ReportTemplateModel>.ShiftRotateScaleResult3D, this.Model.WithParameters(new { Result = result })));
    }

WriteLiteral("\r\n");

    if (sourcePoints.Count > 0)
    {
WriteLiteral("    <h2>");
Write(Resources.ShiftRotateScaleReport_Results);
WriteLiteral("</h2>\r\n\r\n");
WriteLiteral("    <table class=\"generic\">\r\n        <thead>\r\n            <tr>\r\n                <th></th>\r\n                <th>");
Write(Resources.ReportSection_PointId);
WriteLiteral("</th>\r\n                <th>");
Write(Resources.PointsReport_PointRole);
WriteLiteral("</th>\r\n                <th>");
Write(this.Model.OrdinateProvider.FirstHeader);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(this.Model.OrdinateProvider.SecondHeader);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(this.Model.OrdinateProvider.ThirdHeader);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n");

        if (this.Model.OrdinateProvider.CoordinateOrder == CoordinateOrder.EastingNorthing)
        {
WriteLiteral("                <th>");
Write(Resources.ShiftRotateScaleReport_DeltaEasting);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n");
WriteLiteral("                <th>");
Write(Resources.ShiftRotateScaleReport_DeltaNorthing);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n");
        }
        else
        {
WriteLiteral("                <th>");
Write(Resources.ShiftRotateScaleReport_DeltaNorthing);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n");
WriteLiteral("                <th>");
Write(Resources.ShiftRotateScaleReport_DeltaEasting);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n");
        }

WriteLiteral("\r\n                <th>");
Write(Resources.ShiftRotateScaleReport_DeltaHeight);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(Resources.PointsReport_DateTime);
WriteLiteral("</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");

        for (int rowIndex = 0; rowIndex < sourcePoints.Count; rowIndex++)
        {
WriteLiteral("            <tr>\r\n");

            var sourcePoint = sourcePoints[rowIndex];
            var destinationPoint = destinationPoints[rowIndex];

            double deltaX = sourcePoint.GetX() - destinationPoint.GetX();
            double deltaY = sourcePoint.GetY() - destinationPoint.GetY();
            double deltaZ = sourcePoint.GetZ() - destinationPoint.GetZ();

WriteLiteral("                <td>");
Write(rowIndex + 1);
WriteLiteral("</td>\r\n                <td>");
Write(sourcePoint.PointId());
WriteLiteral("</td>\r\n                <td>");
Write(Format.AsEnum(sourcePoint.PointRole));
WriteLiteral("</td>\r\n                <td class=\"right\">");
Write(Format.AsDistance(this.Model.OrdinateProvider.GetFirstValue(sourcePoint), units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n                <td class=\"right\">");
Write(Format.AsDistance(this.Model.OrdinateProvider.GetSecondValue(sourcePoint), units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n                <td class=\"right\">");
Write(Format.AsDistance(this.Model.OrdinateProvider.GetThirdValue(sourcePoint), units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");

            if (this.Model.OrdinateProvider.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(deltaY, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(deltaX, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(deltaX, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(deltaY, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }

WriteLiteral("\r\n                <td class=\"right\">");
Write(Format.AsDistance(deltaZ, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n                <td>");
Write(Format.AsDateTime(sourcePoint.DateTime));
WriteLiteral("</td>\r\n            </tr>\r\n");
        }

WriteLiteral("        </tbody>\r\n    </table>\r\n");
    }

WriteLiteral("\r\n");

    if (!result.IsUserEntered && pairs.Count > 0)
    {
WriteLiteral("    <h2>");
Write(Resources.ShiftRotateScaleReport_CommonPoints);
WriteLiteral("</h2>\r\n\r\n");
WriteLiteral("\r\n    <h3>");
Write(Resources.ShiftRotateScaleReport_SourceA);
WriteLiteral("</h3>\r\n");
WriteLiteral("    <table class=\"generic\">\r\n        <thead>\r\n            <tr>\r\n                <th></th>\r\n                <th>");
Write(Resources.ReportSection_PointId);
WriteLiteral("</th>\r\n                <th>");
Write(Resources.PointsReport_PointRole);
WriteLiteral("</th>\r\n                <th>");
Write(this.Model.OrdinateProvider.FirstHeader);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(this.Model.OrdinateProvider.SecondHeader);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(Resources.ReportSection_OrthometricHeight);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(Resources.ReportSection_EllipsoidalHeight);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(Resources.ReportSection_GeoidSeparation);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(Resources.PointsReport_DateTime);
WriteLiteral("</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");

        for (int pairIndex = 0; pairIndex < pairs.Count; pairIndex++)
        {
WriteLiteral("            <tr>\r\n");

            var sourcePoint = (IControlPoint) pairs[pairIndex].SourcePoint;
            var sourcePos = (IPosition) sourcePoint.Position;

WriteLiteral("                <td>");
Write(pairIndex + 1);
WriteLiteral("</td>\r\n                <td>");
Write(sourcePoint.PointId);
WriteLiteral("</td>\r\n                <td>");
Write(Format.AsEnum(sourcePoint.PointRole));
WriteLiteral("</td>\r\n");

            if (this.Model.OrdinateProvider.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(sourcePos.Y, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(sourcePos.X, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(sourcePos.X, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(sourcePos.Y, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }

WriteLiteral("\r\n");

            if (sourcePos.IsHeightOrthometric())
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(sourcePos.Z, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(sourcePos.Z + sourcePos.Undulation, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(sourcePos.Z - sourcePos.Undulation, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(sourcePos.Z, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }

WriteLiteral("\r\n                <td class=\"right\">");
Write(Format.AsDistance(sourcePos.Undulation, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n                <td>");
Write(Format.AsDateTime(sourcePoint.DateTime));
WriteLiteral("</td>\r\n            </tr>\r\n");
        }

WriteLiteral("        </tbody>\r\n    </table>\r\n");
WriteLiteral("\r\n    <h3>");
Write(Resources.ShiftRotateScaleReport_SourceB);
WriteLiteral("</h3>\r\n");
WriteLiteral("\r\n");

        if (!string.IsNullOrEmpty(result.DestinationProjectName))
        {
WriteLiteral("    <p>");
Write(Resources.ReportSection_ProjectInformation_ProjectName);
WriteLiteral(": ");
Write(result.DestinationProjectName);
WriteLiteral("</p>\r\n");
        }

WriteLiteral("\r\n");
WriteLiteral("    <table class=\"generic\">\r\n        <thead>\r\n            <tr>\r\n                <th></th>\r\n                <th>");
Write(Resources.ReportSection_PointId);
WriteLiteral("</th>\r\n                <th>");
Write(Resources.PointsReport_PointRole);
WriteLiteral("</th>\r\n                <th>");
Write(this.Model.OrdinateProvider.FirstHeader);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(this.Model.OrdinateProvider.SecondHeader);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(Resources.ReportSection_OrthometricHeight);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(Resources.ReportSection_EllipsoidalHeight);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(Resources.ReportSection_GeoidSeparation);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(Resources.PointsReport_DateTime);
WriteLiteral("</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");

        for (int pairIndex = 0; pairIndex < pairs.Count; pairIndex++)
        {
WriteLiteral("            <tr>\r\n");

            var destinationPoint = (IControlPoint) pairs[pairIndex].DestinationPoint;
            var destinationPos = (IPosition) destinationPoint.Position;

WriteLiteral("                <td>");
Write(pairIndex + 1);
WriteLiteral("</td>\r\n                <td>");
Write(destinationPoint.PointId);
WriteLiteral("</td>\r\n                <td>");
Write(Format.AsEnum(destinationPoint.PointRole));
WriteLiteral("</td>\r\n");

            if (this.Model.OrdinateProvider.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(destinationPos.Y, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(destinationPos.X, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(destinationPos.X, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(destinationPos.Y, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }

WriteLiteral("\r\n");

            if (destinationPos.IsHeightOrthometric())
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(destinationPos.Z, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(destinationPos.Z + destinationPos.Undulation, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(destinationPos.Z - destinationPos.Undulation, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(destinationPos.Z, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }

WriteLiteral("\r\n                <td class=\"right\">");
Write(Format.AsDistance(destinationPos.Undulation, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n                <td>");
Write(Format.AsDateTime(destinationPoint.DateTime));
WriteLiteral("</td>\r\n            </tr>\r\n");
        }

WriteLiteral("        </tbody>\r\n    </table>\r\n");
WriteLiteral("\r\n    <h3>");
Write(Resources.SetsOfAnglesReport_Residuals);
WriteLiteral("</h3>\r\n");
WriteLiteral("    <table class=\"generic\">\r\n        <thead>\r\n            <tr>\r\n                <th></th>\r\n                <th>");
Write(Resources.ReportSection_PointId);
WriteLiteral(" ");
Write(Resources.ShiftRotateScaleReport_SourceA_Abbreviation);
WriteLiteral("</th>\r\n                <th>");
Write(Resources.ReportSection_PointId);
WriteLiteral(" ");
Write(Resources.ShiftRotateScaleReport_SourceB_Abbreviation);
WriteLiteral("</th>\r\n                <th>");
Write(Resources.ReportSection_Use);
WriteLiteral("</th>\r\n");

        if (this.Model.OrdinateProvider.CoordinateOrder == CoordinateOrder.EastingNorthing)
        {
WriteLiteral("                <th>");
Write(Resources.ShiftRotateScaleReport_ResidualEasting);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n");
WriteLiteral("                <th>");
Write(Resources.ShiftRotateScaleReport_ResidualNorthing);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n");
        }
        else
        {
WriteLiteral("                <th>");
Write(Resources.ShiftRotateScaleReport_ResidualNorthing);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n");
WriteLiteral("                <th>");
Write(Resources.ShiftRotateScaleReport_ResidualEasting);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n");
        }

WriteLiteral("\r\n                <th>");
Write(Resources.ShiftRotateScaleReport_ResidualHeight);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");

        for (int pairIndex = 0; pairIndex < pairs.Count; pairIndex++)
        {
WriteLiteral("            <tr>\r\n");

            var sourcePoint = (IControlPoint) pairs[pairIndex].SourcePoint;
            var destinationPoint = (IControlPoint) pairs[pairIndex].DestinationPoint;

            var residual = pairs[pairIndex].DestinationResidual;

WriteLiteral("                <td>");
Write(pairIndex + 1);
WriteLiteral("</td>\r\n                <td>");
Write(sourcePoint.PointId);
WriteLiteral("</td>\r\n                <td>");
Write(destinationPoint.PointId);
WriteLiteral("</td>\r\n                <td>");
Write(Format.AsEnum(pairs[pairIndex].ControlPointUsage));
WriteLiteral("</td>\r\n");

            if (this.Model.OrdinateProvider.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(residual.Y, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(residual.X, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(residual.X, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"right\">");
Write(Format.AsDistance(residual.Y, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n");
            }

WriteLiteral("\r\n                <td class=\"right\">");
Write(Format.AsDistance(residual.Z, units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n            </tr>\r\n");
        }

WriteLiteral("        </tbody>\r\n    </table>\r\n");
    }

WriteLiteral("\r\n");

    if (destinationPoints.Count > 0)
    {
        var lookupTable = this.Model.CodeLookupTable;

WriteLiteral("    <h2>");
Write(Resources.ShiftRotateScaleReport_InputData);
WriteLiteral("</h2>\r\n\r\n");
WriteLiteral("    <table class=\"generic\">\r\n        <thead>\r\n            <tr>\r\n                <th></th>\r\n                <th>");
Write(Resources.ReportSection_PointId);
WriteLiteral("</th>\r\n                <th>");
Write(Resources.PointsReport_PointRole);
WriteLiteral("</th>\r\n                <th>");
Write(this.Model.OrdinateProvider.FirstHeader);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(this.Model.OrdinateProvider.SecondHeader);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(this.Model.OrdinateProvider.ThirdHeader);
WriteLiteral(" [");
Write(this.Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n                <th>");
Write(Resources.PointsReport_Code);
WriteLiteral("</th>\r\n                <th>");
Write(Resources.PointsReport_CodeGroup);
WriteLiteral("</th>\r\n                <th>");
Write(Resources.PointsReport_CodeDescription);
WriteLiteral("</th>\r\n                <th>");
Write(Resources.PointsReport_DateTime);
WriteLiteral("</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");

        for (int rowIndex = 0; rowIndex < destinationPoints.Count; rowIndex++)
        {
WriteLiteral("            <tr>\r\n");

            var tp = destinationPoints[rowIndex];

            string code = string.Empty;
            string group = string.Empty;
            string description = string.Empty;
            CodeInfo codeInfo;

            if (lookupTable.TryGet(tp.AbstractPoint, out codeInfo))
            {
                code = codeInfo.Code.Name;
                group = codeInfo.CodeGroup.Name;
                description = codeInfo.Code.Description;
            }

WriteLiteral("                <td>");
Write(rowIndex + 1);
WriteLiteral("</td>\r\n                <td>");
Write(tp.PointId());
WriteLiteral("</td>\r\n                <td>");
Write(Format.AsEnum(tp.PointRole));
WriteLiteral("</td>\r\n                <td class=\"right\">");
Write(Format.AsDistance(this.Model.OrdinateProvider.GetFirstValue(tp), units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n                <td class=\"right\">");
Write(Format.AsDistance(this.Model.OrdinateProvider.GetSecondValue(tp), units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n                <td class=\"right\">");
Write(Format.AsDistance(this.Model.OrdinateProvider.GetThirdValue(tp), units.DistanceUnit, units.DistanceUnitPrecision));
WriteLiteral("</td>\r\n                <td>");
Write(code);
WriteLiteral("</td>\r\n                <td>");
Write(group);
WriteLiteral("</td>\r\n                <td>");
Write(description);
WriteLiteral("</td>\r\n                <td>");
Write(Format.AsDateTime(tp.DateTime));
WriteLiteral("</td>\r\n            </tr>\r\n");
        }

WriteLiteral("        </tbody>\r\n    </table>\r\n");
    }

WriteLiteral("\r\n");
        }

        #pragma warning restore 1591
    }
}
#pragma warning restore 1591
