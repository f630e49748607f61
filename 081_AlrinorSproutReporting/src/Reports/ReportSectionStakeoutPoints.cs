using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;

namespace Alrinor.Sprout.Reporting.Reports
{
    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionStakeoutPoints : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");

            IEnumerable<Alrinor.Sprout.Dom.ITechnicalPoint> points = ((dynamic)Model.DynamicParameters).Points as IEnumerable<Alrinor.Sprout.Dom.ITechnicalPoint>;
            Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutApplication stakeoutApplication = ((dynamic)Model.DynamicParameters).StakeoutApplication as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutApplication;
            Alrinor.Sprout.Dom.Persistence.Settings.IStakeoutSettings settings = ((dynamic)Model.DynamicParameters).StakeoutSettings as Alrinor.Sprout.Dom.Persistence.Settings.IStakeoutSettings;
            Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings distance = ((dynamic)Model.DynamicParameters).UnitSettings as Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings;
            bool showReferenceLine = (bool)((dynamic)Model.DynamicParameters).ShowReferenceLine;
            bool showHinge = (bool)((dynamic)Model.DynamicParameters).ShowHinge;
            bool useDefaultCoordFormat = (Model.OrdinateProvider == null) ? true : false;
            Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder coordinateOrder = (!useDefaultCoordFormat) ? Model.OrdinateProvider.CoordinateOrder : default(Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder);
            EntitySet<Alrinor.Sprout.Dom.ITechnicalPoint> stakedPoints = Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(points);

            List<Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult> res = new List<Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult>();
            foreach (var result in stakeoutApplication.Results.OfType<Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult>())
            {
                if ((result.TechnicalPoint != null) &&
                    (stakedPoints.Contains(result.TechnicalPoint) == true))
                    res.Add(result);
            }

            if (res.Count == 0)
                return;

