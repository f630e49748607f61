#pragma warning disable 1591

namespace Alrinor.Sprout.Reporting.Reports {
    #line 3 "..\..\Reports\GNSSIntervalsReport.cshtml"
    using System;
    
    #line 4 "..\..\Reports\GNSSIntervalsReport.cshtml"
    using System.Collections.Generic;
    
    #line 5 "..\..\Reports\GNSSIntervalsReport.cshtml"
    
    #line 6 "..\..\Reports\GNSSIntervalsReport.cshtml"
    
    #line 7 "..\..\Reports\GNSSIntervalsReport.cshtml"
    using System.Linq;
    
    #line 8 "..\..\Reports\GNSSIntervalsReport.cshtml"
    
    #line 9 "..\..\Reports\GNSSIntervalsReport.cshtml"
    using Alrinor.Sprout.Dom.Gnss;
    
    #line 10 "..\..\Reports\GNSSIntervalsReport.cshtml"
    using Alrinor.Sprout.Math.Units;
    
    #line 11 "..\..\Reports\GNSSIntervalsReport.cshtml"
    using Alrinor.Sprout.Reporting.Properties;
    
    #line 12 "..\..\Reports\GNSSIntervalsReport.cshtml"
    using Alrinor.Sprout.Dom;
    
    #line 13 "..\..\Reports\GNSSIntervalsReport.cshtml"
    using Alrinor.Sprout.Dom.Cache;
    
    #line 19 "..\..\Reports\GNSSIntervalsReport.cshtml"
    using Alrinor.Sprout.Reporting;

#line default
#line hidden
    using RazorEngine.Templating;
    
    #line 36 "..\..\Reports\GNSSIntervalsReport.cshtml"
    using Alrinor.Sprout.Dom.Persistence.Settings;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class GNSSIntervalsReport : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
WriteLiteral("\r\n");

  IEnumerable<IGNSSInterval> intervals;
  if (Model.Parameters.ContainsKey("GNSSTracks")) {
      intervals = Model.DynamicParameters.GNSSTracks as IEnumerable<IGNSSInterval>;
  }
  else {
      intervals = ((IQueryCache)Model.Content).GNSSIntervals;
  }
  if (intervals == null) {
      return;
  }
  var settings = (IUnitSettings) Model.ProjectSettings.UnitSettings;

WriteLiteral("\r\n\r\n  <Div>\r\n    <RectangularTable>\r\n      <Caption>");

Write(Resources.GNSSIntervalsReport_Title);

WriteLiteral("</Caption>\r\n    </RectangularTable>\r\n  </Div>\r\n\r\n");

Write(Include("Snippets/LogoTable.cshtml"));

WriteLiteral("  ");

Write(Include("Snippets/Header.cshtml", Model.WithParameters(new {title = Resources.GNSSIntervalsReport_Title})));

WriteLiteral("\r\n");

Write(Include("Snippets/ProjectTable.cshtml"));

WriteLiteral("\r\n");

Write(Include("Snippets/GNSSIntervalsSummaryTable.cshtml", Model.WithParameters(new { gnssIntervals = intervals, detailed = false })));

WriteLiteral("\r\n");

if (intervals.Any()) {
Write(Include("Snippets/DateTable.cshtml", Model.WithParameters(new { date = intervals.First().StartOfOccupation.ToDateTime(DateTimeKind.Local) })));
}

WriteLiteral("\r\n");

  var grouped = intervals.OrderBy(i => i.StartOfOccupation).GroupBy(gnssInterval => gnssInterval.Track);

   foreach (var g in grouped) { 
      var track = g.Key;
      if (track == null) {
          continue;
      }
      var gnssIntervals = ((IQueryCache)Model.Content).GNSSTrackToGNSSIntervals[track].ToList();
      var kind = track.TrackKind(gnssIntervals);
      switch (kind) {
    case GNSSTrackKind.Rtk:
  Write(Include("Snippets/Rtk2xIntervalsTable.cshtml", Model.WithParameters(new { gnssInterval = g.FirstOrDefault(), settings = settings, detailed = false })));
      break;
    case GNSSTrackKind.Static:
Write(Include("Snippets/StaticIntervalsTable.cshtml", Model.WithParameters(new { gnssInterval = g.FirstOrDefault(), settings = settings, detailed = false })));
  break;
    case GNSSTrackKind.Mixed:
Write(Include("Snippets/Rtk2xPointIntervalsTable.cshtml", Model.WithParameters(new { track = track, gnssIntervals = g, settings = settings })));
  break;
      }
    }

WriteLiteral("  ");
        }
    } 
}
#pragma warning restore 1591
