/*
 * Checks the configuration extension methods against in-memory settings. Values that parse are
 * returned, and missing or unparsable ones fall back to defaults; a port value outside the ushort
 * range is the exception and throws.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.GlobalUtils;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Core.Tests
{
    public class GlobalConfigurationTests
    {
        /// <summary>
        /// A later pair with the same key overwrites an earlier one.
        /// </summary>
        private static IConfiguration Settings(params (string Key, string Value)[] values)
        {
            var data = new Dictionary<string, string>();
            foreach (var (key, value) in values)
            {
                data[key] = value;
            }
            return new ConfigurationBuilder().AddInMemoryCollection(data).Build();
        }

        [Fact]
        public void ReadsSbcSettings()
        {
            var settings = Settings(
                ("SBC:RTDMEnabled", "false"),
                ("SBC:AllInOne", "true"),
                ("SBC:IanaTimeZoneFallback", "Europe/Zurich"),
                ("SBC:BackgroundOperationTimeout", "00:02:30"),
                ("Xpos:Ports:SbcCentralToXpos", "9000"));

            Assert.False(settings.IsRTDMEnabled());
            Assert.True(settings.IsAllInOneInstance());
            Assert.Equal("Europe/Zurich", settings.GetIanaTimeZoneFallback());
            // "00:02:30" parses as a TimeSpan of 150 seconds.
            Assert.Equal(TimeSpan.FromSeconds(150), settings.GetBackgroundOperationTimeout());
            Assert.Equal((ushort)9000, settings.GetXposPortSbcCentralToXpos());
        }

        [Fact]
        public void MissingOrUnreadableSettingsGiveTheDefaults()
        {
            var settings = Settings(("SBC:ConnectionProducerThreshold", "5 minutes"));

            Assert.True(settings.IsRTDMEnabled());
            Assert.False(settings.IsProfilingEnabled());
            // "5 minutes" is not a TimeSpan string, so the one-minute default is used and no error
            // is raised.
            Assert.Equal(TimeSpan.FromMinutes(1), settings.GetConnectionProducerThreshold());
            Assert.Equal(TimeSpan.FromMinutes(10), settings.GetBackgroundOperationTimeout());
            Assert.Equal((ushort)443, settings.GetXposPortPublicApiHttps());
        }

        [Fact]
        public void PortsSectionIsKeyedByNameIgnoringCase()
        {
            // Only children of SBC:Ports become entries, so SBC:Other is left out. The lookups
            // below show that the dictionary ignores the case of keys.
            var ports = Settings(("SBC:Ports:Rtdm", "4000"), ("SBC:Ports:LiveView", "4001"), ("SBC:Other", "1")).GetSbcPortsConfig();

            Assert.Equal(2, ports.Count);
            Assert.Equal((ushort)4000, ports["rtdm"]);
            Assert.Equal((ushort)4001, ports["LIVEVIEW"]);
        }

        [Fact]
        public void PortOutOfRangeThrows()
        {
            // 70000 exceeds the ushort maximum of 65535 and surfaces as an OverflowException
            // rather than a default.
            Assert.Throws<OverflowException>(() => Settings(("SBC:Ports:Rtdm", "70000")).GetSbcPortsConfig());
        }
    }
}
