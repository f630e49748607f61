using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Parameters for the JoinFeatures command.
    /// </summary>
    public sealed class JoinFeaturesParameters
    {
        #region Fields

        /// <summary>
        /// Declared before ConverterValue because static fields initialize in textual order;
        /// reversed, ConverterValue would read a null Lazy and type initialization would fail.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Reading Value here builds the converter during static initialization, so it exists
        /// before Converter is first used.
        /// </summary>
        private static readonly object ConverterValue = ConverterField.Value;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of a collection of <see cref="JoinFeaturesParameters"/>.
        /// </summary>
        /// <param name="features">The features.</param>
        public JoinFeaturesParameters(ICollection<ObjectProvider<FeatureEntity>> features)
        {
            if (features == null)
            {
                throw new ArgumentNullException("features");
            }

            // Stored as given, not copied, so later changes to the caller's collection show
            // through Features.
            Features = features;
        }

        /// <summary>
        /// Initializes a new instance of a collection of <see cref="JoinFeaturesParameters"/>.
        /// </summary>
        /// <param name="features">The features.</param>
        public JoinFeaturesParameters(params ObjectProvider<FeatureEntity>[] features)
            : this((ICollection<ObjectProvider<FeatureEntity>>)features)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the converter.
        /// </summary>
        ///
        /// <value>
        /// The converter.
        /// </value>
        public static object Converter
        {
            get 
            { 
                return ConverterValue; 
            }
        }

        /// <summary>
        /// Gets the features.
        /// </summary>
        public ICollection<ObjectProvider<FeatureEntity>> Features { get; private set; }

        #endregion

        #region Methods

        private static object Convert(object[] values)
        {
            if (values.Length == 0)
            {
                return null;
            }

            // A value that is not a collection becomes null here, and then gives no parameters.
            var features = values[0] as ICollection<ObjectProvider<FeatureEntity>>;
            // Only a single bound value is accepted; two or more give no parameters.
            if (values.Length == 1 && features != null)
            {
                return new JoinFeaturesParameters(features);
            }

            return null;
        }

        #endregion
    }
}
