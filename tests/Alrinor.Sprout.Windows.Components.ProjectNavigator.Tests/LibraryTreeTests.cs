/*
 * Runs the project navigator's library tree against a real session and project stored in a
 * temporary folder. First the test points every workspace data path at a new folder. It then
 * composes a container with the folder persistence provider, an event aggregator and a document
 * context manager, installs it as the service provider and reinitializes the operations assembly.
 * Only after these steps can a session and a project be opened. The test stores one measured
 * point, tells the library view model that the model changed, and waits for the tree.
 * FolderPersistenceProvider gives each catalog a key-value store file, one per factory kind, next
 * to the project file, for a fixed set of entity types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Persistence.KeyValue;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.Library;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Caliburn.Micro;
using Xunit;
using KeyValueFactory = Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Tests
{
    public class LibraryTreeTests
    {
        /// <summary>
        /// Once the open project's model changes, the navigator's library tree lists the project's measured point in
        /// the points group.
        /// </summary>
        [Fact]
        public void LibraryTree_ListsTheProjectsPoint()
        {
            // A unique folder for each run; the "N" format writes the GUID as 32 hex digits
            // without dashes. The finally block deletes the folder.
            var folder = Path.Combine(Path.GetTempPath(), "pn-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // These settings are static, so they remain after the test. All three data paths point
            // at the same folder.
            WorkspaceConfiguration.DefaultDataPath = folder;
            WorkspaceConfiguration.UserDataPath = folder;
            WorkspaceConfiguration.SharedDataPath = folder;
            WorkspaceConfiguration.ProfilesDirectory = "Profiles";
            WorkspaceConfiguration.DatabaseFileExtension = "db";
            WorkspaceConfiguration.IsUserModeForced = true;

            var container = new CompositionContainer();
            container.ComposeExportedValue<IPersistenceProvider>(new FolderPersistenceProvider());
            container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
            container.ComposeExportedValue<IDocumentContextManager>(new DocumentContextManager());
            var locator = new ServiceLocator(container);
            // Installed before the operations assembly is initialized and before any session
            // opens.
            ServiceProvider.SetProvider(() => locator);
            // Uninitialize runs first so that Initialize starts fresh even if the assembly was
            // already initialized in this process.
            Alrinor.Sprout.Operations.Assembly.Uninitialize();
            Alrinor.Sprout.Operations.Assembly.Initialize();

            try
            {
                // The session is opened and activated first. The project is then created under it,
                // with its storage file in the temporary folder, and is itself opened and
                // activated.
                var session = SessionManager.Instance.OpenAndActivate(new SessionDefinition { Profile = new ProfileDefinition("surveyor") });
                var project = session.OpenAndActivate(session.ProjectManager.Create(new ProjectMetadata { Name = "Survey" }, StorageReference.CreateFromFilename(Path.Combine(folder, "Survey.db"))));
                var abstractPoint = new AbstractPoint("P1");
                // Both entities are written inside one read-write unit, and the unit is disposed
                // before the library hears of the change.
                using (var unit = project.Catalog.BeginReadWrite())
                {
                    unit.Put(abstractPoint);
                    unit.Put(new TechnicalPoint { AbstractPoint = abstractPoint, PointRole = PointRole.Measured, Position = new Position(CoordinateReferenceSystem.LocalGrid, 100, 200, 10) });
                }

                var library = new LibraryDataViewModel();
                ((IHandle<ModelChangedEventArgs>)library).Handle(new ModelChangedEventArgs());

                // The tree is built on worker tasks.
                Func<IEnumerable<NodeViewModel>> groups = () => library.LibraryRoot.Root.Children.ToList();
                // Polls until the root has any group, for up to 30 seconds; Assert.True fails if
                // no group appears in that time.
                Assert.True(SpinWait.SpinUntil(() => groups().Any(), TimeSpan.FromSeconds(30)));
                // The project holds only points, so exactly one group is expected.
                var group = Assert.Single(groups());
                Assert.Equal(Properties.Resources.Points, group.ValueViewModel.Name);
                var item = Assert.Single(group.Children);
                // The item's value is a domain item whose domain object must be the stored
                // abstract point, identified by P1.
                Assert.Equal("P1", Assert.IsAssignableFrom<IAbstractPoint>(((DomainItemViewModel)item.ValueViewModel).DomainObject).PointId);
            }
            finally
            {
                // Closes the session even when an assert fails, and before the folder is deleted.
                // The null-conditional covers a failure that happens before any session opened.
                SessionManager.Instance.ActiveSession?.Close();
                Directory.Delete(folder, true);
            }
        }
    }

    /// <summary>
    /// Stands in for part 105's persistence provider (as tests/Alrinor.Sprout.Windows.Components.Tests does): a catalog is a
    /// folder of the key-value store stand-in beside the file its storage names, one per factory kind.
    /// </summary>
    sealed class FolderPersistenceProvider : PersistenceProviderBase
    {
        /// <summary>
        /// The entity types passed to every key-value factory this provider creates; the two point
        /// types are the ones the test writes.
        /// </summary>
        static readonly HashSet<Type> Types = new HashSet<Type>
        {
            typeof(ProjectReference), typeof(InventoryDefinition), typeof(GenericSettings),
            typeof(AbstractPoint), typeof(TechnicalPoint),
        };

        public override IEntityManagerFactory GetFactory(EntityManagerFactoryKind factoryKind, string connectionString, string path)
        {
            var file = new Uri(Regex.Match(connectionString, "Uri=\"([^\"]*)\"").Groups[1].Value).LocalPath;
            // Appending the factory kind after a dot gives each kind its own store file beside the
            // storage file. A null path roots the store at "/".
            return new KeyValueFactory(
                StoreFactory.CreateEntityManagerFactory(file + "." + factoryKind, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = path ?? "/" }),
                Types);
        }

        /// <summary>
        /// Any request for storage services throws.
        /// </summary>
        public override IStorageServices GetStorageServices() => throw new NotSupportedException();
    }
}
