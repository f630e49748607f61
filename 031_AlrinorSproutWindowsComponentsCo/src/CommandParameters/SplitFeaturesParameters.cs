using System;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Split params
    /// </summary>
    public sealed class SplitFeaturesParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));
        /// <summary>
        /// Reading Value here builds the converter during type initialization, so the Lazy never
        /// defers anything and every call of Converter returns this one shared instance.
        /// </summary>
        private static readonly object ConverterInstance = ConverterField.Value;

        /// <summary>
        /// Gets the converter
        /// </summary>
        /// <value>
        /// The converter.
        /// </value>
        public static object Converter
        {
            get { return ConverterInstance; }
        }

        /// <summary>
        /// Gets the feature.
        /// </summary>
        /// <value>
        /// The feature provider.
        /// </value>
        public ObjectProvider<FeatureEntity> Feature { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SplitFeaturesParameters" /> class.
        /// </summary>
        /// <param name="feature">The feature provider.</param>
        /// <exception cref="ArgumentNullException">feature</exception>
        public SplitFeaturesParameters(ObjectProvider<FeatureEntity> feature)
        {
            if (feature == null)
                throw new ArgumentNullException("feature");

            Feature = feature;
        }

        private static object Convert(object[] values)
        {
            // Exactly one bound value is expected; any other count yields no parameter object.
            if (values.Length != 1)
                return null;

            var feature = values[0] as ObjectProvider<FeatureEntity>;

            // A value that is not an ObjectProvider<FeatureEntity> arrives here as null and
            // yields no parameter object.
            if (feature == null)
                return null;

            return new SplitFeaturesParameters(feature);
        }
    }
}
