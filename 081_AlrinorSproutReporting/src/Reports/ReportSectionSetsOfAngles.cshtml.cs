/*
 * Builds one HTML report section for sets-of-angles work by writing markup and values in strict
 * sequence through WriteLiteral and Write, so the order of statements is the order of the output.
 * An outer box holds a four-row header table with station captions, primary ordinate values,
 * reduced orientation and scale. Inside that box, each TPSSetsOfAnglesApplication in the workarea
 * gets its own box: a summary table, then a grid with one row per active target and a second row
 * when the target has a face-one observation. Unit settings and the coordinate-order flag are read
 * once before the application loop and used by every target row. The face differences for a target
 * are computed at the top of its row but written only in its second row.
 */
namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geomatics.Tps;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    using Alrinor.Sprout.Workspace.Project;

#line 1 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
public partial class ReportSectionSetsOfAngles : Alrinor.Sprout.Data.Template.ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel>
    {
        /// <summary>
        /// Writes the whole section in one pass and returns nothing. It reads Model, Model.Model
        /// and Model.ProjectSettings, so these must be set before it is called. The only loops are
        /// the one over applications and the one over each application's active targets.
        /// </summary>
        public override void Execute()
        {
            
            
            #line 22 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
    
            
            #line default
            #line hidden
            // Opens the outer box div, which is closed only by the final literal at the end of
            // Execute, so every per-application box below is nested inside it. It also starts the
            // header grid table and its first row.
            this.WriteLiteral(@"
<br>
            <!-------------------------------------------------------->
<div class=""box no-margin no-shadow no-break"">
            <!-------------------------------------------------------->

  <table class=""grid"">
    <tr>

      <th class=""col-xsmall"">
");
            this.WriteLiteral("        ");
            
            #line 33 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   // First header row, first column: the point caption. The station id, instrument height,
   // orientation and instrument captions follow in that order.
   Write(PointCaption()); 
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-xsmall text-right\">\r\n" +
"        ");
            
            #line 36 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(StationIdCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th class=\"col-small text-right\">\r\n        ");
            
            #line 39 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(InstrumentHeightCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-xsmall\"> </th>\r\n\r\n      <th clas" +
"s=\"col-medium\">\r\n        ");
            
            #line 44 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(OrientationCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th class=\"col-large text-right\">\r\n        ");
            
            #line 47 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(InstrumentCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n");
            
            #line 48 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
         // The serial number line appears only when an instrument is present. GetInstrument() is
         // called once for the test and again for the value, so the test and the use are two
         // separate calls.
         if (GetInstrument() != null)
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 49 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(SerialNumberCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" \r\n          ");
            
            #line 50 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // Reads SerialNumber from a second GetInstrument() call, which runs only after the null
           // test above has passed.
           Write(GetInstrument().SerialNumber);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 51 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
        
            
            #line default
            #line hidden
            this.WriteLiteral("      </th>\r\n\r\n      <th class=\"col-medium text-right\">\r\n        ");
            
            #line 56 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(EastingCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 56 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                   // Easting and northing in this row come from
                                   // Model.PrimaryOrdinate.Nominal, while the height below comes
                                   // from Model.PrimaryOrdinate.Ellipsoidal. The header therefore
                                   // mixes two sources of the primary ordinate.
                                   Write(Model.PrimaryOrdinate.Nominal.Easting);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-theodolite-presentation text-right" +
"\">\r\n        ");
            
            #line 59 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(NorthingCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 59 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                              Write(Model.PrimaryOrdinate.Nominal.Northing);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-theodolite-presentation text-rig" +
"ht\">\r\n        ");
            
            #line 62 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(HeightCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 62 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                           // The ellipsoidal height is written directly, without
                                           // the unit settings that the per-target cells pass to
                                           // Format.
                                           Write(Model.PrimaryOrdinate.Ellipsoidal.Height);
            
            #line default
            #line hidden
            // Closes the first header row and opens the first of three rows marked data-header,
            // which carry captions for the application, the target count and the set count.
            this.WriteLiteral("\r\n      </th>\r\n    </tr>\r\n\r\n    <tr class=\"data-header\">\r\n\r\n      <th" +
" class=\"col-xsmall\">\r\n        ");
            
            #line 68 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(ApplicationCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-xsmall text-right\">\r\n        ");
            
            #line 71 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(TargetCountCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-small text-right\">\r\n");
            this.WriteLiteral("        ");
            
            #line 75 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(SetCountCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-xsmall\">\r\n        ");
            
            #line 78 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   // The same angle-unit text, built from Abbreviation, is written in each of the three
   // data-header rows.
   Write(AngleUnitText(Abbreviation));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-medium\">\r\n        ");
            
            #line 81 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(ToleranceCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-large text-right\" rowspan=\"3\">\r" +