            WriteLiteral("<h2>");
            Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_StakedPoints);
            WriteLiteral("</h2>\r\n");

            foreach (var dataItem in res)
            {
                if (dataItem.UseDTMHeight && stakeoutApplication != null && stakeoutApplication.Parameter != null)
                {
                    string dtmName = string.Empty;
                    Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutPointParameter pointParameter = stakeoutApplication.Parameter as Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutPointParameter;
                    if (pointParameter != null)
                        dtmName = pointParameter.DTMJobName;
                    if (!double.IsNaN(dataItem.HorizontalDistance))
                        dtmName = dtmName + ", " + Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_PointId + ": " + dataItem.DesignPointId;

                    WriteLiteral("<p>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_DTMReferenceId);
                    WriteLiteral(": ");
                    Write(Format.AsText(dtmName));
                    WriteLiteral("</p>");
                    WriteLiteral("\r\n");
                }

                WriteLiteral("<table class=\"layout\">\r\n");

                string offset = string.Empty;
                Alrinor.Sprout.Dom.ITechnicalPoint technicalPoint = dataItem.TechnicalPoint;
                Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLineStakeoutResult referenceLine = dataItem as Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLineStakeoutResult;
                bool hasHinge = showHinge && referenceLine != null && !double.IsNaN(referenceLine.HorizontalDistanceHinge);

                string code = string.Empty;
                string codeDescription = string.Empty;
                string annotations = string.Empty;
                if (technicalPoint.AbstractPoint != null)
                {
                    Alrinor.Sprout.Dom.Coding.CodeInfo ci;
                    if (Model.CodeLookupTable.TryGet(technicalPoint.AbstractPoint, out ci) == true)
                    {
                        code = ci.Code.Name;
                        codeDescription = ci.Code.Description;
                    }
                }
                if (technicalPoint.Info != null)
                    annotations = technicalPoint.Info.Annotation1;

                Alrinor.Sprout.Dom.Extended.ExtendedPosition ep = new Alrinor.Sprout.Dom.Extended.ExtendedPosition(technicalPoint, Model.OrdinateProvider, Model.TransformationSetProvider);

                WriteLiteral("<tr>\r\n<th>");
                Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_PointId);
                WriteLiteral("</th>\r\n<th>");
                Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_DateTime);
                WriteLiteral(": ");
                Write(Format.AsDateTime(technicalPoint.DateTime));
                WriteLiteral("</th>\r\n");

                if (coordinateOrder == default(Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder))
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Easting);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Northing);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                }
                else
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Northing);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Easting);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                }

                WriteLiteral("<th>");
                Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Height);
                WriteLiteral(" [");
                Write(Abbreviation.ForDistance);
                WriteLiteral("]</th>\r\n");

                if (showReferenceLine && referenceLine != null)
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_HorizontalDistance);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Offset);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_PositionInfo);
                    WriteLiteral("</th>\r\n");
                }
                WriteLiteral("\r\n");

                if (hasHinge)
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_SlopeInfo);
                    WriteLiteral("</th>\r\n");
                }
                WriteLiteral("\r\n");

                if (!dataItem.UseDTMHeight)
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Delta);
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_2D);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                }

                WriteLiteral("</tr>\r\n<tr>\r\n<td>");
                Write(technicalPoint.PointId());
                WriteLiteral("</td>\r\n<td>");
                Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Code);
                WriteLiteral(": ");
                Write(Format.AsText(code));
                WriteLiteral("</td>\r\n<td>");
                Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Design);
                WriteLiteral("</td>\r\n");

                if (dataItem.DesignPosition == null)
                {
                    WriteLiteral("<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    if (dataItem.DesignPosition.HasXY())
                    {
                        if (coordinateOrder == default(Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder))
                        {
                            WriteLiteral("<td>");
                            Write(Format.AsDistance(dataItem.DesignPosition.Y, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                            WriteLiteral("<td>");
                            Write(Format.AsDistance(dataItem.DesignPosition.X, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                        }
                        else
                        {
                            WriteLiteral("<td>");
                            Write(Format.AsDistance(dataItem.DesignPosition.X, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                            WriteLiteral("<td>");
                            Write(Format.AsDistance(dataItem.DesignPosition.Y, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                            WriteLiteral("</td>\r\n");
                        }
                    }
                    else
                    {
                        WriteLiteral("<td>");
                        Write("-");
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("<td>");
                        Write("-");
                        WriteLiteral("</td>\r\n");
                    }

                    if (dataItem.DesignPosition.HasZ())
                    {
                        WriteLiteral("<td>");
                        Write(Format.AsDistance(dataItem.DesignPosition.Z, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("<td>");
                        Write("-");
                        WriteLiteral("</td>\r\n");
                    }
                }
                WriteLiteral("\r\n");

                if (showReferenceLine && referenceLine != null)
                {
                    WriteLiteral("<td>");
                    Write(Format.AsDistance(referenceLine.DesignOffsetAlongStart, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("<td>");
                    Write(Format.AsDistance(referenceLine.DesignOffsetAcross, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Horizontal);
                    WriteLiteral("</th>\r\n");
                    WriteLiteral("<td>");
                    Write(Format.AsText(referenceLine.DesignPointHorizontalType));
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\r\n");

                if (hasHinge)
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_SlopeDistance);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                    WriteLiteral("<td>");
                    Write(Format.AsDistance(referenceLine.SlopeDistanceHinge, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\r\n");

                if (!dataItem.UseDTMHeight)
                {
                    if (System.Math.Abs(dataItem.HorizontalDistance) > System.Math.Abs(settings.HorizontalDistanceTolerance))
                        offset = "*";
                    else
                        offset = string.Empty;
                    WriteLiteral("<td>");
                    Write(offset);
                    WriteLiteral(" ");
                    Write(Format.AsDistance(dataItem.HorizontalDistance, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("</tr>\r\n<tr>\r\n<td>");
                Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Description);
                WriteLiteral(": ");
                Write(Format.AsText(codeDescription));
                WriteLiteral("</td>\r\n<td>");
                Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Measured);
                WriteLiteral("</td>\r\n");

                if (ep.LocalGridPosition != null)
                {
                    if (coordinateOrder == default(Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder))
                    {
                        WriteLiteral("<td>");
                        Write(Format.AsDistance(ep.Easting, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("<td>");
                        Write(Format.AsDistance(ep.Northing, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        WriteLiteral("<td>");
                        Write(Format.AsDistance(ep.Northing, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("<td>");
                        Write(Format.AsDistance(ep.Easting, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }
                    WriteLiteral("<td>");
                    Write(Format.AsDistance(ep.OrthometricHeight, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\r\n");

                if (showReferenceLine && referenceLine != null)
                {
                    WriteLiteral("<td>");
                    Write(Format.AsDistance(referenceLine.HorizontalDistanceStartPoint, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("<td>");
                    Write(Format.AsDistance(((Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLinmiviLorResult)referenceLine).Offset, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Vertical);
                    WriteLiteral("</th>\r\n");
                    WriteLiteral("<td>");
                    Write(Format.AsText(referenceLine.DesignPointVerticalType));
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\r\n");

                if (hasHinge)
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_HorizontalDistanceHinge);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                    WriteLiteral("<td>");
                    Write(Format.AsDistance(referenceLine.HorizontalDistanceHinge, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\r\n");

                if (!dataItem.UseDTMHeight)
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Delta);
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_3D);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                }

                WriteLiteral("</tr>\r\n<tr>\r\n<td>");
                Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Annotations);
                WriteLiteral(": ");
                Write(Format.AsText(annotations));
                WriteLiteral("</td>\r\n");

                if (!dataItem.UseDTMHeight)
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Delta);
                    WriteLiteral("</th>\r\n");
                }
                else
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_CutFill);
                    WriteLiteral("</th>\r\n");
                }
                WriteLiteral("\r\n");

                if (dataItem.DesignPosition.HasXY())
                {
                    if (coordinateOrder == default(Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder))
                    {
                        if (System.Math.Abs(dataItem.DeltaEasting) > System.Math.Abs(settings.EastingTolerance))
                            offset = "*";
                        else
                            offset = string.Empty;
                        WriteLiteral("<td>");
                        Write(offset);
                        WriteLiteral(" ");
                        Write(Format.AsDistance(dataItem.DeltaEasting, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");

                        if (System.Math.Abs(dataItem.DeltaNorthing) > System.Math.Abs(settings.NorthingTolerance))
                            offset = "*";
                        else
                            offset = string.Empty;
                        WriteLiteral("<td>");
                        Write(offset);
                        WriteLiteral(" ");
                        Write(Format.AsDistance(dataItem.DeltaNorthing, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }
                    else
                    {
                        if (System.Math.Abs(dataItem.DeltaNorthing) > System.Math.Abs(settings.NorthingTolerance))
                            offset = "*";
                        else
                            offset = string.Empty;
                        WriteLiteral("<td>");
                        Write(offset);
                        WriteLiteral(" ");
                        Write(Format.AsDistance(dataItem.DeltaNorthing, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");

                        if (System.Math.Abs(dataItem.DeltaEasting) > System.Math.Abs(settings.EastingTolerance))
                            offset = "*";
                        else
                            offset = string.Empty;
                        WriteLiteral("<td>");
                        Write(offset);
                        WriteLiteral(" ");
                        Write(Format.AsDistance(dataItem.DeltaEasting, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                        WriteLiteral("</td>\r\n");
                    }
                }
                else
                {
                    WriteLiteral("<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                    WriteLiteral("<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\r\n");

                if (dataItem.DesignPosition.HasZ())
                {
                    if (System.Math.Abs(dataItem.DeltaHeight) > System.Math.Abs(settings.HeightTolerance))
                        offset = "*";
                    else
                        offset = string.Empty;
                    WriteLiteral("<td>");
                    Write(offset);
                    WriteLiteral(" ");
                    Write(Format.AsDistance(dataItem.DeltaHeight, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                else
                {
                    WriteLiteral("<td>");
                    Write("-");
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\r\n");

                if (showReferenceLine && referenceLine != null)
                {
                    if (System.Math.Abs(referenceLine.DifferenceLength) > System.Math.Abs(settings.HorizontalDistanceAlongTolerance))
                        offset = "*";
                    else
                        offset = string.Empty;
                    WriteLiteral("<td>");
                    Write(offset);
                    WriteLiteral(" ");
                    Write(Format.AsDistance(referenceLine.DifferenceLength, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");

                    if (System.Math.Abs(referenceLine.DifferenceCross) > System.Math.Abs(settings.OffsetTolerance))
                        offset = "*";
                    else
                        offset = string.Empty;
                    WriteLiteral("<td>");
                    Write(offset);
                    WriteLiteral(" ");
                    Write(Format.AsDistance(referenceLine.DifferenceCross, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");

                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_HeightOffset);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                    WriteLiteral("<td>");
                    Write(Format.AsDistance(referenceLine.DesignOffsetHeight, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\r\n");

                if (hasHinge)
                {
                    WriteLiteral("<th>");
                    Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_DeltaHeightHinge);
                    WriteLiteral(" [");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("]</th>\r\n");
                    WriteLiteral("<td>");
                    Write(Format.AsDistance(referenceLine.HeightDifferenceHinge, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }
                WriteLiteral("\r\n");

                if (!dataItem.UseDTMHeight)
                {
                    if (System.Math.Abs(dataItem.SlopeDistance) > System.Math.Abs(settings.SlopeDistanceTolerance))
                        offset = "*";
                    else
                        offset = string.Empty;
                    WriteLiteral("<td>");
                    Write(offset);
                    WriteLiteral(" ");
                    Write(Format.AsDistance(dataItem.SlopeDistance, distance.DistanceUnit, distance.DistanceUnitPrecision, false, null));
                    WriteLiteral("</td>\r\n");
                }

                WriteLiteral("</tr>\r\n");
                WriteLiteral("</table>\r\n");
            }

            WriteLiteral("\r\n");
        }
    }
}
