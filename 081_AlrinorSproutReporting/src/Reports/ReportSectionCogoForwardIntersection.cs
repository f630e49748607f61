#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "ReportSectionCogoForwardIntersection.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Reporting.Properties;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionCogoForwardIntersection : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
			WriteLiteral("\r\n");

			var point = Model.DynamicParameters.Point as ITechnicalPoint;
			var measurementSet = Model.DynamicParameters.Parameter as ICogoForwardIntersectionParameter;
			var result = Model.DynamicParameters.Result as ICogoForwardIntersectionResult;
			var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
			var cogoSettings = Model.DynamicParameters.CogoSettings as ICogoSettings;
			int stationCount = (int)Model.DynamicParameters.StationCount;

			var coordinateOrder = Model.OrdinateProvider != null
				? Model.OrdinateProvider.CoordinateOrder
				: CoordinateOrder.EastingNorthing;

			var measurements = measurementSet.Measurements.OfType<ITPSMeasurement>().ToList();
			var rowCount = measurements.Count + 2;

			var position = new ExtendedPosition(point, Model.OrdinateProvider, Model.TransformationSetProvider);
			double northing = double.NaN;
			double easting = double.NaN;
			double height = double.NaN;
			if (position.LocalGridPosition != null && position.LocalGridPosition.Quality != null)
				position.LocalGridPosition.Quality.ComputeStandardDeviations(out northing, out easting, out height);

