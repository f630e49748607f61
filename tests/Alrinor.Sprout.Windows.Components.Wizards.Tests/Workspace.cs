using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Persistence.KeyValue;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Caliburn.Micro;
using Xunit;
using KeyValueFactory = Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

// The workspace keeps one session manager, and the operations their registry, in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alrinor.Sprout.Windows.Components.Wizards.Tests
{
    /// <summary>
    /// A workspace in a temp folder with an open project, and the project's document context as the hub makes it for an
    /// open project (as in the components hub's tests).
    /// </summary>
    sealed class Workspace : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "wz-" + Guid.NewGuid().ToString("N"));

        /// <param name="sessionOpened">What the program makes once the session is open, before the project opens.</param>
        internal Workspace(Action sessionOpened = null)
        {
            Directory.CreateDirectory(this.folder);
            WorkspaceConfiguration.DefaultDataPath = this.folder;
            WorkspaceConfiguration.UserDataPath = this.folder;
            WorkspaceConfiguration.SharedDataPath = this.folder;
            WorkspaceConfiguration.ProfilesDirectory = "Profiles";
            WorkspaceConfiguration.DatabaseFileExtension = "db";
            WorkspaceConfiguration.IsUserModeForced = true;

            var container = new CompositionContainer();
            container.ComposeExportedValue<IPersistenceProvider>(new FolderPersistenceProvider());
            // The program's bootstrapper (part 037) exports the event aggregator.
            container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
            // As 097's Assembly.Initialize exports it.
            container.ComposeExportedValue<IDocumentContextManager>(new DocumentContextManager());
            var locator = new ServiceLocator(container);
            ServiceProvider.SetProvider(() => locator);
            Alrinor.Sprout.Operations.Assembly.Uninitialize();
            Alrinor.Sprout.Operations.Assembly.Initialize();

            var session = SessionManager.Instance.OpenAndActivate(new SessionDefinition { Profile = new ProfileDefinition("surveyor") });
            sessionOpened?.Invoke();
            var reference = session.ProjectManager.Create(new ProjectMetadata { Name = "Survey" }, StorageReference.CreateFromFilename(Path.Combine(this.folder, "Survey.db")));
            this.Project = session.OpenAndActivate(reference);
            this.Document = new ProjectDocumentContext(this.Project);
        }

        internal ProjectPerspective Project { get; }

        internal ProjectDocumentContext Document { get; }

        public void Dispose()
        {
            try
            {
                SessionManager.Instance.ActiveSession?.Close();
            }
            finally
            {
                Directory.Delete(this.folder, true);
            }
        }
    }

    /// <summary>
    /// Stands in for part 105's persistence provider: a catalog is a folder of the key-value store stand-in beside the file
    /// that its storage names, one per factory kind.
    /// </summary>
    sealed class FolderPersistenceProvider : PersistenceProviderBase
    {
        static readonly HashSet<Type> Types = new HashSet<Type>
        {
            typeof(ProjectReference), typeof(InventoryDefinition), typeof(GenericSettings),
            typeof(AbstractPoint), typeof(TechnicalPoint),
        };

        public override IEntityManagerFactory GetFactory(EntityManagerFactoryKind factoryKind, string connectionString, string path)
        {
            var file = new Uri(Regex.Match(connectionString, "Uri=\"([^\"]*)\"").Groups[1].Value).LocalPath;
            return new KeyValueFactory(
                StoreFactory.CreateEntityManagerFactory(file + "." + factoryKind, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = path ?? "/" }),
                Types);
        }

        public override IStorageServices GetStorageServices() => throw new NotSupportedException();
    }
}
