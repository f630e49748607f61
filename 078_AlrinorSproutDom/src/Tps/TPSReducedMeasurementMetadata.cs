#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// TPS reduced measurement metadata.
    /// </summary>
    [Serializable]
    [GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSReducedMeasurementMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<ITPSReducedMeasurement> EqualsBuilder;

        static TPSReducedMeasurementMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<ITPSReducedMeasurement>()
                     .Include(_ => _.SdHorizontalAngle)
                     .Include(_ => _.SdVerticalAngle)
                     .Include(_ => _.SdSlopeDistance)
                     .Include(_ => _.SdHorizontalDistance)
                     .Include(_ => _.SdVerticalDistance)
                     .Compile();
        }

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <inheritdoc />
        public override Type DomType
        {
            get { return typeof(TPSReducedMeasurement); }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get { return typeof(ITPSReducedMeasurement); }
        }

        /// <inheritdoc />
        public override Type BareType
        {
            get { return typeof(TPSReducedMeasurement); }
        }

        /// <summary>
        /// Compares tw instances of ITPSReducedMeasurement for equal property values.
        /// </summary>
        public static bool AreEqual(ITPSReducedMeasurement a, ITPSReducedMeasurement b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
                return false;

            if (!TPSMeasurementMetadata.AreEqual(a, b))
                return false;

            return CompositeMeasurementMetadata.AreEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSReducedMeasurement, b as ITPSReducedMeasurement);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(
                      TypeMetadataProvider.Instance.GetMergedProperties(
                        typeof(TPSMeasurement),
                        typeof(VirtualTPSMeasurement)))
                      {
                     { @"SdHorizontalAngle", new PropertyMetadata<ITPSReducedMeasurement, double>(@"SdHorizontalAngle", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                     { @"SdVerticalAngle", new PropertyMetadata<ITPSReducedMeasurement, double>(@"SdVerticalAngle", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                     { @"SdSlopeDistance", new PropertyMetadata<ITPSReducedMeasurement, double>(@"SdSlopeDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                     { @"SdHorizontalDistance", new PropertyMetadata<ITPSReducedMeasurement, double>(@"SdHorizontalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                     { @"SdVerticalDistance", new PropertyMetadata<ITPSReducedMeasurement, double>(@"SdVerticalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
                      };
        }
    }
}
