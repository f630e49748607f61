namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
    using System;
    
    #line default
    #line hidden
    

    #line 7 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
    using Alrinor.Sprout.Dom.CoordinateSystems;
    
    #line default
    #line hidden
    

    #line 8 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
    using Alrinor.Sprout.Data.Template;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGeoidModelGeodetic : ReportTemplateBase<ReportTemplateModel>
    {
        private bool CanDisplayAllowOnLocalSide(IGeoidModel geoidModel, GeoidFieldFileInfo geoidFileInto)
        {
            bool result = false;
            if (geoidModel.CoordinateSystem == Alrinor.Sprout.Dom.CoordinateSystemKind.Local)
            {
                if (geoidFileInto?.Ellipsoid != null && string.Equals(geoidFileInto.Ellipsoid.Name, Ellipsoid.WGS84EllipsoidDeprecated.Name))
                {
                    result = true;
                }
            }
            return result;
        }
        
        #line hidden
        #pragma warning disable 1591
        
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n    \r\n\r\n");

WriteLiteral("\r\n");

            
            #line 13 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
    ITransformationSet transformationSet = (ITransformationSet)Model.DynamicParameters.TransformationSetData;
    IUnitSettings currentSettings = Model.DynamicParameters.UnitSettings;
    IGeoidModel geoidModel = transformationSet.GeoidModel;
    
    GeoidFieldFileInfo geoidFileInfo = null;
    Alrinor.Sprout.Dom.Persistence.GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(geoidModel, out geoidFileInfo);
    bool canDisplayAllowOnLocalSide = CanDisplayAllowOnLocalSide(geoidModel, geoidFileInfo);
            
            #line default
            #line hidden
WriteLiteral(@"    <div class=""reportsection"">

        <table class=""reportblock"">

            <tr class=""odd"">
                <td class=""col1"">");

            Write(Properties.Resources.CoordinateSystemsReport_Ellipsoid);

WriteLiteral("</td>\r\n");

            if (geoidFileInfo != null && geoidFileInfo.Ellipsoid != null)
            {
WriteLiteral("                <td class=\"col2\">");

                Write(geoidFileInfo.Ellipsoid.Name);

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"col2\">");

                Write(Properties.Resources.CoordinateSystemsReport_None);

WriteLiteral("</td>\r\n");
            }

WriteLiteral("            </tr>\r\n            <tr class=\"even\">\r\n                <td class=\"col1\">");

            
            #line 64 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Properties.Resources.CoordinateSystemsReport_Geoid_ApplyOnLocalSide);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            if (geoidFileInfo != null && canDisplayAllowOnLocalSide)
            {
WriteLiteral("                <td class=\"col2\">");

            
            #line 65 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Format.AsYesNo(geoidFileInfo.ApplyOnLocalSide));
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"col2\">");

                Write(Properties.Resources.CoordinateSystemsReport_NotAvailable);

WriteLiteral("</td>\r\n");
            }

WriteLiteral("            </tr>\r\n\r\n            <tr class=\"header\">\r\n                <th colspan=\"2\">");

            
            #line 31 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                           Write(Properties.Resources.CoordinateSystemsReport_CoordinateType);
            
            #line default
            #line hidden
WriteLiteral(" - ");

            Write(Properties.Resources.CoordinateSystemsReport_CoordinateType_Geodetic);

WriteLiteral("</th>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td class=\"col1\">");

            
            #line 34 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Alrinor.Sprout.Reporting.Properties.Resources.CoordinateSystemsReport_Geoid_InterpolationType);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            if (geoidFileInfo != null)
            {
WriteLiteral("                <td class=\"col2\">");

            
            #line 35 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Alrinor.Sprout.Utility.ResourceProvider.GetResourceStringByType(((GeoidInterpolationKind)geoidFileInfo.InterpolationKind).ToString(), ((GeoidInterpolationKind)geoidFileInfo.InterpolationKind).GetType()));
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"col2\">");

                Write(Format.AsText(string.Empty));

WriteLiteral("</td>\r\n");
            }

WriteLiteral("            </tr>\r\n            <tr class=\"even\">\r\n                <td class=\"col1\">");

            Write(Properties.Resources.CoordinateSystemsReport_Geoid_Description);

WriteLiteral("</td>\r\n");

            if (geoidFileInfo != null)
            {
WriteLiteral("                <td class=\"col2\">");

                Write(Format.AsText(geoidFileInfo.Description));

WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"col2\">");

                Write(Properties.Resources.CoordinateSystemsReport_NotAvailable);