"\n        ");
            
            #line 84 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   // Together with the scale cell below, this cell spans three rows (rowspan="3"), so the next two
   // header rows have no cell in these columns.
   Write(ReducedOrientationCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 84 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                       // The reduced orientation is computed from Model.Model and
                                       // formatted with Format.AsAngle using only its default
                                       // arguments. It does not use unitSettings, which is read
                                       // further down.
                                       Write(Format.AsAngle(ReducedOrientation(Model.Model)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-theodolite-presentation text-r" +
"ight\" rowspan=\"3\">\r\n        ");
            
            #line 87 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(ScaleCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 87 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                            // ScaleFactor(Model.Model) is written as a plain
                                            // number through Format.AsNumber.
                                            Write(Format.AsNumber(ScaleFactor(Model.Model)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n    </tr>\r\n    <tr class=\"data-header\">\r\n      <th cla" +
"ss=\"col-xsmall\">\r\n");
            
            #line 90 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        // Third header row: the reflector line appears only when an instrument is present, and the
        // reflector is read from a fresh GetInstrument() call.
        if (GetInstrument() != null)
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 91 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(ReflectorCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n          ");
            
            #line 92 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // ReflectorExtensions.TranslatedName turns the instrument's Reflector into the text
           // shown here.
           Write(Alrinor.Sprout.Dom.Persistence.ReflectorExtensions.TranslatedName(GetInstrument().Reflector));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 93 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
        
            
            #line default
            #line hidden
            this.WriteLiteral("      </th>\r\n      <th class=\"col-xsmall text-right\">\r\n        ");
            
            #line 96 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(HzFaceDifferenceCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-small text-right\">\r\n        ");
            
            #line 99 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(VFaceDifferenceCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-xsmall\">\r\n        ");
            
            #line 102 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(AngleUnitText(Abbreviation));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-medium text-right\">\r\n        ");
            
            #line 105 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(SlopeDistanceFaceDifferenceCaption());
            
            #line default
            #line hidden
            // The units cell spans two rows and lists the distance abbreviation and the angle
            // abbreviation on separate lines.
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-theodolite-presentation\" rowspa" +
"n=\"2\">\r\n        ");
            
            #line 108 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(UnitsCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 108 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                    Write(Abbreviation.ForDistance);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        <br>\r\n        ");
            
            #line 110 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(UnitsCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 110 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                           Write(Abbreviation.ForAngle);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-theodolite-presentation text-r" +
"ight\">\r\n        ");
            
            #line 113 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(ResidualsCaption());
            
            #line default
            #line hidden
            // Fourth and last header row: the date caption, the residual captions and, in the
            // final cell, two date-time values.
            this.WriteLiteral("\r\n      </th>\r\n    </tr>\r\n\r\n    <tr class=\"data-header\">\r\n      <th" +
" class=\"col-xsmall\">\r\n        ");
            
            #line 117 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(DateCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-xsmall text-right\">\r\n        ");
            
            #line 120 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(HzResidualCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-small text-right\">\r\n        ");
            
            #line 123 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(VResidualCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-xsmall\">\r\n        ");
            
            #line 126 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(AngleUnitText(Abbreviation));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-medium text-right\">\r\n        ");
            
            #line 129 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(SlopeDistanceResidualCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n\r\n      <th class=\"col-large text-right\">\r\n        ");
            
            #line 132 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   // Format.AsDateTime() is called with no argument twice, once for each line of this cell.
   Write(Format.AsDateTime());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        <br>\r\n        ");
            
            #line 134 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(Format.AsDateTime());
            
            #line default
            #line hidden
            // Closes the header table. The outer box div stays open, so the application boxes
            // follow inside it.
            this.WriteLiteral("\r\n      </th>\r\n    </tr>\r\n  </table>\r\n  <br/>\r\n\r\n");
            
            #line 138 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
    
                // Read once and used by every tolerance, distance and angle cell in the target
                // rows below. The header cells above do not use it.
                var unitSettings = Model.ProjectSettings.UnitSettings;
                // True only when the default coordinate order is CodePointRole. It picks what the
                // first cell of each target row shows and feeds paramterCodePointRole.
                var cominationOfPointCodePointRole = Model.Model.GetDefaultSettings().CoordinateOrder == CoordinateOrder.CodePointRole;
            
            #line default
            #line hidden
            
            #line 142 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
      
                // One box per sets-of-angles application in the workarea. If there are none, the
                // output is only the header table and the closing outer div.
                foreach (TPSSetsOfAnglesApplication app in Model.Model.Workarea.GetApplications<TPSSetsOfAnglesApplication>())
                {
                
            
            #line default
            #line hidden
            // Opens this application's box and its summary table. The summary tbody is marked
            // collapsible-section-hide-if-collapsed.
            this.WriteLiteral(@"<!------------------------------------------------------>
<div class=""box no-margin no-shadow no-break"">
<!------------------------------------------------------>
  <table class=""section"">
    <tbody class=""collapsible-section-hide-if-collapsed"">
      <tr>
        <th>
          ");
            
            #line 149 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
     Write(SetsOfAnglesCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 149 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                    // Writes the Abbreviation object itself next to the
                                    // sets-of-angles caption.
                                    Write(Abbreviation);
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            this.WriteLiteral("\r\n        </th>\r\n\r\n        <th class=\"col-xlarge\">\r\n          ");
            
            #line 152 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
     Write(TargetsCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        </th>\r\n\r\n        <th class=\"col-xlarge\">\r\n          ");
            
            #line 155 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
     Write(NumberOfPointsCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 155 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                  // Counts every target of the application, including inactive
                                  // ones, while the grid below lists only targets whose IsActive
                                  // is true. The two numbers can therefore differ.
                                  Write(app.Targets.Count);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        </th>\r\n\r\n        <th class=\"col-large text-right\">\r\n       " +
"   </th>\r\n\r\n        <th class=\"col-xsmall\">\r\n          ");
            
            #line 160 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
     Write(ValidSetsCaption());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 160 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                        // GetValidSets() is called through the
                                        // ITPSSetsOfAnglesApplication interface. Count(kvp =>
                                        // kvp.Value) counts only the pairs whose value is true;
                                        // for example, three sets flagged true, false and true
                                        // give 2.
                                        Write(((ITPSSetsOfAnglesApplication)app).GetValidSets().Count(kvp => kvp.Value));
            
            #line default
            #line hidden
            // Closes the summary table and opens this application's grid, which begins with a
            // title row spanning 17 columns.
            this.WriteLiteral("\r\n        </th>\r\n\r\n        <th class=\"col-small\">\r\n        </th>\r\n   " +
"     <th class=\"col-large\">\r\n        </th>\r\n      </tr>\r\n    </tbody>\r\n  </table>" +
"\r\n\r\n  <table class=\"grid set-of-anglesappl\">\r\n    <tr class=\"collapsible-section-hide" +
"\">\r\n      <th colspan=\"17\">\r\n        ");
            
            #line 171 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write(ReducedTargetsTitle());
            
            #line default
            #line hidden
            // Column header row with the class equalize-widths. Most captions come straight from
            // the report's resource strings.
            this.WriteLiteral("\r\n        <br />\r\n      </th>\r\n    </tr>\r\n\r\n    <tr class=\"data-heade" +
"r equalize-widths\">\r\n      <th>\r\n        ");
            
            #line 176 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_ReducedTargets));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        <br/>  \r\n        ");
            
            #line 178 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   // The point-role resource string is wrapped by Bracketed and placed under the reduced-targets
   // caption. The same string is written again in two later header cells.
   Write(Bracketed((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_PointRole)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th colspan=\"2\">\r\n        ");
            
            #line 180 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   // The abbreviated face-difference caption is written twice in one cell that spans two columns,
   // one line above the other.
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_Face_Difference_Abbreviated));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        <br/>\r\n        ");
            
            #line 182 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_Face_Difference_Abbreviated));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th class=\"col-xsmall\">\r\n        ");
            
            #line 184 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_Use));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th class=\"text-right\" colspan=\"3\">\r\n        ");
            
            #line 186 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_Distance));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th colspan=\"2\" class=\"text-right\">\r\n      " +
"  ");
            
            #line 188 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_MeanError_Averaged_Distance));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th colspan=\"2\" class=\"text-right\">\r\n      " +
"  ");
            
            #line 190 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   // The HzDist caption appears in two header cells: this one with the angle abbreviation, the
   // next with the distance abbreviation.
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_HzDist));
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 190 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                                                                                 Write(Abbreviation.ForAngle);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th colspan=\"2\">\r\n        ");
            
            #line 192 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_HzDist));
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 192 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                                                                                 Write(Abbreviation.ForDistance);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th class=\"col-theodolite-presentation\" colspan=" +
"\"2\">\r\n        ");
            
            #line 194 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   // The single-distance mean error caption is likewise written twice, once with the angle
   // abbreviation and once with the distance abbreviation.
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_MeanError_Single_Distance));
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 194 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                                                                                     Write(Abbreviation.ForAngle);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        <br/>\r\n        ");
            
            #line 196 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_MeanError_Single_Distance));
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 196 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                                                                                     Write(Abbreviation.ForDistance);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th class=\"col-theodolite-presentation\" colspan=" +
"\"2\">\r\n        ");
            
            #line 198 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   // One cell stacks the easting and northing captions, matching the data cell that stacks the
   // easting, northing and height values.
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_Easting));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        <br/>\r\n        ");
            
            #line 200 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_Northing));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th class=\"col-theodolite-presentation\">\r\n        ");
            
            #line 202 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_PointRole));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th class=\"col-theodolite-presentation\">\r\n       " +
