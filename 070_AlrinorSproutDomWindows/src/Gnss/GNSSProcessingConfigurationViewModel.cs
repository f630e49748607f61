namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Represents the configuration parameter used for the processing of GNSS data.
    /// </summary>
    [MetadataType(typeof(GNSSProcessingConfigurationMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class GNSSProcessingConfigurationViewModel : SproutDomainViewModel, IGNSSProcessingConfiguration, IMetadataProvider, IEquatable<IGNSSProcessingConfiguration>
    {
        private Dictionary<string, ProcessingTool> processingSelection;

        public GNSSProcessingConfigurationViewModel(GNSSProcessingConfiguration boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(@"boxedObject");
            }

            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        protected GNSSProcessingConfigurationViewModel()
        {
            this.processingSelection = new Dictionary<string, ProcessingTool>();
        }

        /// <summary>
        /// Gets the processing tool selection.
        /// </summary>
        public Dictionary<string, ProcessingTool> ProcessingSelection
        {
            get
            {
                return this.processingSelection;
            }

            private set
            {
                if (!object.Equals(value, this.processingSelection))
                {
                    this.processingSelection = value;
                    this.RaisePropertyChangedEvent("ProcessingSelection");
                }
            }
        }

        private Dictionary<string, List<GNSSExclusionWindow>> exclusion;

        /// <summary>
        /// Gets or sets the ExclusionTable
        /// </summary>
        public Dictionary<string, List<GNSSExclusionWindow>> Exclusion
        {
            get
            {
                return this.exclusion;
            }

            set
            {
                if (!object.Equals(value, this.exclusion))
                {
                    this.exclusion = value;
                    this.RaisePropertyChangedEvent("Exclusion");
                }
            }
        }

        private Dictionary<string, Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>>> satelliteExclusion;

        /// <summary>
        /// Gets or sets the SatelliteExclusionTable
        /// </summary>
        public Dictionary<string, Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>>> SatelliteExclusion
        {
            get
            {
                return this.satelliteExclusion;
            }

            set
            {
                if (!object.Equals(value, this.satelliteExclusion))
                {
                    this.satelliteExclusion = value;
                    this.RaisePropertyChangedEvent("SatelliteExclusion");
                }
            }
        }

        /// <summary>
        /// Determines whether the specified IGNSSProcessingConfiguration is equal to the current IGNSSProcessingConfiguration.
        /// </summary>
        public bool Equals(IGNSSProcessingConfiguration other)
        {
            return GNSSProcessingConfigurationMetadata.AreEqual(this, other);
        }
    }
}
