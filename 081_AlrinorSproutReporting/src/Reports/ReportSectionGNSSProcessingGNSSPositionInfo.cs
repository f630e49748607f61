#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports
{
    #line 4 "..\..\..\..\Reporting\Reports\ReportSectionGNSSProcessingGNSSPositionInfo.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\..\..\Reporting\Reports\ReportSectionGNSSProcessingGNSSPositionInfo.cshtml"
    
    
    #line default
    #line hidden
    using RazorEngine.Templating;
    
    #line 27 "..\..\..\..\Reporting\Reports\ReportSectionGNSSProcessingGNSSPositionInfo.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 30 "..\..\..\..\Reporting\Reports\ReportSectionGNSSProcessingGNSSPositionInfo.cshtml"
    using Alrinor.Sprout.Dom.Gnss;
    
    #line default
    #line hidden
    
    #line 28 "..\..\..\..\Reporting\Reports\ReportSectionGNSSProcessingGNSSPositionInfo.cshtml"
    using Alrinor.Sprout.Math;
    
    #line default
    #line hidden
    
    #line 25 "..\..\..\..\Reporting\Reports\ReportSectionGNSSProcessingGNSSPositionInfo.cshtml"
    using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    
    #line 29 "..\..\..\..\Reporting\Reports\ReportSectionGNSSProcessingGNSSPositionInfo.cshtml"
    using Alrinor.Sprout.Utility;
    
    #line default
    #line hidden
    using Alrinor.Sprout.Data.Template;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionGNSSProcessingGNSSPositionInfo : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionGNSSProcessingGNSSPositionInfo()
        {
        }

        #line hidden
        #pragma warning disable 0219
        public override void Execute()
        {
WriteLiteral("\r\n");

    IGNSSPosition position = Model.DynamicParameters.Position;
    IGNSSKernelResult kernelResult = Model.DynamicParameters.KernelResult;

WriteLiteral("\r\n");

WriteLiteral("    ");

    if (position != null)
    {
        if (!position.BaselineFlags.HasFlag(GNSSBaselineFlags.Reference))
        {
            Format.AsYesNo(position.BaselineFlags.HasFlag(GNSSBaselineFlags.Synthetic));
        }

WriteLiteral("\r\n        ");

   Write(Resources.GnssProcessingReport_FrequencyGroup);

WriteLiteral(" ");

   Write(position.FrequencyBand.ToString(position.SystemUsed));

WriteLiteral("    ");

   Write(Resources.GnssProcessingReport_GDOP);

WriteLiteral(" ");

   Write(GetDOPInfo(position.DOP, position.MinDOP, position.MaxDOP, DOPKind.GDOP));

WriteLiteral("    ");

   Write(Resources.GnssProcessingReport_GPSSv);

WriteLiteral(" ");

   Write(GetSatelliteInfo(position.GpsSvInfo));

WriteLiteral("\r\n        ");

   Write(Resources.GnssProcessingReport_ProcessLinearCombination);

WriteLiteral(" ");

   Write(position.FormattedSolutionKind());

WriteLiteral("    ");

   Write(Resources.GnssProcessingReport_PDOP);

WriteLiteral(" ");

   Write(GetDOPInfo(position.DOP, position.MinDOP, position.MaxDOP, DOPKind.PDOP));

WriteLiteral("    ");

   Write(Resources.GnssProcessingReport_GlonassSv);

WriteLiteral(" ");

   Write(GetSatelliteInfo(position.GlonassSvInfo));

WriteLiteral("\r\n        ");

   Write(Resources.GnssProcessingReport_SolutionType);

WriteLiteral(" ");

   Write(position.FormattedPositionKind());

WriteLiteral("    ");

   Write(Resources.GnssProcessingReport_HDOP);

WriteLiteral(" ");

   Write(GetDOPInfo(position.DOP, position.MinDOP, position.MaxDOP, DOPKind.HDOP));

WriteLiteral("    ");

   Write(Resources.GnssProcessingReport_BeidouSv);

WriteLiteral(" ");

   Write(GetSatelliteInfo(position.BeidouSvInfo));

WriteLiteral("\r\n        ");

   Write(Resources.GnssProcessingReport_VDOP);

WriteLiteral(" ");

   Write(GetDOPInfo(position.DOP, position.MinDOP, position.MaxDOP, DOPKind.VDOP));

WriteLiteral("    ");

   Write(Resources.GnssProcessingReport_GalileoSv);

WriteLiteral(" ");

   Write(GetSatelliteInfo(position.GalileoSvInfo));

WriteLiteral("\r\n        ");

   Write(Resources.GnssProcessingReport_QzssSv);

WriteLiteral(" ");

   Write(GetSatelliteInfo(position.QzssSvInfo));

WriteLiteral("\r\n\r\n        ");

   Write(Resources.GnssProcessingReport_EphemerisType);

WriteLiteral("\r\n");

        if (position.GpsSvInfo != null)
        {

WriteLiteral("        ");

   Write(Format.AsEnum(SatelliteSystem.GPS));

WriteLiteral(" ");

   Write(Format.AsEnum(position.GpsSvInfo.EphemerisUsed));

WriteLiteral("\r\n");

        }
        if (position.GlonassSvInfo != null)
        {

WriteLiteral("        ");

   Write(Format.AsEnum(SatelliteSystem.Glonass));

WriteLiteral(" ");

   Write(Format.AsEnum(position.GlonassSvInfo.EphemerisUsed));

WriteLiteral("\r\n");

        }
        if (position.BeidouSvInfo != null)
        {

WriteLiteral("        ");

   Write(Format.AsEnum(SatelliteSystem.Beidou));

WriteLiteral(" ");

   Write(Format.AsEnum(position.BeidouSvInfo.EphemerisUsed));

WriteLiteral("\r\n");

        }
        if (position.GalileoSvInfo != null)
        {

WriteLiteral("        ");

   Write(Format.AsEnum(SatelliteSystem.Galileo));

WriteLiteral(" ");

   Write(Format.AsEnum(position.GalileoSvInfo.EphemerisUsed));

WriteLiteral("\r\n");

        }
        if (position.QzssSvInfo != null)
        {

WriteLiteral("        ");

   Write(Format.AsEnum(SatelliteSystem.Qzss));

WriteLiteral(" ");

   Write(Format.AsEnum(position.QzssSvInfo.EphemerisUsed));

WriteLiteral("\r\n");

        }

WriteLiteral("\r\n");

    }

        }
        #pragma warning restore 0219
    
    #line default
    #line hidden
     private static string GetSatelliteInfo(object gnssSvInfo)
    {
        return gnssSvInfo == null || (((IGNSSSvInfo)gnssSvInfo).SvUsedCount < 1 && ((IGNSSSvInfo)gnssSvInfo).SvAvailableCount < 1) ? Resources.Settings_Default : ((IGNSSSvInfo) gnssSvInfo).SvUsedCount + Resources.GnssProcessingReport_Of + ((IGNSSSvInfo) gnssSvInfo).SvAvailableCount;
    }

    
    #line default
    #line hidden
     private static string GetDOPInfo(object gnssDOP, object minGNSSDOP, object maxGNSSDOP, DOPKind dopKind)
    {
        return gnssDOP != null
            ? double.IsNaN(((IGNSSDOP)gnssDOP).Value(dopKind)) ? Resources.Settings_Default : ((IGNSSDOP)gnssDOP).Value(dopKind).ToString(1)
            : minGNSSDOP == null || maxGNSSDOP == null
                ? Resources.Settings_Default
                : MathPrecision.AlmostEqualInDecimalPlacesNaNAware(((IGNSSDOP)minGNSSDOP).Value(dopKind), ((IGNSSDOP)maxGNSSDOP).Value(dopKind), 1)
                    ? double.IsNaN(((IGNSSDOP)minGNSSDOP).Value(dopKind))
                        ? Resources.Settings_Default
                        : ((IGNSSDOP)minGNSSDOP).Value(dopKind).ToString(1)
                    : ((IGNSSDOP)minGNSSDOP).Value(dopKind).ToString(1) + "~" +
                      ((IGNSSDOP)maxGNSSDOP).Value(dopKind).ToString(1);
    }

    
    #line default
    #line hidden
    }
}
#pragma warning restore 1591
