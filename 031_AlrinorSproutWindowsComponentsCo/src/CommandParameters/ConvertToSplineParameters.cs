using System;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Convert params
    /// </summary>
    public sealed class ConvertToSplineParameters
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
        /// A context ray
        /// </summary>
        public Ray3? Ray { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertToSplineParameters"/> class.
        /// </summary>
        /// <param name="feature">The feature provider.</param>
        /// <param name="ray">The context ray.</param>
        /// <exception cref="ArgumentNullException">feature</exception>
        public ConvertToSplineParameters(ObjectProvider<FeatureEntity> feature, Ray3? ray = null)
        {
            // Feature is never null after construction; the ray stays optional.
            if (feature == null)
                throw new ArgumentNullException("feature");

            Feature = feature;
            Ray = ray;
        }

        private static object Convert(object[] values)
        {
            // Only one value (the feature) or two values (feature and ray) are accepted; any other
            // count yields no parameter object.
            if (values.Length != 1 && values.Length != 2) return null;

            // A value that is not an ObjectProvider<FeatureEntity> becomes null here and yields no
            // parameter object.
            var feature = values[0] as ObjectProvider<FeatureEntity>;
            if (feature == null) return null;

            // A second value that is not a Ray3, including a null one, does not fall back to the
            // one-value form.
            if (values.Length == 2 && values[1] is Ray3)
            {
                return new ConvertToSplineParameters(feature, (Ray3)values[1]);
            }

            if (values.Length == 2) return null;

            return new ConvertToSplineParameters(feature);
        }
    }
}
