namespace Alrinor.Sprout.Dom.Analysis
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;


    /// <summary>
    /// Allows surveyors to measure objects that follow a time dependent pattern, such as measuring antenna phase center variations.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TimeSeriesPointResultMetadata : MetadataObject
    {


        // Static data for this domain object type
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        // A helper class for comparing instances of this type for equallity.
        private static EqualsBuilder<ITimeSeriesPointResult> EqualsBuilder;


        static TimeSeriesPointResultMetadata()
        {
            EqualsBuilder = new EqualsBuilder<ITimeSeriesPointResult>().Compile();
        
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        }

        
        /// <summary>
        /// Returns a dictionary containing meta data info for all properties of this type, keyed by property name.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <summary>
        /// Returns the associated domain type.
        /// </summary>
        public override Type DomType => typeof(TimeSeriesPointResult);

        /// <summary>
        /// Returns the associated interface type.
        /// </summary>
        public override Type InterfaceType => typeof(ITimeSeriesPointResult);

        /// <summary>
        /// Compares two instances of this type for equallity.
        /// </summary>
        /// <param name="a">The first instance.</param>
        /// <param name="b">The second instance.</param>
        /// <returns>True if values compare equal, otherwise false.</returns>
        public new static bool AreEqual(ITimeSeriesPointResult a, ITimeSeriesPointResult b)
        {
            // Prevent recursion by checking for interface type and not Metadata-instance type
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                // Compare now the base result
                return ResultMetadata.AreEqual((IResult)a, (IResult)b);
            }

            return false;
        }

        /// <summary>
        /// Indirect comparison of two instance-references of the associated domain object type.
        /// Required for checking constraints where instance types are checked through instance reference.
        /// </summary>
        /// <param name="a">The first reference.</param>
        /// <param name="b">The second reference.</param>
        /// <returns>True if values compare equal, otherwise false.</returns>
        public override bool AreInterfaceEqual(object a, object b) =>
            AreEqual(a as ITimeSeriesPointResult, b as ITimeSeriesPointResult);





        /// <summary>
        /// Create dictionary containing meta data info for all properties of this type, keyed by property name.
        /// </summary>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IResult)))
            {
                {"Parameter",
			        new PropertyMetadata<ITimeSeriesPointResult, ITimeSeriesPointParameter>(
                        "Parameter",
                        (MeasureBase)null,
                        CheckedConstraints<ITimeSeriesPointParameter>.Empty,
                        EnforcedConstraints<ITimeSeriesPointParameter>.Empty,
                        false)
                },
                {"Statistics",
			        new PropertyMetadata<ITimeSeriesPointResult, ITimeSeriesPointStatistics>(
                        "Statistics",
                        (MeasureBase)null,
                        CheckedConstraints<ITimeSeriesPointStatistics>.Empty,
                        EnforcedConstraints<ITimeSeriesPointStatistics>.Empty,
                        false)
                }
            };
        }






    }
}
