/*
 * Reads application settings through extension methods on IConfiguration, each resolving one key
 * under "SBC:" or "Xpos:Ports:" and falling back to a built-in default when the key is absent.
 * Flags, strings and ports use GetValue directly. The two durations are read as strings and parsed
 * in the invariant "c" format, and an unparsable value also falls back. GetSbcPortsConfig instead
 * gathers every entry under SBC:Ports into a case-insensitive name-to-port dictionary. Nothing is
 * cached, so each call reads the configuration again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Extensions.Configuration;

namespace Alrinor.Spider.BusinessCenter.Core.GlobalUtils
{
    public static class GlobalConfiguration
    {
        /// <summary>
        /// Defines the configuration key prefix path in the appsettings.json file
        /// for Xpos TCP port values. Example: 
        /// "Xpos:Ports:CountTrailerToLOASClient" : 8080 
        /// </summary>
        private const string XposPortsPrefix = "Xpos:Ports:";


        /// <summary>
        /// Defaults differ per flag: profiling and all-in-one are off unless configured, while RTDM
        /// and monitoring are on unless configured.
        /// </summary>
        public static bool IsProfilingEnabled(this IConfiguration appSettings)
        {
            // GetValue returns the default only for a missing key; a present value that cannot
            // convert to bool makes it throw.
            return appSettings.GetValue("SBC:ProfilerEnabled", false);
        }

        /// <summary>
        /// RTDM Config Flag
        /// </summary>
        /// <param name="appSettings"></param>
        /// <returns></returns>
        public static bool IsRTDMEnabled(this IConfiguration appSettings)
        {
            return appSettings.GetValue("SBC:RTDMEnabled", true);
        }

        public static bool IsMonitoringEnabled(this IConfiguration appSettings)
        {
            return appSettings.GetValue("SBC:MonitoringEnabled", true);
        }

        public static string GetIanaTimeZoneFallback(this IConfiguration appSettings)
        {
            // Yields an empty string rather than null when the key is missing, so callers can test
            // for "" alone.
            return appSettings.GetValue("SBC:IanaTimeZoneFallback", "");
        }

        public static string GetTimeZoneOverride(this IConfiguration appSettings)
        {
            return appSettings.GetValue("SBC:TimeZoneOverride", "");
        }

        public static bool IsAllInOneInstance(this IConfiguration appSettings)
        {
            return appSettings.GetValue("SBC:AllInOne", false);
        }

        public static TimeSpan GetConnectionProducerThreshold(this IConfiguration appSettings)
        {
            // The empty-string default sends a missing key down the same failed-parse path as a
            // malformed value.
            var thresholdString = appSettings.GetValue("SBC:ConnectionProducerThreshold", "");
            // The "c" format is the invariant [-][d.]hh:mm:ss[.fffffff] form, e.g. "00:00:30"
            // gives 30 seconds and "1.02:00:00" gives one day and two hours.
            if ( TimeSpan.TryParseExact(thresholdString, "c", CultureInfo.InvariantCulture, out var value))
                return value;
            // Used for both a missing and an unparsable setting.
            return TimeSpan.FromMinutes(1);
        }

        public static TimeSpan GetBackgroundOperationTimeout(this IConfiguration appSettings)
        {
            var operationTimeout = appSettings.GetValue("SBC:BackgroundOperationTimeout", "");
            if (TimeSpan.TryParseExact(operationTimeout, "c", CultureInfo.InvariantCulture, out var value))
                return value;
            // Ten minutes when the setting is missing or does not parse.
            return TimeSpan.FromMinutes(10);
        }


        /// <summary>
        /// Gets a dictionary of port (named) configuration entries from the SBC:Ports
        /// section of the application configuration. For other environments the IConfiguration allows
        /// to read the information from:
        /// 1) environment variables
        /// 2) docker secerts 
        /// 3) json files 
        /// 4) azure key valut 
        /// </summary>
        /// <returns>Never null</returns>
        public static IDictionary<string, ushort> GetSbcPortsConfig(this IConfiguration configuration)
        {
            // Has no trailing colon, so the key substring below skips prefix.Length + 1 characters
            // to drop the separator too.
            var prefix = "SBC:Ports";

            // AsEnumerable yields the section's own key "SBC:Ports" plus every descendant path,
            // and the length filter drops that own entry. Example: "SBC:Ports:Web" = "8080"
            // becomes key "Web" with value 8080, findable as "web" too. A null value (an entry
            // with children), non-numeric text or a number above 65535 makes ushort.Parse throw,
            // failing the whole call.
            return configuration.GetSection(prefix).AsEnumerable()
                .Where(x => x.Key.Length > prefix.Length)
                .ToDictionary(
                    x => x.Key.Substring(prefix.Length + 1),
                    x => ushort.Parse(x.Value, NumberStyles.Integer, CultureInfo.InvariantCulture),
                    StringComparer.OrdinalIgnoreCase);
        }

        public static ushort GetXposPortSbcCentralToXpos(this IConfiguration appSettings)
        {
            // Falls back to 8032 when Xpos:Ports:SbcCentralToXpos is not set.
            return appSettings.GetValue($"{XposPortsPrefix}SbcCentralToXpos", (ushort)8032);
        }

        public static ushort GetXposPortPublicApiHttp(this IConfiguration appSettings)
        {
            // Falls back to 80, the standard HTTP port.
            return appSettings.GetValue($"{XposPortsPrefix}PublicApiHttp",(ushort)80);
        }

        public static ushort GetXposPortPublicApiHttps(this IConfiguration appSettings)
        {
            // Falls back to 443, the standard HTTPS port.
            return appSettings.GetValue($"{XposPortsPrefix}PublicApiHttps",(ushort)443);
        }
    }
}
