namespace Alrinor.Sprout.Data.Elmenex.Base
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Extensions;

    using EVRILIX.UAV.MetaData;

    using EVRILIX.UAV.RawDataReader;

    /// <summary>
    /// Extended Sessions.
    /// </summary>
    internal class ExtendedSessions : IDisposable
    {
        #region Fields

        /// <summary>
        /// The data generation context.
        /// </summary>
        private DataGenerationContext dataGenerationContext;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedSessions"/> class.
        /// </summary>
        /// <param name="sessions">
        /// The sessions.
        /// </param>
        public ExtendedSessions(Sessions sessions)
            : this(sessions, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedSessions"/> class.
        /// </summary>
        /// <param name="sessions">
        /// The sessions.
        /// </param>
        /// <param name="dataGenerationContext">
        /// The data generation context.
        /// </param>
        public ExtendedSessions(Sessions sessions, DataGenerationContext dataGenerationContext)
        {
           // Sessions are required; the generation context is optional and is null when the
           // sessions were read from XML.
           this.Sessions = sessions ?? throw new ArgumentNullException("sessions");
           this.dataGenerationContext = dataGenerationContext;

           if (dataGenerationContext != null)
           {
                // Both lookups are keyed by flight folder name. They are built only when a
                // generation context exists and stay null otherwise, so callers must check for
                // null.
                this.FlightContextDefinitions = new Dictionary<string, Dictionary<string, TimeAndPositionContext>>();
                this.FlightContextPositions =
                    new Dictionary<string, List<UAVPosition>>();

                foreach (var flightContext in dataGenerationContext.FlightData)
                {
                    var dictFrameFilenameToContext = new Dictionary<string, TimeAndPositionContext>();
                    // Frames without a file name cannot be matched to an image, so they are left
                    // out of the lookup.
                    var flightData = flightContext.TimePositionContext.Where(c => !string.IsNullOrEmpty(c.FrameFilename));
                    foreach (var pair in flightData)
                    {
                        // TryAdd keeps the first context for a repeated frame file name and
                        // ignores later ones, and a repeated flight folder name likewise keeps its
                        // first entry.
                        dictFrameFilenameToContext.TryAdd(pair.FrameFilename, pair);
                    }

                    this.FlightContextDefinitions.TryAdd(
                        flightContext.FlightFolderName,
                        dictFrameFilenameToContext);

                    // A flight with no positions gets no entry, so look it up with TryGetValue
                    // rather than the indexer.
                    if (flightContext.Positions != null && flightContext.Positions.Count > 0)
                    {
                        this.FlightContextPositions.TryAdd(
                            flightContext.FlightFolderName,
                            flightContext.Positions.Select(p => p.Value).ToList());
                    }
                }
            }
            else
            {
                this.FlightContextDefinitions = null;
                this.FlightContextPositions = null;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the flight context definitions.
        /// </summary>
        public Dictionary<string, Dictionary<string, TimeAndPositionContext>> FlightContextDefinitions { get; }

        /// <summary>
        /// Gets the flight context positions.
        /// </summary>
        public Dictionary<string, List<UAVPosition>> FlightContextPositions { get; }

        /// <summary>
        ///  Gets the sessions.
        /// </summary>
        public Sessions Sessions { get; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Performs the dispose.
        /// </summary>
        public void Dispose()
        {
            // This instance owns the generation context and disposes it once; calling Dispose
            // again does nothing.
            if (this.dataGenerationContext != null)
            {
                this.dataGenerationContext.Dispose();
                this.dataGenerationContext = null;
            }
        }

        #endregion
    }
}
