using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class DeleteLevelLineApplicationOperation : DeleteOperation<LevelLineApplication>
    {
        internal DeleteLevelLineApplicationOperation(DeleteContext deleteContext)
            : base(deleteContext)
        {
        }

        internal static void Prepare(DeleteContext operation, OperationUnit operationUnit, QueryCache queryCache, ILevelLineApplication levelLineApplication)
        {
            // Stops repeat preparation and recursion when the same application is reached again
            // through another delete.
            if (operation.Contains(levelLineApplication))
            {
                return;
            }

            // Queued before its technical points, so the points are always added to the context
            // after the application.
            operation.PushBack(levelLineApplication.Entity());

            // we delete the technical points, if they were created together with the measurmement
            // those technical points reference the measurment members
            // we keep track of the deleted points, which we then delete at the end of this method
            ISet<ITechnicalPoint> technicalPoints = new EntitySet<ITechnicalPoint>();

            TryConsiderDelete(levelLineApplication, levelLineApplication.StartPoint, technicalPoints);
            TryConsiderDelete(levelLineApplication, levelLineApplication.EndPoint, technicalPoints);
            var setups = levelLineApplication.LevelSetups;
            if (setups != null)
            {
                foreach (var setup in setups.WhereNotNull())
                {
                    TryConsiderDelete(levelLineApplication, setup.TechnicalPoint, technicalPoints);
                    foreach (var measurement in setup.Measurements.WhereNotNull())
                    {
                        TryConsiderDelete(levelLineApplication, measurement.TargetTechnicalPoint(), technicalPoints);
                    }
                }
            }

            // Deletion is deferred until every point has been collected, so the traversal of
            // setups and measurements finishes first.
            technicalPoints.ForEach(tp =>
                DeleteTechnicalPointOperation.Prepare(
                    operation,
                    operationUnit,
                    queryCache,
                    tp,
                    null,
                    null,
                    true));
        }

        /// <summary>
        /// consider deleting the technical point of the level line application
        /// </summary>
        /// <remarks>
        /// keep technical points that are part of a survey if the levelline app is part of sliced levelline
        /// </remarks>
        private static void TryConsiderDelete(
            ILevelLineApplication levelLineApplication,
            ITechnicalPoint technicalPoint,
            ISet<ITechnicalPoint> technicalPoints)
        {
            // Only level-measured or device points that are entities are candidates; other points
            // are left in place.
            if (technicalPoint is Model.Entity &&
                (technicalPoint.IsLevelMeasured() || technicalPoint.PointRole == PointRole.LevelSetup))
            {
                var dataSourceApp = levelLineApplication.DataSource();
                var dataSourceTp = technicalPoint.DataSource();
                // A point is kept only when both data sources are known and differ; if either data
                // source is missing, the point is deleted.
                if (dataSourceApp == null || dataSourceTp == null || dataSourceApp.IsIdentical(dataSourceTp))
                {
                    technicalPoints.Add(technicalPoint);
                }
            }
        }

        /// <inheritdoc/>
        protected override void Prepare(OperationUnit operationUnit)
        {
            var levelLineApplication = Context.Fetch<LevelLineApplication>(operationUnit);
            // Measurements must be in the batch query types before the technical points are
            // prepared for deletion.
            QueryCache.AppendBatchQueryTypes(typeof(IMeasurement));
            Prepare(Context, operationUnit, operationUnit.QueryCache, levelLineApplication);
            base.Prepare(operationUnit);
        }
    }
}
