using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Reporting.Properties;
using Alrinor.Sprout.Geomatics.CoordinateSystems;

// ReSharper disable UseStringInterpolation
// ReSharper disable ConvertIfStatementToConditionalTernaryExpression
// ReSharper disable ConvertClosureToMethodGroup
#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line hidden
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCogoLineCalculation : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n\r\n");

    var parameter = (ICogoLineSegmentCalculationParameter)Model.DynamicParameters.Parameter;
    var resultsList = (IEnumerable<ICogoResult>)Model.DynamicParameters.CalculationResults;

    var source = (CogoApplicationSource)Model.DynamicParameters.Source;

    var unitSettings = (IUnitSettings)Model.ProjectSettings.UnitSettings;

    var transform = new ShapeTransform(DataSource.UserEntered, CoordinateReferenceSystem.LocalGrid, Model.TransformationSetProvider);

    ICurve curve = ((ICurve)parameter.Curve).Clone();
    curve.Transform(transform);
    double cogoLength = curve.GetLength(DimensionKind.Spatial);

    string buffer = string.Empty;
    if (resultsList != null && resultsList.OfType<ICogoPointResult>().Count() == 1)
    {
        buffer = Resources.Cogo_Point_Id + ": " + resultsList.OfType<ICogoPointResult>().First().TechnicalPoint.PointId() + "<br />";
    }

    if (source == CogoApplicationSource.ComputePoints)
    {
        buffer = buffer + Resources.Cogo_Compute_Points_Title + ": " + Format.AsEnum(parameter.Method);
    }
    else if (source == CogoApplicationSource.Template)
    {
        buffer = buffer + Resources.Cogo_Hidden_Point + ": " + Format.AsEnum(parameter.Method);
    }

WriteLiteral("<h3>");

Write(buffer);

WriteLiteral("</h3>\r\n<table>\r\n   <tr>\r\n      <th colspan=\"2\">");

Write(Resources.Cogo_Input);

WriteLiteral("</th>\r\n   </tr>\r\n   <tr>\r\n      <td>");

Write(Resources.Cogo_Method);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsEnum(parameter.Method));

WriteLiteral("</td>\r\n   </tr>\r\n   <tr>\r\n      <td>");

Write(Resources.Cogo_Line_Definition);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsEnum(parameter.LineSegmentConstructionKind));

WriteLiteral("</td>\r\n   </tr>\r\n");

    var constructionKind = parameter.LineSegmentConstructionKind;
    if (constructionKind == CogoLineSegmentConstructionKind.TwoPoints)
    {
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_FirstPoint);

WriteLiteral("</td>\r\n      <td>");

Write(Model.EntityRepresentationProvider.GetPointRepresentation((IPoint2)parameter.Curve.GetStartPoint()).Label);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_SecondPoint);

WriteLiteral("</td>\r\n      <td>");

Write(Model.EntityRepresentationProvider.GetPointRepresentation((IPoint2)parameter.Curve.GetEndPoint()).Label);

WriteLiteral("</td>\r\n   </tr>\r\n");
    }
    else if (constructionKind == CogoLineSegmentConstructionKind.BearingAndDistance)
    {
        var degreeTangent = Vector3D.Normalize(curve.GetTangentIn());

        var stationingLine = System.Math.Atan2(degreeTangent.Y, degreeTangent.X);

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_FirstPoint);

WriteLiteral("</td>\r\n      <td>");

Write(Model.EntityRepresentationProvider.GetPointRepresentation((IPoint2)parameter.Curve.GetStartPoint()).Label);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Azimuth);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsAngle(stationingLine, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForAngle);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Distance);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(cogoLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");
    }

WriteLiteral("\r\n\r\n");

    switch (parameter.Method)
    {
        case CogoCurveCalculationMethod.StartPointOffsetAndDistance:
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Distance_Along_Line);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(System.Math.Abs(parameter.Distance), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Offset);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(parameter.Offset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

            if (source == CogoApplicationSource.Template)
            {
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_StartPoint_Method);

WriteLiteral("</td>\r\n      <td>");

Write(parameter.Distance < 0 ? Resources.Cogo_SecondStartPoint : Resources.Cogo_FirstStartPoint);

WriteLiteral("</td>\r\n   </tr>\r\n");
            }
            break;
        case CogoCurveCalculationMethod.FirstStartPointOffsetAndDistance:
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Offset_Point);

