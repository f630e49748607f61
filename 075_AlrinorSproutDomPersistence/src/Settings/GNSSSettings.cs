namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSSettingsMetadata))]
    public partial class GNSSSettings : PersistenceSettings, IGNSSSettings, IMetadataProvider, IEquatable<IGNSSSettings>, IEquatable<GNSSSettings>
    {
        private static readonly GNSSSettings defaultSettings = new GNSSSettings().AsReadOnly();

        [DataMember(Name = "pp")]
        private IGNSSProcessingParameters processingParameters;

        [DataMember(Name = "pc")]
        private IGNSSProcessingConfiguration processingConfiguration;

        [DataMember(Name = "sfri")]
        private bool storeFixedResultsImmediately;

        [DataMember(Name = "srf")]
        private StoreProcessingResultFilter storeResultFilter;

        [DataMember(Name = "srap")]
        private bool switchToResultsAfterProcessing;

        [DataMember(Name = "pntai")]
        private bool processNavigatedTracksAfterImport;

        [DataMember(Name = "saaai")]
        private bool setAsAutomaticAfterImport;

        [DataMember(Name = "gpm")]
        private GNSSProcessingMode processingMode;

        [DataMember(Name = "tfp")]
        private int timeFormatPrecision;

        [DataMember(Name = "tsk")]
        private TimeSystemKind timeSystemKind;

        /*
        * Constructors
        */
        /// <summary>
        /// Initializes a new instance of the GNSSSettings class that needs to be modifiable.
        /// </summary>
        public GNSSSettings()
        {
            this.processingParameters = new GNSSProcessingParameters();

            this.switchToResultsAfterProcessing = true;
            this.processNavigatedTracksAfterImport = true;
            this.processingMode = GNSSProcessingMode.Process;
            this.timeSystemKind = TimeSystemKind.Utc;
        }

        /// <summary>
        /// Initializes a new instance of the GNSSSettings class as a copy of another GNSSSettings instance.
        /// </summary>
        /// <param name="other">Source object.</param>
        public GNSSSettings(GNSSSettings other)
        {
            this.processingParameters = new GNSSProcessingParameters();

            this.switchToResultsAfterProcessing = true;
            this.processNavigatedTracksAfterImport = true;
            this.processingMode = GNSSProcessingMode.Process;
            this.timeSystemKind = TimeSystemKind.Utc;

            this.CloneFrom(other);
        }

        /*
         * Properties
         */

        /// <summary>
        /// Gets or sets the <see cref="Alrinor.Sprout.Dom.Gnss.IGNSSProcessingParameters"/> for the GNSS baseline processing.
        /// </summary>
        public IGNSSProcessingParameters ProcessingParameters
        {
            get
            {
                return this.processingParameters;
            }

            set
            {
                this.ThrowIfReadOnly();
                Alrinor.Sprout.Model.Constraints.NotNullConstraint.ThrowIfNotSatisfied(value);

                this.processingParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Alrinor.Sprout.Dom.Gnss.IGNSSProcessingConfiguration"/> for the GNSS baseline processing.
        /// </summary>
        public IGNSSProcessingConfiguration ProcessingConfiguration
        {
            get
            {
                return this.processingConfiguration;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.processingConfiguration = value;
            }
        }

        /// <summary>
        /// Gets or sets if the new processing results are stored automatically in the database.
        /// </summary>
        public bool StoreFixedResultsImmediately
        {
            get
            {
                return this.storeFixedResultsImmediately;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.storeFixedResultsImmediately = value;
            }
        }

        /// <summary>
        /// Gets or sets the data grid filter setting for which baselines will be stored automatically in the database.
        /// </summary>
        public StoreProcessingResultFilter StoreResultFilter
        {
            get
            {
                return this.storeResultFilter;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.storeResultFilter = value;
            }
        }

        /// <summary>
        /// Gets or sets if the last processing results are displayed by default.
        /// </summary>
        public bool SwitchToResultsAfterProcessing
        {
            get
            {
                return this.switchToResultsAfterProcessing;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.switchToResultsAfterProcessing = value;
            }
        }

        /// <summary>
        /// Gets or sets if the accidental control points shall be processed after the tracks import.
        /// This is irrelevant if the accidental control points are processed with adjustment method.
        /// </summary>
        public bool ProcessNavigatedTracksAfterImport
        {
            get
            {
                return this.processNavigatedTracksAfterImport;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.processNavigatedTracksAfterImport = value;
            }
        }

        /// <summary>
        /// Gets or sets if the tracks shall be processed as autoproc sessions or manual sessions.
        /// This is only relevant if the accidental control points are processed with adjustment method.
        /// </summary>
        public bool SetAsAutomaticAfterImport
        {
            get
            {
                return this.setAsAutomaticAfterImport;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.setAsAutomaticAfterImport = value;
            }
        }

        /// <summary>
        /// Gets or sets the processing mode.
        /// </summary>
        public GNSSProcessingMode ProcessingMode
        {
            get
            {
                return this.processingMode;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.processingMode = value;
            }
        }

        /*
         * IEquatable<GNSSSettings>
         */
        public bool Equals(GNSSSettings other)
        {
            return base.Equals((PersistenceSettings)other) && EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as GNSSSettings);
        }

        public bool Equals(IGNSSSettings other)
        {
            return GNSSSettingsMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /*
        * Methods.
        */

        /// <summary>
        /// Returns a read-only version of this GNSSSettings instance.
        /// </summary>
        /// <returns>A read-only instance of GNSSSettings.</returns>
        /// <remarks>Returns this instance if it is already read-only.</remarks>
        public GNSSSettings AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Returns a constant version of this GNSSSettings instance.
        /// </summary>
        /// <returns>A constant instance of GNSSSettings.</returns>
        /// <remarks>Returns this instance if it is already constant.</remarks>
        public GNSSSettings AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /*
        * Interface DomainObject.
        */
        public static GNSSSettings Default
        {
            get
            {
                return defaultSettings;
            }
        }

        public Alrinor.Sprout.Math.Units.DateTimeFormat DateTimeFormat
        {
            get
            {
                if (this.dateTimeFormat == null)
                {
                    System.Threading.Interlocked.CompareExchange(ref this.dateTimeFormat, new Alrinor.Sprout.Math.Units.DateTimeFormat { Precision = this.timeFormatPrecision, TimeSystemKind = this.timeSystemKind }, null);
                }

                return this.dateTimeFormat;
            }
        }

        public override string SettingsKey
        {
            get
            {
                return "GNSSSettings";
            }
        }

        public int TimeFormatPrecision
        {
            get
            {
                return this.timeFormatPrecision;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<int>.ThrowIfNotSatisfied(value);

                if (this.timeFormatPrecision == value)
                {
                    return;
                }

                this.timeFormatPrecision = value;
                this.DateTimeFormat.Precision = value;
                this.TimeSpanFormat.Precision = value;
            }
        }

        /// <summary>
        /// Gets the time span format.
        /// </summary>
        public TimeSpanFormat TimeSpanFormat
        {
            get
            {
                if (this.timeSpanFormat == null)
                {
                    System.Threading.Interlocked.CompareExchange(ref this.timeSpanFormat, new TimeSpanFormat() { Precision = this.timeFormatPrecision }, null);
                }

                return this.timeSpanFormat;
            }
        }

        /// <summary>
        /// Gets or sets the time system.
        /// </summary>
        public TimeSystemKind TimeSystemKind
        {
            get
            {
                return this.timeSystemKind;
            }

            set
            {
                this.ThrowIfReadOnly();

                if (this.timeSystemKind == value)
                {
                    return;
                }

                this.timeSystemKind = value;
                this.DateTimeFormat.TimeSystemKind = value;
            }
        }
    }
}
