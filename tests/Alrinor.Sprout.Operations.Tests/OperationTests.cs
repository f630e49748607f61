/*
 * These tests check the factory's create, modify and delete operations, and a few specialised
 * ones, against a fresh workspace's project history, including undo and redo. Some calls go
 * straight through DoSync. Undo, redo and some DoSync calls go through Await instead, which hands
 * the history a notification callback and blocks until that callback fires. PointIds and Stored
 * read the catalog in a read unit to check the result of each step. One test also follows the
 * project's query cache through an operation and its undo.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Operations.Contracts;
using Xunit;

namespace Alrinor.Sprout.Operations.Tests
{
    public sealed class OperationTests : IDisposable
    {
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        IOperationHistory History => this.workspace.Project.Catalog.History;

        /// <summary>Undo and redo run on the operation scheduler; this waits for their notification.</summary>
        static IOperation Await(Action<Action<IOperation>, OperationNotificationOptions> start)
        {
            // The callback stores the finished operation before it sets the event, so done is
            // assigned once Wait returns true.
            IOperation done = null;
            using (var finished = new System.Threading.ManualResetEventSlim())
            {
                start(o => { done = o; finished.Set(); }, OperationNotificationOptions.Always);
                // Wait returns false after 30 seconds without a notification, which fails the
                // test.
                Assert.True(finished.Wait(TimeSpan.FromSeconds(30)));
            }
            // The exception's full text becomes the assertion message, so a failing operation
            // shows its cause.
            Assert.True(done.Exception == null, done.Exception?.ToString());
            return done;
        }

        /// <summary>The points stored in the project's catalog.</summary>
        string[] PointIds()
        {
            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                // Sorting makes the comparison with expected arrays independent of the order the
                // store returns.
                return unit.Get<AbstractPoint>().Select(p => p.PointId).OrderBy(id => id).ToArray();
            }
        }

        AbstractPoint Stored(string pointId)
        {
            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                // Single throws when no point, or more than one, has the id.
                return unit.Get<AbstractPoint>().Single(p => p.PointId == pointId);
            }
        }

        [Fact]
        public void ACreatedEntityIsInTheProjectAndLeavesItOnUndoAndComesBackOnRedo()
        {
            this.History.DoSync(Operation.Factory.NewCreateOperation(new AbstractPoint("P1")));
            Assert.Equal(new[] { "P1" }, this.PointIds());

            Await(this.History.Undo);
            Assert.Empty(this.PointIds());

            Await(this.History.Redo);
            Assert.Equal(new[] { "P1" }, this.PointIds());
        }

        [Fact]
        public void AModifiedEntityIsStoredAndUndoRestoresIt()
        {
            this.History.DoSync(Operation.Factory.NewCreateOperation(new AbstractPoint("P1")));
            // A writable clone is renamed, and the original is read again, so the modify operation
            // receives both the old value and the new one.
            var renamed = this.Stored("P1").CreateWritableClone();
            renamed.PointId = "P2";

            this.History.DoSync(Operation.Factory.NewModifyOperation(this.Stored("P1"), renamed));
            Assert.Equal(new[] { "P2" }, this.PointIds());

            Await(this.History.Undo);
            Assert.Equal(new[] { "P1" }, this.PointIds());
        }

        [Fact]
        public void ADeletedEntityLeavesTheProjectAndUndoBringsItBack()
        {
            this.History.DoSync(Operation.Factory.NewCreateOperation(new AbstractPoint("P1")));
            this.History.DoSync(Operation.Factory.NewCreateOperation(new AbstractPoint("P2")));

            // Wrapping DoSync with a callback in Await makes the test wait for the delete's
            // notification before it reads the catalog.
            Await((n, o) => this.History.DoSync(Operation.Factory.NewDeleteOperation(this.Stored("P1")), n, o));
            Assert.Equal(new[] { "P2" }, this.PointIds());

            Await(this.History.Undo);
            Assert.Equal(new[] { "P1", "P2" }, this.PointIds());
        }

        [Fact]
        public void TheProjectQueryCacheFollowsAnOperationAndItsUndo()
        {
            var cache = this.workspace.Project.QueryCache;
            // The cache is read before any operation, so it must start empty.
            Assert.Empty(cache.AbstractPoints);

            this.History.DoSync(Operation.Factory.NewCreateOperation(new AbstractPoint("P1")));
            Assert.Equal(new[] { "P1" }, cache.AbstractPoints.Select(p => p.PointId).ToArray());

            Await(this.History.Undo);
            Assert.Empty(cache.AbstractPoints);
        }

        [Fact]
        public void TwoMeasuredPointsOfOnePointIdGiveAnAveragedPoint()
        {
            var point = new AbstractPoint("P");
            this.History.DoSync(Operation.Factory.NewCreateOperation(point));
            // Only the second measurement is awaited. That is the one creating a second measured
            // point for the same point id.
            this.History.DoSync(Operation.Factory.NewCreateOperation(
                new TechnicalPoint { AbstractPoint = point, PointRole = PointRole.TPSMeasuredReflector, Position = new Position(10, 20, 30) }));
            Await((n, o) => this.History.DoSync(Operation.Factory.NewCreateOperation(
                new TechnicalPoint { AbstractPoint = point, PointRole = PointRole.TPSMeasuredReflector, Position = new Position(12, 22, 32) }), n, o));

            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                var averaged = unit.Get<TechnicalPoint>().Single(p => p.PointRole == PointRole.Averaged);
                // The two positions, (10,20,30) and (12,22,32), average per axis to (11,21,31),
                // which is stored as a technical point with the Averaged role.
                Assert.Equal(new[] { 11.0, 21.0, 31.0 }, new[] { averaged.Position.X, averaged.Position.Y, averaged.Position.Z });
            }
        }

        [Fact]
        public void MeasuredPointsBeyondTheAveragingLimitAreFlaggedSo()
        {
            var point = new AbstractPoint("P");
            this.History.DoSync(Operation.Factory.NewCreateOperation(point));
            this.History.DoSync(Operation.Factory.NewCreateOperation(
                new TechnicalPoint { AbstractPoint = point, PointRole = PointRole.TPSMeasuredReflector, Position = new Position(10, 20, 30) }));
            // The second position lies 100 away in X from the first, past the averaging limit.
            Await((n, o) => this.History.DoSync(Operation.Factory.NewCreateOperation(
                new TechnicalPoint { AbstractPoint = point, PointRole = PointRole.TPSMeasuredReflector, Position = new Position(110, 20, 30) }), n, o));

            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                // Assert.All with equality requires every stored technical point to carry exactly
                // this flag and no other.
                Assert.All(unit.Get<TechnicalPoint>(), p => Assert.Equal(TechnicalPointFlags.AveragingPositionLimitExceeded, p.PointFlags));
            }
        }

        [Fact]
        public void CopyingAModelWhoseHashTheProjectHoldsAddsNoSecondModel()
        {
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                // The stored models share the hash "h" with the copies made below.
                unit.Put(new GeoidModel { Name = "G", Hash = "h" });
                unit.Put(new CscsModel { Name = "C", Hash = "h" });
            }

            var catalog = this.workspace.Project.Catalog;
            Await((n, o) => this.History.DoSync(new CopyGeoidModelOperation(catalog, new GeoidModel { Name = "G", Hash = "h" }), n, o));
            Await((n, o) => this.History.DoSync(new CopyCscsModelOperation(catalog, new CscsModel { Name = "C", Hash = "h" }), n, o));

            using (var unit = catalog.BeginRead())
            {
                // A single model of each kind shows that copying one whose hash is already stored
                // adds nothing.
                Assert.Single(unit.Get<GeoidModel>());
                Assert.Single(unit.Get<CscsModel>());
            }
        }

        [Fact]
        public void DeletingASurfaceClearsItFromEveryRoadElement()
        {
            var surface = new Surface();
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                unit.Put(surface);
                foreach (var name in new[] { "R1", "R2" })
                {
                    // Two roads with two elements each refer to the surface by its Id, making four
                    // references to clear.
                    unit.Put(new Road { Name = name, RoadElements = { new RoadElement { Surface = surface.Id }, new RoadElement { Surface = surface.Id } } });
                }
            }

            Await((n, o) => this.History.DoSync(Operation.Factory.NewDeleteOperation(surface), n, o));

            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                // All four elements across both roads must have lost their surface reference.
                Assert.All(unit.Get<Road>().SelectMany(r => r.RoadElements), e => Assert.Null(e.Surface));
            }
        }

        [Fact]
        public void AnUnsavedEntityCannotBeDeleted()
        {
            // The point was never put in the catalog, so the factory throws when the operation is
            // built, before any history is involved.
            Assert.Throws<ArgumentException>(() => Operation.Factory.NewDeleteOperation(new AbstractPoint("P1")));
        }
    }
}
