using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.Tds;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Legacy.Import.TDS
{
    /// <summary>
    /// Represents a tds file. Provides methods of importing.
    /// </summary>
	/// <design-id>_0_5_91</design-id>
	/// <design-id>_0_5_1_40</design-id>
	/// <design-id>_0_5_1_37</design-id>
	/// <design-id>_0_5_1_34</design-id>
    internal sealed partial class TdsFileImport : TdsFile
    {
        /// <summary>
        /// Imports the TDS data record.
        /// </summary>
        /// <param name="dataContext">The data context.</param>
        /// <param name="dataSource">(Optional) The data source.</param>
        /// <returns>An ImportResult.</returns>
		/// <design-id>_0_5_91_38</design-id>
        public override ImportResult Import(DataContext dataContext, IDataSource dataSource = null)
        {
            if (dataContext == null)
            {
                throw new ArgumentNullException(nameof(dataContext));
            }

            // When the context carries no TDS options, the defaults are used, so the
            // CodingSourceKind check below always has a value to test.
            this.tdsImportOptions = dataContext.Options as TdsImportOptions ?? new TdsImportOptions();

			#region Implementation

            // The writes go into this unit, and it is disposed when the block ends, so the early
            // return below also leaves through the dispose.
            using (var importOperationUnit = this.BeginImport(dataContext))
            {
                // The entities read below are tied to this source, the file's unless the caller
                // names one.
                this.DataSource = dataSource ?? new DataSource { Name = System.IO.Path.GetFileName(this.fileName), OriginalFilename = this.fileName, DataFormat = "TDS" };
                var importResult = new ImportResult() { DataSource = this.DataSource };

                // The unit reports every entity this import puts, so a put marks data as imported.
                importOperationUnit.Gatherer = (operationUnit, operation, arg3) =>
                {
                    if (operation == CatalogOperation.Put || operation == CatalogOperation.PutOverwrite)
                    {
                        importResult.HasDataImported = true;
                    }
                };

                // Every record is read into memory up front; the loop below only runs over this
                // finished list.
                var records = Models.Tds.Conversion.Read(this.fileName);

                // An empty file returns a result with no counts. Disposing the unit still ends the
                // operation, but no Put step runs.
                if (records.Count == 0)
                {
                    return importResult;
                }

                foreach (var record in records)
                {
                    if (record is JobRecord) { this.ProcessDataRecord(record as JobRecord); }
                    else if (record is ModeSetupRecord) { this.ProcessDataRecord(record as ModeSetupRecord); }
                    else if (record is AdjustedPointRecord){ this.ProcessDataRecord(record as AdjustedPointRecord); }
                    else if (record is Attributes)
                    {
                        // Attribute and feature code records are kept only when the options name
                        // this file as the coding source; otherwise they are skipped and take no
                        // part in the import.
                        if (this.tdsImportOptions.CodingSourceKind == TdsCodingSourceKind.FeatureCode) { this.ProcessDataRecord(record as Attributes); }
                    }
                    else if (record is BacksightRecord){ this.ProcessDataRecord(record as BacksightRecord); }
                    else if (record is DeletedPointRecord){ this.ProcessDataRecord(record as DeletedPointRecord); }
                    else if (record is FeatureCode)
                    {
                        if (this.tdsImportOptions.CodingSourceKind == TdsCodingSourceKind.FeatureCode) { this.ProcessDataRecord(record as FeatureCode); }
                    }
					else if (record is LineOfSightRecord) { this.ProcessDataRecord(record as LineOfSightRecord); }
                    else if (record is OccupyPointRecord){ this.ProcessDataRecord(record as OccupyPointRecord); }
                    else if (record is StakeOutRecord){ this.ProcessDataRecord(record as StakeOutRecord); }
                    else if (record is StorePointRecord){ this.ProcessDataRecord(record as StorePointRecord); }
                    else if (record is SideshotRecord){ this.ProcessDataRecord(record as SideshotRecord); }
                    else if (record is ObservationRecord){ this.ProcessDataRecord(record as ObservationRecord); }
                    else if (record is TraverseRecord){ this.ProcessDataRecord(record as TraverseRecord); }
                    else if (record is RepeatForesight){ this.ProcessDataRecord(record as RepeatForesight); }
                    else if (record is ResectionRecord){ this.ProcessDataRecord(record as ResectionRecord); }
                    else if (record is GpsAntennaHeight) { this.ProcessDataRecord(record as GpsAntennaHeight); }
                    else if (record is SetBaseReceiverPosition) {this.ProcessDataRecord(record as SetBaseReceiverPosition); }
                    else if (record is GpsBaseLine) { this.ProcessDataRecord(record as GpsBaseLine); }
                    else if (record is RmsCovarianceOfGpsBaseLine){ this.ProcessDataRecord(record as RmsCovarianceOfGpsBaseLine); }
                }

                // Quality has to be settled before anything is written, because the Put steps
                // below store the points and measurements built from the records.
                this.EnsureQualitySet(dataContext);

				// Technical points are written first so that the measurements, stakeout
				// applications and baselines written after them can refer to points that are
				// already in the unit.
				this.PutTechnicalPoints(importOperationUnit);
				this.PutTpsMeasurements(importOperationUnit);
				this.PutStakeoutApplications(importOperationUnit);
				this.PutGnssBaselines(importOperationUnit);
				this.PutCodeLookupTable(importOperationUnit);

				// Existing entities are rewritten only when processing changed one of them, which
				// keeps untouched catalog entries out of the unit.
				if (this.modifiedExistingEntities.Count > 0)
					this.PutModifiedExistingEntities(importOperationUnit);

                return importResult;
            }

            #endregion
        }

        /// <summary>
        /// Converts the AngleUnit to a Alrinor.Sprout.Math.Units.AngularUnit.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the argument with the specified name is out of the range of legal values.</exception>
        /// <param name="angleUnit">The angle unit.</param>
        /// <returns>An AngularUnit.</returns>
		/// <design-id>_0_5_91_42</design-id>
        private static AngularUnit ToAngularUnit(AngleUnit angleUnit)
        {
            // Only degrees and grads are mapped. Any other angle unit throws rather than falling
            // back to a default.
            switch (angleUnit)
            {
                case AngleUnit.Degrees:
                    return AngularUnit.DecimalDMS;
                case AngleUnit.Grads:
                    return AngularUnit.GONSexagesimal;
                default:
                    throw new ArgumentOutOfRangeException("angleUnit", angleUnit, null);
            }
        }

        /// <summary>
        /// Converts the DistanceUnit to a Alrinor.Sprout.Math.Units.LinearUnit.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the argument with the specified name is out of the range of legal values.</exception>
        /// <param name="distanceUnit">The distance unit.</param>
        /// <returns>A LinearUnit.</returns>
		/// <design-id>_0_5_91_45</design-id>
        private static LinearUnit ToLinearUnit(DistanceUnit distanceUnit)
        {
            switch (distanceUnit)
            {
                // Plain feet are mapped to international feet. US survey feet keep their own unit,
                // because the two differ by about 2 ppm, which is about 2 mm over 1 km.
                case DistanceUnit.Feet:
                    return LinearUnit.Foot;
                case DistanceUnit.Meter:
                    return LinearUnit.Meter;
                case DistanceUnit.UsSurveyFeet:
                    return LinearUnit.UsSurveyFoot;
                default:
                    throw new ArgumentOutOfRangeException("distanceUnit", distanceUnit, null);
            }
        }

		/// <summary>
		/// Begins data import into a new OperationUnit. The changes are not written to
		/// the database when leaving this method! The UnitOfWork has to be disposed to do this!
		/// </summary>
		/// <param name="dataContext">The target data context.</param>
		/// <returns>A CatalogOperationUnit.</returns>
		/// <design-id>_0_5_91_72</design-id>
		private ICatalogOperationUnit BeginImport(DataContext dataContext)
        {
            if (dataContext == null)
                throw new ArgumentNullException("dataContext");

			// The returned unit is not committed here. The caller has to dispose it to write the
			// changes.
			var operationUnit = dataContext.Catalog.BeginReadWrite();

			// load entities for TDS related usage

			var entities = operationUnit.Get<Entity>
				(
					typeof(StakeoutApplication), // the stakeout applications
					typeof(CodeLookupTable), // the special CodeLookupTable catalog
					typeof(AbstractPoint) // all AbstractPoints (including TPS-measurements)
				);

			// At most one CodeLookupTable is expected in the catalog; SingleOrDefault throws if
			// there are two. A fresh table is used when none exists yet.
			this.codeLookupTable = entities.OfType<CodeLookupTable>().SingleOrDefault() ?? new CodeLookupTable();
			this.codeTableBuilder = new CodeTableBuilder();

			// Reflectors already in the catalog are carried over so that measurements can reuse
			// them.
			this.tpsReflectors.AddRange(entities.OfType<TPSReflector>());

			// Add all points already in data context to the appended dictionaries, because in TDS files there can be additional points without an existing station
			// (situation: station was deleted and the measurements must be shown).
			// => In case of station missing this points have to be used by the appended measurements.

			entities.OfType<AbstractPoint>().ForEach(this.TryAddAbstractPoint);

			return operationUnit;
		}
    }
}
