using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Parameters for the command to remove from a feature.
    /// </summary>
    public sealed class RemoveFromFeatureParameters
    {
        #region Fields

        /// <summary>
        /// Kept above ConverterValue, which reads it during static initialization in textual order.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        private static readonly object ConverterValue = ConverterField.Value;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveFromFeatureParameters"/> class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public RemoveFromFeatureParameters(ObjectProvider<FeatureEntity> feature)
            : this(feature, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveFromFeatureParameters"/> class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="point">The point.</param>
        public RemoveFromFeatureParameters(ObjectProvider<FeatureEntity> feature, IPoint3 point)
        {
            if (feature == null)
            {
                throw new ArgumentNullException("feature");
            }

            this.Feature = feature;
            // Point stays settable, so a caller can supply the point after construction.
            this.Point = point;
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

        /// <summary>
        /// Gets or sets the point.
        /// </summary>
        public IPoint3 Point { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Zero values give null. One value gives a feature without a point, and two or more give a
        /// feature and a point. Values beyond the second are ignored.
        /// </summary>
        private static object Convert(object[] values)
        {
            if (values.Length < 1)
            {
                return null;
            }

            // If the first value is not an ObjectProvider<FeatureEntity>, null is returned.
            var featureEntity = values[0] as ObjectProvider<FeatureEntity>;
            if (featureEntity == null)
            {
                return null;
            }

            if (values.Length < 2)
            {
                return new RemoveFromFeatureParameters(featureEntity);
            }

            // A second value that is not an IPoint3 becomes a null point; nothing throws.
            var point = values[1] as IPoint3;
            return new RemoveFromFeatureParameters(featureEntity, point);
        }

        #endregion
    }
}
