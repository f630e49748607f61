using Alrinor.Sprout.Telemetry.Contracts;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing.Reader;
using System.Linq;

namespace Alrinor.Sprout.Telemetry.Contracts
{
  /// <summary>
  /// Telemetry Client.
  /// </summary>
  /// <category>proprietary</category>
  public interface ITelemetryClient
  {
    /// <summary>
    /// Track Feature.
    /// </summary>
    /// <param name="featureCategory">The feature category for further detailed analysis.</param>
    /// <param name="featureName">The feature name for further detailed analysis.</param>
    /// <param name="properties">The properties for further detailed analysis.</param>
    /// <param name="metrics">The metrics for further detailed analysis.</param>
    /// <category>proprietary</category>
    void TrackFeature(string featureCategory, string featureName, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null);

    /// <summary>
    /// Track metric.
    /// </summary>
    /// <param name="metricsName">The name of the metric.</param>
    /// <param name="value">The double value of the metric.</param>
    /// <param name="properties">The properties for further detailed analysis.</param>
    /// <category>proprietary</category>
    void TrackMetric(string metricsName, double value, IDictionary<string, string> properties = null);

    /// <summary>
    /// Track Exception.
    /// </summary>
    /// <param name="exception">The exception.</param>
    /// <param name="properties">The properties for further detailed analysis.</param>
    /// <param name="metrics">The metrics for further detailed analysis.</param>
    /// <category>proprietary</category>
    void TrackException(Exception exception, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null);

    /// <summary>
    /// Track Request.
    /// </summary>
    /// <param name="request">The request string.</param>
    /// <param name="startTime">The start time.</param>   
    /// <param name="elapsedTime">The elapsed Time</param> 
    /// <param name="reasonPhrase">The reason phrase. Get it from StatusCode instance.</param>
    /// <param name="isSuccessStatusCode">has Success status code.</param>
    /// <category>proprietary</category>
    void TrackRequest(string request, DateTimeOffset startTime, TimeSpan elapsedTime, string reasonPhrase, bool isSuccessStatusCode);
    
    /// <summary>
    /// Add Context Property.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <param name="value">The string value.</param>
    /// <param name="encrypt">Whether encrypt the value.</param>
    /// <category>proprietary</category>
    void AddContextProperty(string key, string value, bool encrypt);

    /// <summary>
    /// Flush operation. 
    /// There will be an implicit delay associated with the buffering of telemetry items, 
    /// the default is 30 seconds. This means that if the device was suddenly power cycled, 
    /// the default is that data from 0-30 seconds prior to this would be lost.
    /// </summary>
    /// <param name="allowTimeForFlushing">The allow time for flushing.</param>
    /// <category>proprietary</category>
    void Flush(int allowTimeForFlushing);
  }
}
