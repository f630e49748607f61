/*
 * Sets up a workspace in a fresh temp folder: the constructor points the static
 * WorkspaceConfiguration paths at it and installs a service locator with a persistence provider
 * and an operations object. Open starts a session through the SessionManager singleton, and
 * Dispose closes the active session before deleting the folder. FolderPersistenceProvider turns a
 * connection string's Uri into a file path and builds one key-value store per factory kind beside
 * that file. ImmediateOperations hands out operations that its History applies in a read-write
 * unit and flushes at once, with no undo or redo. Because the configuration and provider are
 * statics, only one Workspace can be in use at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Persistence.KeyValue;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace.Session;
using Xunit;
using KeyValueFactory = Alrinor.Sprout.Persistence.KeyValue.EntityManagerFactory;
using StoreFactory = Cyvovan.Persistence.EntityManagerFactory;

// The workspace keeps one session manager and its configuration in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alrinor.Sprout.Workspace.Tests
{
    /// <summary>
    /// A workspace in a temp folder: the configuration paths point into it, and the services
    /// that the program's other parts export are registered as the modules would.
    /// </summary>
    sealed class Workspace : IDisposable
    {
        /// <summary>
        /// A new GUID in "N" format (32 hex digits, no hyphens) gives each instance its own folder.
        /// </summary>
        internal readonly string Folder = Path.Combine(Path.GetTempPath(), "ws-" + Guid.NewGuid().ToString("N"));

        internal Workspace()
        {
            Directory.CreateDirectory(this.Folder);
            // All three data paths share the one folder; these are statics, so constructing a
            // second Workspace redirects the first.
            WorkspaceConfiguration.DefaultDataPath = this.Folder;
            WorkspaceConfiguration.UserDataPath = this.Folder;
            WorkspaceConfiguration.SharedDataPath = this.Folder;
            WorkspaceConfiguration.ProfilesDirectory = "Profiles";
            WorkspaceConfiguration.DatabaseFileExtension = "db";
            WorkspaceConfiguration.IsUserModeForced = true;

            // One ImmediateOperations instance is registered under both the factory-provider and
            // history-provider contracts.
            var container = new CompositionContainer();
            container.ComposeExportedValue<IPersistenceProvider>(new FolderPersistenceProvider());
            var operations = new ImmediateOperations();
            container.ComposeExportedValue<IOperationFactoryProvider>(operations);
            container.ComposeExportedValue<IOperationHistoryProvider>(operations);
            var locator = new ServiceLocator(container);
            // Replaces whatever provider was set before, so later lookups through ServiceProvider
            // reach this container.
            ServiceProvider.SetProvider(() => locator);
        }

        internal Session.Session Open() => SessionManager.Instance.OpenAndActivate(new SessionDefinition { Profile = new ProfileDefinition("surveyor") });

        internal string File(string name) => Path.Combine(this.Folder, name);

        /// <summary>
        /// The null-conditional call makes Close a no-op when no session is active, so Dispose may
        /// follow Close.
        /// </summary>
        internal void Close() => SessionManager.Instance.ActiveSession?.Close();

        public void Dispose()
        {
            // The try/finally deletes the folder, recursively, even when closing the session
            // throws.
            try
            {
                this.Close();
            }
            finally
            {
                Directory.Delete(this.Folder, true);
            }
        }
    }

    /// <summary>
    /// Stands in for part 105's persistence provider (not built yet): a catalog is a folder of the
    /// key-value store stand-in beside the file that its storage names, one per factory kind.
    /// </summary>
    sealed class FolderPersistenceProvider : PersistenceProviderBase
    {
        /// <summary>
        /// The entity types handed to every key-value factory this provider makes.
        /// </summary>
        static readonly HashSet<Type> Types = new HashSet<Type>
        {
            typeof(ProjectReference), typeof(InventoryDefinition), typeof(GenericSettings),
            typeof(AbstractPoint), typeof(TechnicalPoint), typeof(Ellipsoid),
        };

        public override IEntityManagerFactory GetFactory(EntityManagerFactoryKind factoryKind, string connectionString, string path)
        {
            var file = new Uri(Regex.Match(connectionString, "Uri=\"([^\"]*)\"").Groups[1].Value).LocalPath;
            // The factory kind's name is appended to the file path, so each kind gets its own
            // store beside the file; a null path roots the store at "/".
            return new KeyValueFactory(
                StoreFactory.CreateEntityManagerFactory(file + "." + factoryKind, new Cyvovan.Persistence.PersistenceConfiguration { RootNamespace = path ?? "/" }),
                Types);
        }

        public override IStorageServices GetStorageServices() => throw new NotSupportedException();
    }

    /// <summary>
    /// Stands in for part 030's operation factory and history (not built yet): an operation
    /// puts or removes its entity in the catalog at once.
    /// </summary>
    sealed class ImmediateOperations : IOperationFactoryProvider, IOperationHistoryProvider, IOperationFactory
    {
        /// <summary>
        /// The provider is itself the factory, so every call returns this same object.
        /// </summary>
        public IOperationFactory CreateFactory() => this;

        public IOperationHistory CreateHistory(ICatalogOperationUnitProvider operationUnitProvider) => new History(operationUnitProvider);

        public IOperation NewCreateOperation(IEntity entity) => new Operation(entity, false);

        public IOperation NewDeleteOperation(IEntity entity) => new Operation(entity, true);

        /// <summary>
        /// Only the new entity is kept: the modify overloads all build a put of newEntity.
        /// </summary>
        public IOperation NewModifyOperation(IEntity oldEntity, IEntity newEntity) => new Operation(newEntity, false);

        public IOperation NewModifyOperation(ICatalogOperationUnit catalogOperationUnit, IEntity newEntity) => new Operation(newEntity, false);

        public IOperation NewModifyOperation(ICatalogOperationUnitProvider operationUnitProvider, IEntity newEntity) => new Operation(newEntity, false);

        /// <summary>
        /// Single accepts exactly one operation; an empty or longer sequence throws
        /// InvalidOperationException.
        /// </summary>
        public IOperation NewSingleOrCompositeOperation(IEnumerable<IOperation> operations) => operations.Single();

        public IOperation NewSingleOrCompositeOperation(params IOperation[] operations) => throw new NotSupportedException();

        /// <summary>
        /// An operation carries its entity and a delete flag, and it is its own context, so
        /// Context.Entity returns the entity it was made with.
        /// </summary>
        sealed class Operation : IOperation, IOperationContext
        {
            internal Operation(IEntity entity, bool delete)
            {
                this.Entity = entity;
                this.Delete = delete;
            }

            internal bool Delete { get; }

            public IEntity Entity { get; }

            /// <summary>
            /// A fresh empty list on every read, so nothing added to it is kept.
            /// </summary>
            public IList<ModifiedProperty> ModifiedProperties => new List<ModifiedProperty>();

            public string AuditLogEntryKind => null;

            public bool CanRedo => false;

            public bool CanUndo => false;

            public IOperationContext Context => this;

            public Exception Exception => null;

            public OperationLiveUpdateFlags LiveUpdateFlags => default(OperationLiveUpdateFlags);

            public OperationTelemetryData GetTelemetryData() => null;
        }

        sealed class History : IOperationHistory
        {
            readonly ICatalogOperationUnitProvider catalog;
            /// <summary>
            /// One aggregator backs all three weak event publishers.
            /// </summary>
            readonly WeakEventAggregator aggregator = new WeakEventAggregator();

            internal History(ICatalogOperationUnitProvider catalog)
            {
                this.catalog = catalog;
                this.OperationFailed = new WeakEventPublisher<OperationFailedEventArgs>(this.aggregator);
                this.OperationHistoryChanged = new WeakEventPublisher<OperationHistoryChangedEventArgs>(this.aggregator);
                this.OperationSucceeded = new WeakEventPublisher<OperationSucceededEventArgs>(this.aggregator);
            }

            public bool CanRedo => false;

            public bool CanUndo => false;

            public WeakEvent<OperationFailedEventArgs> OperationFailed { get; }

            public WeakEvent<OperationHistoryChangedEventArgs> OperationHistoryChanged { get; }

            public WeakEvent<OperationSucceededEventArgs> OperationSucceeded { get; }

            public void Do(IOperation operation)
            {
                // The cast accepts only operations made by ImmediateOperations; any other
                // IOperation throws InvalidCastException.
                var done = (Operation)operation;
                using (var unit = this.catalog.BeginReadWrite())
                {
                    if (done.Delete)
                    {
                        unit.Remove(done.Entity);
                    }
                    else
                    {
                        unit.Put(done.Entity, true);
                    }

                    // Flush runs inside the using, so the put or removal is written before the
                    // unit is disposed.
                    unit.Flush();
                }
            }

            /// <summary>
            /// The notification callback and options are ignored, and the callback is never
            /// invoked.
            /// </summary>
            public void Do(IOperation operation, Action<IOperation> notification, OperationNotificationOptions notificationOptions) => this.Do(operation);

            public void DoSync(IOperation operation) => this.Do(operation);

            public void DoSync(IOperation operation, Action<IOperation> notification, OperationNotificationOptions notificationOptions) => this.Do(operation);

            public void Add(IAuditLogEntry auditLogEntry) => throw new NotSupportedException();

            /// <summary>
            /// Both counts return 0 without calling historyLoaded.
            /// </summary>
            public int GetRedoStackCount(Action<IOperationHistory> historyLoaded) => 0;

            public int GetUndoStackCount(Action<IOperationHistory> historyLoaded) => 0;

            public void Redo() => throw new NotSupportedException();

            public void Redo(Action<IOperation> notification, OperationNotificationOptions notificationOptions) => throw new NotSupportedException();

            public void Undo() => throw new NotSupportedException();

            public void Undo(Action<IOperation> notification, OperationNotificationOptions notificationOptions) => throw new NotSupportedException();
        }
    }
}
