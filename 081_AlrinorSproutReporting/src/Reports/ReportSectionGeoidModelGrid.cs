namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.CodeDom.Compiler;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;

    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Reporting.Properties;
    using RazorEngine.Templating;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;

    [GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGeoidModelGrid : ReportTemplateBase<ReportTemplateModel>
    {
        bool CanDisplayAllowOnLocalSide(IGeoidModel geoidModel, GeoidFieldFileInfo geoidFileInto)
        {
            if (geoidModel.CoordinateSystem != CoordinateSystemKind.Grid)
                return false;

            if (geoidFileInto?.Ellipsoid != null)
                return string.Equals(geoidFileInto.Ellipsoid.Name, Ellipsoid.WGS84EllipsoidDeprecated.Name);

            return false;

        }


        public override void Execute()
        {
            WriteLiteral("\n");

            WriteLiteral("\n");

            WriteLiteral("\n");

            ITransformationSet transformationSet = this.Model.DynamicParameters.TransformationSet;
            IUnitSettings unitSettings = this.Model.DynamicParameters.UnitSettings;
            
            IGeoidModel geoidModel = (IGeoidModel)transformationSet.GeoidModel;
            GeoidFieldFileInfo geoidFieldFileInfo = null;
            GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(geoidModel, out geoidFieldFileInfo);
            bool canDisplay = this.CanDisplayAllowOnLocalSide(geoidModel, geoidFieldFileInfo);
            
            WriteLiteral("<table sprout-class=\"NonGeneralDataTable\">\n        <tr>\n            <td sprout-class=\"LabelCell\">\n            <font face=\"Verdana\" size=\"1\">");

            Write(Resources.CoordinateSystemsReport_Ellipsoid);

            WriteLiteral("&nbsp;&nbsp;&nbsp;</font></td>\n            <td sprout-class=\"DataCell\"><font face=\"Verdana\" size=\"1\">");

            if (geoidFieldFileInfo != null && geoidFieldFileInfo.Ellipsoid != null)
            {
                WriteLiteral(" ");

                Write(geoidFieldFileInfo.Ellipsoid.Name);

                WriteLiteral("\n");
            }
            else
            {
                WriteLiteral(" ");

                Write(Resources.CoordinateSystemsReport_None);

                WriteLiteral("\n");
            }

            WriteLiteral(" </font></td>\n        </tr>\n        <tr>\n            <td sprout-class=\"LabelCell\">\n            <font face=\"Verdana\" size=\"1\">");

            Write(Resources.CoordinateSystemsReport_Geoid_ApplyOnLocalSide);

            WriteLiteral("&nbsp;&nbsp;&nbsp;</font></td>\n            <td sprout-class=\"DataCell\"><font face=\"Verdana\" size=\"1\">");

            if (geoidFieldFileInfo != null && canDisplay)
            {
                WriteLiteral(" ");

                Write(Format.AsYesNo(geoidFieldFileInfo.ApplyOnLocalSide));

                WriteLiteral("\n");
            }
            else
            {
                WriteLiteral(" ");

                Write(Resources.CoordinateSystemsReport_NotAvailable);

                WriteLiteral("\n");
            }

            WriteLiteral(" </font></td>\n        </tr>\n        <tr>\n            <td sprout-class=\"LabelCell\">\n            <font face=\"Verdana\" size=\"1\">");

            Write(Resources.CoordinateSystemsReport_CoordinateType);

            WriteLiteral("&nbsp;&nbsp;&nbsp;</font></td>\n            <td sprout-class=\"DataCell\"><font face=\"Verdana\" size = \"1\"> ");

            Write(Resources.CoordinateSystemsReport_CoordinateType_Grid);

            WriteLiteral(" </font></td>\n        </tr>\n        <tr>\n           <td sprout-class=\"LabelCell\">\n           <font face=\"Verdana\" size=\"1\">");

            Write(Resources.CoordinateSystemsReport_Geoid_InterpolationType);

            WriteLiteral("\n");

            if (geoidFieldFileInfo != null)
            {
                WriteLiteral("&nbsp;&nbsp;&nbsp;</font></td>\n            <td sprout-class=\"DataCell\"><font face=\"Verdana\" size =\"1\">");

                Write(ResourceProvider.GetResourceStringByType(geoidFieldFileInfo.InterpolationKind.ToString(), geoidFieldFileInfo.InterpolationKind.GetType()));

                WriteLiteral(" </font></td>\n        </tr>\n");
            }
            else
            {
                WriteLiteral("&nbsp;&nbsp;&nbsp;</font></td>\n            <td sprout-class=\"DataCell\"><font face=\"Verdana\" size =\"1\">");

                Write(Format.AsText(string.Empty));

                WriteLiteral(" </font></td>\n        </tr>\n");
            }

            WriteLiteral("        <tr>\n            <td sprout-class=\"LabelCell\">\n            <font face=\"Verdana\" size=\"1\">");

            Write(Resources.CoordinateSystemsReport_Geoid_Description);

            WriteLiteral("&nbsp;&nbsp;&nbsp;</font></td>\n            <td sprout-class=\"DataCell\"><font face=\"Verdana\" size=\"1\">");

            if (geoidFieldFileInfo != null)
            {
                WriteLiteral(" ");

                Write(Format.AsText(geoidFieldFileInfo.Description));

                WriteLiteral("\n");
            }
            else
            {
                WriteLiteral(" ");

                Write(Resources.CoordinateSystemsReport_NotAvailable);

                WriteLiteral("\n");
            }

            WriteLiteral(" </font></td>\n        </tr>\n        <tr>\n            <td sprout-class=\"LabelCell\">\n            <font face=\"Verdana\" size=\"1\">");

            Write(Resources.CoordinateSystemsReport_NE);

            WriteLiteral(" ");

            Write(Resources.CoordinateSystemsReport_Northing);

            WriteLiteral("\n");

            if (geoidFieldFileInfo != null)
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(geoidFieldFileInfo.NorthEastCornerX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

                WriteLiteral("\n");
            }
            else
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

                WriteLiteral("\n");
            }

            WriteLiteral(" </font></td>\n        </tr>\n        <tr>\n            <td sprout-class=\"LabelCell\">\n            <font face=\"Verdana\" size=\"1\">");

            Write(Resources.CoordinateSystemsReport_Easting);

            WriteLiteral("\n");

            if (geoidFieldFileInfo != null)
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(geoidFieldFileInfo.NorthEastCornerY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

                WriteLiteral("\n");
            }
            else
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

                WriteLiteral("\n");
            }

            WriteLiteral(" </font></td>\n        </tr>\n        <tr>\n            <td sprout-class=\"LabelCell\">\n            <font face=\"Verdana\" size=\"1\">");

            Write(Resources.CoordinateSystemsReport_SW);

            WriteLiteral(" ");

            Write(Resources.CoordinateSystemsReport_Northing);

            WriteLiteral("\n");

            if (geoidFieldFileInfo != null)
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(geoidFieldFileInfo.SouthWestCornerX, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

                WriteLiteral("\n");
            }
            else
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

                WriteLiteral("\n");
            }

            WriteLiteral(" </font></td>\n        </tr>\n        <tr>\n            <td sprout-class=\"LabelCell\">\n            <font face=\"Verdana\" size=\"1\">");

            Write(Resources.CoordinateSystemsReport_Easting);

            WriteLiteral("\n");

            if (geoidFieldFileInfo != null)
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(geoidFieldFileInfo.SouthWestCornerY, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

                WriteLiteral("\n");
            }
            else
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

                WriteLiteral("\n");
            }

            WriteLiteral(" </font></td>\n        </tr>\n        <tr>\n            <td sprout-class=\"LabelCell\">\n            <font face=\"Verdana\" size=\"1\">");

            Write(Resources.CoordinateSystemsReport_Spacing);

            WriteLiteral(" ");

            Write(Resources.CoordinateSystemsReport_Spacing_NS);

            WriteLiteral(":");

            if (geoidFieldFileInfo != null)
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(geoidFieldFileInfo.SpacingNorthSouth, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

                WriteLiteral("\n");
            }
            else
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

                WriteLiteral("\n");
            }

            WriteLiteral("&nbsp;&nbsp;&nbsp;");

            Write(Resources.CoordinateSystemsReport_Spacing_EW);

            WriteLiteral(":");

            if (geoidFieldFileInfo != null)
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(geoidFieldFileInfo.SpacingEastWest, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true, null));

                WriteLiteral("\n");
            }
            else
            {
                WriteLiteral(" ");

                Write(Format.AsDistance(double.NaN, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));

                WriteLiteral("\n");
            }

            WriteLiteral(" </font></td>\n        </tr>\n</table>\n");
        }
    }
}
