namespace Alrinor.Sprout.Dom.Analysis
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Class with meta data for TimeSeriesPointKernelResult.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TimeSeriesPointKernelResultMetadata : MetadataObject
    {
        private static EqualsBuilder<ITimeSeriesPointKernelResult> EqualsBuilder;
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties;

        static TimeSeriesPointKernelResultMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<ITimeSeriesPointKernelResult>()
                           .Include(i => i.Reference)
                           .Compile();
        }

        /// <summary>
        /// Gets the property Metadata.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        /// Gets the type of the dom object.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof(TimeSeriesPointKernelResult);
            }
        }

        /// <summary>
        /// Gets the type of the public interface.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(ITimeSeriesPointKernelResult);
            }
        }

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="a">First object to compare.</param>
        /// <param name="b">Second object to compare.</param>
        public static bool AreEqual(ITimeSeriesPointKernelResult a, ITimeSeriesPointKernelResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="a">First object to compare.</param>
        /// <param name="b">Second object to compare.</param>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return TimeSeriesPointKernelResultMetadata.AreEqual(a as ITimeSeriesPointKernelResult, b as ITimeSeriesPointKernelResult);
        }

        /// <summary>
        /// Builds the property dictionary for the <see cref="ITimeSeriesPointKernelResult"/> and intializes the properties.
        /// </summary>
        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            Dictionary<String, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>
            {
                { nameof(ITimeSeriesPointKernelResult.Reference), new PropertyMetadata<ITimeSeriesPointKernelResult, ITechnicalPoint>(nameof(ITimeSeriesPointKernelResult.Reference), null, CheckedConstraints<ITechnicalPoint>.Empty, EnforcedConstraints<ITechnicalPoint>.Empty, false) },
                { nameof(ITimeSeriesPointKernelResult.TechnicalPoints), new PropertyMetadata<ITimeSeriesPointKernelResult, List<ITechnicalPoint>>(nameof(ITimeSeriesPointKernelResult.TechnicalPoints), null, CheckedConstraints<List<ITechnicalPoint>>.Empty, EnforcedConstraints<List<ITechnicalPoint>>.Empty, false) },
                { nameof(ITimeSeriesPointKernelResult.PositionDifferences), new PropertyMetadata<ITimeSeriesPointKernelResult, List<IPositionDifference>>(nameof(ITimeSeriesPointKernelResult.PositionDifferences), null, CheckedConstraints<List<IPositionDifference>>.Empty, EnforcedConstraints<List<IPositionDifference>>.Empty, false) }
            };

            return properties;
        }

        public TimeSeriesPointKernelResultMetadata()
        {
        }
    }
}
