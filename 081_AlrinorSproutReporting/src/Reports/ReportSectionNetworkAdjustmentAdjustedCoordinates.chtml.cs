#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Collections.Generic;
    using System.Linq;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Workspace.Project;
    using Resources = Alrinor.Sprout.Reporting.Properties.Resources;
    using WorkspaceResources = Alrinor.Sprout.Workspace.Properties.Resources;

    /// <summary>
    /// Report Section
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionNetworkAdjustmentAdjustedCoordinates : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

            var adjustmentResult = (AdjustmentResult)Model.DynamicParameters.AdjustmentResult;
            var kernelResult = (AdjustmentKernelResult)Model.DynamicParameters.AdjustmentKernelResult;
            var unitSettings = Model.ProjectSettings.UnitSettings;
            var projectCrs = adjustmentResult.Parameter.CoordinateSystemParameter.CRS;
            var isGridCrs = projectCrs.GeodeticDatum == GeodeticDatumKind.LocalReference && projectCrs.CoordinateSystem == CoordinateSystemKind.Projected;
            var isEastingFirst = Model.ProjectSettings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthingHeightOrder;
            var hasOrthometricHeight = projectCrs.HeightKind == HeightKind.Orthometric;
            var isLocalEllipsoidalCrs = projectCrs.GeodeticDatum == GeodeticDatumKind.LocalReference && projectCrs.CoordinateSystem == CoordinateSystemKind.Geographic;
            var isWgs84EllipsoidalCrs = projectCrs.GeodeticDatum == GeodeticDatumKind.Wgs84 && projectCrs.CoordinateSystem == CoordinateSystemKind.Geographic;
            var dimensionKind = adjustmentResult.Parameter.DimensionKind;
            var coordinatesOfTechnicalPoints = new List<ExtendedTechnicalPoint>();

WriteLiteral("<div class=\"section net_adj_xyz_table section_pagebreak_classic\">\r\n    <h2 class" +
"=\"column_span\">");

            Write(Resources.AdjustmentReport_AdjustedCoordinates);

WriteLiteral("</h2>\r\n    <table class=\"column_span tableLayoutFixed\">\r\n        <thead>\r\n" +
"            <tr class=\"thead\">\r\n                <th class=\"txt_left\">");

            Write(Resources.AdjustmentReport_Station);

WriteLiteral("</th>\r\n");

            if (isGridCrs)
            {
                if (isEastingFirst)
                {
WriteLiteral("                <th class=\"txt_right\">");
                    Write(WorkspaceResources.OrdinateProvider_Easting);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

WriteLiteral("                <th class=\"txt_right\">");
                    Write(WorkspaceResources.OrdinateProvider_Northing);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
                }
                else
                {
WriteLiteral("                <th class=\"txt_right\">");
                    Write(WorkspaceResources.OrdinateProvider_Northing);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

WriteLiteral("                <th class=\"txt_right\">");
                    Write(WorkspaceResources.OrdinateProvider_Easting);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
                }

                if (hasOrthometricHeight)
                {
WriteLiteral("                <th class=\"txt_right\">");
                    Write(Resources.AdjustmentReport_OrthoHgt);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
                }
                else
                {
WriteLiteral("                <th class=\"txt_right\">");
                    Write(Resources.AdjustmentReport_EllipHgt);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
                }

                if (isEastingFirst)
                {
WriteLiteral("                <th class=\"txt_right\">");
                    Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                    Write(WorkspaceResources.OrdinateProvider_E);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

WriteLiteral("                <th class=\"txt_right\">");
                    Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                    Write(WorkspaceResources.OrdinateProvider_N);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
                }
                else
                {
WriteLiteral("                <th class=\"txt_right\">");
                    Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                    Write(WorkspaceResources.OrdinateProvider_N);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

WriteLiteral("                <th class=\"txt_right\">");
                    Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                    Write(WorkspaceResources.OrdinateProvider_E);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
                }
            }
            else if (isLocalEllipsoidalCrs)
            {
WriteLiteral("                <th class=\"txt_center\">");
                Write(WorkspaceResources.OrdinateProvider_Latitude);
WriteLiteral("</th>\r\n");

WriteLiteral("                <th class=\"txt_center\">");
                Write(WorkspaceResources.OrdinateProvider_Longitude);
WriteLiteral("</th>\r\n");

                if (hasOrthometricHeight)
                {
WriteLiteral("                <th class=\"txt_right\">");
                    Write(Resources.AdjustmentReport_OrthoHgt);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
                }
                else
                {
WriteLiteral("                <th class=\"txt_right\">");
                    Write(Resources.AdjustmentReport_EllipHgt);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
                }

WriteLiteral("                <th class=\"txt_center\">");
                Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                Write(WorkspaceResources.OrdinateProvider_Lat);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

WriteLiteral("                <th class=\"txt_center\">");
                Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                Write(WorkspaceResources.OrdinateProvider_Long);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
            }
            else if (isWgs84EllipsoidalCrs)
            {
WriteLiteral("                <th class=\"txt_center\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Latitude);
WriteLiteral("</th>\r\n");

WriteLiteral("                <th class=\"txt_center\">");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Longitude);
WriteLiteral("</th>\r\n");

                if (hasOrthometricHeight)
                {
WriteLiteral("                <th class=\"txt_right\">");
                    Write(Resources.AdjustmentReport_OrthoHgt);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
                }
                else
                {
WriteLiteral("                <th class=\"txt_right\">");
                    Write(Resources.AdjustmentReport_EllipHgt);
WriteLiteral(" (");
                    Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
                }

WriteLiteral("                <th class=\"txt_center\">");
                Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Lat);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

