#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    
    #line 1 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
using Alrinor.Sprout.Data.Template;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
using Alrinor.Sprout.Dom.Extensions;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
using Alrinor.Sprout.Dom.Imaging;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
using Alrinor.Sprout.Math.Units;
    
    #line default
    #line hidden
    using Microsoft.CSharp.RuntimeBinder;
    using RazorEngine.Templating;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionFlightInteriorOrientation : ReportTemplateBase<ReportTemplateModel>
    {
        private static string ToCameraDistortionModel(CameraDistortionModel cameraDistortionModel)
        {
            switch (cameraDistortionModel)
            {
                case CameraDistortionModel.Model1:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingOrientationReport_CameraDistortionModel_Model1;
                case CameraDistortionModel.Model2:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingOrientationReport_CameraDistortionModel_Model2;
                case CameraDistortionModel.Model3:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingOrientationReport_CameraDistortionModel_Model3;
                case CameraDistortionModel.Model4:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingOrientationReport_CameraDistortionModel_Model4;
                case CameraDistortionModel.Model5:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingOrientationReport_CameraDistortionModel_Model5;
                case CameraDistortionModel.None:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingOrientationReport_CameraDistortionModel_None;
                default:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.MvsProcessingOrientationReport_CameraDistortionModel_Unknown;
            }
        }

        private static string ToCameraCalibrationSource(CameraCalibrationSource cameraCalibrationSource)
        {
            switch (cameraCalibrationSource)
            {
                case CameraCalibrationSource.PreCalibrated:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightInteriorOrientation_CameraCalibrationSource_PreCalibrated;
                case CameraCalibrationSource.Synthetic:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightInteriorOrientation_CameraCalibrationSource_Synthetic;
                case CameraCalibrationSource.Calculated:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightInteriorOrientation_CameraCalibrationSource_Computed;
                case CameraCalibrationSource.UserEntered:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightInteriorOrientation_CameraCalibrationSource_UserEntered;
                case CameraCalibrationSource.Unknown:
                default:
                    return global::Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightInteriorOrientation_CameraCalibrationSource_Unknown;
            }
        }
        
        private IEnumerable<NameToValue> GetRadialDistortionParams(ICameraCalibration cameraCalibration)
        {
            return new List<NameToValue>()
            {
                new NameToValue(Resources.InteriorOrientation_RadialDistortionParameter_K1, cameraCalibration.RadialDistortionK1()),
                new NameToValue(Resources.InteriorOrientation_RadialDistortionParameter_K2, cameraCalibration.RadialDistortionK2()),
                new NameToValue(Resources.InteriorOrientation_RadialDistortionParameter_K3, cameraCalibration.RadialDistortionK3()),
                new NameToValue(Resources.InteriorOrientation_RadialDistortionParameter_K4, cameraCalibration.RadialDistortionK4()),
                new NameToValue(Resources.InteriorOrientation_RadialDistortionParameter_K5, cameraCalibration.RadialDistortionK5()),
                new NameToValue(Resources.InteriorOrientation_RadialDistortionParameter_K6, cameraCalibration.RadialDistortionK6()),
                new NameToValue(Resources.InteriorOrientation_RadialDistortionParameter_Kd1, cameraCalibration.RadialDistortionDenominatorKD1()),
                new NameToValue(Resources.InteriorOrientation_RadialDistortionParameter_Kd2, cameraCalibration.RadialDistortionDenominatorKD2()),
                new NameToValue(Resources.InteriorOrientation_RadialDistortionParameter_Kd3, cameraCalibration.RadialDistortionDenominatorKD3())
            }.Where(x => !double.IsNaN(x.Value));
        }
        
        private IEnumerable<NameToValue> GetTangentialDistortionParams(ICameraCalibration cameraCalibration)
        {
            return new List<NameToValue>()
            {
                new NameToValue(Resources.InteriorOrientation_TangentialDistortionParameter_P1, cameraCalibration.TangentialDistortionP1()),
                new NameToValue(Resources.InteriorOrientation_TangentialDistortionParameter_P2, cameraCalibration.TangentialDistortionP2()),
                new NameToValue(Resources.InteriorOrientation_TangentialDistortionParameter_P3, cameraCalibration.TangentialDistortionP3()),
                new NameToValue(Resources.InteriorOrientation_TangentialDistortionParameter_P4, cameraCalibration.TangentialDistortionP4()),
                new NameToValue(Resources.InteriorOrientation_TangentialDistortionParameter_P5, cameraCalibration.TangentialDistortionP5()),
                new NameToValue(Resources.InteriorOrientation_TangentialDistortionParameter_P6, cameraCalibration.TangentialDistortionP6())
            }.Where(x => !double.IsNaN(x.Value));
        }
        
        private IEnumerable<NameToValue> GetAdditionalDistortionParams(ICameraCalibration cameraCalibration)
        {
            List<NameToValue> additionalParams = new List<NameToValue>();
            
            switch (cameraCalibration.DistortionModel)
            {
                case CameraDistortionModel.Model3:
                    additionalParams.Add(new NameToValue(Resources.InteriorOrientation_AdditionalParameter_S, cameraCalibration.Skew));
                    break;

                case CameraDistortionModel.Model5:
                    additionalParams.Add(new NameToValue(Resources.InteriorOrientation_AdditionalParameter_S1, cameraCalibration.Shear));
                    additionalParams.Add(new NameToValue(Resources.InteriorOrientation_AdditionalParameter_T1, cameraCalibration.Skew));
                    break;
            }
            
            return additionalParams;
        }

        public override void Execute()
        {
            var inputImage = this.Model.DynamicParameters.InputImage as IImage;
            var cameraCalibration = (ICameraCalibration)null;
            
            if (inputImage != null && inputImage.InteriorOrientation != null)
            {
                cameraCalibration = inputImage.InteriorOrientation.CameraCalibration;
            }
            
            if (cameraCalibration == null)
            {
                return;
            }
            
            string calibrationSource = ToCameraCalibrationSource(cameraCalibration.Source);
            string cameraDistortionModel = ToCameraDistortionModel(cameraCalibration.DistortionModel);
            var focalLengthInPixels = inputImage.InteriorOrientation.FocalLength;
            var calcFocalLength = inputImage.InteriorOrientation.FocalLength * cameraCalibration.YPixelScale;
            var principalPointX = inputImage.InteriorOrientation.PrincipalPoint.X;
            var principalPointY = inputImage.InteriorOrientation.PrincipalPoint.Y;
            IEnumerable<NameToValue> radialDistortionParams = GetRadialDistortionParams(cameraCalibration);
            IEnumerable<NameToValue> tangentialDistortionParams = GetTangentialDistortionParams(cameraCalibration);
            IEnumerable<NameToValue> additionalDistortionParams = GetAdditionalDistortionParams(cameraCalibration);

            
            #line 1 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
                   

    
    #line default
    #line hidden
WriteLiteral("<h2>");

            
            #line 4 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
Write(Resources.ReportSection_FlightInteriorOrientation_InteriorOrientation);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n<table class=\"image-details\">\r\n    <tr>\r\n        <th>");

            
            #line 6 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(Resources.ReportSection_FlightInteriorOrientation_CalibrationSource);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>");

            
            #line 7 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(calibrationSource);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");

            
            #line 10 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(Resources.ReportSection_FlightInteriorOrientation_DistorionModel);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>");

            
            #line 11 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(cameraDistortionModel);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");

            
            #line 14 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(Resources.InteriorOrientation_CameraConstants);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td></td>\r\n    </tr>\r\n    <tr>\r\n        <th>&nbsp;&nbsp;&nbsp;&nbsp;");

            
            #line 18 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
                                      Write(Resources.InteriorOrientation_CameraConstant_X);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>");

            
            #line 19 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(this.Format.AsDistance(focalLengthInPixels, LinearUnit.Meter, 3));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>&nbsp;&nbsp;&nbsp;&nbsp;");

            
            #line 22 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
                                      Write(Resources.InteriorOrientation_CameraConstant_Y);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>");

            
            #line 23 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(this.Format.AsDistance(calcFocalLength, LinearUnit.Meter, 3));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");

            
            #line 26 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(Resources.InteriorOrientation_PrincipalPoint);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td></td>\r\n    </tr>\r\n    <tr>\r\n        <th>&nbsp;&nbsp;&nbsp;&nbsp;");

            
            #line 30 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
                                      Write(Resources.InteriorOrientation_PrincipalPoint_X);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>");

            
            #line 31 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(this.Format.AsNumberWith2DecimalPlaces(principalPointX));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 31 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
                                                                Write(this.Abbreviation.ForPixel);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>&nbsp;&nbsp;&nbsp;&nbsp;");

            
            #line 34 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
                                      Write(Resources.InteriorOrientation_PrincipalPoint_Y);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>");

            
            #line 35 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(this.Format.AsNumberWith2DecimalPlaces(principalPointY));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 35 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
                                                                Write(this.Abbreviation.ForPixel);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n        <th>");

            
            #line 38 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(Resources.InteriorOrientation_RadialDistortionParameters);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td></td>\r\n    </tr>\r\n");

            
            #line 41 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
     foreach (var param in radialDistortionParams)
    {

            
            #line default
            #line hidden
WriteLiteral("    <tr>\r\n        <th>&nbsp;&nbsp;&nbsp;&nbsp;");

            
            #line 44 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
                                  Write(param.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>");

            
            #line 45 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(this.Format.AsNumberWith10DecimalPlaces(param.Value));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n");

            
            #line 47 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    <tr>\r\n        <th>");

            
            #line 49 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(Resources.InteriorOrientation_TangentialDistortionParameters);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td></td>\r\n    </tr>\r\n");

            
            #line 52 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
     foreach (var param in tangentialDistortionParams)
    {

            
            #line default
            #line hidden
WriteLiteral("    <tr>\r\n        <th>&nbsp;&nbsp;&nbsp;&nbsp;");

            
            #line 55 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
                                  Write(param.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>");

            
            #line 56 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(this.Format.AsNumberWith10DecimalPlaces(param.Value));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n");

            
            #line 58 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
    }

            
            #line default
            #line hidden

            
            #line 59 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
     if (additionalDistortionParams.Any())
    {

            
            #line default
            #line hidden
WriteLiteral("    <tr>\r\n        <th>");

            
            #line 60 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(Resources.ReportSection_FlightInteriorOrientation_AdditionalDistortionParameters);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td></td>\r\n    </tr>\r\n");

            
            #line 63 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
     foreach (var param in additionalDistortionParams)
    {

            
            #line default
            #line hidden
WriteLiteral("    <tr>\r\n        <th>&nbsp;&nbsp;&nbsp;&nbsp;");

            
            #line 66 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
                                  Write(param.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        <td>");

            
            #line 67 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
       Write(this.Format.AsNumberWith10DecimalPlaces(param.Value));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n    </tr>\r\n");

            
            #line 69 "..\..\Reports\ReportSectionFlightInteriorOrientation.cshtml"
    }
}

        
        #line default
        #line hidden
WriteLiteral("</table>");

        }

        private partial struct NameToValue
        {
            public readonly string Name;
            public readonly double Value;
        }
    }
}
#pragma warning restore 1591
