/*
 * Normalises data-source references in a workspace unit and records that the clean-up ran. Execute
 * first picks the data-source entities to drop. It then points each groupable, point code instance
 * and antenna calibration whose user-entered or predefined source is not the canonical instance at
 * DataSource.UserEntered or DataSource.Predefined. Next it removes the picked entities and sets
 * and saves the maintenance flag. Finally it keeps the unit's changes if there are any, or else
 * flushes and cancels.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Workspace;

    [Serializable]
    public sealed class CleanDataSourcesOperation : Operation
    {
        private static readonly Action<object, object> IdPropertySetter = DelegateFactory.CreateSetter(typeof(Entity).GetProperty("CustomUid"));

        /// <summary>
        /// Excluded from serialization, so a deserialized copy of this operation holds null here;
        /// Execute depends on it being set through the constructor.
        /// </summary>
        [NonSerialized]
        private readonly MaintenanceManager maintenanceManager;

        public CleanDataSourcesOperation(MaintenanceManager maintenanceManager)
        {
            if (maintenanceManager == null)
            {
                throw new ArgumentNullException(nameof(maintenanceManager));
            }

            this.maintenanceManager = maintenanceManager;
        }

        public override string AuditLogEntryKind => "CleanDataSources";

        /// <summary>
        /// Neither redo nor undo is offered, so the re-pointing and removals are meant to be
        /// one-way.
        /// </summary>
        public override bool CanRedo => false;

        public override bool CanUndo => false;

        protected override void Execute(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            // The list is built before any references are re-pointed, and removal waits until all
            // referrers have been updated.
            var dataSources = operationUnit.Get<DataSource>()
                .Where(ds => (ds.IsUserEntered() && !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(ds, DataSource.UserEntered))
                             || (ds.IsPredefined() && Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(ds, DataSource.Predefined)))
                .ToList();

            // Matching uses identity against the canonical instances, not kind alone, so a source
            // that is already canonical is skipped. For example, a user-entered source that is a
            // separate object from DataSource.UserEntered is selected.
            var groupables = operationUnit.Get<Groupable>()
                .Where(g => (g.DataSource.IsUserEntered() && !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(g.DataSource, DataSource.UserEntered))
                            || (g.DataSource.IsPredefined() && !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(g.DataSource, DataSource.Predefined)));
            foreach (var group in groupables)
            {
                // The filter guarantees one of these two branches runs for every selected
                // groupable.
                if (group.DataSource.IsUserEntered())
                {
                    group.DataSource = DataSource.UserEntered;
                    operationUnit.Put(group, false);
                }
                else if (group.DataSource.IsPredefined())
                {
                    group.DataSource = DataSource.Predefined;
                    operationUnit.Put(group, false);
                }
            }

            // Points are only scanned when the unit declares AbstractPoint; otherwise this whole
            // step is skipped.
            if (operationUnit.IsDeclared(typeof(AbstractPoint)))
            {
                var points = operationUnit.Get<AbstractPoint>().Where(ap => ap.CodeInstances != null && ap.CodeInstances.Count > 0);
                foreach (var point in points)
                {
                    // Tracks whether any code instance changed, so a point is put back once even
                    // if several of its instances were re-pointed.
                    var modified = false;
                    var codeInstances = point.CodeInstances
                        .Where(ci => (ci.DataSource.IsUserEntered() && !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(ci.DataSource, DataSource.UserEntered))
                                     || (ci.DataSource.IsPredefined() && !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(ci.DataSource, DataSource.Predefined)));
                    foreach (var codeInstance in codeInstances)
                    {
                        if (codeInstance.DataSource.IsUserEntered())
                        {
                            codeInstance.DataSource = DataSource.UserEntered;
                            modified = true;
                        }
                        else if (codeInstance.DataSource.IsPredefined())
                        {
                            codeInstance.DataSource = DataSource.Predefined;
                            modified = true;
                        }
                    }

                    if (modified)
                    {
                        operationUnit.Put(point, false);
                    }
                }
            }

            // Antennas follow the same pattern as points, applied to their calibrations.
            if (operationUnit.IsDeclared(typeof(GNSSAntenna)))
            {
                var antennas = operationUnit.Get<GNSSAntenna>().Where(ap => ap.Calibrations != null && ap.Calibrations.Count > 0);
                foreach (var antenna in antennas)
                {
                    // With three non-canonical calibrations the flag turns true on the first one,
                    // and the antenna is still put only once after the loop.
                    var modified = false;
                    var calibrations = antenna.Calibrations
                        .Where(ci => (ci.DataSource.IsUserEntered() && !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(ci.DataSource, DataSource.UserEntered))
                                     || (ci.DataSource.IsPredefined() && !Alrinor.Sprout.Model.MetadataProviderExtensions.IsIdentical(ci.DataSource, DataSource.Predefined)));
                    foreach (var calibration in calibrations)
                    {
                        if (calibration.DataSource.IsUserEntered())
                        {
                            calibration.DataSource = DataSource.UserEntered;
                            modified = true;
                        }
                        else if (calibration.DataSource.IsPredefined())
                        {
                            calibration.DataSource = DataSource.Predefined;
                            modified = true;
                        }
                    }

                    if (modified)
                    {
                        operationUnit.Put(antenna, false);
                    }
                }
            }

            // Runs after all referrers were moved to the canonical sources, so nothing left in
            // this unit still points at a removed entity.
            dataSources.ForEach(operationUnit.Remove<DataSource>);

            // Captured before saving, and covers both re-pointed entities and removed data
            // sources.
            var hasChanges = operationUnit.NewOrModifiedEntities.Any() || operationUnit.RemovedEntities.Any();

            // The flag is set and saved whether or not anything changed, so an empty run is still
            // recorded as done.
            this.maintenanceManager.DataSourcesCleaned = true;
            this.maintenanceManager.Save();

            if (hasChanges)
            {
                return;
            }

            // With nothing to change, the unit is flushed and the operation cancelled rather than
            // kept.
            operationUnit.Flush();
            this.Cancel();
        }
    }
}
