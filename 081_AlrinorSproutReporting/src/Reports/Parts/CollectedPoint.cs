/*
 * Reads the setups from the template parameter dictionary, then writes a header row and one body
 * row per setup. Numbers and dates are formatted with the invariant culture, so the output does
 * not depend on the machine's locale.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting.Reports
{
    /// <summary>
    /// The included part Parts/CollectedPoint.cshtml: one row per instrument setup, with its station, instrument
    /// height and time. SetupReport passes the setups ("setups"), SetsOfAnglesReport the setup of one application
    /// ("setup").
    /// </summary>
    public class CollectedPoint : ReportTemplateBase<ReportTemplateModel>
    {
        public override void Execute()
        {
            var parameters = (IDictionary<string, object>)Model.Parameters;
            // A "setups" entry is used only when it is an IEnumerable of ITPSInstrumentSetup.
            // Otherwise the single "setup" entry is used, and if that is missing or of the wrong
            // type it is filtered out, leaving only the header row.
            var setups = parameters.TryGetValue("setups", out var list) && list is IEnumerable<ITPSInstrumentSetup> many
                ? many
                : new[] { parameters.TryGetValue("setup", out var one) ? one as ITPSInstrumentSetup : null }.Where(s => s != null);

            WriteLiteral("<table class=\"fh-collected-points table-spaces data-font\">\r\n<tr><th>");
            Write(Resources.SetupReport_StationId);
            WriteLiteral("</th><th>");
            Write(Resources.SetupReport_InstrumentHeight);
            WriteLiteral("</th><th></th></tr>\r\n");
            foreach (var setup in setups)
            {
                WriteLiteral("<tr><td>");
                Write(setup.PointId());
                WriteLiteral("</td><td>");
                // F3 gives three decimals with a point, so 1.5 is written as 1.500.
                Write(setup.InstrumentHeight.ToString("F3", CultureInfo.InvariantCulture));
                WriteLiteral("</td><td>");
                Write(setup.DateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                WriteLiteral("</td></tr>\r\n");
            }

            WriteLiteral("</table>\r\n");
        }
    }
}
