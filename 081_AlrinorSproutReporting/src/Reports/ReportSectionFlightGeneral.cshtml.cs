namespace Alrinor.Sprout.Reporting.Reports
{
    using System;
    using System.Web;

    [System.CodeDom.Compiler.GeneratedCode("RazorGenerator", "2.0.0.0")]
    public class ReportSectionFlightGeneral : ReportTemplateBase<ReportTemplateModel>
    {
        public ReportSectionFlightGeneral()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

    var flights = Model.DynamicParameters.FlightInformation;
    var description = Format.AsText(Model.DynamicParameters.Description);
    var gnssIntervals = Model.DynamicParameters.GnssIntervals;
    var numberOfEvents = Model.DynamicParameters.NumberOfEvents;
    string startTime = "", endTime = "";
    int gnssTracks = 0;
    string sensor = "", serialID = "", firmwareVersion = "";
    if (flights.Count > 0)
    {
        var flight = flights[0];
        startTime = Format.AsDateTime(flight.StartTime);
        endTime = Format.AsDateTime(flight.EndTime);
        gnssTracks = flight.GnssTracks.Count;
        sensor = Format.AsText(flight.Sensor);
        serialID = Format.AsText(flight.SerialNumber);
        firmwareVersion = Format.AsText(flight.Firmware.Version);
    }

WriteLiteral("<div class=\"h1_heading\">");

Write((Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightGeneral_General));

WriteLiteral("</div>\r\n\r\n<table class=\"table-framed\"><tbody>\r\n    <tr>\r\n      <td>");

Write((Alrinor.Sprout.Reporting.Properties.Resources.Description));

WriteLiteral(":</td>\r\n      <td>");

Write(description);

WriteLiteral("</td>\r\n      <td>");

Write((Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightGeneral_Sensor));

WriteLiteral(":</td>\r\n      <td>");

Write(sensor);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n      <td>");

Write((Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightGeneral_StartTime));

WriteLiteral(":</td>\r\n      <td>");

Write(startTime);

WriteLiteral("</td>\r\n      <td>");

Write((Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightGeneral_SerialNumber));

WriteLiteral(":</td>\r\n      <td>");

Write(serialID);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n      <td>");

Write((Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightGeneral_EndTime));

WriteLiteral(":</td>\r\n      <td>");

Write(endTime);

WriteLiteral("</td>\r\n      <td>");

Write((Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightGeneral_FirmwareVersion));

WriteLiteral(":</td>\r\n      <td>");

Write(firmwareVersion);

WriteLiteral("</td>\r\n    </tr>\r\n    <tr>\r\n      <td>");

Write((Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightGeneral_NumberOfEvents));

WriteLiteral(":</td>\r\n      <td>");

Write(numberOfEvents);

WriteLiteral("</td>\r\n      <td>");

Write((Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightGeneral_GNSSTracks));

WriteLiteral(":</td>\r\n      <td>");

Write(gnssTracks);

WriteLiteral("</td>\r\n    </tr>\r\n\r\n    <tr>\r\n      <td>");

Write((Alrinor.Sprout.Reporting.Properties.Resources.ReportSection_FlightGeneral_GNSSIntervals));

WriteLiteral(":</td>\r\n      <td>");

Write(gnssIntervals);

WriteLiteral("</td>\r\n    </tr>\r\n</tbody></table>");
        }
    }
}
