using RazorEngine;
using RazorEngine.Templating;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.Features;

#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionComparisonMapPlane : ReportTemplateBase<ReportTemplateModel>
    {

        private double GetFirstValue(ExtendedTechnicalPoint extendedTechnicalPoint, IPoint3 point)
        {
            var value = double.NaN;
            if (extendedTechnicalPoint != null)
            {
                value = extendedTechnicalPoint.Position.FirstValue;
            }
            else if (point == null)
            {
                return value;
            }
            else if (Model.OrdinateProvider.CoordinateOrder == Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
            {
                value = point.GetX();
            }
            else
            {
                value = point.GetY();
            }
            return value;
        }

        private double GetSecondValue(ExtendedTechnicalPoint extendedTechnicalPoint, IPoint3 point)
        {
            var value = double.NaN;
            if (extendedTechnicalPoint != null)
            {
                value = extendedTechnicalPoint.Position.SecondValue;
            }
            else if (point == null)
            {
                return value;
            }
            else if (Model.OrdinateProvider.CoordinateOrder == Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
            {
                value = point.GetY();
            }
            else
            {
                value = point.GetX();
            }
            return value;
        }

        private double GetThirdValue(ExtendedTechnicalPoint extendedTechnicalPoint, IPoint3 point)
        {
            var value = double.NaN;
            if (extendedTechnicalPoint != null)
            {
                value = extendedTechnicalPoint.Position.ThirdValue;
            }
            else if (point != null)
            {
                value = point.GetZ();
            }
            return value;
        }

        private string GetPointId(IPoint3 point)
        {
            return Format.AsText((point as ITechnicalPoint)?.AbstractPoint.PointId);
        }

        public ReportSectionComparisonMapPlane()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");
WriteLiteral("\r\n\r\n");
WriteLiteral("\r\n");

    var comparisonMapReference = Model.DynamicParameters.Reference as IComparisonMapReference;
    var comparisonMap = Model.DynamicParameters.InspectionFeature as ExtendedComparisonMap;
    var unitSettings = Model.ProjectSettings.UnitSettings;
    IPoint3 firstPoint = null;
    IPoint3 secondPoint = null;
    IPoint3 thirdPoint = null;
    comparisonMapReference.TryGetFirstPoint(out firstPoint);
    comparisonMapReference.TryGetSecondPoint(out secondPoint);
    comparisonMapReference.TryGetThirdPoint(out thirdPoint);
    var firstTechnicalPoint = firstPoint is ITechnicalPoint
        ? new ExtendedTechnicalPoint((ITechnicalPoint)firstPoint, Model.OrdinateProvider, Model.TransformationSetProvider)
        : null;
    var secondTechnicalPoint = secondPoint is ITechnicalPoint
        ? new ExtendedTechnicalPoint((ITechnicalPoint)secondPoint, Model.OrdinateProvider, Model.TransformationSetProvider)
        : null;
    var thirdTechnicalPoint = thirdPoint is ITechnicalPoint
        ? new ExtendedTechnicalPoint((ITechnicalPoint)thirdPoint, Model.OrdinateProvider, Model.TransformationSetProvider)
        : null;
    var isHorizontalPlane = comparisonMapReference.PlaneKind() == ComparisonMapReferencePlaneKind.Horizontal;
    var isVerticalPlane = comparisonMapReference.PlaneKind() == ComparisonMapReferencePlaneKind.Vertical;
    var isThreePointPlane = comparisonMapReference.PlaneKind() == ComparisonMapReferencePlaneKind.ThreePoints;

WriteLiteral("\r\n\r\n");

    if (isHorizontalPlane)
    {
WriteLiteral("{\\pard\\b ");
Write(Reporting.Properties.Resources.ComparisonMapReport_ReferenceHorizontalPlane);
WriteLiteral("\\b0\\par}\r\n");
WriteLiteral("{\\trowd\\trgaph108\\cellx2500\\cellx7500\r\n");

        var hasHeight = !double.IsNaN(comparisonMap.HorizontalPlaneHeight);

WriteLiteral("\\intbl ");
Write(Reporting.Properties.Resources.ComparisonMapReport_Height);
WriteLiteral("\\cell ");
Write(Format.AsDistance(comparisonMap.HorizontalPlaneHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, hasHeight));
WriteLiteral("\\cell\\row\r\n\\intbl ");
Write(Reporting.Properties.Resources.ComparisonMapReport_PointId);
WriteLiteral("\\cell ");
Write(Format.AsText(GetPointId(firstPoint)));
WriteLiteral("\\cell\\row\r\n\\intbl ");
Write(Reporting.Properties.Resources.ComparisonMapReport_InspectionDirection);
WriteLiteral("\\cell ");
Write(Reporting.Properties.Resources.ComparisonMapReport_InspectionDirection_AlongHeight);
WriteLiteral("\\cell\\row}\r\n");
    }
    else
    {
WriteLiteral("{\\pard\\b ");
Write(isVerticalPlane ? Reporting.Properties.Resources.ComparisonMapReport_ReferenceVerticalPlane : Reporting.Properties.Resources.ComparisonMapReport_ReferencePlane);
WriteLiteral("\\b0\\par}\r\n");
WriteLiteral("{\\trowd\\trgaph108\\cellx2500\\cellx5000\\cellx7500\r\n\\intbl ");
Write(Reporting.Properties.Resources.ComparisonMapReport_FirstPoint);
WriteLiteral("\\cell ");
Write(Reporting.Properties.Resources.ComparisonMapReport_PointId);
WriteLiteral("\\cell ");
Write(Format.AsText(GetPointId(firstPoint)));
WriteLiteral("\\cell\\row\r\n\\intbl\\cell ");
Write(Model.OrdinateProvider.FirstHeader);
WriteLiteral("\\cell ");
Write(Format.AsDistance(GetFirstValue(firstTechnicalPoint, firstPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("\\cell\\row\r\n\\intbl\\cell ");
Write(Model.OrdinateProvider.SecondHeader);
WriteLiteral("\\cell ");
Write(Format.AsDistance(GetSecondValue(firstTechnicalPoint, firstPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("\\cell\\row\r\n\\intbl\\cell ");
Write(Model.OrdinateProvider.ThirdHeader);
WriteLiteral("\\cell ");
Write(Format.AsDistance(GetThirdValue(firstTechnicalPoint, firstPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("\\cell\\row\r\n\\intbl ");
Write(Reporting.Properties.Resources.ComparisonMapReport_SecondPoint);
WriteLiteral("\\cell ");
Write(Reporting.Properties.Resources.ComparisonMapReport_PointId);
WriteLiteral("\\cell ");
Write(Format.AsText(GetPointId(secondPoint)));
WriteLiteral("\\cell\\row\r\n\\intbl\\cell ");
Write(Model.OrdinateProvider.FirstHeader);
WriteLiteral("\\cell ");
Write(Format.AsDistance(GetFirstValue(secondTechnicalPoint, secondPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("\\cell\\row\r\n\\intbl\\cell ");
Write(Model.OrdinateProvider.SecondHeader);
WriteLiteral("\\cell ");
Write(Format.AsDistance(GetSecondValue(secondTechnicalPoint, secondPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("\\cell\\row\r\n\\intbl\\cell ");
Write(Model.OrdinateProvider.ThirdHeader);
WriteLiteral("\\cell ");
Write(Format.AsDistance(GetThirdValue(secondTechnicalPoint, secondPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("\\cell\\row\r\n");

        if (isThreePointPlane)
        {
WriteLiteral("\r\n");
WriteLiteral("\\intbl ");
Write(Reporting.Properties.Resources.ComparisonMapReport_ThirdPoint);
WriteLiteral("\\cell  ");
Write(Reporting.Properties.Resources.ComparisonMapReport_PointId);
WriteLiteral("\\cell  ");
Write(Format.AsText(GetPointId(thirdPoint)));
WriteLiteral("\\cell\\row \r\n");
WriteLiteral("\\intbl\\cell  ");
Write(Model.OrdinateProvider.FirstHeader);
WriteLiteral("\\cell  ");
Write(Format.AsDistance(GetFirstValue(thirdTechnicalPoint, thirdPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("\\cell\\row \r\n");
WriteLiteral("\\intbl\\cell  ");
Write(Model.OrdinateProvider.SecondHeader);
WriteLiteral("\\cell  ");
Write(Format.AsDistance(GetSecondValue(thirdTechnicalPoint, thirdPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("\\cell\\row \r\n");
WriteLiteral("\\intbl\\cell  ");
Write(Model.OrdinateProvider.ThirdHeader);
WriteLiteral("\\cell  ");
Write(Format.AsDistance(GetThirdValue(thirdTechnicalPoint, thirdPoint), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
WriteLiteral("\\cell\\row \r\n");
        }

WriteLiteral("}\r\n");

        string inspectionDirection = Reporting.Properties.Resources.ComparisonMapReport_InspectionDirection_AlongHeight;
        if (comparisonMap.IsInspectionDirectionPerpendicular)
        {
            var firstNormal = Model.OrdinateProvider.CoordinateOrder == Dom.Persistence.Settings.CoordinateOrder.EastingNorthing
                ? comparisonMapReference.Plane.Value.Normal.X
                : comparisonMapReference.Plane.Value.Normal.Y;
            var secondNormal = Model.OrdinateProvider.CoordinateOrder == Dom.Persistence.Settings.CoordinateOrder.EastingNorthing
                ? comparisonMapReference.Plane.Value.Normal.Y
                : comparisonMapReference.Plane.Value.Normal.X;
            inspectionDirection = string.Format(Reporting.Properties.Resources.ComparisonMapReport_InspectionDirection_Perpendicular,
                Format.AsNumberWith2DecimalPlaces(firstNormal),
                Format.AsNumberWith2DecimalPlaces(secondNormal),
                Format.AsNumberWith2DecimalPlaces(comparisonMapReference.Plane.Value.Normal.Z));
        }

WriteLiteral("{\\trowd\\trgaph108\\cellx2500\\cellx7500\r\n\\intbl ");
Write(Reporting.Properties.Resources.ComparisonMapReport_InspectionDirection);
WriteLiteral("\\cell   ");
Write(inspectionDirection);
WriteLiteral("\\cell\\row}\r\n\r\n");
    }

        }
    }
}
#pragma warning restore 1591
