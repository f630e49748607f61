    using System;
    using System.Linq;
    using RazorEngine.Text;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data.Template;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Reporting.Properties;
    
    namespace Alrinor.Sprout.Reporting.Reports
    {
        #line 1 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using System;
        
        #line default
        #line 2 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        
        #line default
        #line 3 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using System.Linq;
        
        #line default
        #line 4 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        
        #line default
        #line 5 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Data.Template;
        
        #line default
        #line 6 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Dom;
        
        #line default
        #line 7 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Dom.Extended.Features;
        
        #line default
        #line 8 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Dom.Features;
        
        #line default
        #line 9 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Dom.Persistence.Settings;
        
        #line default
        #line 10 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
        
        #line default
        #line 11 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Math;
        
        #line default
        #line 12 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Math.Units;
        
        #line default
        #line 13 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Reporting.Properties;
        
        #line default
        #line 14 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Geomatics.CoordinateSystems;
        
        #line default
        #line 15 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
        using Alrinor.Sprout.Dom.Coding;
        
        #line default
        #line hidden
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
        public class ReportSectionArea : ReportTemplateBase<ReportTemplateModel>
        {
            #line 22 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
            
            public override void Execute()
            {
             WriteLiteral("\n");
            
            #line default
            #line 23 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
                       
                    IArea area = null;
                    if (this.Model.Parameters.ContainsKey("Additional"))
                    {
                               area = this.Model.DynamicParameters.Additional;
                    }
                    bool isReferenceArea = false;
                    if (this.Model.Parameters.ContainsKey("IsReferenceArea"))
                    {
                               isReferenceArea = this.Model.DynamicParameters.IsReferenceArea;
                    }
                    if (area == null)
                    {
                               return;
                    }
            
            #line default
            #line 33 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
                           string areaTitle = isReferenceArea ? Resources.SetupSection_ReferenceAreaId : Resources.SetupSection_AreaId;
                           areaTitle = areaTitle + " ";
                           areaTitle = areaTitle + area.FeatureId;
            
            #line default
            #line 34 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
                            int countPoints = area.Shape == null ? 0 : area.Shape.QueryPoints().Count(); 
            
            #line default
            #line 35 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
                            var extendedArea = new ExtendedArea(area, this.Model.TransformationSetProvider, true);
            
            #line default
            #line 36 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
                           var codeString = string.Empty;
                           var codeGroupString = string.Empty;
                           var descriptionString = string.Empty;
                           var attributesString = string.Empty;
            
            #line default
            #line 37 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
                              var unitSettings = (IUnitSettings)this.Model.ProjectSettings.UnitSettings;
            
            #line default
            #line 38 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
                   
                    CodeInfo codeInfo;
                    if (this.Model.CodeLookupTable.TryGet(area, out codeInfo))
                    {
                           codeString = codeInfo.Code.Name;
                           codeGroupString = codeInfo.CodeGroup.Name;
                           attributesString = Format.AsDictionary(area.CodeInstances.First().Attributes, "=", ", ");
                           descriptionString = codeInfo.Code.Description;
                    }
            
            #line default
            #line 49 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
            
            #line default
            #line 53 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(areaTitle);
            
            #line default
            #line 54 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
             WriteLiteral("\n");
            
            #line default
            #line 56 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Resources.ReportSection_DateTime);
            
            #line default
            #line 57 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 58 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Format.AsDateTime(area.DateTime));
            
            #line default
            #line 59 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
            
            #line default
            #line 59 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Resources.ReportSection_Points);
            
            #line default
            #line 60 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 61 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(countPoints);
            
            #line default
            #line 62 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
            
            #line default
            #line 65 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Resources.ReportSection_Area_Perimeter_3D);
            
            #line default
            #line 66 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 70 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
              Write(this.Format.AsDistance(extendedArea.Perimeter, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
            
            #line default
            #line 71 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
            
            #line default
            #line 72 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
              Write(Resources.ReportSection_Area_Perimeter_2D);
            
            #line default
            #line 73 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 76 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Format.AsDistance(extendedArea.Perimeter2D, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
            
            #line default
            #line 77 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
            
            #line default
            #line 78 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Resources.ReportSection_Area_Area_3D);
            
            #line default
            #line 79 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 80 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
               Write(Format.AsArea(extendedArea.Area, unitSettings.AreaUnit, unitSettings.AreaUnitPrecision));
            
            #line default
            #line 81 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
            
            #line default
            #line 82 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
               Write(Resources.ReportSection_Area_Area_2D);
            
            #line default
            #line 83 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 84 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
               Write(Format.AsArea(extendedArea.Area2D, unitSettings.AreaUnit, unitSettings.AreaUnitPrecision));
            
            #line default
            #line 85 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
            
            #line default
            #line 87 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Resources.ReportSection_Maximum_Height_Abbreviated);
            
            #line default
            #line 88 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 89 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Format.AsDistance(extendedArea.MaxElev, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
            
            #line default
            #line 91 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
            
            #line default
            #line 92 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Resources.ReportSection_Minimum_Height_Abbreviated);
            
            #line default
            #line 93 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 94 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Format.AsDistance(extendedArea.MinElev, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision));
            
            #line default
            #line 96 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
            
            #line default
            #line 97 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Resources.ReportSection_Code);
            
            #line default
            #line 98 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(":");
            
            #line default
            #line 99 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             if (string.IsNullOrEmpty(codeString))
             {
                 WriteLiteral(" ");
                 Write("-");
                 WriteLiteral("\n");
             }
             else
             {
                 WriteLiteral(" ");
                 Write(codeString);
                 WriteLiteral("\n");
             }
            
            #line default
            #line 100 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 101 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Resources.ReportSection_CodeGroup);
            
            #line default
            #line 102 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(":");
            
            #line default
            #line 103 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             if (string.IsNullOrEmpty(codeGroupString))
             {
                 WriteLiteral(" ");
                 Write("-");
                 WriteLiteral("\n");
             }
             else
             {
                 WriteLiteral(" ");
                 Write(codeGroupString);
                 WriteLiteral("\n");
             }
            
            #line default
            #line 104 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 105 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Resources.ReportSection_CodeDescription);
            
            #line default
            #line 106 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(":");
            
            #line default
            #line 107 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             if (string.IsNullOrEmpty(descriptionString))
             {
                 WriteLiteral(" ");
                 Write("-");
                 WriteLiteral("\n");
             }
             else
             {
                 WriteLiteral(" ");
                 Write(descriptionString);
                 WriteLiteral("\n");
             }
            
            #line default
            #line 108 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(" ");
            
            #line default
            #line 109 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             Write(Resources.ReportSection_CodeAttributes);
            
            #line default
            #line 110 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral(":");
            
            #line default
            #line 111 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             if (string.IsNullOrEmpty(attributesString))
             {
                 WriteLiteral(" ");
                 Write("-");
                 WriteLiteral("\n");
             }
             else
             {
                 WriteLiteral(" ");
                 Write(attributesString);
                 WriteLiteral("\n");
             }
            
            #line default
            #line 112 "..\..\Templates\Reporting\Reports\ReportSectionArea.cshtml"
             WriteLiteral("\n");
             WriteLiteral("\n");
            }
            
            #line default
            #line hidden
        }
    }
    #pragma warning restore 1591
