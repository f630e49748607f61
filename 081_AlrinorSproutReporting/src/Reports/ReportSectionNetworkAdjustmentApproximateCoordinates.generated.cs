#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Linq;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using WorkspaceResources = Alrinor.Sprout.Workspace.Properties.Resources;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionNetworkAdjustmentApproximateCoordinates : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");

            var previousAdjustmentResult = (AdjustmentResult)Model.DynamicParameters.PreviousNetworkAdjustment;
            var previousAdjustmentKernelResult = (AdjustmentKernelResult)Model.DynamicParameters.PreviousNetworkAdjustmentKernel;
            var settings = (IUnitSettings)Model.ProjectSettings.UnitSettings;
            var crs = ((ICoordinateSystemParameter)previousAdjustmentResult.Parameter.CoordinateSystemParameter).CRS;
            var isLocalGrid = crs.GeodeticDatum == GeodeticDatumKind.Local && crs.CoordinateSystem == CoordinateSystemKind.Projected;
            var isOrthometric = crs.HeightKind == HeightKind.Orthometric;
            var isLocalGeodetic = crs.GeodeticDatum == GeodeticDatumKind.Local && crs.CoordinateSystem == CoordinateSystemKind.Ellipsoidal;
            var isWGS84 = crs.GeodeticDatum == GeodeticDatumKind.WGS84 && crs.CoordinateSystem == CoordinateSystemKind.Ellipsoidal;
            var eastingFirst = Model.ProjectSettings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing;

            WriteLiteral("\r\n<div>\r\n    <h3>");
            Write(Resources.AdjustmentReport_ApproximateCoordinates);
            WriteLiteral("</h3>\r\n</div>\r\n<table class=\"t2D\">\r\n    <thead>\r\n        <tr>\r\n            <th>");
            Write(Resources.AdjustmentReport_Station);
            WriteLiteral("</th>\r\n");

            if (isLocalGrid)
            {
                if (eastingFirst)
                {
                    WriteLiteral("            <th>");
                    Write(WorkspaceResources.OrdinateProvider_Easting);
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                    WriteLiteral("            <th>");
                    Write(WorkspaceResources.OrdinateProvider_Northing);
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }
                else
                {
                    WriteLiteral("            <th>");
                    Write(WorkspaceResources.OrdinateProvider_Northing);
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                    WriteLiteral("            <th>");
                    Write(WorkspaceResources.OrdinateProvider_Easting);
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }
                if (isOrthometric)
                {
                    WriteLiteral("            <th>");
                    Write(Resources.AdjustmentReport_OrthoHgt);
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }
                else
                {
                    WriteLiteral("            <th>");
                    Write(Resources.AdjustmentReport_EllipHgt);
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }
            }
            else if (isLocalGeodetic)
            {
                WriteLiteral("            <th>");
                Write(WorkspaceResources.OrdinateProvider_Latitude);
                WriteLiteral("</th>\r\n");
                WriteLiteral("            <th>");
                Write(WorkspaceResources.OrdinateProvider_Longitude);
                WriteLiteral("</th>\r\n");
                if (isOrthometric)
                {
                    WriteLiteral("            <th>");
                    Write(Resources.AdjustmentReport_OrthoHgt);
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }
                else
                {
                    WriteLiteral("            <th>");
                    Write(Resources.AdjustmentReport_EllipHgt);
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }
            }
            else if (isWGS84)
            {
                WriteLiteral("            <th>");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Latitude);
                WriteLiteral("</th>\r\n");
                WriteLiteral("            <th>");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Longitude);
                WriteLiteral("</th>\r\n");
                if (isOrthometric)
                {
                    WriteLiteral("            <th>");
                    Write(Resources.AdjustmentReport_OrthoHgt);
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }
                else
                {
                    WriteLiteral("            <th>");
                    Write(Resources.AdjustmentReport_EllipHgt);
                    WriteLiteral(" ");
                    Write(Abbreviation.ForDistance);
                    WriteLiteral("</th>\r\n");
                }
            }

            WriteLiteral("            <th>");
            Write(Resources.AdjustmentReport_Description);
            WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n");

            if (previousAdjustmentKernelResult.InputStations.Any())
            {
                foreach (var point in previousAdjustmentKernelResult.InputStations)
                {
                    var extPoint = new ExtendedTechnicalPoint(point, Model.OrdinateProvider, Model.TransformationSetProvider);
                    WriteLiteral("    <tr>\r\n        <td class=\"cl-first\">");
                    Write(point.PointId());
                    WriteLiteral("</td>\r\n");

                    if (isLocalGrid && extPoint.Position.LocalGridPosition != null)
                    {
                        if (eastingFirst)
                        {
                            WriteLiteral("        <td class=\"number cl-last\">");
                            Write(Format.AsDistance(extPoint.Position.Easting, settings.DistanceUnit, settings.DistanceUnitPrecision, showAbbreviation: false));
                            WriteLiteral("</td>\r\n");
                            WriteLiteral("        <td class=\"number cl-last\">");
                            Write(Format.AsDistance(extPoint.Position.Northing, settings.DistanceUnit, settings.DistanceUnitPrecision, showAbbreviation: false));
                            WriteLiteral("</td>\r\n");
                        }
                        else
                        {
                            WriteLiteral("        <td class=\"number cl-last\">");
                            Write(Format.AsDistance(extPoint.Position.Northing, settings.DistanceUnit, settings.DistanceUnitPrecision, showAbbreviation: false));
                            WriteLiteral("</td>\r\n");
                            WriteLiteral("        <td class=\"number cl-last\">");
                            Write(Format.AsDistance(extPoint.Position.Easting, settings.DistanceUnit, settings.DistanceUnitPrecision, showAbbreviation: false));
                            WriteLiteral("</td>\r\n");
                        }
                        if (isOrthometric)
                        {
                            WriteLiteral("        <td class=\"number cl-last\">");
                            Write(Format.AsDistance(extPoint.Position.OrthometricHeight, settings.DistanceUnit, settings.DistanceUnitPrecision, showAbbreviation: false));
                            WriteLiteral("</td>\r\n");
                        }
                        else
                        {
                            WriteLiteral("        <td class=\"number cl-last\">");
                            Write(Format.AsDistance(extPoint.Position.EllipsoidalHeight, settings.DistanceUnit, settings.DistanceUnitPrecision, showAbbreviation: false));
                            WriteLiteral("</td>\r\n");
                        }
                    }
                    else if (isLocalGeodetic && extPoint.Position.LocalEllipsoidalPosition != null)
                    {
                        WriteLiteral("        <td class=\"number cl-last\">");
                        Write(Format.AsLatitude(extPoint.Position.Latitude, settings.LatLongUnit, settings.LatLongUnitPrecision, showHemisphere: true));
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("        <td class=\"number cl-last\">");
                        Write(Format.AsLongitude(extPoint.Position.Longitude, settings.LatLongUnit, settings.LatLongUnitPrecision, showHemisphere: true));
                        WriteLiteral("</td>\r\n");
                        if (isOrthometric)
                        {
                            WriteLiteral("        <td class=\"number cl-last\">");
                            Write(Format.AsDistance(extPoint.Position.OrthometricHeight, settings.DistanceUnit, settings.DistanceUnitPrecision, showAbbreviation: false));
                            WriteLiteral("</td>\r\n");
                        }
                        else
                        {
                            WriteLiteral("        <td class=\"number cl-last\">");
                            Write(Format.AsDistance(extPoint.Position.EllipsoidalHeight, settings.DistanceUnit, settings.DistanceUnitPrecision, showAbbreviation: false));
                            WriteLiteral("</td>\r\n");
                        }
                    }
                    else if (isWGS84 && extPoint.Position.WGS84EllipsoidalPosition != null)
                    {
                        WriteLiteral("        <td class=\"number cl-last\">");
                        Write(Format.AsLatitude(extPoint.Position.WGS84Latitude, settings.LatLongUnit, settings.LatLongUnitPrecision, showHemisphere: true));
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("        <td class=\"number cl-last\">");
                        Write(Format.AsLongitude(extPoint.Position.WGS84Longitude, settings.LatLongUnit, settings.LatLongUnitPrecision, showHemisphere: true));
                        WriteLiteral("</td>\r\n");
                        WriteLiteral("        <td class=\"number cl-last\">");
                        Write(Format.AsDistance(extPoint.Position.WGS84EllipsoidalHeight, settings.DistanceUnit, settings.DistanceUnitPrecision, showAbbreviation: false));
                        WriteLiteral("</td>\r\n");
                    }

                    WriteLiteral("        <td class=\"cl-last\">");
                    Write(Format.AsEnum(point.PointRole));
                    WriteLiteral("</td>\r\n    </tr>\r\n");
                }
            }

            WriteLiteral("</table>\r\n");
        }
    }
}
