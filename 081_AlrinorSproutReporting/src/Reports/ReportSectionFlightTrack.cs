namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    
    using System.Runtime.CompilerServices;
	using Microsoft.CSharp;
				
						using Alrinor.Sprout.Data;
						using Alrinor.Sprout.Data.Template;
						using Alrinor.Sprout.Dom;
						using Alrinor.Sprout.Dom.Cache;
						using Alrinor.Sprout.Dom.Extended.GNSS;
						using Alrinor.Sprout.Dom.Gnss;
						using Alrinor.Sprout.Dom.Persistence.Settings;
						using Alrinor.Sprout.Extensions;
						using Alrinor.Sprout.Geomatics.Contracts;
						using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
						
						using Alrinor.Sprout.Math.Units;
						using Alrinor.Sprout.Model;
						
						using Alrinor.Sprout.Utility;
						using Alrinor.Sprout.Workspace;
						using RazorEngine;
						using RazorEngine.Templating;
					
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class ReportSectionFlightTrack : ReportTemplateBase<ReportTemplateModel>
    {
#line hidden

        public override void Execute()
        {
WriteLiteral("\r\n\r\n");


    var waypointCharts = Model.DynamicParameters.Chains as IEnumerable<IGNSSChain>;
    var lengthSettings = Model.DynamicParameters.Units;

    var chain = waypointCharts.Any()
                    ? waypointCharts.First()
                    : null;

    if (chain == null)
    {
        return;
    }

    var chainType = Alrinor.Sprout.Utility.EnumTranslationProvider.GetTranslation(chain.ChainKind);

    var fromStationId = string.Empty;
    var representation = (EntityRepresentation)chain.Reference?.Representation();
    if (representation != null)
    {
        fromStationId = Format.AsText(representation.Label);
    }

    var antennaName = Format.AsText(chain.Track.AntennaInfo != null ? chain.Track.AntennaInfo.IGSName : string.Empty);
    var driver = Format.AsText(chain.Track.InstrumentInfo != null ? chain.Track.InstrumentInfo.IGSName : string.Empty);
    var driverSn = Format.AsText(chain.Track.InstrumentInfo != null ? chain.Track.InstrumentInfo.SerialNumber : string.Empty);
    var durationTime = CalculateDurationTime(chain);

    var satSys = string.Empty;
    var positionCount = double.NaN;
    if (chain.Positions != null)
    {
        var satSysArray = chain.SystemUsed();
        satSys = Format.AsText(Alrinor.Sprout.Utility.EnumTranslationProvider.GetFlagsTranslation(satSysArray));
        positionCount = chain.Positions.Count;
    }

    var intervals = from i in Model.Content.GNSSTrackToGNSSIntervals[chain.Track].WhereNotNull() orderby i.StartOfOccupation select i;
    var loggingRateQuantity = intervals.FirstOrDefault(i => i.LoggingRate > TimeSpan.Zero);
    var samplingRate = string.Empty;
    if (loggingRateQuantity != null)
    {
        samplingRate = Format.AsNumberWith2DecimalPlaces(loggingRateQuantity.LoggingRate.TotalSeconds);
    }
    var flightInterval = intervals.FirstOrDefault(i => i.OccupationKind == OccupationKind.Flight);

    var antennaHeightText = flightInterval != null ? Format.AsLength(flightInterval.AntennaHeight, lengthSettings.Unit, lengthSettings.Format, true) : string.Empty;

    var extChain = new ExtendedGNSSChain(chain, Model.TransformationSetProvider,true);

    var lengthText = Format.AsLength(extChain.Length, lengthSettings.Unit, lengthSettings.Format, true);
    var ch2DLenQuantity = Format.AsLength(extChain.Length2D, lengthSettings.Unit, lengthSettings.Format, true);
    var fixedPercentageQuantity = Format.AsNumberWith1DecimalPlace(extChain.PositionsFixedPercentage);

    IGNSSInstrumentSetup gnss = null;
    if (chain.ChainKind == GNSSChainKind.Control)
    {
        gnss = (IGNSSInstrumentSetup)chain.Reference;
    }

WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n<div  class=\"view\">\r\n    <h2>");

                    
                    Write( Properties.Resources.ReportSection_FlightTrack_FlightTrack);
                    
                    
WriteLiteral("</h2>\r\n    <div class=\"loggingResultDataContainer\">\r\n        <h3>");

Write( Properties.Resources.ReportSection_FlightTrack_Type);

WriteLiteral("</h3>\r\n        <p>");

Write( chainType  );

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_Line_Length);

WriteLiteral("</h3>\r\n        <p>");

Write( lengthText );

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_GNSSTrack_Duration);

WriteLiteral("</h3>\r\n        <p>");

Write( durationTime  );

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_Line_Length_2D);

WriteLiteral("</h3>\r\n        <p>");

Write( ch2DLenQuantity );

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_FlightTrack_FromStationId);

WriteLiteral("</h3>\r\n        <p>");

Write( fromStationId );

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_GNSSTrack_AntennaIGSName);

WriteLiteral("</h3>\r\n        <p>");

Write( antennaName );

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_GNSSTrack_SatelliteSystems);

WriteLiteral("</p>\r\n        <h3>");

Write( satSys );

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_GNSSTrack_AntennaHeight);

WriteLiteral("</h3>\r\n        <p>");

Write( antennaHeightText );

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.SamplingRate);

WriteLiteral("</h3>\r\n        <p>");

Write( samplingRate );

WriteLiteral(" ");

Write( Properties.Resources.Abbreviation_Second);

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_GNSSTrack_ReceiverName);

WriteLiteral("</h3>\r\n        <p>");

Write( driver );

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_FlightTrack_Positions);

WriteLiteral("</h3>\r\n        <p>");

Write( Format.AsNumberNoDecimalPlaces(positionCount));

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_GNSSTrack_ReceiverSerialNumber);

WriteLiteral("</p>\r\n        <h3>");

Write( driverSn );

WriteLiteral("</p>\r\n        <h3>");

Write( Properties.Resources.ReportSection_FlightTrack_PositionsFixed);

WriteLiteral("</h3>\r\n        <p>");

Write( fixedPercentageQuantity );

WriteLiteral("&nbsp;%</p>\r\n    </div>\r\n    <div class=\"loggingResultMapContainer\">\r\n        <img src=\"map:lowdetails\"" +
"/>\r\n    </div>\r\n    ");

Write( Include("ReportSectionInstrumentSetup", Model.WithParameters(new { InstrumentSetup = gnss, Compact = true })));

WriteLiteral("\r\n</div>");

        }

		/// <summary>
		/// Calculates the total duration from begin to end of the given gnss chain. 
		/// </summary>
		/// <returns>duration string, formated as declared in the settings.</returns>
		private string CalculateDurationTime(IGNSSChain gnssChain)
        {
           var startOfOccupation = gnssChain.Positions?.Front()?.StartOfOccupation.ToDateTime(DateTimeKind.Local) ?? DateTime.MinValue;
           var endOfOccupation = gnssChain.Positions?.Back()?.StartOfOccupation.ToDateTime(DateTimeKind.Local) ?? DateTime.MinValue;


             
                var timeSpanFormat = Model.GNSSSettings?.TimeSpanFormat ?? TimeSpanFormat.Default;
              

            return Format.AsTimeSpan(endOfOccupation - startOfOccupation, timeSpanFormat);
        }
#line default
#line hidden
    }
}
#pragma warning restore 1591
