using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Tests;
using Xunit;

namespace Alrinor.Sprout.Operations.Mvs.Tests
{
    using Workspace = Alrinor.Sprout.Operations.Tests.Workspace;

    /// <summary>
    /// MVS operations on an open project, through the project's history.
    /// </summary>
    public sealed class MvsOperationTests : IDisposable
    {
        readonly Workspace workspace;

        public MvsOperationTests()
        {
            PersistedTypes.UnionWith(new[] { typeof(ImageGroup), typeof(MvsProcessingResult) });
            this.workspace = new Workspace();
            // The user's settings (MVS host, SfM device) live in the session's user catalog, as the program registers them.
            Sprout.Workspace.SettingGovernor.Register<UserSettings>("user");
            Assembly.Initialize();
        }

        /// <summary>The entity types that the workspace's key-value store persists (030's test workspace lists its own).</summary>
        static System.Collections.Generic.HashSet<Type> PersistedTypes =>
            (System.Collections.Generic.HashSet<Type>)typeof(FolderPersistenceProvider).GetField("Types", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);

        public void Dispose()
        {
            Assembly.Uninitialize();
            this.workspace.Dispose();
        }

        /// <summary>Runs the operation on the project's history and gives the exception it ended with.</summary>
        Exception Do(IOperation operation)
        {
            IOperation done = null;
            this.workspace.Project.Catalog.History.DoSync(operation, o => done = o, OperationNotificationOptions.Always);
            return done?.Exception;
        }

        T Stored<T>(T entity) where T : Model.Entity
        {
            using (var unit = this.workspace.Project.Catalog.BeginReadWrite())
            {
                unit.Put(entity);
            }

            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                return unit.Get<T>().Single();
            }
        }

        [Fact]
        public void ADenseReconstructionJobIsNotQueuedForAProjectWithoutAMasterCoordinateSystem()
        {
            var imageGroup = this.Stored(new ImageGroup { Name = "Flight 1" });

            var exception = this.Do(new DenseReconstructionOperation(new ImagingSettings(), imageGroup));

            // Its images would be local files of a project with no coordinate system to hand to a compute server.
            Assert.Contains("files located on local hard disk", Assert.IsType<InvalidOperationException>(exception).Message);
            using (var unit = this.workspace.Project.Catalog.BeginRead())
            {
                Assert.Empty(unit.Get<MvsProcessingResult>());
            }
        }

        [Fact]
        public void AJobResultIsStoredOnlyOnceItsJobHasCompleted()
        {
            var result = this.Stored(new MvsProcessingResult { ProcessingTask = MvsProcessingTask.DenseReconstruction, State = JobResultState.Pending, ImageGroup = "g" });

            Assert.IsType<ArgumentException>(this.Do(new StoreMvsProcessingResultOperation(result)));
        }

        [Fact]
        public void TheResultAssetOfAnImageGroupIsTheSameForEitherOrderOfItsIdsAndDiffersPerGroup()
        {
            var project = Utility.Base85.Encode(Guid.NewGuid());
            var group = Utility.Base85.Encode(Guid.NewGuid());

            Assert.Equal(MvsProcessingOperation.CreateProcessingResultAssetId(project, group), MvsProcessingOperation.CreateProcessingResultAssetId(group, project));
            Assert.NotEqual(MvsProcessingOperation.CreateProcessingResultAssetId(project, group), MvsProcessingOperation.CreateProcessingResultAssetId(project, Utility.Base85.Encode(Guid.NewGuid())));
        }
    }
}
