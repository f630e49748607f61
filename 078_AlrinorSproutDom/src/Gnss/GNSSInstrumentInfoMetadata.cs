namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Utility;

    /// <summary>
    /// A DomMetadata structure generated based on the <see cref="IGNSSInstrumentInfo"/> interface 
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSInstrumentInfoMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static readonly EqualsBuilder<IGNSSInstrumentInfo> EqualsBuilder;

        static GNSSInstrumentInfoMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGNSSInstrumentInfo>()
                .Include(o => o.Created)
                .Include(o => o.CharacterSetId)
                .Include(o => o.BootVersion)
                .Include(o => o.FirmwareVersion)
                .Include(o => o.MeasurementEngineVersion)
                .Include(o => o.IGSName)
                .Include(o => o.EquipmentName)
                .Include(o => o.InstrumentId)
                .Include(o => o.SerialNumber)
                .Include(o => o.CreatorSoftwareName)
                .Include(o => o.CreatorSoftwareVersion)
                .Include(o => o.BadCodeFrequencies)
                .Include(o => o.PhaseShiftCorrectionKind)
                .Compile();
        }

        /// <summary>
        /// Returns the property for the entity
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the Dom type that is represented by this metadata.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(GNSSInstrumentInfo); }
        }

        /// <summary>
        /// Gets the Dom Interface type that is represented by this metadata.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IGNSSInstrumentInfo); }
        }

        /// <summary>
        /// Compares this instance with another for equality. 
        /// </summary>
        public static bool AreEqual(IGNSSInstrumentInfo a, IGNSSInstrumentInfo b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <see cref="MetadataObject.AreInterfaceEqual"/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSInstrumentInfo, b as IGNSSInstrumentInfo);
        }

        #region CreateProperties Implementation

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                // IGNSSInstrumentInfo.Created
                { "Created",
                    new PropertyMetadata<IGNSSInstrumentInfo, DateTime>
                    (
                        name:              "Created",
                        measure:           new Model.Measures.DateTime(Model.Measures.DateTimeFormat.dateOnly),
                        checkedConstraints: CheckedConstraints<DateTime>.Empty,
                        enforcedConstraints: EnforcedConstraints<DateTime>.Empty
                    )
                },
                // IGNSSInstrumentInfo.CharacterSetId
                { "CharacterSetId",
                    new PropertyMetadata<IGNSSInstrumentInfo, int>
                    (
                        name:              "CharacterSetId",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<int>.Empty,
                        enforcedConstraints: EnforcedConstraints<int>.Empty
                    )
                },
                // IGNSSInstrumentInfo.BootVersion
                { "BootVersion",
                    new PropertyMetadata<IGNSSInstrumentInfo, VersionInfo>
                    (
                        name:              "BootVersion",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<VersionInfo>.Empty,
                        enforcedConstraints: EnforcedConstraints<VersionInfo>.Empty
                    )
                },
                // IGNSSInstrumentInfo.FirmwareVersion
                { "FirmwareVersion",
                    new PropertyMetadata<IGNSSInstrumentInfo, VersionInfo>
                    (
                        name:              "FirmwareVersion",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<VersionInfo>.Empty,
                        enforcedConstraints: EnforcedConstraints<VersionInfo>.Empty
                    )
                },
                // IGNSSInstrumentInfo.MeasurementEngineVersion
                { "MeasurementEngineVersion",
                    new PropertyMetadata<IGNSSInstrumentInfo, VersionInfo>
                    (
                        name:              "MeasurementEngineVersion",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<VersionInfo>.Empty,
                        enforcedConstraints: EnforcedConstraints<VersionInfo>.Empty
                    )
                },
                // IGNSSInstrumentInfo.IGSName
                { "IGSName",
                    new PropertyMetadata<IGNSSInstrumentInfo, string>
                    (
                        name:              "IGSName",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<string>.Empty,
                        enforcedConstraints: EnforcedConstraints<string>.Empty
                    )
                },
                // IGNSSInstrumentInfo.EquipmentName
                { "EquipmentName",
                    new PropertyMetadata<IGNSSInstrumentInfo, string>
                    (
                        name:              "EquipmentName",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<string>.Empty,
                        enforcedConstraints: EnforcedConstraints<string>.Empty
                    )
                },
                // IGNSSInstrumentInfo.InstrumentId
                { "InstrumentId",
                    new PropertyMetadata<IGNSSInstrumentInfo, string>
                    (
                        name:              "InstrumentId",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<string>.Empty,
                        enforcedConstraints: EnforcedConstraints<string>.Empty
                    )
                },
                // IGNSSInstrumentInfo.SerialNumber
                { "SerialNumber",
                    new PropertyMetadata<IGNSSInstrumentInfo, string>
                    (
                        name:              "SerialNumber",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<string>.Empty,
                        enforcedConstraints: EnforcedConstraints<string>.Empty
                    )
                },
                // IGNSSInstrumentInfo.CreatorSoftwareName
                { "CreatorSoftwareName",
                    new PropertyMetadata<IGNSSInstrumentInfo, string>
                    (
                        name:              "CreatorSoftwareName",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<string>.Empty,
                        enforcedConstraints: EnforcedConstraints<string>.Empty
                    )
                },
                // IGNSSInstrumentInfo.CreatorSoftwareVersion
                { "CreatorSoftwareVersion",
                    new PropertyMetadata<IGNSSInstrumentInfo, VersionInfo>
                    (
                        name:              "CreatorSoftwareVersion",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<VersionInfo>.Empty,
                        enforcedConstraints: EnforcedConstraints<VersionInfo>.Empty
                    )
                },
                // IGNSSInstrumentInfo.BadCodeFrequencies
                { "BadCodeFrequencies",
                    new PropertyMetadata<IGNSSInstrumentInfo, FrequencyBand>
                    (
                        name:              "BadCodeFrequencies",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<FrequencyBand>.Empty,
                        enforcedConstraints: EnforcedConstraints<FrequencyBand>.Empty
                    )
                },
                // IGNSSInstrumentInfo.PhaseShiftCorrectionKind
                { "PhaseShiftCorrectionKind",
                    new PropertyMetadata<IGNSSInstrumentInfo, PhaseShiftCorrectionKind>
                    (
                        name:              "PhaseShiftCorrectionKind",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<PhaseShiftCorrectionKind>.Empty,
                        enforcedConstraints: EnforcedConstraints<PhaseShiftCorrectionKind>.Empty
                    )
                },
                // IGNSSInstrumentInfo.TerrestrialSystemCorrectionValues
                { "TerrestrialSystemCorrectionValues",
                    new PropertyMetadata<IGNSSInstrumentInfo, Dictionary<Signal, double>>
                    (
                        name:              "TerrestrialSystemCorrectionValues",
                        measure:           null,
                        checkedConstraints: CheckedConstraints<Dictionary<Signal, double>>.Empty,
                        enforcedConstraints: EnforcedConstraints<Dictionary<Signal, double>>.Empty
                    )
                }
            };
        }

        /// <summary>
        /// Initializes a new instance of the metadata.
        /// </summary>
        public GNSSInstrumentInfoMetadata() { }

        #endregion
    }
}
