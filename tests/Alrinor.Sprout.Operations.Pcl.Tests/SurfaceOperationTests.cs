/*
 * Runs surface, contour, remeshing, constraint, cut/fill and scan-cut operations through an open
 * project's history against the real mesh and contour engines, which refuse here, and checks that
 * each refusal ends the operation with the expected exception and leaves the stored entities
 * untouched. The static PersistedTypes set is filled before the workspace is built and is shared
 * with the scan tests.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Tests;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Pcl.Contracts;
using Xunit;

namespace Alrinor.Sprout.Operations.Pcl.Tests
{
    using Workspace = Alrinor.Sprout.Operations.Tests.Workspace;

    /// <summary>
    /// Surface, contour, cut/fill and scan operations on an open project, through the project's history. The mesh and
    /// contour engines are part 024's, exported as the program's module start does; their licence check refuses here.
    /// </summary>
    public sealed class SurfaceOperationTests : IDisposable
    {
        readonly Workspace workspace;

        public SurfaceOperationTests()
        {
            // UnionWith adds nothing that is already there, so repeated constructions keep one
            // entry per type.
            PersistedTypes.UnionWith(new[] { typeof(Surface), typeof(Scan), typeof(CutFillMap) });
            this.workspace = new Workspace();
            // Both engines are built by reflection and registered as the exports the operations
            // resolve.
            ServiceProvider.Current.RegisterExport<IMeshCalculation>((IMeshCalculation)Engine("MeshCalculation"));
            ServiceProvider.Current.RegisterExport<IContourEngine>((IContourEngine)Engine("ContourEngine"));
        }

        /// <summary>The entity types that the workspace's key-value store persists (030's test workspace lists its own).</summary>
        internal static System.Collections.Generic.HashSet<Type> PersistedTypes =>
            (System.Collections.Generic.HashSet<Type>)typeof(FolderPersistenceProvider).GetField("Types", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);

        public void Dispose() => this.workspace.Dispose();

        /// <summary>
        /// GetType is called with throwOnError true, so a missing assembly or type fails at once;
        /// the second true lets Activator use a non-public constructor.
        /// </summary>
        static object Engine(string name) =>
            Activator.CreateInstance(Type.GetType("Alrinor.Sprout.Pcl.Reshaper." + name + ", Alrinor.Sprout.Pcl.Reshaper", true), true);

        /// <summary>Runs the operation on the project's history and gives the exception it ended with.</summary>
        Exception Do(IOperation operation)
        {
            IOperation done = null;
            this.workspace.Project.Catalog.History.DoSync(operation, o => done = o, OperationNotificationOptions.Always);
            // Returns null when the operation finished cleanly or when the callback was never
            // called.
            return done?.Exception;
        }

        T[] Stored<T>() where T : Model.Entity
        {
            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                return unit.Get<T>().ToArray();
            }
        }

        Surface StoredSurface()
        {
            // A user-entered surface with no references or breaklines, put straight into the
            // store.
            var surface = new Surface { FeatureId = "S1", DataSource = DataSource.UserEntered };
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                unit.Put(surface);
            }

            return this.Stored<Surface>().Single();
        }

        [Fact]
        public void SurfaceCreationMeshesThroughTheEngineAndStoresNoSurfaceWhenTheEngineRefuses()
        {
            var points = new[] { new Position(0, 0, 1), new Position(10, 0, 2), new Position(0, 10, 3) };
            // Three points are wrapped as surface references for a regular mesh.
            var operation = new CreateSurfaceOperation("Ground", points.Select(p => new SurfaceReference { Shape = p }), null, null, null, null, MeshingMethod.Regular);

            var exception = this.Do(operation);

            // The engine's refusal surfaces as CloudProcessingException, and no surface is stored.
            Assert.IsType<CloudProcessingException>(exception);
            Assert.Empty(this.Stored<Surface>());
        }

        [Fact]
        public void ContourCreationRunsTheContourEngineOnTheStoredSurfaceAndLeavesItUnchangedWhenTheEngineRefuses()
        {
            var surface = this.StoredSurface();
            // The interval is read first and the request asks for one more, so a changed stored
            // value would show the edit had taken effect.
            var interval = surface.MinorContourInterval;

            var exception = this.Do(new CreateContourOperation(surface, new ContouringParameters { MinorInterval = interval + 1, MajorFrequency = 5 }, null));

            Assert.IsType<CloudProcessingException>(exception);
            Assert.Equal(interval, this.Stored<Surface>().Single().MinorContourInterval);
        }

        [Fact]
        public void RemeshingAddsTheContributorsAndMeshesThroughTheEngineAndLeavesTheSurfaceUnchangedWhenTheEngineRefuses()
        {
            var surface = this.StoredSurface();
            var contributors = new[] { new SurfaceReference { Shape = new Position(5, 5, 1) } };

            var exception = this.Do(new RemeshSurfaceOperation(surface, contributors, Enumerable.Empty<ILine>(), Enumerable.Empty<IArea>(), Enumerable.Empty<IArea>(), null));

            Assert.IsType<CloudProcessingException>(exception);
            // References may be null on a fresh surface, hence the empty-list fallback; either way
            // no contributor was added.
            Assert.Empty(this.Stored<Surface>().Single().References ?? new System.Collections.Generic.List<ISurfaceReference>());
        }

        [Fact]
        public void AddingConstraintsAppliesThemThroughTheEngineAndLeavesTheSurfaceUnchangedWhenTheEngineRefuses()
        {
            var surface = this.StoredSurface();

            var exception = this.Do(new AddSurfaceConstraintOperation(surface, Enumerable.Empty<ILine>(), Enumerable.Empty<IFeature>(), Enumerable.Empty<IFeature>()));

            Assert.IsType<CloudProcessingException>(exception);
            // Even with empty inputs the operation ends with the engine's exception, and
            // Breaklines stays empty.
            Assert.Empty(this.Stored<Surface>().Single().Breaklines);
        }

        [Fact]
        public void ACutFillMapNeedsItsReferenceSurfaceInTheProject()
        {
            // "missing" names no surface in the project, so creation fails with
            // InvalidOperationException and no map is stored.
            var map = new CutFillMap { FeatureId = "CF", ReferenceSurface = "missing", TargetSurface = "missing" };

            var exception = this.Do(new CreateCutFillMapOperation(map));

            Assert.IsType<InvalidOperationException>(exception);
            Assert.Empty(this.Stored<CutFillMap>());
        }

        [Fact]
        public void AScanThatIsNotInTheProjectAnyMoreCannotBeCut()
        {
            var scan = new Scan { FeatureId = "Scan 1" };
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                // Putting and removing in one unit leaves scan as an object the store no longer
                // holds, so the cut reports it as stale.
                unit.Put(scan);
                unit.Remove(scan);
            }

            var exception = this.Do(new RemoveFromScanOperation(scan, new RegionFilter()));

            Assert.IsType<StaleObjectStateException>(exception);
        }
    }
}
