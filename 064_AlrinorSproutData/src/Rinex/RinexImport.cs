/*
 * Imports RINEX observation data into the catalog through a native reader reached by raw pointers.
 * BeginImport opens a read-write unit and preloads existing points and antennas. When intervals
 * are merged, it also preloads rover setups indexed by point and rover intervals indexed by track.
 * While reading, helpers resolve or create points and match antennas against this import, the
 * catalog and predefined sources. The Put methods then write the collected antennas, setups,
 * intervals and message group into that same unit and gather their data sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using Alrinor.Sprout.Data.Rinex;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Gnss.Core;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Rinex;

namespace Alrinor.Sprout.Data.Rinex {
internal sealed partial class RinexImport : RinexFileBase
{

    #region Fields

    private static string VRinexMasterSiteComment = "Master site";
    private static string VRinexAuxSiteComment = "Auxiliary sites";
    private static int DataSectionColumnCount = 60;

    private readonly DataContext context;

    private bool hasAntennaPositionOffset;

    /// <summary>
    /// Set once a message group has been written into the catalog.
    /// </summary>
    private bool hasDataImported;

    /// <summary>
    /// GetLeapSeconds returns a positive value as is; zero or less means the count must be derived
    /// from the first observation.
    /// </summary>
    private int leapSeconds;

    private RinexImportOptions options;

    private DataSource dataSource;

    private EntitySet<IDataSource> dataSources;

    /// <summary>
    /// Points keyed by PointId, seeded from the catalog in BeginImport and extended by
    /// GetOrCreateAbstractPoint.
    /// </summary>
    private Dictionary<string, AbstractPoint> abstractPoints;

    private Dictionary<string, TechnicalPoint> technicalPoints;

    /// <summary>
    /// Existing rover setups grouped by point id; filled only when options ask for merged
    /// intervals.
    /// </summary>
    private Dictionary<string, List<GNSSInstrumentSetupEntity>> gnssExistingInstrumentSetupEntities;

    /// <summary>
    /// Existing rover intervals grouped by their track; filled only when intervals are merged.
    /// </summary>
    private EntityDictionary<IGNSSTrack, List<IGNSSInterval>> gnssTrackToIntervals;

    private List<GNSSInterval> gnssIntervals;

    private HashSet<GNSSInstrumentSetupEntity> gnssInstrumentSetupEntities;

    /// <summary>
    /// Antennas collected during this import; PutGNSSAntennas writes them and empties the lookup.
    /// </summary>
    private Dictionary<IGNSSAntenna, List<IGNSSAntenna>> gnssAntennas;

    private Dictionary<IGNSSAntenna, List<IGNSSAntenna>> gnssExistingAntennas;

    /// <summary>
    /// Antennas from the predefined global catalog, loaded lazily the first time FindGNSSAntennas
    /// needs them.
    /// </summary>
    private Dictionary<IGNSSAntenna, List<IGNSSAntenna>> gnssWellKnownAntennas;

    /// <summary>
    /// Raw pointers to native reader state; the garbage collector neither tracks nor frees what
    /// they point to.
    /// </summary>
    private unsafe RinexV3Reader* rinexV3Reader;

    private unsafe NativeContext* ppi;

    private unsafe PpiTools* ppiTools;

    private byte[] glonassFrequencyMap;

    private readonly GNSSObservationBuffer gnssObservationBuffer;

    #endregion

    #region Properties

    public IDataSource DataSource => dataSource;

    #endregion

    #region Methods

    private void ImportMeteoFile()
    {

    }

    private unsafe ICatalogOperationUnit BeginImport(IPersistenceCatalog catalog)
    {
        if (catalog == null) {
            throw new ArgumentNullException(nameof (catalog));
        }
        
        // The read-write unit is returned open; the caller owns it, and the Put methods write into
        // it.
        ICatalogOperationUnit workUnit = catalog.BeginReadWrite();
        IEnumerable<Entity> entities = workUnit.Get<Entity>(typeof (AbstractPoint), typeof (GNSSAntenna), typeof (GNSSInstrumentSetupEntity), typeof (GNSSInterval));
        foreach (AbstractPoint pointData in entities.OfType<AbstractPoint>())
        {
            // TryAdd keeps the first point for a duplicate PointId instead of throwing.
            this.abstractPoints.TryAdd<string, AbstractPoint>(pointData.PointId, pointData);
        }
        gnssExistingAntennas = GNSSAntenna.CreateAntennaLookup(entities.OfType<IGNSSAntenna>());
        // Only when merging: rover setups whose interval has a track are grouped by point id,
        // skipping empty ids, and rover intervals with a track are grouped by track, so newly read
        // data can later be matched to them.
        if (options.MergeIntervals) {
            foreach (GNSSInstrumentSetupEntity gnssInstrumentSetupEntity1 in entities.OfType<GNSSInstrumentSetupEntity>()) {
                if (gnssInstrumentSetupEntity1.OccupationKind == Alrinor.Sprout.Dom.Gnss.OccupationKind.Rover && gnssInstrumentSetupEntity1.Interval != null && gnssInstrumentSetupEntity1.Interval.Track != null) {
                    string key = gnssInstrumentSetupEntity1.PointId();
                    if (!string.IsNullOrEmpty(key)) {
                        List<GNSSInstrumentSetupEntity> setupEntityList = null;
                        if (!this.gnssExistingInstrumentSetupEntities.TryGetValue(key, out setupEntityList)) {
                            setupEntityList = new List<GNSSInstrumentSetupEntity>();
                            this.gnssExistingInstrumentSetupEntities.Add(key, setupEntityList);
                        }
                        setupEntityList.Add(gnssInstrumentSetupEntity1);
                    }
                }
            }
            foreach (IGNSSInterval gnssInterval in entities.OfType<IGNSSInterval>()) {
                GNSSInterval gnssInterval1 = (GNSSInterval) gnssInterval;
                if (gnssInterval1.OccupationKind == Alrinor.Sprout.Dom.Gnss.OccupationKind.Rover && gnssInterval1.Track != null) {
                    List<IGNSSInterval> ignssIntervalList = null;
                    if (!this.gnssTrackToIntervals.TryGetValue(gnssInterval1.Track, out ignssIntervalList)) {
                        ignssIntervalList = new List<IGNSSInterval>();
                        gnssTrackToIntervals.Add(gnssInterval1.Track, ignssIntervalList);
                    }
                    ignssIntervalList.Add(gnssInterval1);
                }
            }
        }
        return workUnit;
    }

    private unsafe GNSSInterval CreateGNSSInterval(IGNSSTrack gnssTrack, RNX_OBS_STATION* rnxObsStation)
    {
        // The technical point is resolved from the station first and passed to the full overload.
        return CreateGNSSInterval(gnssTrack, rnxObsStation, GetOrCreateTechnicalPoint(rnxObsStation));
    }

    private AbstractPoint GetOrCreateAbstractPoint(string id)
    {
        AbstractPoint abstractPoint = null;
        // A null or empty id yields null. A missing point is created and cached; if creation
        // returns null, nothing is cached and the next call tries again.
        if (string.IsNullOrEmpty(id)) {
            return null;
        }
        if (!this.abstractPoints.TryGetValue(id, out abstractPoint))
        {
            abstractPoint = RinexConversion.CreateAbstractPoint(id);
            if (abstractPoint != null) {
                // Keyed by the new point's own PointId, not by the id passed in.
                this.abstractPoints.Add(abstractPoint.PointId, abstractPoint);
            }
        }
        return abstractPoint;
    }

    private unsafe bool FindGNSSAntennas(GNSSAntennaInfo antennaInfo, ref List<IGNSSAntenna> gnssIGSAntennas)
    {
        // Returns false when the antenna is already known from this import or from the catalog,
        // and also when nothing matches at all; it returns true only when the match comes from a
        // predefined source.
        if (GNSSAntenna.TryGetAntennas(gnssAntennas, (IGNSSAntennaInfo)antennaInfo, ref gnssIGSAntennas)) {
            return false;
        }
        if (GNSSAntenna.TryGetAntennas(gnssExistingAntennas, (IGNSSAntennaInfo)antennaInfo, ref gnssIGSAntennas)) {
            return false;
        }
        // The predefined global catalog is read once, in its own read unit that is disposed even
        // on failure; if the session or that catalog is missing, the lookup stays null and the
        // read is tried again on later calls.
        if (gnssWellKnownAntennas == null && context.Session != null)
        {
            GlobalPerspective perspective = (GlobalPerspective)null;
            if (context.Session.TryGetGlobalCatalog("predefined", ref perspective) && perspective.Catalog != null)
            {
                ICatalogOperationUnit catalogOperationUnit = (ICatalogOperationUnit)null;
                try
                {
                    catalogOperationUnit = perspective.Catalog.BeginRead();
                    gnssWellKnownAntennas = GNSSAntenna.CreateAntennaLookup(catalogOperationUnit.Get<GNSSAntenna>().Cast<IGNSSAntenna>());
                }
                finally
                {
                    catalogOperationUnit?.Dispose();
                }
            }
        }
        if (gnssWellKnownAntennas != null && GNSSAntenna.TryGetAntennas(gnssWellKnownAntennas, (IGNSSAntennaInfo)antennaInfo, ref gnssIGSAntennas)) {
            return true;
        }
        GNSSAntenna gnssAntenna = (GNSSAntenna)null;
        if (!GNSSAntennaManager.Instance.PredefinedEntities.TryGetValue(antennaInfo.IGSName, out gnssAntenna)) {
            return false;
        }
        // The manager's entity is cloned, so changes made during the import do not reach the
        // shared predefined instance.
        gnssIGSAntennas = new List<IGNSSAntenna> {
        (IGNSSAntenna) gnssAntenna.Clone<GNSSAntenna>()
      };
        return true;
    }

    private void PutGNSSAntennas(ICatalogOperationUnit workUnit)
    {
        foreach (List<IGNSSAntenna> ignssAntennaList in gnssAntennas.Values)
        {
            foreach (GNSSAntenna entity in ignssAntennaList.OfType<GNSSAntenna>())
                workUnit.Put<GNSSAntenna>(entity, true);
        }

        // Clearing means a second call does not write the same antennas again.
        gnssAntennas.Clear();
    }

    private void PutGNSSInstrumentSetups(ICatalogOperationUnit workUnit)
    {
        // Each setup's data source is recorded as it is written; the setup set itself is not
        // cleared here.
        foreach (GNSSInstrumentSetupEntity gnssInstrumentSetupEntity in gnssInstrumentSetupEntities) {
            workUnit.Put<GNSSInstrumentSetupEntity>(gnssInstrumentSetupEntity, true);
            this.dataSources.Add(gnssInstrumentSetupEntity.DataSource);
        }
    }

    private void PutGNSSIntervals(ICatalogOperationUnit workUnit)
    {
        foreach (GNSSInterval entity in gnssIntervals) {
            workUnit.Put<GNSSInterval>(entity, true);
            // Intervals without a track contribute no data source.
            if (entity.Track != null) {
                this.dataSources.Add(entity.Track.DataSource);
            }
        }
    }

    private unsafe void PutGNSSMessageGroup(ICatalogOperationUnit workUnit)
    {
        GNSSMessageGroup gnssMessageGroup = CreateGNSSMessageGroup(NativeModule.GetReaderMessages(rinexV3Reader));
        // With no messages to group, nothing is written and hasDataImported stays unchanged.
        if (gnssMessageGroup == null) {
            return;
        }
        gnssMessageGroup.DataSource = dataSource;
        workUnit.Put<GNSSMessageGroup>(gnssMessageGroup, true);
        hasDataImported = true;
    }

    private unsafe int GetLeapSeconds(RNX_TIME* timeOfFirstObservation)
    {
        // A positive stored value wins. Otherwise the count is derived only when the first epoch's
        // time system is 1; any other system is logged and the stored value is returned unchanged.
        // A derived value is rounded and not stored back.
        int leapSeconds = this.leapSeconds;
        if (leapSeconds > 0) {
            return leapSeconds;
        }
        if ((int)timeOfFirstObservation->eTimeSyste != 1) {
            RinexFileBase.Logger.Info("Import rinex file from {0}: determine leap seconds failed", (object)FullPath);
            return leapSeconds;
        }
        return (int)System.Math.Round(GPSTime.GetLeapSeconds(RinexConversion.ToGPSTime(timeOfFirstObservation, 0)));
    }

    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose(bool disposing)
    {
        // The finalizer path only lets the base type clean up. The managed path runs
        // DisposeManagedResources and still calls base.Dispose(true) if that throws.
        if (!disposing) {
            base.Dispose(false);
        } else {
            try {
                DisposeManagedResources();
            } finally {
                base.Dispose(true);
            }
        }
    }
  #endregion

    /// <summary>
    /// Holds a raw native stream pointer as its single public field.
    /// </summary>
    private struct IoStreamHolder
    {
        public unsafe std.IoStream* Value;
    }
  }
}
