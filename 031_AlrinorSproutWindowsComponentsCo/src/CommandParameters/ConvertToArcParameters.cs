using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;
using Pure = JetBrains.Annotations.PureAttribute;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// The line to arc Command parameter.
    /// </summary>
    [PublicAPI]
    public sealed class ConvertToArcParameters
    {
        /// <summary>
        /// Created on first use and shared by every binding of this parameter type.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        ///Constructor for the feature Provider
        /// </summary>
        /// <param name="feature">The feature that <br />
        /// created a midpoint</param>
        /// <param name="midPoint">The midpoint of the line that should be translated into the <br />
        /// center of an arc</param>
        public ConvertToArcParameters(ObjectProvider<FeatureEntity> feature,
            ObjectProvider<TechnicalPoint> midPoint)
        {
            if (feature == null) throw new ArgumentNullException(nameof(feature));
            if (midPoint == null) throw new ArgumentNullException(nameof(midPoint));

            Feature = feature;
            MidPoint = midPoint;
        }

        #region converters

        public static object Converter
        {
            [Pure]
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Reads the feature from the first bound value and the midpoint from the second; any
        /// values after those two are ignored.
        /// </summary>
        static private object Convert(object[] values)
        {
            // Fewer than two values cannot supply both providers, so null is returned instead of
            // constructing.
            if (values.Length < 2)
            {
                return null;
            }

            // A value of another type becomes null here and yields no parameter.
            var feature = values[0] as ObjectProvider<FeatureEntity>;
            var midPoint = values[1] as ObjectProvider<TechnicalPoint>;
            if (feature == null || midPoint == null)
            {
                return null;
            }

            return new ConvertToArcParameters(feature, midPoint);
        }
        #endregion

        /// <summary>
        /// The feature of the Line that should be translated into an Arc<br/>
        /// Type: <see cref="ObjectProvider{T}"/> T : <see cref="FeatureEntity"/></summary>
        public ObjectProvider<FeatureEntity> Feature
        {
            [Pure]
            get { return _feature; }
            private set { _feature = value; }
        }

        /// <summary>
        /// The FixPoint of the ArcFeature linked to the line<br/>
        /// Type: <see cref="ObjectProvider{T}"/> T : <see cref="TechnicalPoint"/></summary>
        public ObjectProvider<TechnicalPoint> MidPoint
        {
            [Pure]
            get { return _midPoint; }
            // Unlike Feature, the midpoint may be replaced after construction, and this setter
            // does not check for null.
            set { _midPoint = value; }
        }

        #region Local Fields

        private ObjectProvider<FeatureEntity> _feature;
        private ObjectProvider<TechnicalPoint> _midPoint;

        #endregion
    }
}
