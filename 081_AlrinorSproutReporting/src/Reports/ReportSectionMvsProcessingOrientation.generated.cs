using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Reporting.Wrapper;
using Alrinor.Sprout.Dom.Extended.Extensions;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Reporting.Reports;
using Alrinor.Sprout.Utility;

#line hidden
namespace Alrinor.Sprout.Reporting.Reports
{
    #line 1 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
    using Alrinor.Sprout.Reporting.Wrapper;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
    using Alrinor.Sprout.Dom.Extended.Extensions;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
    using Alrinor.Sprout.Dom.Imaging;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
    using Alrinor.Sprout.Extensions;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
    using Alrinor.Sprout.Reporting.Reports;
    
    #line default
    #line hidden
    
    
    #line 10 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
    using Alrinor.Sprout.Dom.Imaging.Applications;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public partial class ReportSectionMvsProcessingOrientation : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

#line 45 "..\..\Leica.Sprout.Reporting\Reports\ReportSectionMvsProcessingOrientation.cshtml"
        

    private static string ToCameraCalibrationSource(CameraCalibrationSource cameraCalibrationSource)
    {
        switch (cameraCalibrationSource)
        {
            case CameraCalibrationSource.Anchor:
                return R.MvsOrientationFromAnchor;
            case CameraCalibrationSource.PositionAndOrientation:
                return R.MvsOrientationPositionOrientation;
            case CameraCalibrationSource.Tps:
                return R.MvsOrientationFromTps;
            case CameraCalibrationSource.Manual:
                return R.MvsOrientationFromManual;
            default:
                return R.MeasurementUnknown;
        }
    }

    private static double ComputeMeanValueStandardDeviation(IList<double> values, double meanValue)
    {
        if (double.IsNaN(meanValue) || values == null || values.Count <= 1)
        {
            return double.NaN;
        }

        double variance = 0;
        foreach (var value in values)
        {
            variance += (value - meanValue) * (value - meanValue);
        }

        return Math.Sqrt(variance / (values.Count - 1));
    }

    private static string ToProcessingMode(object mvsProcessingResult)
    {            
        IMvsProcessingParameter mvsProcessingParameter = null;        
        if (mvsProcessingResult != null)
        {
            mvsProcessingParameter = ((IMvsProcessingResult)mvsProcessingResult).Parameter;
        }
        
        ProcessingMode processingMode = mvsProcessingParameter == null ? ProcessingMode.CollectionsOfImages : mvsProcessingParameter.ProcessingMode;

        return EnumTranslationProvider.GetTranslation(processingMode);
    }
#line default
#line hidden
    }
}
#pragma warning restore 1591
