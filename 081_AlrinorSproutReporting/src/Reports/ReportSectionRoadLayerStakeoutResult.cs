using System;
using System.Linq;
using System.Web;

using Microsoft.CSharp.RuntimeBinder;

using RazorEngine.Compilation.ImpromptuInterface;
using RazorEngine.Templating;

using Alrinor.Sprout.Data.Template;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionRoadLayerStakeoutResult : ReportTemplateBase<Alrinor.Sprout.Data.Template.ReportTemplateModel>
    {
#line hidden
        
        public ReportSectionRoadLayerStakeoutResult()
        {
        }
        
        public override void Execute()
        {
WriteLiteral("        \r\n");

            
            #line 19 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
 if (Model.OrdinateProvider.CoordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.SwapNorthingEasting) {

            
            #line default
            #line hidden
WriteLiteral("    <table");

WriteLiteral(" class=\"marginImg\"");

WriteLiteral(">\r\n        <tr>\r\n            <td>\r\n                <img");

WriteLiteral(" src=\"data:image/png;base64,\"");

WriteLiteral(@" width=""16"" 
                     height=""16"" 
                     style=""margin-right: 3pt; 
                            display: inline-block;
                            vertical-align: sub;"" />
            </td>
            <td>
                <label>
                    ");

            
            #line 30 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
               Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutReport_InfoPointCoordinateOrder);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </label>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n");

            
            #line 34 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
}

            
            #line default
            #line hidden
            
            #line 35 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
 if (Model.Content.OfType<StakeoutRoadParameter>().Any()){

            
            #line default
            #line hidden
WriteLiteral("    <h2>");

            
            #line 36 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
   Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_SectionHeader_Methods);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n   ");

            
            #line 37 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
Write(Include("ReportCommonCADataInformation", Model));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 37 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                                Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Method_Stakeout_Layer);

            
            #line default
            #line hidden
WriteLiteral("");

            
            #line 37 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                                                                                                                Write(Include("ReportCommonCASettings2", Model));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <br />\r\n    ");

WriteLiteral("\r\n");

            
            #line 39 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
    
            
            #line default
            #line hidden
            
            #line 39 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
     if (Model.DynamicParameters.ExtraLine != null)
    {

            
            #line default
            #line hidden
WriteLiteral("    <table>\r\n            <tr>\r\n                <th");

WriteLiteral(" colspan=\"2\"");

WriteLiteral(">");

            
            #line 42 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                     Write(Html.Raw(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_TableHeader_LayerLine));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    " +
"");

            
            #line 45 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
               Write(Model.DynamicParameters.ExtraLine.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n                    " +
"");

            
            #line 48 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
               Write(Model.DynamicParameters.ExtraLine.IsValid);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        ");

            
            #line 51 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
    Write(Include("ReportCommonDTM", Model.WithParameters(new { dtm = Model.DynamicParameters.ExtraDTM })));

            
            #line default
            #line hidden
WriteLiteral(" \r\n");

            
            #line 52 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
    }

            
            #line default
            #line hidden
            
            #line 53 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
     


            
            #line default
            #line hidden
            
            #line 55 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
      var codeLookupTable = Model.CodeLookupTable;

            
            #line default
            #line hidden
            
            #line 56 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
     foreach (var point in Model.DynamicParameters.Content)
    {

            
            #line default
            #line hidden
            
            #line 58 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
          string code = "";

            
            #line default
            #line hidden
            
            #line 59 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
         string info1 = "";

            
            #line default
            #line hidden
            
            #line 60 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
         string info1Description = "";

            
            #line default
            #line hidden
            
            #line 61 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
         if (point.TechnicalPoint.Info != null)
        {

            
            #line default
            #line hidden
            
            #line 63 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
              code = point.TechnicalPoint.Info.Code;

            
            #line default
            #line hidden
            
            #line 64 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
             info1 = point.TechnicalPoint.Info.Annotation1;

            
            #line default
            #line hidden
            
            #line 65 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
             info1Description = codeLookupTable[info1].Name;

            
            #line default
            #line hidden
            
            #line 67 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral(@"        <table>
            <tr>
                <td></td>
                <th class=""StakeoutHeading"">");

            
            #line 71 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_PointId);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 72 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_DateTime);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 73 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Easting);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 74 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Model.AbbreviationHelper.ForDistance);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 75 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Northing);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 76 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Model.AbbreviationHelper.ForDistance);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 77 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Height);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 78 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Model.AbbreviationHelper.ForDistance);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 79 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Chainage);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 80 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Station);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 81 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Offset);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 82 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_HgtOffset);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 83 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Model.AbbreviationHelper.ForDistance);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 84 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Delta);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 85 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Easting);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 86 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_2D);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 87 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Model.AbbreviationHelper.ForDistance);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 88 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Northing);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 89 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_2D);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 90 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Model.AbbreviationHelper.ForDistance);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 91 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Height);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 92 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Model.AbbreviationHelper.ForDistance);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 93 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.StakeoutPointsReport_Code);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"StakeoutHeading\">");

            
            #line 94 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                     Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_PointRole);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            </tr>\r\n            <tr>\r\n                <th class=\"Stakeout"+@"Sub"">design</th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
                <th class=""StakeoutSub""></th>
");

WriteLiteral("            </tr>\r\n            <tr>\r\n                <th class=\"StakeoutSub" +
"\" rowspan=\"2\">");

            
            #line 126 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                         Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_Design);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"Stakeout\">");

            
            #line 127 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                  Write(Model.TransformationSetProvider.DesignTransformer.ImportPosition(new Position2D(point.DesignPosition.X, point.DesignPosition.Y)).FormatAsText(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"Stakeout\">");

            
            #line 128 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                  Write(Model.TransformationSetProvider.DesignTransformer.ImportPosition(new Position2D(point.DesignPosition.X, point.DesignPosition.Y)).FormatAsText(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"Stakeout\"");

WriteLiteral(" colspan=\"2\"");

WriteLiteral(" rowspan=\"2\">\r\n");

            
            #line 130 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                     if (!double.IsNaN(point.DesignPosition.Z))
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <p>");

            
            #line 132 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                      Write(Model.TransformationSetProvider.DesignTransformer.ImportVerticalOffset(point.DesignPosition.Z).FormatAsText(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision));

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n");

            
            #line 133 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(">");

            
            #line 135 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                        Write(point.CurrentChainage.FormatAsChainage(Model.UnitSettings.DistanceUnit, Model.InfrastructureSettings.StationLabelPrecision, Model.InfrastructureSettings.StationLabelFormat, Model.InfrastructureSettings.StationLabelCharacter, showStationLabel: true));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(">");

            
            #line 136 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                        Write(point.CenterlineOffset.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(">");

            
            #line 137 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                        Write(point.HeightDifference.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(">\r\n");

            
            #line 139 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                     if (point.DeltaHeight < (-1) * Model.InfrastructureSettings.LowerHeightLimit)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteLiteral(" style=\"color:red\"");

WriteLiteral(">\r\n                            ");

            
            #line 141 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                       Write(point.DeltaHeight.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("<br />(");

            
            #line 141 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                                                                                                                                                                                                                       Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_CutFill_Fill);

            
            #line default
            #line hidden
WriteLiteral(")\r\n                        </div>\r\n");

            
            #line 143 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }
                    else if (point.DeltaHeight > Model.InfrastructureSettings.UpperHeightLimit)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteLiteral(" style=\"color:red\"");

WriteLiteral(">\r\n                            ");

            
            #line 146 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                       Write(point.DeltaHeight.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("<br />(");

            
            #line 146 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                                                                                                                                                                                                                       Write(Alrinor.Sprout.Reporting.Properties.Resources.RoadStakeoutReport_CutFill_Cut);

            
            #line default
            #line hidden
WriteLiteral(")\r\n                        </div>\r\n");

            
            #line 148 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }
                    else
                    {

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 151 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                      Write(point.DeltaHeight.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 152 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(">\r\n");

            
            #line 154 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                     if (Math.Abs(point.DeltaEasting) > Model.InfrastructureSettings.EastingTolerance)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteLiteral(" style=\"color:red\"");

WriteLiteral(">\r\n                            ");

            
            #line 156 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                       Write(point.DeltaEasting.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");

            
            #line 158 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }
                    else
                    {

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 161 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                      Write(point.DeltaEasting.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 162 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(">\r\n");

            
            #line 164 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                     if (Math.Abs(point.DeltaNorthing) > Model.InfrastructureSettings.NorthingTolerance)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteLiteral(" style=\"color:red\"");

WriteLiteral(">\r\n                            ");

            
            #line 166 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                       Write(point.DeltaNorthing.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");

            
            #line 168 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }
                    else
                    {

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 171 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                      Write(point.DeltaNorthing.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 172 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(">");

            
            #line 174 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                        Write(point.HorizontalDistance.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(">");

            
            #line 175 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                        Write(point.SlopeDistance.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(">\r\n");

            
            #line 177 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                     if (Math.Abs(point.DeltaSlopeDistanceToHorizontalDistance) > Model.InfrastructureSettings.SlopeDistanceTolerance)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteLiteral(" style=\"color:red\"");

WriteLiteral(">\r\n                            ");

            
            #line 179 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                       Write(point.DeltaSlopeDistanceToHorizontalDistance.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n");

            
            #line 181 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }
                    else
                    {

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 184 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                      Write(point.DeltaSlopeDistanceToHorizontalDistance.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 185 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(" rowspan=\"2\">\r\n");

            
            #line 187 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                     if (point.TechnicalPoint.Info != null)
                    {

            
            #line default
            #line hidden
            
            #line 189 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                       Write(code);

            
            #line default
            #line hidden
WriteLiteral("<br />");

            
            #line 189 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                          Write(info1);

            
            #line default
            #line hidden
WriteLiteral("<br />");

            
            #line 189 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                   Write(info1Description);

            
            #line default
            #line hidden
            
            #line 190 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </th>\r\n                <th");

WriteLiteral(" class=\"Stakeout\"");

WriteLiteral(">");

            
            #line 192 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                        Write(point.DeltaOffset.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            </tr>\r\n            <tr>\r\n                <td>");

            
            #line 195 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
               Write(point.TechnicalPoint.TransformedPosition().FormatAsText(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>");

            
            #line 196 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
               Write(point.TechnicalPoint.TransformedPosition().FormatAsText(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>\r\n");

            
            #line 198 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                     if (point.TechnicalPoint.TransformedPosition().Z.HasValue)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <p>");

            
            #line 200 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                      Write(point.TechnicalPoint.TransformedPosition().Z.Value.FormatAsDistance(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, useNumberGrouping: true, numberFormat: MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n");

            
            #line 201 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </td>\r\n                <td>\r\n");

            
            #line 203 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                     if (Model.OrdinateProvider.CoordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.SwapNorthingEasting)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 205 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                   Write(Html.Raw(point.TechnicalPoint.TransformedPosition().Z.HasValue ? point.TechnicalPoint.TransformedPosition().FormatAsText(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, true, Alrinor.Sprout.Math.MathNumberFormat.General).Replace(point.TechnicalPoint.TransformedPosition().Z.ToString(), "") : point.TechnicalPoint.TransformedPosition().FormatAsText(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, true, Alrinor.Sprout.Math.MathNumberFormat.General)));

            
            #line default
            #line hidden
WriteLiteral("<p>");

            
            #line 205 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                                                                                                                                                                                                                                                                                                                                       Write(point.TechnicalPoint.TransformedPosition().FormatAsHeightingStation(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, Model.InfrastructureSettings.StationLabelPrecision, Model.InfrastructureSettings.StationLabelFormat, Model.InfrastructureSettings.StationLabelCharacter, true));

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n");

            
            #line 206 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"

                    }
                    else
                    {

            
            #line default
            #line hidden
WriteLiteral("                        ");

            
            #line 209 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                     Write(((Position2D)point.TechnicalPoint.TransformedPosition()).FormatAsText(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, true, Alrinor.Sprout.Math.MathNumberFormat.General));

            
            #line default
            #line hidden
WriteLiteral("<p>");

            
            #line 209 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                                                                                                                                                                                                                                                                                                           Write(point.TechnicalPoint.TransformedPosition().FormatAsHeightingStation(Model.UnitSettings.DistanceUnit, Model.UnitSettings.DistanceUnitPrecision, Model.InfrastructureSettings.StationLabelPrecision, Model.InfrastructureSettings.StationLabelFormat, Model.InfrastructureSettings.StationLabelCharacter, true));

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n");

            
            #line 210 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </td>\r\n                <td></td>\r\n            </tr>\r\n        </table" +
">\r\n");

            
            #line 215 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    <br />\r\n");

            
            #line 217 "..\..\Reports\ReportSectionRoadLayerStakeoutResult.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
