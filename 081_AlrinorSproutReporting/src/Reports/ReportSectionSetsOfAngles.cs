/*
 * Writes HTML table cells that show angle residuals, using the WriteLiteral and Write output calls
 * of ReportTemplateBase. WriteResidualCell and WriteEmptyResidualCell each emit exactly one td per
 * call, so a row built from them keeps its column count whether a value is used, missing or out of
 * tolerance.
 */
namespace Alrinor.Sprout.Reporting.Reports
{
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Math.Units;
    using RazorEngine.Templating;
    using System.CodeDom.Compiler;
    using System;

    public partial class ReportSectionSetsOfAngles : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionSetsOfAngles()
        {
        }

        /// <summary>
        /// Writes one residual cell: the formatted angle when it is used and present, flagged when
        /// it is out of tolerance, otherwise a dash.
        /// </summary>
        private void WriteResidualCell(bool use, double value, double tolerance)
        {
            #line 281 "Reports\ReportSectionSetsOfAngles.cshtml"
    if (use)
    {
        // NaN marks a missing residual; it falls to the dash branch so no number is formatted for
        // it.
        if (!double.IsNaN(value))
        {
        #line default
        #line hidden
            this.WriteLiteral(" <td");
            #line 284 "Reports\ReportSectionSetsOfAngles.cshtml"
                      
                // The test is strict, so a value equal to the tolerance is not flagged: with
                // tolerance 0.001, -0.002 gives 0.002 and is flagged, while 0.001 is not.
                if (Math.Abs(value) > tolerance)
                {
        #line default
        #line hidden
            // The class attribute is written before the closing ">" of the opening tag, so the
            // alert styling applies to this cell only.
            this.WriteLiteral(" class=\"TableAlert\"");
            #line 286 "Reports\ReportSectionSetsOfAngles.cshtml"
                             
                }

        #line default
        #line hidden
            this.WriteLiteral(">");
            #line 287 "Reports\ReportSectionSetsOfAngles.cshtml"
                Write(Format.AsRawAngle(value, false));

        #line default
        #line hidden
            this.WriteLiteral(" </td>");
            #line 287 "Reports\ReportSectionSetsOfAngles.cshtml"
                                                                             
        }
        else
        {
        #line default
        #line hidden
            // A used but missing residual gets the same dash as an unused one.
            this.WriteLiteral(" <td>");
            #line 290 "Reports\ReportSectionSetsOfAngles.cshtml"
             WriteLiteral("-");

        #line default
        #line hidden
            this.WriteLiteral("</td>");
            #line 290 "Reports\ReportSectionSetsOfAngles.cshtml"
                            
        }
    }
    else
    {
    #line default
    #line hidden
        // An unused value gets a dash whatever its number is, so neither NaN nor the tolerance is
        // checked here.
        this.WriteLiteral(" <td>");
        #line 293 "Reports\ReportSectionSetsOfAngles.cshtml"
         WriteLiteral("-");

        #line default
        #line hidden
            this.WriteLiteral("</td>");
            #line 293 "Reports\ReportSectionSetsOfAngles.cshtml"
                        
    }

        }

        /// <summary>
        /// Writes a cell with no residual: empty when the value is used, a dash when it is not, so
        /// the columns stay aligned with the cells from WriteResidualCell.
        /// </summary>
        private void WriteEmptyResidualCell(bool use)
        {
            #line 296 "Reports\ReportSectionSetsOfAngles.cshtml"
            
    if (use)
    {
        
        #line default
        #line hidden
        WriteLiteral(" <td></td>");
        #line 299 "Reports\ReportSectionSetsOfAngles.cshtml"
    }
    else
    {
        

        #line default
        #line hidden
        WriteLiteral(" <td>");
        #line 302 "Reports\ReportSectionSetsOfAngles.cshtml"
         WriteLiteral("-");

        #line default
        #line hidden
        WriteLiteral("</td>");
        #line 302 "Reports\ReportSectionSetsOfAngles.cshtml"
                        
    }
    #line default
    #line hidden

        }
    }
}
#pragma warning restore 1591