WriteLiteral("</td>\r\n");
            }

WriteLiteral("            </tr>\r\n            <tr class=\"odd\">\r\n                <td class=\"col1\" colspan=\"2\">");

            
            #line 38 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Properties.Resources.CoordinateSystemsReport_NE);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td class=\"col1\">");

            Write(Properties.Resources.CoordinateSystemsReport_Latitude);

WriteLiteral("</td>\r\n");

            if (geoidFileInfo != null)
            {
WriteLiteral("                <td class=\"col2\">");

            
            #line 39 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Format.AsLatitude(geoidFileInfo.NorthEastCornerX, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, true, true));
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"col2\">");

                Write(Format.AsLatitude(Double.NaN, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, false, true));

WriteLiteral("</td>\r\n");
            }

WriteLiteral("            </tr>\r\n            <tr>\r\n                <td class=\"col1\">");

            Write(Properties.Resources.CoordinateSystemsReport_Longitude);

WriteLiteral("</td>\r\n");

            if (geoidFileInfo != null)
            {
WriteLiteral("                <td class=\"col2\">");

            
            #line 39 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                                                                                                                                                               Write(Format.AsLongitude(geoidFileInfo.NorthEastCornerY, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, true, true));
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"col2\">");

                Write(Format.AsLongitude(Double.NaN, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, false, true));

WriteLiteral("</td>\r\n");
            }

WriteLiteral("            </tr>\r\n            <tr class=\"even\">\r\n                <td class=\"col1\" colspan=\"2\">");

            
            #line 42 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Properties.Resources.CoordinateSystemsReport_SW);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"even\">\r\n                <td class=\"col1\">");

            
            #line 46 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Properties.Resources.CoordinateSystemsReport_Latitude);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            if (geoidFileInfo != null)
            {
WriteLiteral("                <td class=\"col2\">");

            
            #line 43 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Format.AsLatitude(geoidFileInfo.SouthWestCornerX, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, true, true));
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"col2\">");

            
            #line 47 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Format.AsLatitude(Double.NaN, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, false, true));
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");
            }

WriteLiteral("            </tr>\r\n            <tr>\r\n                <td class=\"col1\">");

            
            #line 50 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Properties.Resources.CoordinateSystemsReport_Longitude);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            if (geoidFileInfo != null)
            {
WriteLiteral("                <td class=\"col2\">");

            
            #line 43 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                                                                                                                                                               Write(Format.AsLongitude(geoidFileInfo.SouthWestCornerY, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, true, true));
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"col2\">");

            
            #line 51 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Format.AsLongitude(Double.NaN, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, false, true));
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");
            }

WriteLiteral("            </tr>\r\n            <tr class=\"odd\">\r\n                <td class=\"col1\" colspan=\"2\">");

            Write(Properties.Resources.CoordinateSystemsReport_Spacing);

WriteLiteral("</td>\r\n            </tr>\r\n            <tr class=\"odd\">\r\n                <td class=\"col1\">");

            
            #line 54 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Properties.Resources.CoordinateSystemsReport_Spacing_NS);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            if (geoidFileInfo != null)
            {
WriteLiteral("                <td class=\"col2\">");

            
            #line 55 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Format.AsLatitude(geoidFileInfo.SpacingNorthSouth, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, true, false));
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"col2\">");

                Write(Format.AsLatitude(Double.NaN, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, false, false));

WriteLiteral("</td>\r\n");
            }

WriteLiteral("            </tr>\r\n            <tr>\r\n                <td class=\"col1\">");

            
            #line 59 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Properties.Resources.CoordinateSystemsReport_Spacing_EW);
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");

            if (geoidFileInfo != null)
            {
WriteLiteral("                <td class=\"col2\">");

            
            #line 60 "..\..\Reports\ReportSectionGeoidModelGeodetic.cshtml"
                            Write(Format.AsLatitude(geoidFileInfo.SpacingEastWest, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, true, false));
            
            #line default
            #line hidden
WriteLiteral("</td>\r\n");
            }
            else
            {
WriteLiteral("                <td class=\"col2\">");

                Write(Format.AsLatitude(Double.NaN, currentSettings.LatLongUnit, currentSettings.LatLongUnitPrecision, false, false));

WriteLiteral("</td>\r\n");
            }

WriteLiteral("            </tr>\r\n        </table>\r\n    </div> <!-- report-->\r\n");

        }
        #pragma warning restore 1591
    }
}
