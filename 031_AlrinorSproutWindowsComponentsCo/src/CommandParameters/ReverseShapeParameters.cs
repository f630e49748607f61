using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;
using Pure = JetBrains.Annotations.PureAttribute;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// The reverse shape Command parameter.
    /// </summary>
    [PublicAPI]
    public sealed class ReverseShapeParameters
    {
        /// <summary>
        /// Created on first use and shared by every binding of this parameter type.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));


        public ReverseShapeParameters(ObjectProvider<FeatureEntity> feature)
        {
            if (feature == null) throw new ArgumentNullException(nameof(feature));

            Feature = feature;
        }

        #region converters

        public static object Converter
        {
            [Pure]
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Accepts exactly one bound value; zero or more than one yields null.
        /// </summary>
        static private object Convert(object[] values)
        {

            if (values.Length == 0)
                return null;
            if (values.Length == 1)
            {
                // A value that is not a feature provider becomes null here and yields no
                // parameter.
                var feature = values[0] as ObjectProvider<FeatureEntity>;
                if (feature == null)
                    return null;
                return new ReverseShapeParameters(feature);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// The feature whose shape should be reversed<br/>
        /// Type: <see cref="ObjectProvider{T}"/> T : <see cref="FeatureEntity"/></summary>
        public ObjectProvider<FeatureEntity> Feature
        {
            [Pure]
            get { return _feature; }
            // Set only by the constructor, so the feature stays fixed for the life of the
            // parameter.
            private set { _feature = value; }
        }


        #region Local Fields

        private ObjectProvider<FeatureEntity> _feature;

        #endregion
    }
}
