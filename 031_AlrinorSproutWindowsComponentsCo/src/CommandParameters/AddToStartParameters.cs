using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Represents the parameter for the IFC entity label arrangement command.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "WPF Converter is only accessible via this type.")]
    public sealed class AddToStartParameters
    {
        /// <summary>
        /// The converter
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// The converter.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddToStartParameters"/> class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <exception cref="System.ArgumentNullException">Null feature provider.</exception>
        public AddToStartParameters(ObjectProvider<FeatureEntity> feature)
        {
            // A parameter without a feature has nothing to add to, so construction fails early
            // instead of when the command runs.
            if (feature == null)
            {
                throw new ArgumentNullException("feature");
            }

            // The setter is private, so the feature cannot be replaced or cleared after
            // construction.
            this.Feature = feature;
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>The converter.</value>
        /// <remarks>
        /// <value>An <see cref="Object"/> representing an <see cref="IValueConverter"/> that can
        /// convert an ObjectProvider to a list of IEntityObjects.</value>
        /// </remarks>
        public static object Converter
        {
            get { return converter; }
        }

        /// <summary>
        /// Gets the feature.
        /// </summary>
        /// <value>The feature.</value>
        public ObjectProvider<FeatureEntity> Feature { get; private set; }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The source.</param>
        /// <returns>
        /// A <see cref="AddToStartParameters"/> parameters created from values specified.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Argument can be null")]
        private static object Convert(object[] values)
        {
            // Exactly one bound value is expected; two or more values, or one that is not a
            // feature provider, give null.
            if (values.Length == 1)
            {
                ObjectProvider<FeatureEntity> op = values[0] as ObjectProvider<FeatureEntity>;
                if (op != null)
                {
                    return new AddToStartParameters(op);
                }
            }

            return null;
        }
    }
}
