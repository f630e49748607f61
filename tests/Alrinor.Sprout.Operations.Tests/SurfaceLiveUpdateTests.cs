/*
 * Registers a recording IMeshCalculation with the service provider, then stores two measured
 * points, each referenced by its own surface. One point is then moved through a modify operation
 * on the project's history. The live update that follows passes the affected surfaces to Remesh,
 * and the recorder lists their ids. The test can therefore check that only the surface built on
 * the moved point was remeshed. Every other member of the recorder throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Xunit;

namespace Alrinor.Sprout.Operations.Tests
{
    /// <summary>
    /// The live update after an edit remeshes the surfaces that are built on what the edit changed.
    /// </summary>
    public sealed class SurfaceLiveUpdateTests : IDisposable
    {
        readonly Workspace workspace = new Workspace();
        /// <summary>
        /// Shared by the constructor, which registers it, and the test, which reads the ids it
        /// collected.
        /// </summary>
        readonly RecordingMeshCalculation meshCalculation = new RecordingMeshCalculation();

        public SurfaceLiveUpdateTests()
        {
            // The mesh engine (part 024) runs native code behind a licence check; this one records what it is asked to remesh.
            ServiceProvider.Current.RegisterExport<IMeshCalculation>(this.meshCalculation);
        }

        public void Dispose() => this.workspace.Dispose();

        [Fact]
        public void MovingAPointASurfaceIsBuiltOnRemeshesTheSurfaceButNotAnother()
        {
            var p1 = new AbstractPoint("P1");
            var p2 = new AbstractPoint("P2");
            var point = new TechnicalPoint { AbstractPoint = p1, PointRole = PointRole.TPSMeasuredReflector, Position = new Position(10, 20, 30) };
            var other = new TechnicalPoint { AbstractPoint = p2, PointRole = PointRole.TPSMeasuredReflector, Position = new Position(0, 0, 0) };
            // Each surface references one technical point as its shape; the unrelated surface
            // references the point that is not moved.
            var surface = new Surface { References = new List<ISurfaceReference> { new SurfaceReference { Shape = point } } };
            var unrelated = new Surface { References = new List<ISurfaceReference> { new SurfaceReference { Shape = other } } };
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                unit.Put(p1);
                unit.Put(p2);
                unit.Put(point);
                unit.Put(other);
                unit.Put(surface);
                unit.Put(unrelated);
            }

            var moved = point.CreateWritableClone();
            // Only X changes, from 10 to 11.
            moved.Position = new Position(11, 20, 30);
            IOperation done = null;
            this.workspace.Project.Catalog.History.DoSync(Operation.Factory.NewModifyOperation(point, moved), o => done = o, OperationNotificationOptions.Always);

            Assert.Null(done?.Exception);
            // Remeshed holds exactly one id, this surface's, so the unrelated surface was never
            // passed to Remesh and no surface was passed twice.
            Assert.Equal(new[] { surface.Id }, this.meshCalculation.Remeshed.ToArray());
        }

        /// <summary>
        /// Only the Remesh overload that takes a list of surfaces is implemented; any call to
        /// another member throws NotSupportedException and would show up as the operation's
        /// exception.
        /// </summary>
        sealed class RecordingMeshCalculation : IMeshCalculation
        {
            internal readonly List<string> Remeshed = new List<string>();

            public void Remesh(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IEnumerable<ISurface> surfaces)
            {
                // Cast throws for any ISurface that is not a Surface.
                foreach (var surface in surfaces.Cast<Surface>())
                {
                    this.Remeshed.Add(surface.Id);
                    // Each surface is put back through the operation unit the live update
                    // supplies, with true passed as the second argument.
                    operationUnit.Put(surface, true);
                }
            }

            public void ApplyConstraints(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IEnumerable<ISurface> surface) => throw new NotSupportedException();
            public void CreateComparisonMap(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap, Geometry.RegionFilter pointCloudFilter, object reference, object target) => throw new NotSupportedException();
            public void CreateCutFillMap(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, ICutFillMap cutFillMap, ISurface referenceSurface, ISurface targetSurface) => throw new NotSupportedException();
            public void CreateMesh(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, ISurface surface) => throw new NotSupportedException();
            public void CreateMesh(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IRoad road, IRoadElement roadElement, ISurface surface) => throw new NotSupportedException();
            public void Remesh(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IRoad road, IRoadElement roadElement, ISurface surface) => throw new NotSupportedException();
            public void UpdateComparisonMapHistogram(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap) => throw new NotSupportedException();
            public void UpdateComparisonMapTolerances(ICatalogOperationUnit operationUnit, Lazy<ITransformationSetProvider> transformationSetProvider, IComparisonMap comparisonMap, object target) => throw new NotSupportedException();
            public void UpdateCutFillMapTolerances(Lazy<ITransformationSetProvider> transformationSetProvider, ICutFillMap cutFillMap, ISurface targetSurface) => throw new NotSupportedException();
        }
    }
}
