namespace Alrinor.Sprout.Reporting.Reports {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionComparisonMapPointList : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel> {
        
#line hidden

        public override void Execute() {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

            Alrinor.Sprout.Dom.Features.IComparisonMap comparisonMap = Model.DynamicParameters.ComparisonMap as Alrinor.Sprout.Dom.Features.IComparisonMap;
            
            #line default
            #line hidden
            
            #line 12 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
            Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings unitSettings = ((Alrinor.Sprout.Dom.Persistence.Settings.IUnitSettings)(((Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings)(Model.ProjectSettings)).UnitSettings));
            
            #line default
            #line hidden
            
            #line 14 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
             if(comparisonMap == null)
            {
                return;
            }
            else if (comparisonMap.Targets.Count != comparisonMap.CutFillValues.Length)
            {
                return;
            }
            
            #line default
            #line hidden
            
            #line 21 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
               
            Alrinor.Sprout.Media.ColorRamp colorRamp;
            comparisonMap.ColorRamps.TryGetValue(comparisonMap.ColorMode, out colorRamp);
            
            #line default
            #line hidden
            
            #line 24 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
              
            var pairedTechnicalPoints = new List<Tuple<Alrinor.Sprout.Dom.TechnicalPoint, double>>();
            
            #line default
            #line hidden
            
            #line 25 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
             for (int index = 0; index < comparisonMap.Targets.Count; index++)
            {
                string entityKey = ((string)(comparisonMap.Targets[index].EntityKey));
                if (string.IsNullOrEmpty(entityKey))
                {
                    continue;
                }
                Alrinor.Sprout.Dom.TechnicalPoint technicalPoint =((Alrinor.Sprout.Dom.Cache.IQueryCache)(Model.Content)).TechnicalPoints.Find(entityKey);
                
            #line default
            #line hidden
            
            #line 27 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
                 if (technicalPoint != null)
                {
                    pairedTechnicalPoints.Add(new Tuple<Alrinor.Sprout.Dom.TechnicalPoint, double>(technicalPoint, comparisonMap.CutFillValues[index]));
                }
            }
            
            #line default
            #line hidden
            
WriteLiteral("<h3>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.ComparisonMapReport_MeasuredPointList);

WriteLiteral("</h3>\r\n<table>\r\n<tr><th>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.PointsReport_PointId);

WriteLiteral("</th><th></th><th>");

            Write(Alrinor.Sprout.Reporting.Properties.Resources.ComparisonMapReport_Distance);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</th><th>");

            Write(((Alrinor.Sprout.Workspace.Project.OrdinateProvider)(Model.OrdinateProvider)).FirstHeader);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</th><th>");

            Write(((Alrinor.Sprout.Workspace.Project.OrdinateProvider)(Model.OrdinateProvider)).SecondHeader);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</th><th>");

            Write(((Alrinor.Sprout.Workspace.Project.OrdinateProvider)(Model.OrdinateProvider)).ThirdHeader);

WriteLiteral(" [");

            Write(Abbreviation.ForDistance);

WriteLiteral("]</th></tr>\r\n");

            
            #line 32 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
             foreach (var point in pairedTechnicalPoints.OrderBy(v => v.Item2))
            {
                string color;
                color = string.Empty;
                if (colorRamp != null)
                {
                    Alrinor.Sprout.Media.Color venusColor = colorRamp.GetColor(comparisonMap.ColorDistributionKind, point.Item2, 1d, 0d);
                    color = string.Format("rgb({0}, {1}, {2})", venusColor.R, venusColor.G, venusColor.B);
                }
                
            #line default
            #line hidden
            
            #line 40 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
                 
            Alrinor.Sprout.Dom.Extended.ExtendedTechnicalPoint extTechnicalPoint = new Alrinor.Sprout.Dom.Extended.ExtendedTechnicalPoint(point.Item1, Model.OrdinateProvider, (Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider)(Model.TransformationSetProvider), (Alrinor.Sprout.Dom.Cache.IQueryCache)(Model.Content));
            
            #line default
            #line hidden
            
WriteLiteral("<tr><td>");

            
            #line 54 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
            Write(point.Item1.AbstractPoint.PointId);
            
            #line default
            #line hidden
            
WriteLiteral("</td><td><div class=\"colormap\" style=\"background-color: ");

            
            #line 79 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
            Write(color);
            
            #line default
            #line hidden
            
WriteLiteral("\"></div></td><td class=\"number\">");

            
            #line 70 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
            Write(Format.AsDistance(point.Item2, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            
            #line default
            #line hidden
            
WriteLiteral("</td><td class=\"number\">");

            
            #line 58 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
            Write(Format.AsDistance(extTechnicalPoint.Position.FirstValue, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            
            #line default
            #line hidden
            
WriteLiteral("</td><td class=\"number\">");

            
            #line 62 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
            Write(Format.AsDistance(extTechnicalPoint.Position.SecondValue, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            
            #line default
            #line hidden
            
WriteLiteral("</td><td class=\"number\">");

            
            #line 66 "..\..\Reports\ReportSectionComparisonMapPointList.cshtml"
            Write(Format.AsDistance(extTechnicalPoint.Position.ThirdValue, unitSettings.DistanceUnit, unitSettings.DistanceUnitPrecision, false, null));
            
            #line default
            #line hidden
            
WriteLiteral("</td></tr>\r\n");

        }

WriteLiteral("</table>\r\n");

    }

        #pragma warning restore 1591
    }
}
