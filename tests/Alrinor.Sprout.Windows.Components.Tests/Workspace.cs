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

namespace Alrinor.Sprout.Windows.Components.Tests
{
    /// <summary>
    /// A workspace in a temp folder with an open project holding the points a test puts in it, and the project's document
    /// context as the hub makes it for an open project.
    /// </summary>
    sealed class Workspace : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "wc-" + Guid.NewGuid().ToString("N"));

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

        /// <summary>Puts an entity in the project.</summary>
        internal T Put<T>(T entity) where T : class, Alrinor.Sprout.Model.IEntity
        {
            using (var unit = this.Project.Catalog.BeginReadWrite())
            {
                unit.Put(entity);
            }

            return entity;
        }

        /// <summary>Puts a measured point with a local grid position (northing, easting, height) in the project.</summary>
        internal TechnicalPoint Point(string id, double northing, double easting, double height)
        {
            var abstractPoint = new AbstractPoint(id);
            var point = new TechnicalPoint { AbstractPoint = abstractPoint, PointRole = PointRole.Measured, Position = new Position(CoordinateReferenceSystem.LocalGrid, northing, easting, height) };
            using (var unit = this.Project.Catalog.BeginReadWrite())
            {
                unit.Put(abstractPoint);
                unit.Put(point);
            }

            return point;
        }

        /// <summary>
        /// Opens a flyout as the shell does (activating it), and waits until the points of the flyout, or of the method it
        /// opens on, have loaded in the background (it then tells that all its properties changed).
        /// </summary>
        internal static T Open<T>(T flyout) where T : IActivate, INotifyPropertyChanged
        {
            using (var loaded = new ManualResetEventSlim())
            {
                PropertyChangedEventHandler done = (sender, e) => { if (e.PropertyName == string.Empty) loaded.Set(); };
                flyout.PropertyChanged += done;
                // A flyout that conducts methods makes them when it opens.
                if ((flyout as IParent)?.GetChildren() is INotifyCollectionChanged methods)
                {
                    methods.CollectionChanged += (sender, e) =>
                    {
                        foreach (var method in e.NewItems?.OfType<INotifyPropertyChanged>() ?? Enumerable.Empty<INotifyPropertyChanged>())
                        {
                            method.PropertyChanged += done;
                        }
                    };
                }
                flyout.Activate();
                Assert.True(loaded.Wait(TimeSpan.FromSeconds(30)));
            }

            return flyout;
        }

        public void Dispose()
        {
            try
            {
                // Operations (a setting's update too) are written on the scheduler's thread.
                Alrinor.Sprout.Operations.Operation.Scheduler.WaitForEmptyQueue();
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
            typeof(AbstractPoint), typeof(TechnicalPoint), typeof(Alrinor.Sprout.Dom.Infrastructure.Alignment), typeof(Alrinor.Sprout.Dom.Infrastructure.Road.Road),
            typeof(Alrinor.Sprout.Dom.Tps.TPSInstrumentSetup), typeof(Alrinor.Sprout.Dom.Tps.TPSMeasurement),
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