" ");
            
            #line 204 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_PointId));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th>\r\n        ");
            
            #line 206 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_InstrumentInformation));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th class=\"col-small\">\r\n        ");
            
            #line 208 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_FaceDiffV));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        <br />\r\n        ");
            
            #line 210 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   // The vertical face-difference caption and the slope-distance face-difference caption share one
   // cell. The second carries the distance abbreviation.
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_FaceDiffSlDist));
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 210 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                                                                                         Write(Abbreviation.ForDistance);
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th>\r\n        ");
            
            #line 212 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_PointRole));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th>\r\n        ");
            
            #line 214 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_NumberOfSets));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n      </th>\r\n      <th class=\"col-xsmall\">\r\n        ");
            
            #line 216 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
   Write((Alrinor.Sprout.Reporting.Properties.Resources.SetsOfAnglesReport_Sets));
            
            #line default
            #line hidden
            // Closes the column header row. The rows written after this, one or two per active
            // target, belong to the same table.
            this.WriteLiteral("\r\n      </th>\r\n    </tr>\r\n");
            
            #line 218 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       
                    // Recomputed for each application but depends only on the coordinate-order
                    // flag and Model.Model.IsCSCApplication. It is passed to all six
                    // face-difference calculations for every target.
                    var paramterCodePointRole = cominationOfPointCodePointRole && Model.Model.IsCSCApplication;
                    // Where is evaluated lazily, so the IsActive filter is applied while the
                    // foreach below walks app.Targets. Inactive targets produce no rows at all.
                    var onlyActiveTargets = app.Targets.Where(t => t.IsActive);

                    // Each pass writes a first row for the target and, when FaceOnePosition() is
                    // non-null, a second row with face details and differences.
                    foreach (var target in onlyActiveTargets)
                    {
                
            
            #line default
            #line hidden
            // The target row shares the collapsible-section-hide class with the grid's title row.
            this.WriteLiteral("        <tr class=\"collapsible-section-hide\">\r\n");
            
            #line 223 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                
                        // Wraps the target's own ExtendedPosition() together with the model and
                        // Model.TransformationSetProvider. Only Easting, Northing and Height of
                        // the result are used, in the coordinate cell.
                        var position = new ExtendedPosition(target.ExtendedPosition(), Model.Model, Model.TransformationSetProvider);

                        // Face differences are computed here, before any cell is written, and are
                        // written only in the second row. This one takes the face-one observation
                        // cast to ITPSSetsOfAnglesObservation.
                        var deltaHzDanglePos = target.CalculateHzAngleFaceDiff((ITPSSetsOfAnglesObservation)target.FaceOnePosition(), paramterCodePointRole);
                        // The cast applies only to FaceTwoPosition(). When that is null, ?? passes
                        // FaceOnePosition() instead, so this value never depends on a missing
                        // face-two observation.
                        var deltaHzDanglePosSmallest = target.CalculateHzAngleFaceDiff((ITPSSetsOfAnglesObservation)target.FaceTwoPosition() ?? target.FaceOnePosition(), paramterCodePointRole);
                        // Slope-distance differences follow the same pattern: one for face one,
                        // one for face two with face one as the fallback.
                        var deltaSlDist = target.CalculateSlopeDistanceFaceDiff((ITPSSetsOfAnglesObservation)target.FaceOnePosition(), paramterCodePointRole);
                        var deltaSlDistSmallest = target.CalculateSlopeDistanceFaceDiff((ITPSSetsOfAnglesObservation)target.FaceTwoPosition() ?? target.FaceOnePosition(), paramterCodePointRole);
                        // The vertical-angle pair follows the same pattern. All six calls receive
                        // paramterCodePointRole.
                        var deltaVangle = target.CalculateVerticalAngleFaceDiff((ITPSSetsOfAnglesObservation)target.FaceOnePosition(), paramterCodePointRole);
                        var deltaVangleSmallest = target.CalculateVerticalAngleFaceDiff((ITPSSetsOfAnglesObservation)target.FaceTwoPosition() ?? target.FaceOnePosition(), paramterCodePointRole);
                
            
            #line default
            #line hidden
            this.WriteLiteral("              <td>\r\n");
            
            #line 233 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
         // Chosen by the coordinate-order flag, not by paramterCodePointRole. The cell shows
         // either point code plus point role, or the point id alone.
         if (cominationOfPointCodePointRole)
            {
                
            
            #line default
            #line hidden
            this.WriteLiteral("              ");
            
            #line 234 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(PointCodeCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              ");
            
            #line 235 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // The point code and the point role both come from TPSSetsOfAnglesNumerics helpers
           // given the target. The code is wrapped by AsText and the role by AsLabel.
           Write(AsText(TPSSetsOfAnglesNumerics.PointCode(target)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              ");
            
            #line 236 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(AsText(PointCaption()));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              ");
            
            #line 237 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(AsLabel(TPSSetsOfAnglesNumerics.PointRole(target)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 238 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
            }
            else
            {
                
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 240 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(PointIdCaption());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n          ");
            
            #line 241 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       // Otherwise the point id from TPSSetsOfAnglesNumerics.PointId is written through AsPointId.
       Write(AsPointId(TPSSetsOfAnglesNumerics.PointId(target)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 242 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
            }
            
            #line default
            #line hidden
            this.WriteLiteral("              </td>\r\n              <td colspan=\"2\">\r\n");
            
            #line 245 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
         // Tolerance cells show the application's configured limits from app.Parameter, not values
         // measured for this target. Every target row of one application therefore shows the same
         // three tolerances.
         if (app.Parameter.UseHorizontalAngleFaceDifference)
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 246 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       // When the Hz tolerance is in use it is formatted with the project's angular unit and
       // precision and passed through AsTolerance. Otherwise NotAvailableText is written.
       Write(AsTolerance(Format.AsAngle((app.Parameter.HorizontalAngleFaceDifference), unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 247 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
        else
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 249 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(NotAvailableText());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 250 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
            
            #line default
            #line hidden
            this.WriteLiteral("              </td>\r\n              <td colspan=\"2\">\r\n");
            
            #line 253 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
         if (app.Parameter.UseSlopeDistanceFaceDifference)
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 254 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       // The slope-distance tolerance uses the distance unit and precision, and likewise falls
       // back to NotAvailableText when not in use.
       Write(AsTolerance(Format.AsDistance((app.Parameter.SlopeDistanceFaceDifference), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 256 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
        else
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 258 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(NotAvailableText());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 259 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
            
            #line default
            #line hidden
            this.WriteLiteral("              </td>\r\n              <td colspan=\"2\">\r\n");
            
            #line 262 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
         if (app.Parameter.UseVerticalAngleFaceDifference)
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 263 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       // The vertical-angle tolerance mirrors the Hz cell and is formatted with the angular unit
       // settings.
       Write(AsTolerance(Format.AsAngle((app.Parameter.VerticalAngleFaceDifference), unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 264 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
        else
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 266 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(NotAvailableText());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 267 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
            
            #line default
            #line hidden
            this.WriteLiteral("              </td>\r\n              <td class=\"col-xsmall\">\r\n          " +
"      ");
            
            #line 269 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(UseText());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              </td>\r\n              <td class=\"text-right col-xlarge\">\r" +
"\n                ");
            
            #line 271 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // The target's SdSlopeDistance, followed in the next cell by the distance abbreviation
           // and then its SdSlopeDistanceError. The two calls differ in their last
           // Format.AsDistance argument.
           Write(Format.AsDistance(target.SdSlopeDistance, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              </td>\r\n              <td class=\"col-xsmall\">\r\n         " +
"         ");
            
            #line 274 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(AsText(Abbreviation.ForDistance));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              </td>\r\n              <td class=\"text-right col-medium\">" +
"\r\n                ");
            
            #line 276 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(Format.AsDistance(target.SdSlopeDistanceError, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              </td>\r\n              <td class=\"text-right col-xsmall\">" +
"\r\n");
            
            #line 279 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
         // Model.GetReducedOrientationAngle(target) is compared with double.MinValue to pick this
         // cell's form. The same test is repeated for the next cell.
         if (Model.GetReducedOrientationAngle(target) != double.MinValue)
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 280 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(AsText(Format.AsAngle(target.SdVerticalAngle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, false)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 281 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
        else
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 283 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       // In the double.MinValue case the cell shows Math.PI plus SdVerticalAngle, formatted as a
       // number with no decimal places rather than as an angle.
       Write(AsText(Format.AsNumberNoDecimalPlaces(Math.PI + target.SdVerticalAngle)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 284 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
            
            #line default
            #line hidden
            this.WriteLiteral("                </td>\r\n              <td class=\"col-xsmall\">\r\n");
            
            #line 287 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
         if (Model.GetReducedOrientationAngle(target) != double.MinValue)
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 288 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       // The vertical-angle error is shown only under the same condition as above. In the
       // double.MinValue case NotAvailableText is written instead.
       Write(AsText(Format.AsAngle(target.SdVerticalAngleError, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 289 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
        else
        {
            
            #line default
            #line hidden
            this.WriteLiteral("          ");
            
            #line 291 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(NotAvailableText());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 292 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
        }
            
            #line default
            #line hidden
            this.WriteLiteral("              </td>\r\n");
            this.WriteLiteral("              <td class=\"col-xsmall\">\r\n                ");
            
            #line 295 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // The abbreviation text and DirectionText fill the next two cells, the same for every
           // target.
           Write(AsText(Abbreviation));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              </td>\r\n              <td class=\"col-medium\">\r\n          " +
"      ");
            
            #line 297 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(DirectionText());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              </td>\r\n              <td class=\"col-xsmall text-right\">" +
"\r\n                ");
            
            #line 299 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // The point role and point id are written again in their own columns, even when the
           // first cell already shows them.
           Write(AsLabel(TPSSetsOfAnglesNumerics.PointRole(target)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              </td>\r\n              <td class=\"col-theodolite-presentat" +
"ion\">\r\n                ");
            
            #line 301 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(AsLabel(TPSSetsOfAnglesNumerics.PointId(target)));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n              </td>\r\n              <td class=\"col-small text-right\">\r\n" +
"");
            this.WriteLiteral("            ");
            
            #line 306 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(CoordinatePrefix());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 306 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                // The easting, northing and height of the wrapped position go in
                                // one cell as plain numbers, each after a prefix. They do not use
                                // the distance unit settings.
                                Write(Format.AsNumber(position.Easting));
            
            #line default
            #line hidden
            this.WriteLiteral("<br/>\r\n            ");
            
            #line 307 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(CoordinatePrefix());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 307 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                Write(Format.AsNumber(position.Northing));
            
            #line default
            #line hidden
            this.WriteLiteral("<br/>\r\n            ");
            
            #line 308 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(HeightPrefix());
            
            #line default
            #line hidden
            this.WriteLiteral(" ");
            
            #line 308 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                                Write(Format.AsNumber(position.Height));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n          </td>\r\n\r\n          <td class=\"col-large nobreak\">\r\n");
            
            #line 312 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
             // Instrument information needs a face-one observation. Without one the cell holds a
             // single dash.
             if (target.FaceOnePosition() != null)
            {
                
            
            #line default
            #line hidden
            this.WriteLiteral("              ");
            
            #line 313 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // The instrument comes from ToInstrumentSetup applied to the target's
           // ExtendedPosition(). The HTML is produced by Model.GenerateTPSInstrumentInfoHtml with
           // the SetsOfAngles source.
           Write(Model.GenerateTPSInstrumentInfoHtml((ToInstrumentSetup(target.ExtendedPosition())).Instrument, Alrinor.Sprout.Dom.Tps.TPSInstrumentInfoSource.SetsOfAngles));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 314 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
            }
            else
            {
                
            
            #line default
            #line hidden
            this.WriteLiteral("              -\r\n");
            
            #line 317 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
            }
            
            #line default
            #line hidden
            this.WriteLiteral("          </td>\r\n\r\n");
            this.WriteLiteral("          <td class=\"col-small text-right\">\r\n            ");
            
            #line 321 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       // The last cell of the first row stacks SetsText() above the abbreviation written through
       // AsLine.
       Write(SetsText());
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n            ");
            
            #line 322 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
       Write(AsLine(Abbreviation));
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n          </td>\r\n        </tr>\r\n");
            
            #line 324 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
             // The second row is written only when a face-one observation exists, so each target
             // produces one or two rows.
             if (target.FaceOnePosition() != null)
            {
                
            
            #line default
            #line hidden
            this.WriteLiteral("          <tr class=\"collapsible-section-hide\">\r\n            <td></td>\r\n     " +
"       <td class=\"col-xsmall\">\r\n");
            
            #line 328 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
             // The enclosing block already requires FaceOnePosition() to be non-null, so this
             // branch runs whenever the row is written. Both face labels therefore appear.
             if (target.FaceOnePosition() != null)
                {
                    
            
            #line default
            #line hidden
            this.WriteLiteral("                ");
            
            #line 329 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(AsLine(Format.AsEnum((Alrinor.Sprout.Dom.Tps.FaceKind.FaceOne))));
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n");
            
            #line 330 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                }
                
            
            #line default
            #line hidden
            this.WriteLiteral("              ");
            
            #line 331 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // The face-two label is written even when the target has no face-two observation. The
           // cells to its right then show NotAvailableText.
           Write(AsLine(Format.AsEnum((Alrinor.Sprout.Dom.Tps.FaceKind.FaceTwo))));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n            </td>\r\n\r\n            <td colspan=\"2\" class=\"col-theodolite-p" +
"resentation\">\r\n");
            
            #line 335 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
             if (target.FaceOnePosition() != null)
                {
                    
            
            #line default
            #line hidden
            this.WriteLiteral("                ");
            
            #line 336 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // The reflector height of the face-one target, formatted with the distance unit
           // settings. Face two follows below, or NotAvailableText when it is absent.
           Write(AsLine(Format.AsDistance(target.FaceOnePosition().Target.ReflectorHeight(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true)));
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n");
            
            #line 337 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                }
                
            
            #line default
            #line hidden
            this.WriteLiteral("              ");
            
            #line 338 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           if (target.FaceTwoPosition() != null)
           Write(AsLine(Format.AsDistance(target.FaceTwoPosition().Target.ReflectorHeight(), unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, true)));
           else
           Write(NotAvailableText());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n            </td>\r\n\r\n            <td colspan=\"2\">\r\n");
            
            #line 341 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
             // FaceOnePosition().Target can be read here because the row's guard already ensured
             // face one exists. The reflector name is written only when the target's Type() is
             // non-null.
             if (target.FaceOnePosition().Target.Type() != null)
                {
                    
            
            #line default
            #line hidden
            this.WriteLiteral("                ");
            
            #line 342 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(Alrinor.Sprout.Dom.Persistence.ReflectorExtensions.TranslatedName(target.FaceOnePosition().Target.Reflector()));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 343 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                }
                
            
            #line default
            #line hidden
            this.WriteLiteral("              ");
            
            #line 344 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // The face-two reflector name, or NotAvailableText when there is no face-two
           // observation. There is no Type() test here.
           if (target.FaceTwoPosition() != null)
           Write(Alrinor.Sprout.Dom.Persistence.ReflectorExtensions.TranslatedName(target.FaceTwoPosition().Target.Reflector()));
           else
           Write(NotAvailableText());
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n            </td>\r\n\r\n            <td></td>\r\n            <td class=\"col-x" +
"small\"></td>\r\n            <td class=\"col-small text-right\">\r\n");
            
            #line 349 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
             // Tests a one-argument CalculateHzAngleFaceDiff call, without the code-point-role
             // flag, to decide whether the precomputed face-one value or NotAvailableText goes on
             // the first line.
             if (target.CalculateHzAngleFaceDiff((ITPSSetsOfAnglesObservation)target.FaceOnePosition()) != null)
                {
                    
            
            #line default
            #line hidden
            this.WriteLiteral("                ");
            
            #line 350 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // Angle differences go through FormatDifference with the angular unit and precision.
           // The distance differences below use the distance settings and false as the last
           // argument.
           Write(FormatDifference(deltaHzDanglePos, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n");
            
            #line 351 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                }
                else
                {
                    
            
            #line default
            #line hidden
            this.WriteLiteral("                ");
            
            #line 353 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(NotAvailableText());
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n");
            
            #line 354 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                }
                
            
            #line default
            #line hidden
            this.WriteLiteral("              ");
            
            #line 355 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // Written after either branch. It holds the face-two difference, or the face-one
           // difference again when face two is missing, because of the fallback above.
           Write(FormatDifference(deltaHzDanglePosSmallest, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n            </td>\r\n\r\n            <td class=\"col-small text-right\">\r\n");
            
            #line 359 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
             // Same one-argument test pattern for slope distance. When it yields null, only
             // NotAvailableText precedes the line written after the branch.
             if (target.CalculateSlopeDistanceFaceDiff((ITPSSetsOfAnglesObservation)target.FaceOnePosition()) != null)
                {
                    
            
            #line default
            #line hidden
            this.WriteLiteral("                ");
            
            #line 360 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(FormatDifference(deltaSlDist, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n                ");
            
            #line 361 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(FormatDifference(deltaSlDistSmallest, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 362 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                }
                else
                {
                    
            
            #line default
            #line hidden
            this.WriteLiteral("                ");
            
            #line 364 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(NotAvailableText());
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n");
            
            #line 365 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                }
                
            
            #line default
            #line hidden
            this.WriteLiteral("              ");
            
            #line 366 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // Runs after either branch, so the face-two-or-fallback distance difference is always
           // the last line in the cell.
           Write(FormatDifference(deltaSlDistSmallest, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n            </td>\r\n\r\n            <td class=\"col-small text-right\">\r\n");
            
            #line 370 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
             // Vertical-angle differences follow the slope-distance layout, formatted with the
             // angular settings.
             if (target.CalculateVerticalAngleFaceDiff((ITPSSetsOfAnglesObservation)target.FaceOnePosition()) != null)
                {
                    
            
            #line default
            #line hidden
            this.WriteLiteral("                ");
            
            #line 371 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(FormatDifference(deltaVangle, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n                ");
            
            #line 372 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(FormatDifference(deltaVangleSmallest, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));
            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 373 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                }
                else
                {
                    
            
            #line default
            #line hidden
            this.WriteLiteral("                ");
            
            #line 375 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           Write(NotAvailableText());
            
            #line default
            #line hidden
            this.WriteLiteral("<br />\r\n");
            
            #line 376 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                }
                
            
            #line default
            #line hidden
            this.WriteLiteral("              ");
            
            #line 377 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
           // Written after either branch, so the face-two-or-fallback vertical difference always
           // ends the cell.
           Write(FormatDifference(deltaVangleSmallest, unitSettings.AngularUnit, unitSettings.AngularUnitPrecision, true));
            
            #line default
            #line hidden
            // Nine empty cells follow the vertical-angle column to pad out the second row before
            // it closes.
            this.WriteLiteral("\r\n            </td>\r\n\r\n            <td></td>\r\n            <td></td>\r\n   " +
"         <td></td>\r\n            <td></td>\r\n            <td></td>\r\n            <td></td>\r\n" +
"            <td></td>\r\n            <td></td>\r\n            <td></td>\r\n          </tr>\r" +
"\n");
            
            #line 384 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
            }
            
            #line default
            #line hidden
            // A line break is emitted after each target, whether or not a second row was written.
            this.WriteLiteral("\r\n");
            
            #line 386 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                    }
                
            
            #line default
            #line hidden
            // Closes this application's grid once all its active targets have been written.
            this.WriteLiteral("  </table>\r\n");
// Closes this application's box div and adds a break, so consecutive applications are separated.
this.WriteLiteral("<!------------------------------------------------------>\r\n</div>\r\n<br> <!----" +
">\r\n");
            
            #line 391 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
                    }
                
            
            #line default
            #line hidden
            
            #line 392 "..\..\Reports\ReportSectionSetsOfAngles.cshtml"
    
            
            #line default
            #line hidden
            // Closes the outer box div opened before the header table, after all application boxes
            // have been written.
            this.WriteLiteral("</div>");
        }
    }
}
#pragma warning restore 1591
