/*
 * Carries the job-level steps of the TDS import. Mode setup records set the distance and angle
 * units, and job records copy the job name onto the data source. Points are collected by their id.
 * The quality provider's default errors are applied to every collected instrument setup, TPS
 * measurement and GNSS baseline. The modified existing entities are then written through a catalog
 * operation unit.
 */
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.Tds;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Legacy.Import.TDS
{
    internal sealed partial class TdsFileImport : TdsFile
    {

        static TdsFileImport()
        {
            // The static constructor runs once, before the type is first used, so every instance
            // shares this logger.
            Logger = LogManager.GetCurrentClassLogger();
        }

        private void TryAddAbstractPoint(AbstractPoint e)
        {
            // The TryAdd result is ignored, so a later point with an already stored PointId is
            // dropped without error.
            abstractPoints.TryAdd(e.PointId, e);
        }

        private void EnsureQualitySet(DataContext dataContext)
        {

            foreach (var tpsInstrumentSetup in tpsInstrumentSetups)
            {
                dataContext.QualityProvider.ApplyDefaultErrors(tpsInstrumentSetup);
            }

            foreach (var tpsMeasurement in tpsMeasurements)
            {
                dataContext.QualityProvider.ApplyDefaultErrors(tpsMeasurement);
            }

            foreach (var gnssBaseline in gnssBaselines)
            {
                dataContext.QualityProvider.ApplyDefaultErrors(gnssBaseline);
            }
        }

        private void ProcessDataRecord(ModeSetupRecord modeSetupRecord)
        {
            // A missing record keeps the units that are already set.
            if (modeSetupRecord == null) return;
            linearUnit = ToLinearUnit(modeSetupRecord.DistanceUnit);
            angularUnit = ToAngularUnit(modeSetupRecord.AngleUnit);
        }

        private void ProcessDataRecord(JobRecord jobRecord)
        {
            if (jobRecord == null) return;
            // A null or empty job name leaves any existing name unchanged instead of clearing
            // it.
            if (string.IsNullOrEmpty(jobRecord.JobName)) return;
            // Without a data source, the job name is discarded.
            if (DataSource == null) return;
            DataSource.Name = jobRecord.JobName;
        }

        private void PutModifiedExistingEntities(ICatalogOperationUnit catalogOperationUnit)
        {
            // A null unit writes nothing.
            if (catalogOperationUnit == null) return;
            foreach (var entity in modifiedExistingEntities)
            {
                catalogOperationUnit.Put(entity, true);
            }
        }
    }
}
