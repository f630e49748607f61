namespace Alrinor.Sprout.Dom.Gnss
{
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// The resource metadata <see cref="GNSSMeasurementMetadata"/>.
    /// </summary>
    /// <remarks>
    /// Model type <see cref="IGNSSMeasurement"/>, DOM type <see cref="GNSSMeasurement"/>.
    /// </remarks>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class GNSSMeasurementMetadata : MetadataObject
    {
        /// <summary>
        /// Gets all the property metadata from type GNSSMeasurement.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// An equals builder to do the base compare.
        /// </summary>
        private static EqualsBuilder<IGNSSMeasurement> EqualsBuilder = new EqualsBuilder<IGNSSMeasurement>()
            .Include(a => a.StartOfOccupation)
            .Include(a => a.DX)
            .Include(a => a.DY)
            .Include(a => a.DZ)
            .Include(a => a.SystemUsed)
            .Include(a => a.SystemUsedToFix)
            .Include(a => a.PositionKind)
            .Include(a => a.FrequencyBand)
            .Compile();

        /// <summary>
        /// Creates all the property metadata from type GNSSMeasurement.
        /// </summary>
        /// <returns>The property mappings.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(MeasurementMetadata)))
            {
                { nameof(IGNSSMeasurement.StartOfOccupation), new PropertyMetadata<IGNSSMeasurement, GPSTime>(nameof(IGNSSMeasurement.StartOfOccupation), new Model.Measures.GPSTime(), Model.Constraints.CheckedConstraints<GPSTime>.Empty, Model.Constraints.EnforcedConstraints<GPSTime>.Empty, false) },
                { nameof(IGNSSMeasurement.DX), new PropertyMetadata<IGNSSMeasurement, double>(nameof(IGNSSMeasurement.DX), new Model.Measures.Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, false) },
                { nameof(IGNSSMeasurement.DY), new PropertyMetadata<IGNSSMeasurement, double>(nameof(IGNSSMeasurement.DY), new Model.Measures.Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, false) },
                { nameof(IGNSSMeasurement.DZ), new PropertyMetadata<IGNSSMeasurement, double>(nameof(IGNSSMeasurement.DZ), new Model.Measures.Distance(), Model.Constraints.CheckedConstraints<double>.Empty, Model.Constraints.EnforcedConstraints<double>.Empty, false) },
                { nameof(IGNSSMeasurement.Quality), new PropertyMetadata<IGNSSMeasurement, IQuality>(nameof(IGNSSMeasurement.Quality), null, Model.Constraints.CheckedConstraints<IQuality>.Empty, Model.Constraints.EnforcedConstraints<IQuality>.Empty, false) },
                { nameof(IGNSSMeasurement.BaselineFlags), new PropertyMetadata<IGNSSMeasurement, GNSSBaselineFlags>(nameof(IGNSSMeasurement.BaselineFlags), null, Model.Constraints.CheckedConstraints<GNSSBaselineFlags>.Empty, Model.Constraints.EnforcedConstraints<GNSSBaselineFlags>.Empty, false) },
                { nameof(IGNSSMeasurement.SystemUsed), new PropertyMetadata<IGNSSMeasurement, SatelliteSystem>(nameof(IGNSSMeasurement.SystemUsed), null, Model.Constraints.CheckedConstraints<SatelliteSystem>.Empty, Model.Constraints.EnforcedConstraints<SatelliteSystem>.Empty, false) },
                { nameof(IGNSSMeasurement.SystemUsedToFix), new PropertyMetadata<IGNSSMeasurement, SatelliteSystem>(nameof(IGNSSMeasurement.SystemUsedToFix), null, Model.Constraints.CheckedConstraints<SatelliteSystem>.Empty, Model.Constraints.EnforcedConstraints<SatelliteSystem>.Empty, false) },
                { nameof(PositionKind), new PropertyMetadata<IGNSSMeasurement, PositionKind>(nameof(PositionKind), null, Model.Constraints.CheckedConstraints<PositionKind>.Empty, Model.Constraints.EnforcedConstraints<PositionKind>.Empty, false) },
                { nameof(FrequencyBand), new PropertyMetadata<IGNSSMeasurement, FrequencyBand>(nameof(FrequencyBand), null, Model.Constraints.CheckedConstraints<FrequencyBand>.Empty, Model.Constraints.EnforcedConstraints<FrequencyBand>.Empty, false) },
            };
        }

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <inheritdoc />
        public override Type DomType => typeof(Alrinor.Sprout.Dom.Gnss.GNSSMeasurement);

        /// <inheritdoc />
        public override Type InterfaceType => typeof(IGNSSMeasurement);

        /// <inheritdoc />
        public override Type BareType => typeof(Alrinor.Sprout.Dom.Gnss.GNSSMeasurementEntity);

        /// <summary>
        /// Is true if the properties are equal in a and b.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>True if the properties are equal. False otherwise.</returns>
        public static bool AreEqual(IGNSSMeasurement a, IGNSSMeasurement b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }

            return MeasurementMetadata.AreEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSMeasurement, b as IGNSSMeasurement);
        }
    }
}
