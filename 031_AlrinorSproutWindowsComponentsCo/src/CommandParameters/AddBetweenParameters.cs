using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Represents the parameter for the IFC entity add between step command.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "WPF Converter is only accessible via this type.")]
    public sealed class AddBetweenParameters
    {
        /// <summary>
        /// The feature.
        /// </summary>
        private readonly ObjectProvider<FeatureEntity> feature;

        /// <summary>
        /// The ray.
        /// </summary>
        private readonly Ray3 ray;

        /// <summary>
        /// The converter
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// The converter.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddBetweenParameters"/> class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="ray">The ray.</param>
        /// <exception cref="System.ArgumentNullException">Null feature provider.</exception>
        public AddBetweenParameters(ObjectProvider<FeatureEntity> feature, Ray3 ray)
        {
            // Only the feature provider is checked; the ray is taken as given.
            if (feature == null)
            {
                throw new ArgumentNullException("feature");
            }

            this.feature = feature;
            this.ray = ray;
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
        public ObjectProvider<FeatureEntity> Feature
        {
            get { return feature; }
        }

        /// <summary>
        /// Gets the ray.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Ray3 Ray
        {
            get { return ray; }
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The source.</param>
        /// <returns>
        /// A <see cref="AddBetweenParameters"/> parameters created from values specified.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Argument can be null")]
        private static object Convert(object[] values)
        {
            // A multi-binding must supply exactly two values, the feature provider first and the
            // ray second; any other count yields null rather than an exception.
            if (values.Length == 2)
            {
                ObjectProvider<FeatureEntity> op = values[0] as ObjectProvider<FeatureEntity>;
                if (op != null)
                {
                    // The ray is tested with "is" and unboxed separately, because "as" cannot be
                    // applied to it here; a null or wrongly typed second value fails this test.
                    if (values[1] is Ray3)
                    {
                        return new AddBetweenParameters(op, (Ray3)values[1]);
                    }
                }
            }

            // Null is what the command receives when the bound values are incomplete or of the
            // wrong type, so the command can treat it as "nothing to act on".
            return null;
        }
    }
}
