using System;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Parameters for the command to add a new to a linestring separating the edit sequence.
    /// </summary>
    public sealed class AddToEndParameters
    {
        #region Fields

        /// <summary>
        /// Declared before ConverterValue because static initializers run in textual order.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        private static readonly object ConverterValue = ConverterField.Value;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AddToEndParameters"/> class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public AddToEndParameters(ObjectProvider<FeatureEntity> feature)
        {
            // A null feature throws, so no parameters exist without a feature.
            if (feature == null)
            {
                throw new ArgumentNullException("feature");
            }

            this.Feature = feature;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>The converter.</value>
        public static object Converter
        {
            get
            {
                return ConverterValue;
            }
        }

        /// <summary>
        /// Gets the feature.
        /// </summary>
        public ObjectProvider<FeatureEntity> Feature { get; private set; }

        #endregion

        #region Methods

        private static object Convert(object[] values)
        {
            // Taken together, this accepts exactly one bound value; zero or several give null.
            if (values.Length == 0 || values.Length != 1)
            {
                return null;
            }

            // A value of another type becomes null and gives no parameters.
            var featureEntity = values[0] as ObjectProvider<FeatureEntity>;
            if (featureEntity == null)
            {
                return null;
            }

            return new AddToEndParameters(featureEntity);
        }

        #endregion
    }
}
