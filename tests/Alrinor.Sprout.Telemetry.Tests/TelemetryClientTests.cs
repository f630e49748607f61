/*
 * Checks that the telemetry wrapper turns feature, exception, metric and context-property calls
 * into Application Insights items. Each test builds the wrapper over a real Application Insights
 * client whose configuration sends every item to a recording channel. It then inspects what that
 * channel received or reads the inner client's global properties. Nothing leaves the process,
 * because the channel only keeps items in a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Telemetry.Contracts;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Xunit;

namespace Alrinor.Sprout.Telemetry.Tests
{
    public class TelemetryClientTests
    {
        /// <summary>
        /// Keeps every item in Sent, in the order it was tracked, and transmits nothing, so Flush
        /// and Dispose have no work to do.
        /// </summary>
        private sealed class RecordingChannel : ITelemetryChannel
        {
            public readonly List<ITelemetry> Sent = new List<ITelemetry>();
            public bool? DeveloperMode { get; set; }
            public string EndpointAddress { get; set; }
            public void Send(ITelemetry item) => Sent.Add(item);
            public void Flush() { }
            public void Dispose() { }
        }

        /// <summary>
        /// Also returns the inner client so a test can read its context directly. Each call builds
        /// a fresh channel, configuration and random instrumentation key, so tests share no state.
        /// </summary>
        private static (ITelemetryClient client, RecordingChannel channel, Microsoft.ApplicationInsights.TelemetryClient inner) Create()
        {
            var channel = new RecordingChannel();
            var configuration = new TelemetryConfiguration { TelemetryChannel = channel, InstrumentationKey = Guid.NewGuid().ToString() };
            var inner = new Microsoft.ApplicationInsights.TelemetryClient(configuration);
            return (new TelemetryClient(inner), channel, inner);
        }

        [Fact]
        public void TrackFeature_SendsPageViewWithCategoryThroughConfiguredChannel()
        {
            var (client, channel, _) = Create();

            // Expects a single page view named after the feature, with the category added as a
            // FeatureCategory property beside the caller's own properties and metrics.
            client.TrackFeature("Import", "Open file", new Dictionary<string, string> { { "Format", "dxf" } }, new Dictionary<string, double> { { "Size", 3 } });

            var pageView = Assert.IsType<PageViewTelemetry>(Assert.Single(channel.Sent));
            Assert.Equal("Open file", pageView.Name);
            Assert.Equal("Import", pageView.Properties["FeatureCategory"]);
            Assert.Equal("dxf", pageView.Properties["Format"]);
            Assert.Equal(3, pageView.Metrics["Size"]);
        }

        [Fact]
        public void TrackExceptionAndMetric_ReachTheChannelWithTheirProperties()
        {
            var (client, channel, _) = Create();

            client.TrackException(new InvalidOperationException("x"), new Dictionary<string, string> { { "Where", "Test" } });
            // Null properties are accepted here. Items arrive in call order, which is why the
            // exception is read at index 0 and the metric at index 1.
            client.TrackMetric("Points", 12, null);

            var exception = Assert.IsType<ExceptionTelemetry>(channel.Sent[0]);
            Assert.Equal("Test", exception.Properties["Where"]);
            var metric = Assert.IsType<MetricTelemetry>(channel.Sent[1]);
            Assert.Equal("Points", metric.Name);
        }

        [Fact]
        public void AddContextProperty_EncryptsOnlyWhenAsked()
        {
            var (client, channel, inner) = Create();

            client.AddContextProperty("Plain", "value", false);
            client.AddContextProperty("Secret", "value", true);

            Assert.Equal("value", inner.Context.GlobalProperties["Plain"]);
            // Only inequality and non-emptiness are checked, so any encrypted form passes.
            Assert.NotEqual("value", inner.Context.GlobalProperties["Secret"]);
            Assert.False(string.IsNullOrEmpty(inner.Context.GlobalProperties["Secret"]));
        }
    }
}
