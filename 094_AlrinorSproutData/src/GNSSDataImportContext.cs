namespace Alrinor.Sprout.Data
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Utility.Collections;

    /// <summary>
    /// Provides a <see cref="IDataImport"/> context (session) for GNSS data exchange files as (Alrinor ASCII - GSI)
    /// </summary>
    public sealed class GNSSDataImportContext
    {
        /// <summary>
        /// Every collection below starts null; the importer owning this session must assign each
        /// before reading from it.
        /// </summary>
        private Dictionary<string, AbstractPoint> abstractPoints;
        private readonly DataContext dataContext;
        private DataSource dataSource;
        private List<GNSSAntenna> gnssAntennae;
        private ISet<GNSSInstrumentSetupEntity> referenceGNSSInstrumentSetupEntities;
        private Dictionary<uint, TechnicalPoint> immutableTechnicalPoints;
        /// <summary>
        /// Defaults to true, so moving auto setups are imported unless a caller switches this off.
        /// </summary>
        private bool importMovingAutoGNSSInstrumentSetups = true;
        /// <summary>
        /// Keyed by interval, each entry lists the setups that belong to that interval.
        /// </summary>
        private Dictionary<IGNSSInterval, List<IGNSSInstrumentSetup>> movingAutoGNSSInstrumentSetups;
        /// <summary>
        /// An IdentitySet is used here, so entities are kept apart by reference rather than by
        /// equality.
        /// </summary>
        private Dictionary<IGNSSInterval, IdentitySet<GNSSInstrumentSetupEntity>> movingAutoReferenceGNSSInstrumentSetups;
        /// <summary>
        /// Maps a technical point to the single setup entity that may become its reference; a
        /// second setup for the same point replaces or collides with the first depending on how it
        /// is added.
        /// </summary>
        private Dictionary<ITechnicalPoint, GNSSInstrumentSetupEntity> potentialReferenceGNSSInstrumentSetupEntities;
        private Dictionary<uint, TechnicalPoint> technicalPoints;
        /// <summary>
        /// Stored as a double so fractional offsets such as 5.5 hours can be held; it starts at 0.
        /// </summary>
        private double timeZone;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSDataImportContext"/> class.
        /// </summary>
        /// <param name="dataContext">DataContext holding the session data</param>
        public GNSSDataImportContext(DataContext dataContext)
        {
            this.dataContext = dataContext ?? throw new ArgumentNullException(nameof(dataContext));
        }

        /// <summary>
        /// Gets or sets the abstract points
        /// </summary>
        public Dictionary<string, AbstractPoint> AbstractPoints { get => this.abstractPoints; set => this.abstractPoints = value; }

        /// <summary>
        /// Gets a value indicating the data context
        /// </summary>
        public DataContext DataContext
        {
            get => this.dataContext;
        }

        /// <summary>
        /// Gets or sets the data source
        /// </summary>
        public DataSource DataSource
        {
            get => this.dataSource;
            set
            {
                // The equality check only skips a redundant store; no change notification follows
                // either way.
                if (this.dataSource == value)
                {
                    return;
                }

                this.dataSource = value;
            }
        }

        /// <summary>
        /// Gets or sets the GNSS antenna
        /// </summary>
        public List<GNSSAntenna> GNSSAntennae { get => this.gnssAntennae; set => this.gnssAntennae = value; }

        /// <summary>
        /// Gets or sets the reference GNSS instrument setups
        /// </summary>
        public ISet<GNSSInstrumentSetupEntity> ReferenceGNSSInstrumentSetupEntities
        { get => this.referenceGNSSInstrumentSetupEntities; set => this.referenceGNSSInstrumentSetupEntities = value; }

        /// <summary>
        /// Gets or sets the immutable technical points
        /// </summary>
        public Dictionary<uint, TechnicalPoint> ImmutableTechnicalPoints { get => this.immutableTechnicalPoints; set => this.immutableTechnicalPoints = value; }

        /// <summary>
        /// Gets or sets a value indicating whether to import moving auto GNSS instrument setups
        /// </summary>
        public bool ImportMovingAutoGNSSInstrumentSetups
        {
            get => this.importMovingAutoGNSSInstrumentSetups;

            set
            {
                if (this.importMovingAutoGNSSInstrumentSetups == value)
                {
                    return;
                }

                this.importMovingAutoGNSSInstrumentSetups = value;
            }
        }

        /// <summary>
        /// Gets or sets the moving auto GNSS instrument setups
        /// </summary>
        public Dictionary<IGNSSInterval, List<IGNSSInstrumentSetup>> MovingAutoGNSSInstrumentSetups { get => this.movingAutoGNSSInstrumentSetups; set => this.movingAutoGNSSInstrumentSetups = value; }

        /// <summary>
        /// Gets or sets the moving auto reference GNSS instrument setups
        /// </summary>
        public Dictionary<IGNSSInterval, IdentitySet<GNSSInstrumentSetupEntity>> MovingAutoReferenceGNSSInstrumentSetups
        { get => this.movingAutoReferenceGNSSInstrumentSetups; set => this.movingAutoReferenceGNSSInstrumentSetups = value; }

        /// <summary>
        /// Gets or sets the potential reference GNSS instrument setup entities
        /// </summary>
        public Dictionary<ITechnicalPoint, GNSSInstrumentSetupEntity> PotentialReferenceGNSSInstrumentSetupEntities
        { get => this.potentialReferenceGNSSInstrumentSetupEntities; set => this.potentialReferenceGNSSInstrumentSetupEntities = value; }

        /// <summary>
        /// Gets or sets the technical points
        /// </summary>
        public Dictionary<uint, TechnicalPoint> TechnicalPoints { get => this.technicalPoints; set => this.technicalPoints = value; }

        /// <summary>
        /// Gets or sets the time zone
        /// </summary>
        public double TimeZone
        {
            get => this.timeZone;
            set
            {
                // Exact floating-point comparison; values differing by rounding are treated as
                // different and stored.
                if (this.timeZone == value)
                {
                    return;
                }

                this.timeZone = value;
            }
        }
    }
}