WriteLiteral("                <th class=\"txt_center\">");
                Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                Write(WorkspaceResources.OrdinateProvider_WGS84_Long);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
            }

WriteLiteral("                <th class=\"txt_right\">");
            Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
            Write(WorkspaceResources.OrdinateProvider_Elevation);
WriteLiteral(" (");
            Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");

            if (kernelResult.Stations.Any())
            {
                foreach (var technicalPoint in kernelResult.Stations.Where(station => station.IsAdjustedLeastSquare()))
                {
                    var extendedTechnicalPoint = new ExtendedTechnicalPoint(technicalPoint, (OrdinateProvider)this.Model.OrdinateProvider, (ITransformationSetProvider)this.Model.TransformationSetProvider);
                    coordinatesOfTechnicalPoints.Add(extendedTechnicalPoint);

                    var showPosition = technicalPoint.PointRole == PointRole.PositionAndHeight
                        || technicalPoint.PointRole == PointRole.PositionOnly
                        || technicalPoint.PointRole == PointRole.PositionWithFixedHeight;
                    var showHeight = technicalPoint.PointRole == PointRole.PositionAndHeight
                        || technicalPoint.PointRole == PointRole.HeightOnly
                        || technicalPoint.PointRole == PointRole.HeightWithFixedPosition;
                    var position = extendedTechnicalPoint.Position;

WriteLiteral("            <tr>\r\n                <td class=\"txt_left\">");
                    Write(technicalPoint.PointId());
WriteLiteral("</td>\r\n");

                    if (isGridCrs && position.LocalGridPosition != null)
                    {
                        if (position.LocalGridPosition.HasXY() && showPosition
                            && (dimensionKind == DimensionKind.XY || dimensionKind == DimensionKind.XYZ))
                        {
                            if (isEastingFirst)
                            {
WriteLiteral("                <td class=\"txt_right\">");
                                Write(Format.AsDistance(position.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                                Write(Format.AsDistance(position.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                            }
                            else
                            {
WriteLiteral("                <td class=\"txt_right\">");
                                Write(Format.AsDistance(position.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                                Write(Format.AsDistance(position.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                            }
                        }
                        else
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write("-");
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                            Write("-");
WriteLiteral("</td>\r\n");
                        }

                        if (position.LocalGridPosition.HasZ() && showHeight
                            && (dimensionKind == DimensionKind.Vertical || dimensionKind == DimensionKind.XYZ))
                        {
                            if (hasOrthometricHeight)
                            {
WriteLiteral("                <td class=\"txt_right\">");
                                Write(Format.AsDistance(position.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                            }
                            else
                            {
WriteLiteral("                <td class=\"txt_right\">");
                                Write(Format.AsDistance(position.EllipsoidalHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                            }
                        }
                        else
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write("-");
WriteLiteral("</td>\r\n");
                        }

                        if (isEastingFirst)
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write(Format.AsDistance(Adjustment.GetResidualEastingOrLongitude(technicalPoint.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                            Write(Format.AsDistance(Adjustment.GetResidualNorthingOrLatitude(technicalPoint.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                        }
                        else
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write(Format.AsDistance(Adjustment.GetResidualNorthingOrLatitude(technicalPoint.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                            Write(Format.AsDistance(Adjustment.GetResidualEastingOrLongitude(technicalPoint.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                        }
                    }
                    else if (isLocalEllipsoidalCrs && position.LocalEllipsoidalPosition != null)
                    {
                        if (position.LocalEllipsoidalPosition.HasXY() && showPosition
                            && (dimensionKind == DimensionKind.XY || dimensionKind == DimensionKind.XYZ))
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write(Format.AsLatitude(position.Latitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                            Write(Format.AsLongitude(position.Longitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));
WriteLiteral("</td>\r\n");
                        }
                        else
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write("-");
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                            Write("-");
WriteLiteral("</td>\r\n");
                        }

                        if (position.LocalEllipsoidalPosition.HasZ() && showHeight
                            && (dimensionKind == DimensionKind.Vertical || dimensionKind == DimensionKind.XYZ))
                        {
                            if (hasOrthometricHeight)
                            {
WriteLiteral("                <td class=\"txt_right\">");
                                Write(Format.AsDistance(position.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                            }
                            else
                            {
WriteLiteral("                <td class=\"txt_right\">");
                                Write(Format.AsDistance(position.EllipsoidalHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                            }
                        }
                        else
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write("-");
WriteLiteral("</td>\r\n");
                        }

WriteLiteral("                <td class=\"txt_right\">");
                        Write(Format.AsDistance(Adjustment.GetResidualNorthingOrLatitude(technicalPoint.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                        Write(Format.AsDistance(Adjustment.GetResidualEastingOrLongitude(technicalPoint.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                    }
                    else if (isWgs84EllipsoidalCrs && position.WGS84EllipsoidalPosition != null)
                    {
                        if (position.WGS84EllipsoidalPosition.HasXY() && showPosition
                            && (dimensionKind == DimensionKind.XY || dimensionKind == DimensionKind.XYZ))
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write(Format.AsLatitude(position.WGS84Latitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                            Write(Format.AsLongitude(position.WGS84Longitude, unitSettings.LatLongUnit, unitSettings.LatLongUnitPrecision, true, true, null));
WriteLiteral("</td>\r\n");
                        }
                        else
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write("-");
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                            Write("-");
WriteLiteral("</td>\r\n");
                        }

                        if (position.WGS84EllipsoidalPosition.HasZ() && showHeight
                            && (dimensionKind == DimensionKind.Vertical || dimensionKind == DimensionKind.XYZ))
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write(Format.AsDistance(hasOrthometricHeight ? position.OrthometricHeight : position.WGS84EllipsoidalHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                        }
                        else
                        {
WriteLiteral("                <td class=\"txt_right\">");
                            Write("-");
WriteLiteral("</td>\r\n");
                        }

WriteLiteral("                <td class=\"txt_right\">");
                        Write(Format.AsDistance(Adjustment.GetResidualNorthingOrLatitude(technicalPoint.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                        Write(Format.AsDistance(Adjustment.GetResidualEastingOrLongitude(technicalPoint.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                    }
                    else
                    {
WriteLiteral("                <td class=\"txt_right\">");
                        Write("-");
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                        Write("-");
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                        Write("-");
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                        Write("-");
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                        Write("-");
WriteLiteral("</td>\r\n");
                    }

WriteLiteral("                <td class=\"txt_right\">");
                    Write(Format.AsDistance(Adjustment.GetCorrectionHeight(technicalPoint.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n            </tr>\r\n");
                }
            }

WriteLiteral("        </tbody>\r\n    </table>\r\n</div>\r\n");

            if (isGridCrs)
            {
                return;
            }

            if (!coordinatesOfTechnicalPoints.Any(point => point.Position.LocalGridPosition != null))
            {
                return;
            }

WriteLiteral("<div class=\"section net_adj_xyz_table\">\r\n");

WriteLiteral("    <table class=\"column_span tableLayoutFixed\">\r\n        <thead>\r\n" +
"            <tr class=\"thead\">\r\n                <th class=\"txt_left\">");

            Write(Resources.AdjustmentReport_Station);

WriteLiteral("</th>\r\n");

            if (isEastingFirst)
            {
WriteLiteral("                <th class=\"txt_right\">");
                Write(WorkspaceResources.OrdinateProvider_Easting);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

WriteLiteral("                <th class=\"txt_right\">");
                Write(WorkspaceResources.OrdinateProvider_Northing);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
            }
            else
            {
WriteLiteral("                <th class=\"txt_right\">");
                Write(WorkspaceResources.OrdinateProvider_Northing);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

WriteLiteral("                <th class=\"txt_right\">");
                Write(WorkspaceResources.OrdinateProvider_Easting);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
            }

WriteLiteral("                <th class=\"txt_right\">");
            Write(Resources.AdjustmentReport_OrthoHgt);
WriteLiteral(" (");
            Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

            if (isEastingFirst)
            {
WriteLiteral("                <th class=\"txt_right\">");
                Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                Write(WorkspaceResources.OrdinateProvider_E);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

WriteLiteral("                <th class=\"txt_right\">");
                Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                Write(WorkspaceResources.OrdinateProvider_N);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
            }
            else
            {
WriteLiteral("                <th class=\"txt_right\">");
                Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                Write(WorkspaceResources.OrdinateProvider_N);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");

WriteLiteral("                <th class=\"txt_right\">");
                Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
                Write(WorkspaceResources.OrdinateProvider_E);
WriteLiteral(" (");
                Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n");
            }

WriteLiteral("                <th class=\"txt_center\">");
            Write(Resources.AdjustmentReport_Correction_Abbreviated);
WriteLiteral(" ");
            Write(WorkspaceResources.OrdinateProvider_Elevation);
WriteLiteral(" (");
            Write(Abbreviation.ForDistance);
WriteLiteral(")</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n");

            foreach (var extendedTechnicalPoint in coordinatesOfTechnicalPoints.Where(point => point.Position.LocalGridPosition != null))
            {
                var domainObject = extendedTechnicalPoint.DomainObject;
                var showPosition = domainObject.PointRole == PointRole.PositionAndHeight
                    || domainObject.PointRole == PointRole.PositionOnly
                    || domainObject.PointRole == PointRole.PositionWithFixedHeight;
                var showHeight = domainObject.PointRole == PointRole.PositionAndHeight
                    || domainObject.PointRole == PointRole.HeightOnly
                    || domainObject.PointRole == PointRole.HeightWithFixedPosition;
                var position = extendedTechnicalPoint.Position;

WriteLiteral("            <tr>\r\n                <td class=\"txt_left\">");
                Write(domainObject.PointId());
WriteLiteral("</td>\r\n");

                if (position.LocalGridPosition.HasXY() && showPosition
                    && (dimensionKind == DimensionKind.XY || dimensionKind == DimensionKind.XYZ))
                {
                    if (isEastingFirst)
                    {
WriteLiteral("                <td class=\"txt_right\">");
                        Write(Format.AsDistance(position.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                        Write(Format.AsDistance(position.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                    }
                    else
                    {
WriteLiteral("                <td class=\"txt_right\">");
                        Write(Format.AsDistance(position.Northing, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                        Write(Format.AsDistance(position.Easting, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                    }
                }
                else
                {
WriteLiteral("                <td class=\"txt_right\">");
                    Write("-");
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                    Write("-");
WriteLiteral("</td>\r\n");
                }

WriteLiteral("\r\n");

                if (position.LocalGridPosition.HasZ() && showHeight
                    && (dimensionKind == DimensionKind.Vertical || dimensionKind == DimensionKind.XYZ))
                {
WriteLiteral("                <td class=\"txt_right\">");
                    Write(Format.AsDistance(position.OrthometricHeight, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                }
                else
                {
WriteLiteral("                <td class=\"txt_right\">");
                    Write("-");
WriteLiteral("</td>\r\n");
                }

WriteLiteral("\r\n");

                if (isEastingFirst)
                {
WriteLiteral("                <td class=\"txt_right\">");
                    Write(Format.AsDistance(Adjustment.GetResidualEastingOrLongitude(domainObject.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                    Write(Format.AsDistance(Adjustment.GetResidualNorthingOrLatitude(domainObject.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                }
                else
                {
WriteLiteral("                <td class=\"txt_right\">");
                    Write(Format.AsDistance(Adjustment.GetResidualNorthingOrLatitude(domainObject.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
WriteLiteral("                <td class=\"txt_right\">");
                    Write(Format.AsDistance(Adjustment.GetResidualEastingOrLongitude(domainObject.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n");
                }

WriteLiteral("                <td class=\"txt_right\">");
                Write(Format.AsDistance(Adjustment.GetCorrectionHeight(domainObject.AdjustedResult), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
WriteLiteral("</td>\r\n            </tr>\r\n");
            }

WriteLiteral("        </tbody>\r\n    </table>\r\n</div>\r\n");
        }
    }
}
#pragma warning restore 1591
