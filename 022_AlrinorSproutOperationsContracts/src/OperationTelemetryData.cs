namespace Alrinor.Sprout.Operations.Contracts
{
    using System.Collections.Generic;
    using Alrinor.Sprout.Utility.Collections;

    /// <summary>
    /// Represents Telemetry data of an operation.
    /// </summary>
    public sealed class OperationTelemetryData
    {
        private readonly StringIdDictionary<double> metrics;
        private readonly StringIdDictionary<string> properties;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationTelemetryData"/> class.
        /// </summary>
        public OperationTelemetryData()
        {
            this.metrics = new StringIdDictionary<double>();
            this.properties = new StringIdDictionary<string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationTelemetryData"/> class.
        /// </summary>
        /// <param name="key">The metric name.</param>
        /// <param name="value">The data value.</param>
        public OperationTelemetryData(string key, double value)
        {
            this.metrics = new StringIdDictionary<double>();
            this.properties = new StringIdDictionary<string>();
            // The key is passed straight to the dictionary Add, so a null or repeated key behaves
            // as that dictionary's Add does.
            this.AddMetric(key, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationTelemetryData"/> class.
        /// </summary>
        /// <param name="metrics">A list of metrics and metric values.</param>
        public OperationTelemetryData(IEnumerable<KeyValuePair<string, double>> metrics)
        {
            this.metrics = new StringIdDictionary<double>();
            this.properties = new StringIdDictionary<string>();
            // A null list gives empty telemetry data instead of an error.
            if (metrics == null)
            {
                return;
            }
            foreach (var pair in metrics)
            {
                // Pairs are added in order. A key that repeats in the input reaches Add twice and
                // does not replace the earlier value.
                this.AddMetric(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationTelemetryData"/> class.
        /// </summary>
        /// <param name="key">The property name.</param>
        /// <param name="value">The data value.</param>
        public OperationTelemetryData(string key, string value)
        {
            this.metrics = new StringIdDictionary<double>();
            this.properties = new StringIdDictionary<string>();
            this.AddProperty(key, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationTelemetryData"/> class.
        /// </summary>
        /// <param name="properties">A list of properties and property values.</param>
        public OperationTelemetryData(IEnumerable<KeyValuePair<string, string>> properties)
        {
            this.metrics = new StringIdDictionary<double>();
            this.properties = new StringIdDictionary<string>();
            // A null list gives empty telemetry data, the same as the metrics overload.
            if (properties == null)
            {
                return;
            }
            foreach (var pair in properties)
            {
                this.AddProperty(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Gets the metrics.
        /// </summary>
        public IDictionary<string, double> Metrics
        {
            // The live dictionary is returned, so callers can change it directly without going
            // through AddMetric.
            get { return this.metrics; }
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        public IDictionary<string, string> Properties
        {
            get { return this.properties; }
        }

        /// <summary>
        /// Adds the metric.
        /// </summary>
        /// <param name="key">The metric name.</param>
        /// <param name="value">The data value.</param>
        public void AddMetric(string key, double value)
        {
            // Add, not the indexer, so a second value for the same name is not silently written
            // over the first.
            this.metrics.Add(key, value);
        }

        /// <summary>
        /// Adds the property.
        /// </summary>
        /// <param name="key">The property name.</param>
        /// <param name="value">The data value.</param>
        public void AddProperty(string key, string value)
        {
            this.properties.Add(key, value);
        }
    }
}
