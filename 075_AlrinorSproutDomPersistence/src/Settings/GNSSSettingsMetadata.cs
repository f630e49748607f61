using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Dom.Persistence.Settings {
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSSettingsMetadata : MetadataObject {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        static GNSSSettingsMetadata() {
                    properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
                    EqualsBuilder = new EqualsBuilder<IGNSSSettings>()
                        .Include(a => a.ProcessingParameters)
                        .Include(a => a.TimeFormatPrecision)
        .Include(a => a.ProcessingConfiguration)
        .Include(a => a.StoreFixedResultsImmediately)
        .Include(a => a.StoreResultFilter)
        .Include(a => a.SwitchToResultsAfterProcessing)
        .Include(a => a.ProcessNavigatedTracksAfterImport)
        .Include(a => a.SetAsAutomaticAfterImport)
                        .Include(a => a.ProcessingMode)
        .Include(a => a.TimeSystemKind)
                        .Compile();
                }
        
                /// <inheritdoc />
                public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
        
                /// <inheritdoc />
                public override Type DomType => typeof (GNSSSettings);
        
                /// <inheritdoc />
                public override Type InterfaceType => typeof (IGNSSSettings);
        
                private static readonly EqualsBuilder<IGNSSSettings> EqualsBuilder;

        public static bool AreEqual(IGNSSSettings a, IGNSSSettings b) {
                    return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b) { return AreEqual(a as IGNSSSettings, b as IGNSSSettings); }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata>() {
                    {
            "ProcessingParameters", new PropertyMetadata<IGNSSSettings, IGNSSProcessingParameters>(
            "ProcessingParameters",
            null,
        new CheckedConstraints<IGNSSProcessingParameters>(new NotNullConstraint()),
            EnforcedConstraints<IGNSSProcessingParameters>.Empty,
            false)},
            {
            "TimeFormatPrecision", new PropertyMetadata<IGNSSSettings, int>(
            "TimeFormatPrecision",
            null,
        new CheckedConstraints<int>(new PositiveConstraint<int>()),
            EnforcedConstraints<int>.Empty,
            false)},
            {
            "ProcessingConfiguration", new PropertyMetadata<IGNSSSettings, IGNSSProcessingConfiguration>(
            "ProcessingConfiguration",
            null,
            CheckedConstraints<IGNSSProcessingConfiguration>.Empty,
            EnforcedConstraints<IGNSSProcessingConfiguration>.Empty,
            false)},
            {
            "StoreFixedResultsImmediately", new PropertyMetadata<IGNSSSettings, bool>(
            "StoreFixedResultsImmediately",
            null,
            CheckedConstraints<bool>.Empty,
            EnforcedConstraints<bool>.Empty,
            false)},
            {
            "StoreResultFilter", new PropertyMetadata<IGNSSSettings, StoreProcessingResultFilter>(
            "StoreResultFilter",
            null,
            CheckedConstraints<StoreProcessingResultFilter>.Empty,
            EnforcedConstraints<StoreProcessingResultFilter>.Empty,
            false)},
            {
            "SwitchToResultsAfterProcessing", new PropertyMetadata<IGNSSSettings, bool>(
            "SwitchToResultsAfterProcessing",
            null,
            CheckedConstraints<bool>.Empty,
            EnforcedConstraints<bool>.Empty,
            false)},
            {
            "ProcessNavigatedTracksAfterImport", new PropertyMetadata<IGNSSSettings, bool>(
            "ProcessNavigatedTracksAfterImport",
            null,
            CheckedConstraints<bool>.Empty,
            EnforcedConstraints<bool>.Empty,
            false)},
            {
            "SetAsAutomaticAfterImport", new PropertyMetadata<IGNSSSettings, bool>(
            "SetAsAutomaticAfterImport",
            null,
            CheckedConstraints<bool>.Empty,
            EnforcedConstraints<bool>.Empty,
            false)},
            {
            "ProcessingMode", new PropertyMetadata<IGNSSSettings, GNSSProcessingMode>(
            "ProcessingMode",
            null,
            CheckedConstraints<GNSSProcessingMode>.Empty,
            EnforcedConstraints<GNSSProcessingMode>.Empty,
            false)},
            {
            "TimeSystemKind", new PropertyMetadata<IGNSSSettings, TimeSystemKind>(
            "TimeSystemKind",
            null,
            CheckedConstraints<TimeSystemKind>.Empty,
            EnforcedConstraints<TimeSystemKind>.Empty,
            false)},    };
        }
    }
}