WriteLiteral("</td>\r\n      <td>");

Write(Model.EntityRepresentationProvider.GetPointRepresentation((IPoint2)parameter.Point).Label);

WriteLiteral("</td>\r\n   </tr>\r\n");
            break;
        case CogoCurveCalculationMethod.RegularlySpacedPoints:
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Mode);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsEnum(parameter.CurveSegmentationKind));

WriteLiteral("</td>\r\n   </tr>\r\n");

            if (parameter.CurveSegmentationKind == CogoCurveSegmentationKind.FixedSegmentLength)
            {
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Segment_Length);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(parameter.SegmentLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");
            }
            else
            {
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Number_Of_Segments);

WriteLiteral("</td>\r\n      <td>");

Write(parameter.NumberOfSegments);

WriteLiteral("</td>\r\n   </tr>\r\n");
            }
            break;
    }

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogon_DistanceType);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsEnum(parameter.DistanceKind));

WriteLiteral("</td>\r\n   </tr>\r\n");

    if (source == CogoApplicationSource.Template)
    {
WriteLiteral("   <tr>\r\n      <th colspan=\"2\">");

Write(Resources.Cogo_Input_Height);

WriteLiteral("</th>\r\n   </tr>\r\n   <tr>\r\n      <td>");

Write(Resources.Cogo_Method);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsEnum(parameter.HeightCalculationKind));

WriteLiteral("</td>\r\n   </tr>\r\n");

        var startPoint = parameter.Curve.GetStartPoint() as ITechnicalPoint;
        var endPoint = parameter.Curve.GetEndPoint() as ITechnicalPoint;
        if (startPoint != null && endPoint != null)
        {

        var heightCalcKind = parameter.HeightCalculationKind;
        switch (heightCalcKind)
        {
            case CogoHeightCalculationKind.TwoHeightPoints:
                double startHeight = startPoint.Position.Z;
                double endHeight = endPoint.Position.Z;
                double heightDifference = startHeight + parameter.HeightDifference1 - endHeight - parameter.HeightDifference2;

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_FirstPoint);

WriteLiteral("</td>\r\n      <td>");

Write(Model.EntityRepresentationProvider.GetPointRepresentation((IPoint2)startPoint).Label);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Ellipsoidal_Height_1_point);

WriteLiteral("</td>\r\n");

WriteLiteral("      <td>");

Write(Format.AsDistance(startHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Height_Diff_1_point);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(parameter.HeightDifference1, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_SecondPoint);

WriteLiteral("</td>\r\n      <td>");

Write(Model.EntityRepresentationProvider.GetPointRepresentation((IPoint2)endPoint).Label);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Ellipsoidal_Height_2_point);

WriteLiteral("</td>\r\n");

WriteLiteral("      <td>");

Write(Format.AsDistance(endHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Height_Diff_2_point);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(parameter.HeightDifference2, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Difference_2_Solution);

WriteLiteral("</td>\r\n");

WriteLiteral("      <td>");

Write(Format.AsDistance(heightDifference, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");
                break;
            case CogoHeightCalculationKind.FirstHeightPoint:
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_FirstPoint);

WriteLiteral("</td>\r\n      <td>");

Write(Model.EntityRepresentationProvider.GetPointRepresentation((IPoint2)startPoint).Label);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Ellipsoidal_Height_1_point);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(startPoint.Position.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Height_Diff_1_point);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(parameter.HeightDifference1, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Slope_Distance);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(parameter.SlopeDistance1, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Elevation_Angle);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsAngle(parameter.ElevationAngle1, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForAngle);

WriteLiteral("</td>\r\n   </tr>\r\n");
                break;
            case CogoHeightCalculationKind.SecondHeightPoint:
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_SecondPoint);

WriteLiteral("</td>\r\n      <td>");

