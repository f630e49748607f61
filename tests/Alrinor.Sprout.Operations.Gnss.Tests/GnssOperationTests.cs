/*
 * Runs GNSS operations against a workspace project: a baseline processing run whose engine cannot
 * process, and clearing a processing result, which must delete the technical points it produced
 * and restore them on undo. Entities are set up through create operations on the history.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Operations.Contracts;
using Xunit;

namespace Alrinor.Sprout.Operations.Gnss.Tests
{
    public sealed class GnssOperationTests : IDisposable
    {
        readonly Operations.Tests.Workspace workspace = new Operations.Tests.Workspace();

        public void Dispose() => this.workspace.Dispose();

        [Fact]
        public void ABaselineProcessingRunOnTheProjectEndsWithoutAResultWhenTheEngineCannotProcess()
        {
            var project = this.workspace.Project;
            var settings = new GNSSSettings { ProcessingParameters = new GNSSProcessingParameters(), ProcessingConfiguration = new GNSSProcessingConfiguration() };
            // Default processing parameters and configuration are used; the transformation set
            // provider is fetched lazily from the project.
            var operation = new ProcessGNSSBaselineOperation(settings, new Lazy<ITransformationSetProvider>(() => project.TransformationSetProvider));
            IOperation done = null;

            project.Catalog.History.DoSync(operation, o => done = o, OperationNotificationOptions.Always);

            Assert.Null(done.Exception);
            // The run ends without an exception but leaves ProcessingResult null and stores no
            // processing result.
            Assert.Null(operation.ProcessingResult);
            using (var unit = project.Catalog.BeginRead())
            {
                Assert.Empty(unit.Get<GNSSProcessingResult>());
            }
        }

        [Fact]
        public void ClearingAProcessingResultDeletesItsProcessedPointsAndUndoBringsThemBack()
        {
            var history = this.workspace.Project.Catalog.History;
            var point = new AbstractPoint("P");
            history.DoSync(Operation.Factory.NewCreateOperation(point));
            history.DoSync(Operation.Factory.NewCreateOperation(new GNSSProcessingResult()));
            // The stored copy is read back to get its Id, which the technical point below refers
            // to.
            var result = this.Stored<GNSSProcessingResult>().Single();
            // The point is tied to the result by Id and PositionId 1 and carries the
            // GNSSMeasuredPP role the assertions filter on.
            history.DoSync(Operation.Factory.NewCreateOperation(new TechnicalPoint
            {
                AbstractPoint = point, PointRole = PointRole.GNSSMeasuredPP, Position = new Position(1, 2, 3),
                GNSSProcessingResult = new GNSSProcessingPointResult { Result = result.Id, PositionId = 1 },
            }));
            Assert.Single(this.Stored<TechnicalPoint>(), p => p.PointRole == PointRole.GNSSMeasuredPP);

            Await((n, o) => history.DoSync(new ClearGNSSProcessingResultOperation(result), n, o));
            Assert.DoesNotContain(this.Stored<TechnicalPoint>(), p => p.PointRole == PointRole.GNSSMeasuredPP);

            // Undo has the shape Await expects, so it is waited on the same way as DoSync.
            Await(history.Undo);
            Assert.Single(this.Stored<TechnicalPoint>(), p => p.PointRole == PointRole.GNSSMeasuredPP);
        }

        T[] Stored<T>() where T : class, Model.IEntity
        {
            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                return unit.Get<T>().ToArray();
            }
        }

        /// <summary>
        /// Waits up to 30 seconds on a reset event for the completion callback, so it works whether
        /// the callback comes before start returns or later, then fails with the exception text if
        /// the operation ended with one.
        /// </summary>
        static void Await(Action<Action<IOperation>, OperationNotificationOptions> start)
        {
            IOperation done = null;
            using (var finished = new System.Threading.ManualResetEventSlim())
            {
                start(o => { done = o; finished.Set(); }, OperationNotificationOptions.Always);
                Assert.True(finished.Wait(TimeSpan.FromSeconds(30)));
            }
            Assert.True(done.Exception == null, done.Exception?.ToString());
        }
    }
}