WriteLiteral("<section class=\"pointData\">\r\n<table>\r\n\t<tr>\r\n\t\t<th>");
Write(Resources.PointsReport_PointId);
WriteLiteral("</th>\r\n\t\t<th>");
Write(Model.OrdinateProvider != null ? Model.OrdinateProvider.FirstHeader : Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultFirstHeader);
WriteLiteral(" [");
Write(Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Model.OrdinateProvider != null ? Model.OrdinateProvider.SecondHeader : Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultSecondHeader);
WriteLiteral(" [");
Write(Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Model.OrdinateProvider != null ? Model.OrdinateProvider.ThirdHeader : Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultThirdHeader);
WriteLiteral(" [");
Write(Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Resources.PointsReport_StandardDeviation);
WriteLiteral(" ");
Write(Model.OrdinateProvider != null ? Model.OrdinateProvider.FirstHeader : Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultFirstHeader);
WriteLiteral(" [");
Write(Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Resources.PointsReport_StandardDeviation);
WriteLiteral(" ");
Write(Model.OrdinateProvider != null ? Model.OrdinateProvider.SecondHeader : Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultSecondHeader);
WriteLiteral(" [");
Write(Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Resources.PointsReport_StandardDeviation);
WriteLiteral(" ");
Write(Model.OrdinateProvider != null ? Model.OrdinateProvider.ThirdHeader : Alrinor.Sprout.Workspace.Project.OrdinateProvider.DefaultThirdHeader);
WriteLiteral(" [");
Write(Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Resources.PointsReport_DateTime);
WriteLiteral("</th>\r\n\t</tr>\r\n\t<tr data-rows=\"");
Write(rowCount);
WriteLiteral("\" data-stations=\"");
Write(stationCount);
WriteLiteral("\">\r\n\t\t<td>");
Write(point.PointId());
WriteLiteral("</td>\r\n");

			if (coordinateOrder == CoordinateOrder.EastingNorthing)
			{
WriteLiteral("\t\t<td>");
Write(Format.AsDistance(position.Easting, unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");
WriteLiteral("\t\t<td>");
Write(Format.AsDistance(position.Northing, unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");
			}
			else
			{
WriteLiteral("\t\t<td>");
Write(Format.AsDistance(position.Northing, unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");
WriteLiteral("\t\t<td>");
Write(Format.AsDistance(position.Easting, unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");
			}

WriteLiteral("\t\t<td>");
Write(Format.AsDistance(position.OrthometricHeight, unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");

			if (coordinateOrder == CoordinateOrder.EastingNorthing)
			{
WriteLiteral("\t\t<td>");
Write(Format.AsDistance(easting, unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");
WriteLiteral("\t\t<td>");
Write(Format.AsDistance(northing, unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");
			}
			else
			{
WriteLiteral("\t\t<td>");
Write(Format.AsDistance(northing, unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");
WriteLiteral("\t\t<td>");
Write(Format.AsDistance(easting, unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");
			}

WriteLiteral("\t\t<td>");
Write(Format.AsDistance(height, unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n\t\t<td>");
Write(Format.AsDateTime(point.DateTime));
WriteLiteral("</td>\r\n\t</tr>\r\n</table>\r\n<table>\r\n");

			if (measurements.Count > 0)
			{
WriteLiteral("\t<tr>\r\n\t\t<th>");
Write(Resources.Cogo_From);
WriteLiteral("</th>\r\n\t\t<th>");
Write(Resources.Cogo_DateTime);
WriteLiteral("</th>\r\n\t\t<th>");
Write(Resources.Cogo_Azimuth);
WriteLiteral(" [");
Write(Abbreviation.ForAngle);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Resources.Cogo_ResidualAzimuth);
WriteLiteral(" [");
Write(Abbreviation.ForAngle);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Resources.Cogo_VerticalAngle);
WriteLiteral(" [");
Write(Abbreviation.ForAngle);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Resources.Cogo_InstrumentHeight);
WriteLiteral(" [");
Write(Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Resources.Cogo_TargetHeight);
WriteLiteral(" [");
Write(Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n\t\t<th>");
Write(Resources.Cogo_ResidualHeight);
WriteLiteral(" [");
Write(Abbreviation.ForDistance);
WriteLiteral("]</th>\r\n\t</tr>\r\n");

				for (var index = 0; index < measurements.Count; index++)
				{
					var measurement = measurements[index];

WriteLiteral("\t<tr>\r\n\t\t<td>");
Write(measurement.SourcePointId());
WriteLiteral("</td>\r\n\t\t<td>");
Write(Format.AsDateTime(measurement.DateTime));
WriteLiteral("</td>\r\n\t\t<td>");
Write(Format.AsAngle(measurement.Azimuth(), unitSettings.AngularUnit,
			                        unitSettings.AngularUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");

					if (result.AzimuthResiduals != null)
					{
						var azimuthClass = System.Math.Abs(result.AzimuthResiduals[index]) > System.Math.Abs(cogoSettings.ResidualsAzimuth)
							? "exceeded"
							: string.Empty;
WriteLiteral("\t\t<td class=\"");
Write(azimuthClass);
WriteLiteral("\">");
Write(Format.AsRawAngle(result.AzimuthResiduals[index], unitSettings.AngularUnit,
			                        unitSettings.AngularUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");
					}
					else
					{
WriteLiteral("\t\t<td>");
Write("-");
WriteLiteral("</td>\r\n");
					}

WriteLiteral("\t\t<td>");
Write(Format.AsAngle(measurement.VerticalAngle, unitSettings.AngularUnit,
			                        unitSettings.AngularUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n\t\t<td>");
Write(Format.AsDistance(measurement.InstrumentHeight(), unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n\t\t<td>");
Write(Format.AsDistance(measurement.ReflectorHeight(), unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");

					if (result.HeightResiduals != null)
					{
						var heightClass = System.Math.Abs(result.HeightResiduals[index]) > System.Math.Abs(cogoSettings.ResidualsHeight)
							? "exceeded"
							: string.Empty;
WriteLiteral("\t\t<td class=\"");
Write(heightClass);
WriteLiteral("\">");
Write(Format.AsDistance(result.HeightResiduals[index], unitSettings.DistanceUnit,
			                        unitSettings.DistanceUnitPrecision,
			                        false));
WriteLiteral("</td>\r\n");
					}
					else
					{
WriteLiteral("\t\t<td>");
Write("-");
WriteLiteral("</td>\r\n");
					}

WriteLiteral("\t</tr>\r\n");
				}
			}

WriteLiteral("</table>\r\n</section>\r\n");
        }
    }
}
#pragma warning restore 1591
