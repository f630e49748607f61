#pragma warning disable 1591
#region Designer generated code
namespace Alrinor.Sprout.Reporting.Reports {
    #line 1 "GnssProcessingReportCondensed.cshtml"
    using System.Web;
    using System.Linq;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Reporting.Properties;
    
    #line default
    #line hidden
    
    #line 2 "GnssProcessingReportCondensed.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "GnssProcessingReportCondensed.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line default
    #line hidden
    
    #line 4 "GnssProcessingReportCondensed.cshtml"
    using Alrinor.Sprout.Dom.Gnss;
    
    #line default
    #line hidden
    
    #line 7 "GnssProcessingReportCondensed.cshtml"
    using System.Collections.Generic;
    
    #line default
    #line hidden
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class GnssProcessingReportCondensed : ReportTemplateBase<Alrinor.Sprout.Reporting.ReportTemplateModel> {
#line hidden
        
#line default
#line hidden
        
        public override void Execute() {
            
WriteLiteral("\r\n");

            var results = Model.DynamicParameters.Value as IDictionary<IGNSSProcessingResult, IDictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>>>;
            var unitSettings = Model.DynamicParameters.UnitSettings as IUnitSettings;
            bool showTransformation = Model.DynamicParameters.ShowTransformation;

WriteLiteral("\r\n    <section class=\"section\">\r\n      <div class=\"sectionTitle sectionTextColor alt3" +
"2\">\r\n        <h1>");

            Write(Resources.GnssProcessingReportCondensed_Title);

WriteLiteral("</h1>\r\n      </div> \r\n      <div class=\"tableSection\">\r\n        ");

            Write(Include("Gnss/Gnss.Levels.Header.cshtml"));

WriteLiteral("\r\n      </div>\r\n      <br />\r\n");

            Write(Include("Header", new { title = Resources.GnssProcessingReportCondensed_Title }));

WriteLiteral("\r\n");

            if (Model.TransformationSetProvider != null)
            {
                Write(Include("Gnss/Gnss.TransformationSet.cshtml"));
            }

WriteLiteral("\r\n");

            foreach (var processingResult in results)
            {
                foreach (var kernelResult in processingResult.Value)
                {
                    var staticSppPositions = new List<IGNSSPosition>();
                    var autoPointPositions = new List<IGNSSPosition>();
                    var eventPositions = new List<IGNSSPosition>();
                    var movingPositions = new List<IGNSSPosition>();
                    var baselinePositions = new List<IGNSSPosition>();

                    foreach (var position in kernelResult.Value.OrderBy(p => p.StartOfOccupation))
                    {
                        if (position.IsStaticSPP())
                        {
                            staticSppPositions.Add(position);
                        }
                        else if (position.IsAutoPoint())
                        {
                            autoPointPositions.Add(position);
                        }
                        else if (position.IsEvent())
                        {
                            eventPositions.Add(position);
                        }
                        else if (position.IsMoving())
                        {
                            movingPositions.Add(position);
                        }
                        else if (position.IsBaseline())
                        {
                            baselinePositions.Add(position);
                        }
                    }

                    bool staticOnly = autoPointPositions.Count == 0 && eventPositions.Count == 0 && movingPositions.Count == 0;
                    var firstPosition = kernelResult.Value.FirstOrDefault();

                    if (baselinePositions.Count > 0)
                    {
                        if (staticOnly)
                        {
                            if (baselinePositions.Count == 1)
                            {
WriteLiteral("      <div class=\"subSectionTitle sectionTextColor\">\r\n        <h2>");
                                Write(Resources.GnssProcessingReport_Baseline);
WriteLiteral(": ");
                                Write(firstPosition.SourcePointId());
WriteLiteral(" - ");
                                Write(firstPosition.TargetPointId());
WriteLiteral("</h2>\r\n      </div>\r\n");
                            }
                            else
                            {
WriteLiteral("      <div class=\"subSectionTitle sectionTextColor\">\r\n        <h2>");
                                Write(Resources.GnssProcessingReport_Baseline);
WriteLiteral("</h2>\r\n      </div>\r\n");
                            }
                        }
                        else
                        {
WriteLiteral("      <div class=\"subSectionTitle sectionTextColor alt32\">\r\n        <h2>");
                            Write(Resources.GnssProcessingReport_MixedTrack);
WriteLiteral(" - ");
                            Write(firstPosition.TrackName());
WriteLiteral("</h2>\r\n      </div>\r\n");
                        }
                    }
                    else if (staticSppPositions.Count > 0)
                    {
                        if (staticOnly)
                        {
                            if (staticSppPositions.Count == 1)
                            {
WriteLiteral("      <div class=\"subSectionTitle sectionTextColor\">\r\n        <h2>");
                                Write(Resources.GnssProcessingReport_SPPPoint);
WriteLiteral(" - ");
                                Write(firstPosition.SourcePointId());
WriteLiteral("</h2>\r\n      </div>\r\n");
                            }
                            else
                            {
WriteLiteral("      <div class=\"subSectionTitle sectionTextColor\">\r\n        <h2>");
                                Write(Resources.GnssProcessingReport_SPPPoint);
WriteLiteral("</h2>\r\n      </div>\r\n");
                            }
                        }
                        else
                        {
WriteLiteral("      <div class=\"subSectionTitle sectionTextColor alt32\">\r\n        <h2>");
                            Write(Resources.GnssProcessingReport_SPPMixedTrack);
WriteLiteral(" - ");
                            Write(firstPosition.TrackName());
WriteLiteral("</h2>\r\n      </div>\r\n");
                        }
                    }
                    else if (movingPositions.Count > 0)
                    {
                        if (movingPositions.First().IsSPP())
                        {
WriteLiteral("      <div class=\"subSectionTitle sectionTextColor alt32\">\r\n        <h2>");
                            Write(Resources.GnssProcessingReport_SPPMovingTrack);
WriteLiteral(" - ");
                            Write(firstPosition.TrackName());
WriteLiteral("</h2>\r\n      </div>\r\n");
                        }
                        else
                        {
WriteLiteral("      <div class=\"subSectionTitle sectionTextColor alt32\">\r\n        <h2>");
                            Write(Resources.GnssProcessingReport_MovingTrack);
WriteLiteral(" - ");
                            Write(firstPosition.TrackName());
WriteLiteral("</h2>\r\n      </div>\r\n");
                        }
                    }

                    Write(Include("Gnss/CondensedGnss.Processing.cshtml", new { procSettings = processingResult.Key, kernelResult = kernelResult.Key, kernelResultWLs = kernelResult.Value, UnitSettings = unitSettings, signalToNoiseRatioExists = staticOnly, procHasBaselines = false }));

                    foreach (var staticPosition in staticSppPositions)
                    {
WriteLiteral("              <br />\r\n");
                        Write(Include("Gnss/CondensedGnss.SppPoint.cshtml", new { position = staticPosition, UnitSettings = unitSettings, procHasBaselines = false, kernelResult = kernelResult.Key }));
                    }

                    foreach (var baselinePosition in baselinePositions)
                    {
WriteLiteral("              <br />\r\n");
                        Write(Include("Gnss/CondensedGnss.Baseline.cshtml", new { position = baselinePosition, UnitSettings = unitSettings, procHasBaselines = false, kernelResult = kernelResult.Key }));
                    }

                    if (autoPointPositions.Count > 0)
                    {
WriteLiteral("              <br />\r\n");
                        Write(Include("Gnss/CondensedGnss.Epochs.cshtml", new { positions = autoPointPositions, UnitSettings = unitSettings, title = Resources.GnssProcessingReport_Results_AutoPoints, procHasBaselines = false, kernelResult = kernelResult.Key }));
                    }

                    if (eventPositions.Count > 0)
                    {
WriteLiteral("              <br />\r\n");
                        Write(Include("Gnss/CondensedGnss.Epochs.cshtml", new { positions = eventPositions, UnitSettings = unitSettings, title = Resources.GnssProcessingReport_Results_Events, procHasBaselines = false, kernelResult = kernelResult.Key }));
                    }

                    if (movingPositions.Count > 0)
                    {
WriteLiteral("              <br />\r\n");
                        Write(Include("Gnss/CondensedGnss.MovingEpochs.cshtml", new { positions = movingPositions, UnitSettings = unitSettings, title = movingPositions.First().IsSPP() ? Resources.GnssProcessingReport_Results_SPP_MovingEpochs : Resources.GnssProcessingReport_Results_MovingEpochs, procHasBaselines = false, kernelResult = kernelResult.Key }));
                    }

                    Write(Include("Gnss/CondensedGnss.Statistics.cshtml", new { procSettings = processingResult.Key, kernelResult = kernelResult.Key, kernelResultWLs = kernelResult.Value, UnitSettings = unitSettings, signalToNoiseRatioExists = staticOnly, procHasBaselines = false }));

                    if (kernelResult.Key.AmbiguityStatistic != null)
                    {
WriteLiteral("              <br />\r\n");
                        Write(Include("Gnss/CondensedGnss.Ambiguities.cshtml", new { kernelResult = kernelResult.Key, condensed = true }));
                    }

                    if (showTransformation)
                    {
WriteLiteral("              <br />\r\n");
                        Write(Include("Gnss/CondensedGnss.Transformation.cshtml", new { kernelResult = kernelResult.Key, UnitSettings = unitSettings }));
                    }
                }
            }

WriteLiteral("    </section>\r\n");

        }
    }
}
#endregion
#pragma warning restore 1591
