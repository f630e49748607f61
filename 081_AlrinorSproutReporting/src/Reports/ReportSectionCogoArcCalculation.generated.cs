#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Reporting;
    using Properties;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCogoArcCalculation : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral(" ");
            WriteLiteral("\r\n");

            ICogoArcCalculationParameter arcCalculationParameter = Model.DynamicParameters.ComputeArc;
            IEnumerable<ICogoResult> arcCalculationResults = Model.DynamicParameters.ArcResults;
            var unitSettings = ((ProjectSettings)Model.ProjectSettings).UnitSettings;
            CogoApplicationSource applicationSource = Model.DynamicParameters.ApplicationSource;
            var transform = new ShapeTransform(DataSource.UserEntered, CoordinateReferenceSystem.LocalGrid, Model.TransformationSetProvider);
            var cogoArc = ((ICurve)arcCalculationParameter.Curve).Clone() as ArcBase;

            string temp = string.Empty;

            if (arcCalculationResults != null && arcCalculationResults.OfType<ICogoPointResult>().Count() == 1)
                temp = Resources.Cogo_Point_Id + " = " + arcCalculationResults.OfType<ICogoPointResult>().First().TechnicalPoint.PointId() + ". ";

            if (applicationSource == CogoApplicationSource.Point)
                temp = temp + Resources.Cogo_Compute_Points_Title + " = " + Format.AsEnum(((ICogoCurveCalculationParameter)arcCalculationParameter).Method);
            else if (applicationSource == CogoApplicationSource.CogoApplication)
                temp = temp + Resources.Cogo_Hidden_Point + " = " + Format.AsEnum(((ICogoCurveCalculationParameter)arcCalculationParameter).Method);

            WriteLiteral("\r\n");

            if (cogoArc == null)
            {
                return;
            }

            cogoArc.Transform(transform);
            var arcLength = ((PlaneCurve)cogoArc).GetLength(DimensionKind.Curve);

            WriteLiteral("\r\n<h3>");
            Write(temp);
            WriteLiteral("</h3>\r\n<h4>");
            Write(Resources.Cogo_Input);
            WriteLiteral("</h4>\r\n<p>");
            Write(Resources.Cogo_Method);
            WriteLiteral(" \u2014 ");
            Write(Format.AsEnum(((ICogoCurveCalculationParameter)arcCalculationParameter).Method));
            WriteLiteral("</p>\r\n<p>");
            Write(Resources.Cogo_Arc_Definition);
            WriteLiteral(" \u2014 ");
            Write(Format.AsEnum(arcCalculationParameter.ArcConstructionKind));
            WriteLiteral("</p>\r\n<div class=\"list colspan2\">\r\n    <dl>\r\n");

            if (arcCalculationParameter.ArcConstructionKind == CogoArcConstructionKind.ThreePoints)
            {
                WriteLiteral("        <dt>");
                Write(Resources.Cogo_FirstPoint);
                WriteLiteral("</dt> <dd>");
                Write(Model.EntityRepresentationProvider.GetPointRepresentation(cogoArc.Start).Label);
                WriteLiteral("</dd>\r\n");
                WriteLiteral("        <dt>");
                Write(Resources.Cogo_SecondPoint);
                WriteLiteral("</dt>\r\n        <dd>");

                var threePointArc = cogoArc as Arc;
                if (threePointArc != null)
                {
                    WriteLiteral("<span>");
                    Write(Model.EntityRepresentationProvider.GetPointRepresentation(threePointArc.Mid).Label);
                    WriteLiteral("</span>");
                }

                WriteLiteral("</dd>\r\n\r\n");
                WriteLiteral("        <dt>");
                Write(Resources.Cogo_ThirdPoint);
                WriteLiteral("</dt> <dd>");
                Write(Model.EntityRepresentationProvider.GetPointRepresentation(cogoArc.End).Label);
                WriteLiteral("</dd>\r\n");
            }

            WriteLiteral("\r\n");

            switch (((ICogoCurveCalculationParameter)arcCalculationParameter).Method)
            {
                case CogoCurveCalculationMethod.DistanceOffset:
                    WriteLiteral("            <dt>");
                    Write(Resources.Cogo_Offset);
                    WriteLiteral("</dt>\r\n            <dd>");
                    Write(Format.AsDistance(((ICogoCurveCalculationParameter)arcCalculationParameter).Offset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</dd>\r\n");
                    WriteLiteral("            <dt>");
                    Write(Resources.Cogo_Distance_Along_Line);
                    WriteLiteral("</dt>\r\n            <dd>");
                    Write(Format.AsDistance(((ICogoCurveCalculationParameter)arcCalculationParameter).Distance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</dd>\r\n");
                    WriteLiteral("            <dt>");
                    Write(Resources.Cogon_DistanceType);
                    WriteLiteral("</dt>\r\n            <dd>");
                    Write(Format.AsEnum(((ICogoCurveCalculationParameter)arcCalculationParameter).DistanceKind));
                    WriteLiteral("</dd>\r\n");
                    break;
                case CogoCurveCalculationMethod.PointToArc:
                    WriteLiteral("            <dt>");
                    Write(Resources.Cogo_Offset_Point);
                    WriteLiteral("</dt> <dd>");
                    Write(Model.EntityRepresentationProvider.GetPointRepresentation(((ICogoCurveCalculationParameter)arcCalculationParameter).Point).Label);
                    WriteLiteral("</dd>\r\n");
                    WriteLiteral("            <dt>");
                    Write(Resources.Cogon_DistanceType);
                    WriteLiteral("</dt>\r\n            <dd>");
                    Write(Format.AsEnum(((ICogoCurveCalculationParameter)arcCalculationParameter).DistanceKind));
                    WriteLiteral("</dd>\r\n");
                    break;
                case CogoCurveCalculationMethod.Segmentation:
                    WriteLiteral("            <dt>");
                    Write(Resources.Cogo_Mode);
                    WriteLiteral("</dt>\r\n            <dd>");
                    Write(Format.AsEnum(((ICogoCurveCalculationParameter)arcCalculationParameter).CurveSegmentationKind));
                    WriteLiteral("</dd>\r\n");

                    if (((ICogoCurveCalculationParameter)arcCalculationParameter).CurveSegmentationKind == CogoCurveSegmentationKind.SegmentLength)
                    {
                        WriteLiteral("                <dt>");
                        Write(Resources.Cogo_Segment_Length);
                        WriteLiteral("</dt> <dd>");
                        Write(Format.AsDistance(((ICogoCurveCalculationParameter)arcCalculationParameter).SegmentLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                        WriteLiteral(" ");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("</dd>\r\n");
                    }
                    else
                    {
                        WriteLiteral("                <dt>");
                        Write(Resources.Cogo_Number_Of_Segments);
                        WriteLiteral("</dt> <dd>");
                        Write(((ICogoCurveCalculationParameter)arcCalculationParameter).NumberOfSegments);
                        WriteLiteral("</dd>\r\n");
                    }
                    break;
            }

            WriteLiteral("    </dl>\r\n</div>\r\n<h4>");
            Write(Resources.Cogo_Input_Coordinates);
            WriteLiteral("</h4>\r\n");

            var inputPoints = new List<IPoint3>();
            inputPoints.Add((IPoint3)((ICurve)arcCalculationParameter.Curve).GetStartPoint());

            var inputArc = cogoArc as Arc;
            if (inputArc != null)
            {
                inputPoints.Add((IPoint3)inputArc.Mid);
            }

            inputPoints.Add((IPoint3)((ICurve)arcCalculationParameter.Curve).GetEndPoint());
            inputPoints.Add((IPoint3)((ICogoCurveCalculationParameter)arcCalculationParameter).Point);

            WriteLiteral("\r\n");
            Write(Include("Tables/ReportTableCogoComputedPoints", Model.WithParameters(new { Points = inputPoints.WhereNotNull() })));
            WriteLiteral("\r\n<h4>");
            Write(Resources.Cogo_Results);
            WriteLiteral("</h4>\r\n<div class=\"list colspan2\">\r\n    <dl>\r\n");

            switch (((ICogoCurveCalculationParameter)arcCalculationParameter).Method)
            {
                case CogoCurveCalculationMethod.DistanceOffset:
                    WriteLiteral("        <dt>");
                    Write(Resources.Cogo_Arc_Length);
                    WriteLiteral("</dt> <dd>");
                    Write(Format.AsDistance(arcLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</dd>\r\n");
                    WriteLiteral("        <dt>");
                    Write(Resources.Cogo_Radius);
                    WriteLiteral("</dt> <dd>");
                    Write(Format.AsDistance(cogoArc.Radius, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</dd>\r\n");
                    break;
                case CogoCurveCalculationMethod.PointToArc:
                    var curveCalculationResult = arcCalculationResults.OfType<ICogoCurveCalculationResult>().FirstOrDefault();
                    var distanceAlong = curveCalculationResult.DistanceAlong;
                    var offset = curveCalculationResult.Offset;

                    WriteLiteral("        <dt>");
                    Write(Resources.Cogo_Distance_Along_Arc);
                    WriteLiteral("</dt> <dd>");
                    Write(Format.AsDistance(distanceAlong, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</dd>\r\n");
                    WriteLiteral("        <dt>");
                    Write(Resources.Cogo_Offset);
                    WriteLiteral("</dt> <dd>");
                    Write(Format.AsDistance(offset, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</dd>\r\n");
                    WriteLiteral("        <dt>");
                    Write(Resources.Cogo_Arc_Length);
                    WriteLiteral("</dt> <dd>");
                    Write(Format.AsDistance(arcLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</dd>\r\n");
                    WriteLiteral("        <dt>");
                    Write(Resources.Cogo_Radius);
                    WriteLiteral("</dt> <dd>");
                    Write(Format.AsDistance(cogoArc.Radius, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</dd>\r\n");
                    break;
                case CogoCurveCalculationMethod.Segmentation:
                    WriteLiteral("        <dt>");
                    Write(Resources.Cogo_Points_Created);
                    WriteLiteral("</dt> <dd>");
                    Write(arcCalculationResults.Count());
                    WriteLiteral("</dd>\r\n");
                    WriteLiteral("        <dt>");
                    Write(Resources.Cogo_Arc_Length);
                    WriteLiteral("</dt> <dd>");
                    Write(Format.AsDistance(arcLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</dd>\r\n");
                    WriteLiteral("        <dt>");
                    Write(Resources.Cogo_Radius);
                    WriteLiteral("</dt> <dd>");
                    Write(Format.AsDistance(cogoArc.Radius, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</dd>\r\n");

                    if (((ICogoCurveCalculationParameter)arcCalculationParameter).CurveSegmentationKind == CogoCurveSegmentationKind.NumberOfSegments)
                    {
                        WriteLiteral("            <dt>");
                        Write(Resources.Cogo_Segment_Length);
                        WriteLiteral("</dt>\r\n            <dd>");
                        Write(Format.AsDistance(arcLength / ((ICogoCurveCalculationParameter)arcCalculationParameter).NumberOfSegments, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                        WriteLiteral(" ");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("</dd>\r\n");
                    }
                    else
                    {
                        WriteLiteral("            <dt>");
                        Write(Resources.Cogo_Number_Of_Segments);
                        WriteLiteral("</dt>\r\n            <dd>");
                        Write((int)System.Math.Ceiling(arcLength / ((ICogoCurveCalculationParameter)arcCalculationParameter).SegmentLength));
                        WriteLiteral("</dd>\r\n");
                        WriteLiteral("            <dt>");
                        Write(Resources.Cogo_Last_Segment_Length);
                        WriteLiteral("</dt>\r\n            <dd>");
                        Write(Format.AsDistance(arcLength % ((ICogoCurveCalculationParameter)arcCalculationParameter).SegmentLength, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
                        WriteLiteral(" ");
                        Write(Abbreviation.ForDistance);
                        WriteLiteral("</dd>\r\n");
                    }
                    break;
            }

            WriteLiteral("    </dl>\r\n</div>\r\n");
            Write(Include("Tables/ReportTableCogoComputedPoints", Model.WithParameters(new { Points = arcCalculationResults.OfType<ICogoPointResult>().Select(x => x.TechnicalPoint).WhereNotNull() })));
            WriteLiteral(" ");
        }
    }
}
#pragma warning restore 1591
