namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;


    /// <summary>Represents the instrument related information and is used to bind to a 'GNSSInstrumentInfo' domain type.</summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSInstrumentInfoMetadata))]
    public class GNSSInstrumentInfoViewModel : SproutDomainViewModel, IGNSSInstrumentInfo, IMetadataProvider, IEquatable<IGNSSInstrumentInfo>
    {
        // Members
        #region Backing Fields

        private DateTime created;
        private int characterSetId;

        private VersionInfo bootVersion;
        private VersionInfo firmwareVersion;
        private VersionInfo measurementEngineVersion;

        private string iGSName;

        private string equipmentName;

        private string instrumentId;
        private string serialNumber;

        private string creatorSoftwareName;
        private VersionInfo creatorSoftwareVersion;

        private FrequencyBand badCodeFrequencies;

        private PhaseShiftCorrectionKind phaseShiftCorrectionKind;
        private Dictionary<Signal, double> glonassCodePhaseBiasCorrections;

        #endregion



        // Constructor
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Gnss.GNSSInstrumentInfoViewModel"/> class.</summary>
        /// <param name="boxedObject">The <see cref="T:Alrinor.Sprout.Dom.Gnss.GNSSInstrumentInfo"/>.</param>
        public GNSSInstrumentInfoViewModel(GNSSInstrumentInfo boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            BoxedObject = boxedObject;
        }

        /// <summary>Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Gnss.GNSSInstrumentInfoViewModel"/> class.</summary>
        protected GNSSInstrumentInfoViewModel()
        {
        }
        
        #endregion

        // Properties
        #region Properties

        /// <summary>Get / set handler for Created</summary>
        public DateTime Created
        {
            get
            {
                return created;
            }
            set
            {
                if (Equals(value, created))
                {
                    return;
                }

                created = value;
                RaisePropertyChangedEvent("Created");
            }
        }


        /// <summary>Get / set handler for CharacterSetId</summary>
        public int CharacterSetId
        {
            get
            {
                return characterSetId;
            }
            set
            {
                if (Equals(value, characterSetId))
                {
                    return;
                }

                characterSetId = value;
                RaisePropertyChangedEvent("CharacterSetId");
            }
        }




        /// <summary>Get / set handler for BootVersion</summary>
        public VersionInfo BootVersion
        {
            get
            {
                return bootVersion;
            }
            set
            {
                if (Equals(value, bootVersion))
                {
                    return;
                }

                bootVersion = value;
                RaisePropertyChangedEvent("BootVersion");
            }
        }

        /// <summary>Get / set handler for FirmwareVersion</summary>
        public VersionInfo FirmwareVersion
        {
            get
            {
                return firmwareVersion;
            }
            set
            {
                if (object.Equals(value, firmwareVersion))
                {
                    return;
                }

                firmwareVersion = value;
                RaisePropertyChangedEvent("FirmwareVersion");
            }
        }

        /// <summary>Get / set handler for MeasurementEngineVersion</summary>
        public VersionInfo MeasurementEngineVersion
        {
            get
            {
                return measurementEngineVersion;
            }
            set
            {
                if (object.Equals(value, measurementEngineVersion))
                {
                    return;
                }

                measurementEngineVersion = value;
                RaisePropertyChangedEvent("MeasurementEngineVersion");
            }
        }


        /// <summary>Get / set handler for IGSName</summary>
        public string IGSName
        {
            get
            {
                return iGSName;
            }
            set
            {
                if (Equals(value, iGSName))
                {
                    return;
                }

                iGSName = value;
                RaisePropertyChangedEvent("IGSName");
            }
        }



        /// <summary>Get / set handler for EquipmentName</summary>
        public string EquipmentName
        {
            get
            {
                return equipmentName;
            }
            set
            {
                if (object.Equals(value, equipmentName))
                {
                    return;
                }

                equipmentName = value;
                RaisePropertyChangedEvent("EquipmentName");
            }
        }



        /// <summary>Get / set handler for InstrumentId</summary>
        public string InstrumentId
        {
            get
            {
                return instrumentId;
            }
            set
            {
                if (Equals(value, instrumentId))
                {
                    return;
                }

                instrumentId = value;
                RaisePropertyChangedEvent("InstrumentId");
            }
        }

        /// <summary>Get / set handler for SerialNumber</summary>
        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                if (object.Equals(value, serialNumber))
                {
                    return;
                }

                serialNumber = value;
                RaisePropertyChangedEvent("SerialNumber");
            }
        }




        /// <summary>Get / set handler for CreatorSoftwareName</summary>
        public string CreatorSoftwareName
        {
            get
            {
                return creatorSoftwareName;
            }
            set
            {
                if (Equals(value, creatorSoftwareName))
                {
                    return;
                }

                creatorSoftwareName = value;
                RaisePropertyChangedEvent("CreatorSoftwareName");
            }
        }

        /// <summary>Get / set handler for CreatorSoftwareVersion</summary>
        public VersionInfo CreatorSoftwareVersion
        {
            get
            {
                return creatorSoftwareVersion;
            }
            set
            {
                if (Equals(value, creatorSoftwareVersion))
                {
                    return;
                }

                creatorSoftwareVersion = value;
                RaisePropertyChangedEvent("CreatorSoftwareVersion");
            }
        }



        /// <summary>Get / set handler for BadCodeFrequencies</summary>
        public FrequencyBand BadCodeFrequencies
        {
            get
            {
                return badCodeFrequencies;
            }
            set
            {
                if (Equals(value, badCodeFrequencies))
                {
                    return;
                }

                badCodeFrequencies = value;
                RaisePropertyChangedEvent("BadCodeFrequencies");
            }
        }



        /// <summary>Get / set handler for PhaseShiftCorrectionKind</summary>
        public PhaseShiftCorrectionKind PhaseShiftCorrectionKind
        {
            get
            {
                return phaseShiftCorrectionKind;
            }
            set
            {
                if (Equals(value, phaseShiftCorrectionKind))
                {
                    return;
                }

                phaseShiftCorrectionKind = value;
                RaisePropertyChangedEvent("PhaseShiftCorrectionKind");
            }
        }

        /// <summary>Get / set handler for GlonassCodePhaseBiasCorrections</summary>
        public Dictionary<Signal, double> GlonassCodePhaseBiasCorrections
        {
            get
            {
                return glonassCodePhaseBiasCorrections;
            }
            set
            {
                if (object.Equals(value, glonassCodePhaseBiasCorrections))
                {
                    return;
                }

                glonassCodePhaseBiasCorrections = value;
                RaisePropertyChangedEvent("GlonassCodePhaseBiasCorrections");
            }
        }

        #endregion

        // Public methods
        #region Public Methods


        /// <summary>Method ported for class GNSSInstrumentInfo</summary>
        /// <param name="other">The IGNSSInstrumentInfo to compare</param>
        public bool Equals(IGNSSInstrumentInfo other)
        {
            return GNSSInstrumentInfoMetadata.AreEqual(this, other);
        }
        #endregion Public Methods
    }
}
