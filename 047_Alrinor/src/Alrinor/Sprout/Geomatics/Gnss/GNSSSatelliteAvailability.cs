/*
 * Provides a composable service that works out satellite availability for a position over a set of
 * GPS epochs. Each public overload starts a stopwatch and delegates to a wider overload. That
 * overload receives the default satellite system, nulls for its optional arguments, and every GNSS
 * message group held by the injected query cache. The elapsed milliseconds are logged in a finally
 * block. Both overloads read the query cache, so they need an instance built through the importing
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.Gnss;
using Alrinor.Sprout.Geomatics.Gnss.SatelliteAvailability;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    /// <summary>
    /// Implementation of satellite vailability calculation as a service
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IGNSSCalculation))]
    public sealed unsafe partial class GNSSSatelliteAvailability : IGNSSSatelliteAvailability, IDisposable
    {
        /// <summary>
        /// One logger is shared by all instances and records how long each calculation took.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Operation unit for CRUD operations
        /// </summary>
        private ICatalogOperationUnit operationUnit;
        /// <summary>
        /// The provider is created only when first accessed. Unlike the other two dependencies, it
        /// is not null-checked.
        /// </summary>
        private Lazy<ITransformationSetProvider> transformationSetProvider;
        private IQueryCache queryCache;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="queryCache"></param>
        /// <param name="operationUnit"></param>
        /// <param name="transformationSetProvider"></param>
        [ImportingConstructor]
        public GNSSSatelliteAvailability(IQueryCache queryCache, ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider)
        {
            this.operationUnit = operationUnit;
            this.transformationSetProvider = transformationSetProvider;
            this.queryCache = queryCache;

            // The fields are assigned before the checks, so a failing check abandons a partly set
            // instance.
            if (this.queryCache == null)
            {
                throw new ArgumentNullException("queryCache");
            }
            if (this.operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }
        }

        /// <summary>
        /// All three fields stay null here. Either public overload then throws a
        /// NullReferenceException when it reads queryCache.GNSSMessageGroups.
        /// </summary>
        public GNSSSatelliteAvailability()
        {
            this.operationUnit = null;
            this.transformationSetProvider = null;
            this.queryCache = null;
        }

        /// <summary>
        /// Calculates satellite availability for a given position and given epochs.
        /// </summary>
        public IGNSSSatelliteAvailabilityResult CalculateSatelliteAvailability(IPosition position, IDataSource dataSource, EphemerisKind ephemerisKind, double cutOffAngle, IEnumerable<GPSTime> epochs)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            IGNSSSatelliteAvailabilityResult result;
            try
            {
                // Each cached group is cast to IGNSSMessageGroup, so the whole cache is passed as
                // the candidate message groups.
                result = CalculateSatelliteAvailability(position, dataSource, ephemerisKind, cutOffAngle, default(SatelliteSystem), null, epochs, null, queryCache.GNSSMessageGroups.Cast<IGNSSMessageGroup>());
            }
            finally
            {
                // The elapsed time is logged even when the calculation throws. The exception still
                // propagates, and no result is returned.
                stopWatch.Stop();
                Logger.Info("Calculate satellite availability completed in {0}ms", stopWatch.ElapsedMilliseconds);
            }

            return result;
        }

        public IGNSSSatelliteAvailabilityResult CalculateSatelliteAvailability(ITechnicalPoint technicalPoint, EphemerisKind ephemerisKind, double cutOffAngle, IEnumerable<GPSTime> epochs)
        {
            // The check runs before the stopwatch starts, so a null point is never timed or
            // logged. The position and data source are both taken from the point.
            if (technicalPoint == null)
            {
                throw new ArgumentNullException("technicalPoint");
            }
            Stopwatch stopWatch = Stopwatch.StartNew();
            IGNSSSatelliteAvailabilityResult result;
            try
            {
                result = CalculateSatelliteAvailability(technicalPoint.Position, technicalPoint.DataSource, ephemerisKind, cutOffAngle, default(SatelliteSystem), null, epochs, null, queryCache.GNSSMessageGroups.Cast<IGNSSMessageGroup>());
            }
            finally
            {
                stopWatch.Stop();
                Logger.Info("Calculate satellite availability completed in {0}ms", stopWatch.ElapsedMilliseconds);
            }
            return result;
        }

        /// <summary>
        /// Reads the pointer stored at ppi as a 64-bit value. If it is nonzero, the object is
        /// destroyed and freed, and the slot is zeroed so a second call does nothing.
        /// </summary>
        private void Clear(PPI** ppi)
        {
            PPI* lpVar3;
            if (*((long*)ppi) != 0)
            {
                lpVar3 = (PPI*) *((ulong*) ppi);
                NativeModule.DestroyPpi(lpVar3);
                NativeModule.Delete(lpVar3, 120);
                *((long*)ppi) = 0;
            }
        }

        private void Dispose(bool disposing)
        {
            // Nothing is released here. The disposing flag only controls whether finalization is
            // suppressed.
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