Write(Model.EntityRepresentationProvider.GetPointRepresentation((IPoint2)endPoint).Label);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Ellipsoidal_Height_2_point);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(endPoint.Position.Z, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Height_Diff_2_point);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(parameter.HeightDifference2, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Slope_Distance);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(parameter.SlopeDistance2, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Elevation_Angle);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsAngle(parameter.ElevationAngle2, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForAngle);

WriteLiteral("</td>\r\n   </tr>\r\n");
                break;
        }
        }

WriteLiteral("\r\n");
    }

WriteLiteral("</table>\r\n");

WriteLiteral("<h4>");

Write(Resources.Cogo_Input_Coordinates);

WriteLiteral("</h4>\r\n");

    List<IPoint3> pointList = new List<IPoint3>();
    pointList.Add((IPoint3)parameter.Curve.GetStartPoint());
    if (parameter.LineSegmentConstructionKind == CogoLineSegmentConstructionKind.TwoPoints)
    {
        pointList.Add((IPoint3)parameter.Curve.GetEndPoint());
    }
    pointList.Add((IPoint3)parameter.Point);

WriteLiteral("\r\n\r\n");

Write(Include("ReportDefinitions/ReportsDefinitionsCogoCoordList.cshtml", Model.WithParameters(new { Points = pointList.WhereNotNull() })));

WriteLiteral("\r\n<table>\r\n   <tr>\r\n      <th colspan=\"2\">");

Write(Resources.Cogo_Results);

WriteLiteral("</th>\r\n   </tr>\r\n");

    double bearing = double.NaN;
    var lineSegment = curve as LineSegment;
    if (lineSegment != null)
    {
        bearing = ((Curve)lineSegment).GetTangentIn().ToVector2D().Angle;
    }

    switch (parameter.Method)
    {
        case CogoCurveCalculationMethod.StartPointOffsetAndDistance:
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Line_Length);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(cogoLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Line_Bearing);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsAngle(bearing, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForAngle);

WriteLiteral("</td>\r\n   </tr>\r\n");
            break;
        case CogoCurveCalculationMethod.FirstStartPointOffsetAndDistance:
            var calculation = resultsList.OfType<ICogoCurveCalculationResult>().FirstOrDefault();
            var distanceAlong = (calculation != null) ? calculation.DistanceAlong : 0;
            var offset = (calculation != null) ? calculation.Offset : 0;

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Distance_Along_Line);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(distanceAlong, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Offset);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(offset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Line_Length);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(cogoLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Line_Bearing);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsAngle(bearing, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForAngle);

WriteLiteral("</td>\r\n   </tr>\r\n");
            break;
        case CogoCurveCalculationMethod.RegularlySpacedPoints:
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Line_Length);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(cogoLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Line_Bearing);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsAngle(bearing, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForAngle);

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Points_Created);

WriteLiteral("</td>\r\n      <td>");

Write(resultsList.Count());

WriteLiteral("</td>\r\n   </tr>\r\n");

            if (parameter.CurveSegmentationKind == CogoCurveSegmentationKind.FixedSegmentCount)
            {
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Segment_Length);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(cogoLength / parameter.NumberOfSegments, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");
            }
            else
            {
WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Number_Of_Segments);

WriteLiteral("</td>\r\n      <td>");

Write((int)System.Math.Ceiling(cogoLength / parameter.SegmentLength));

WriteLiteral("</td>\r\n   </tr>\r\n");

WriteLiteral("   <tr>\r\n      <td>");

Write(Resources.Cogo_Last_Segment_Length);

WriteLiteral("</td>\r\n      <td>");

Write(Format.AsDistance(cogoLength % parameter.SegmentLength == 0 ? parameter.SegmentLength : cogoLength % parameter.SegmentLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));

WriteLiteral(" ");

Write(Abbreviation.ForDistance);

WriteLiteral("</td>\r\n   </tr>\r\n");
            }
            break;
    }

WriteLiteral("</table>\r\n");

Write(Include("ReportDefinitions/ReportsDefinitionsCogoCoordList.cshtml", Model.WithParameters(new { Points = resultsList.OfType<ICogoPointResult>().Select(result => result.TechnicalPoint).WhereNotNull() })));

WriteLiteral("\r\n");
        }
#pragma warning restore 1591
    }
}
