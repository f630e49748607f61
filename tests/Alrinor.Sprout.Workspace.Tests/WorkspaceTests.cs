/*
 * Tests the workspace session and project lifecycle against a throwaway Workspace. Each test
 * creates a project in a new session and writes entities or settings through catalog units or
 * settings perspectives. It then calls Reopen, which closes the session and opens the project file
 * in a fresh one, and checks the values through the query cache or settings. CreateProject must
 * run before Reopen, since Reopen closes the session CreateProject left active.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Project;
using Xunit;

namespace Alrinor.Sprout.Workspace.Tests
{
    public sealed class WorkspaceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test and disposes it afterwards, so each test gets its
        /// own folder and session.
        /// </summary>
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        /// <summary>Creates a project in a new session and opens it; the caller closes the session.</summary>
        ProjectPerspective CreateProject(string path)
        {
            var session = this.workspace.Open();
            var reference = session.ProjectManager.Create(new ProjectMetadata { Name = "Survey" }, StorageReference.CreateFromFilename(path));
            return session.OpenAndActivate(reference);
        }

        /// <summary>Closes the session and opens the project at the path again in a new one.</summary>
        ProjectPerspective Reopen(string path)
        {
            // The reopened project comes from a reference read from the local file, not from the
            // reference returned at creation.
            this.workspace.Close();
            var session = this.workspace.Open();
            return session.OpenAndActivate(Inventory.GetProjectReferenceFromLocalFile(path));
        }

        [Fact]
        public void ACreatedProjectIsSavedClosedAndOpenedAgainWithItsEntities()
        {
            var path = this.workspace.File("Survey.db");
            var project = this.CreateProject(path);
            // No Flush is called, so the test relies on disposing the unit to make the put reach
            // the file.
            using (var unit = project.Catalog.BeginReadWrite())
            {
                unit.Put(new AbstractPoint("P1"));
            }

            project = this.Reopen(path);

            Assert.Equal("Survey", project.Catalog.ProjectReference.ProjectMetadata.Name);
            Assert.Equal(new[] { "P1" }, project.QueryCache.AbstractPoints.Select(p => p.PointId).ToArray());
        }

        [Fact]
        public void ProjectAndProgramSettingsAreWrittenAndReadAfterReopening()
        {
            var path = this.workspace.File("Survey.db");
            var project = this.CreateProject(path);
            // Program settings and project settings follow the same cycle: take a writable copy,
            // change it, then pass it to Update.
            var programSettings = Session.SessionManager.Instance.ActiveSession.UserSettingsPerspective.UserSettings;
            var userSettings = programSettings.GetWritableSettings();
            userSettings.GraphicsAdapter = "GPU 1";
            programSettings.Update(userSettings);
            var projectSettings = project.ProjectSettings.GetWritableSettings();
            projectSettings.GNSSVRSSettings.VRSStationName = "VRS_01";
            project.ProjectSettings.Update(projectSettings);

            project = this.Reopen(path);

            Assert.Equal("VRS_01", project.ProjectSettings.Current.GNSSVRSSettings.VRSStationName);
            // After its saved settings are read back, the project's settings are no longer the
            // defaults.
            Assert.False(project.ProjectSettings.IsDefault);
            Assert.Equal("GPU 1", Session.SessionManager.Instance.ActiveSession.UserSettingsPerspective.UserSettings.Current.GraphicsAdapter);
        }

        [Fact]
        public void EllipsoidProjectionAndTransformationImportedByTheirManagersAreListedByTheReopenedProject()
        {
            ManagerConfiguration.IsDisabled = true;
            var path = this.workspace.File("Survey.db");
            var project = this.CreateProject(path);
            using (var unit = project.Catalog.BeginReadWrite())
            {
                var ellipsoid = new Ellipsoid("Bessel") { SemiMajorAxis = 6377397.155, Flattening = 1 / 299.1528128 };
                // Existing ellipsoids are passed keyed by name; ToDictionary throws
                // ArgumentException if two share a name.
                Assert.True(EllipsoidManager.Instance.ImportEllipsoid(unit, ref ellipsoid, project.QueryCache.Ellipsoids.ToDictionary(e => e.Name)));
                var projection = new Projection { Name = "UTM 32N", ProjectionParam = new Utm { ZoneNumber = 32, Hemisphere = Hemisphere.North } };
                Assert.True(ProjectionManager.Instance.ImportProjection(unit, ref projection, project.QueryCache.Projections.ToDictionary(p => p.Name)));
                var transformation = new Transformation { Name = "Local", TransformationParam = new Helmert3D { Scale = 1.5 } };
                Assert.True(TransformationManager.Instance.ImportTransformation(unit, ref transformation, project.QueryCache.Transformations.ToDictionary(t => t.Name)));
            }

            project = this.Reopen(path);

            Assert.Equal(6377397.155, project.QueryCache.Ellipsoids.Single(e => e.Name == "Bessel").SemiMajorAxis);
            Assert.Equal(32, ((Utm)project.QueryCache.Projections.Single(p => p.Name == "UTM 32N").ProjectionParam).ZoneNumber);
            Assert.Equal(1.5, ((Helmert3D)project.QueryCache.Transformations.Single(t => t.Name == "Local").TransformationParam).Scale);
        }

        [Fact]
        public void AGeoidModelImportedByItsManagerIsListedByTheReopenedProject()
        {
            ManagerConfiguration.IsDisabled = true;
            var path = this.workspace.File("Survey.db");
            var project = this.CreateProject(path);
            // The import reads from a separate read unit and writes through the read-write unit;
            // existing geoid models are keyed by their Hash.
            using (var sourceUnit = project.Catalog.BeginRead())
            using (var unit = project.Catalog.BeginReadWrite())
            {
                var geoidModel = new GeoidModel { Name = "Local geoid", FileName = "local.ggf", Hash = "aGFzaA==" };
                Assert.True(GeoidModelManager.Instance.ImportGeoidModel(sourceUnit, unit, ref geoidModel, project.QueryCache.GeoidModels.ToDictionary(g => g.Hash)));
            }

            project = this.Reopen(path);

            var listed = project.QueryCache.GeoidModels.Single();
            Assert.Equal("Local geoid", listed.Name);
            Assert.Equal("aGFzaA==", listed.Hash);
        }

        [Fact]
        public void TheQueryCacheAnswersLookupsAfterEntitiesChange()
        {
            var project = this.CreateProject(this.workspace.File("Survey.db"));
            var point = new AbstractPoint("P1");
            using (var unit = project.Catalog.BeginReadWrite())
            {
                unit.Put(point);
            }

            // A point without technical points yields an empty lookup rather than a missing-key
            // error.
            Assert.Empty(project.QueryCache.AbstractPointToTechnicalPoints[point]);

            using (var unit = project.Catalog.BeginReadWrite())
            {
                unit.Put(new TechnicalPoint { AbstractPoint = point, PointRole = PointRole.Measured });
                unit.Put(new AbstractPoint("P2"));
            }

            // Clearing the two changed types makes the cache answer from the catalog again;
            // without it the lookup above would still show the earlier result.
            project.QueryCache.Clear(typeof(TechnicalPoint), typeof(AbstractPoint));

            Assert.Single(project.QueryCache.AbstractPointToTechnicalPoints[point]);
            // The ids are sorted because the cache's order is not relied on.
            Assert.Equal(new[] { "P1", "P2" }, project.QueryCache.AbstractPoints.Select(p => p.PointId).OrderBy(id => id).ToArray());
        }

        [Fact]
        public void ARegisteredProjectIsListedByTheProjectManager()
        {
            var session = this.workspace.Open();
            var projects = session.ProjectManager;
            Assert.Empty(projects.GetProjects());
            var reference = projects.Create(new ProjectMetadata { Name = "Survey" }, StorageReference.CreateFromFilename(this.workspace.File("Survey.db")));

            // Create alone leaves the list empty, as checked above; only RegisterProject lists the
            // project.
            projects.RegisterProject(reference, session.DefaultLocalInventory);

            Assert.Equal("Survey", Assert.Single(projects.GetProjects()).Project.ProjectMetadata.Name);
        }

        [Fact]
        public void SavingAVirtualLayerAgainLeavesTheSettingsOfTheEarlierSaveAsTheyWere()
        {
            var provider = this.CreateProject(this.workspace.File("Survey.db")).LayerProvider;
            var layers = provider.Layers.OfType<PredefinedLayer>().Take(2).Select(l => l.Clone()).ToList();
            // The operation is not run: its context's entity is the GenericSettings the save
            // produced.
            var saved = (GenericSettings)provider.CreateSaveChangesOperation(null, new ILayer[] { layers[0] }, null).Context.Entity;
            // A run operation makes its saved entity read-only, and the provider keeps that instance.
            saved.MakeReadOnly();

            // This second save's operation is only created, never run, so any change here would
            // have to reach the earlier read-only instance directly.
            provider.CreateSaveChangesOperation(null, new ILayer[] { layers[1] }, null);

            // The earlier settings still hold just the one property from the first layer's save.
            Assert.Single(saved.Properties);
        }
    }
}
