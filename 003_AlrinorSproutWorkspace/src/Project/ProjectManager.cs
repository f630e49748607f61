namespace Alrinor.Sprout.Workspace.Project
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility.Events;
    using Session;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;
    using NLog;

    /// <summary>
    /// Class ProjectManager.
    /// </summary>
    /// <seealso cref="T:System.IDisposable" />
    /// <seealso cref="T:Alrinor.Sprout.Utility.Events.IWeakEventListener{Alrinor.Sprout.Workspace.Project.ProjectClosedEventArgs}" />
    public sealed class ProjectManager : IWeakEventListener<ProjectClosedEventArgs>, IDisposable,
        IWeakEventListener<ProjectClosingEventArgs>, IWeakEventListener<ProjectPreClosingEventArgs>
    {
        #region Static Fields

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Fields

        /// <summary>
        /// The event aggregator
        /// </summary>
        private readonly WeakEventAggregator eventAggregator;

        /// <summary>
        /// The inventories
        /// </summary>
        private readonly List<Inventory> inventories = new List<Inventory>();

        /// <summary>
        /// The project activated
        /// </summary>
        private readonly WeakEventPublisher<ProjectActivatedEventArgs> projectActivated;

        /// <summary>
        /// The project activating
        /// </summary>
        private readonly WeakEventPublisher<ProjectActivatingEventArgs> projectActivating;

        /// <summary>
        /// The project deactivated
        /// </summary>
        private readonly WeakEventPublisher<ProjectDeactivatedEventArgs> projectDeactivated;

        /// <summary>
        /// The project deactivating
        /// </summary>
        private readonly WeakEventPublisher<ProjectDeactivatingEventArgs> projectDeactivating;

        /// <summary>
        /// The project deleted
        /// </summary>
        private readonly WeakEventPublisher<ProjectDeletedEventArgs> projectDeleted;

        /// <summary>
        /// The project deleting
        /// </summary>
        private readonly WeakEventPublisher<ProjectDeletingEventArgs> projectDeleting;

        /// <summary>
        /// The project instantiated
        /// </summary>
        private readonly WeakEventPublisher<ProjectInstantiatedEventArgs> projectInstantiated;

        /// <summary>
        /// The project post activated
        /// </summary>
        private readonly WeakEventPublisher<ProjectPostActivatedEventArgs> projectPostActivated;

        /// <summary>
        /// The project pre deactivating
        /// </summary>
        private readonly WeakEventPublisher<ProjectPreDeactivatingEventArgs> projectPreDeactivating;

        /// <summary>
        /// The project registered
        /// </summary>
        private readonly WeakEventPublisher<ProjectRegisteredEventArgs> projectRegistered;

        /// <summary>
        /// The project registering
        /// </summary>
        private readonly WeakEventPublisher<ProjectRegisteringEventArgs> projectRegistering;

        /// <summary>
        /// The project unregistered
        /// </summary>
        private readonly WeakEventPublisher<ProjectUnregisteredEventArgs> projectUnregistered;

        /// <summary>
        /// The project unregistering
        /// </summary>
        private readonly WeakEventPublisher<ProjectUnregisteringEventArgs> projectUnregistering;

        /// <summary>
        /// The project updated
        /// </summary>
        private readonly WeakEventPublisher<ProjectUpdatedEventArgs> projectUpdated;

        /// <summary>
        /// The project updating
        /// </summary>
        private readonly WeakEventPublisher<ProjectUpdatingEventArgs> projectUpdating;

        /// <summary>
        /// The session
        /// </summary>
        private readonly Session session;

        /// <summary>
        /// The synchronize root
        /// </summary>
        private readonly object synchRoot = new object();

        /// <summary>
        /// The project perspective property
        /// </summary>
        private ProjectPerspective activeProject;

        /// <summary>
        /// The disposed
        /// </summary>
        private bool disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectManager"/> class.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <exception cref="System.ArgumentNullException">session</exception>
        internal ProjectManager(Session session)
        {
            if (session == null)
            {
                throw new ArgumentNullException(nameof(session));
            }

            this.session = session;
            // All publishers below share the session's aggregator, so subscribers to it receive
            // every project event from this manager.
            this.eventAggregator = session.EventAggregator;

            this.projectActivated = new WeakEventPublisher<ProjectActivatedEventArgs>(this.eventAggregator);
            this.projectActivating = new WeakEventPublisher<ProjectActivatingEventArgs>(this.eventAggregator);
            this.projectDeactivated = new WeakEventPublisher<ProjectDeactivatedEventArgs>(this.eventAggregator);
            this.projectDeactivating = new WeakEventPublisher<ProjectDeactivatingEventArgs>(this.eventAggregator);
            this.projectDeleted = new WeakEventPublisher<ProjectDeletedEventArgs>(this.eventAggregator);
            this.projectDeleting = new WeakEventPublisher<ProjectDeletingEventArgs>(this.eventAggregator);
            this.projectInstantiated = new WeakEventPublisher<ProjectInstantiatedEventArgs>(this.eventAggregator);
            this.projectPostActivated =
                new WeakEventPublisher<ProjectPostActivatedEventArgs>(this.eventAggregator);
            this.projectPreDeactivating =
                new WeakEventPublisher<ProjectPreDeactivatingEventArgs>(this.eventAggregator);
            this.projectRegistered = new WeakEventPublisher<ProjectRegisteredEventArgs>(this.eventAggregator);
            this.projectRegistering =
                new WeakEventPublisher<ProjectRegisteringEventArgs>(this.eventAggregator);
            this.projectUnregistered =
                new WeakEventPublisher<ProjectUnregisteredEventArgs>(this.eventAggregator);
            this.projectUnregistering =
                new WeakEventPublisher<ProjectUnregisteringEventArgs>(this.eventAggregator);
            this.projectUpdated = new WeakEventPublisher<ProjectUpdatedEventArgs>(this.eventAggregator);
            this.projectUpdating = new WeakEventPublisher<ProjectUpdatingEventArgs>(this.eventAggregator);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the active project.
        /// </summary>
        /// <value>The active project.</value>
        public ProjectPerspective ActiveProject
        {
            get
            {
                lock (this.synchRoot)
                {
                    this.ThrowIfDisposed();
                    return this.activeProject;
                }
            }
        }

        /// <summary>
        /// Gets the default inventory.
        /// </summary>
        /// <value>The local inventory.</value>
        public Inventory DefaultLocalInventory
        {
            get
            {
                this.ThrowIfDisposed();
                return this.session.DefaultLocalInventory;
            }
        }

        /// <summary>
        /// Gets the event aggregator.
        /// </summary>
        /// <value>The event aggregator.</value>
        public WeakEventAggregator EventAggregator => this.eventAggregator;

        /// <summary>
        /// Gets a value indicating whether this instance has active project.
        /// </summary>
        /// <value><c>true</c> if this instance has active project; otherwise, <c>false</c>.</value>
        public bool HasActiveProject => this.ActiveProject != null;

        /// <summary>
        /// Gets a value indicating whether this instance has projects.
        /// </summary>
        /// <value><c>true</c> if this instance has projects; otherwise, <c>false</c>.</value>
        public bool HasProjects
        {
            get
            {
                lock (this.synchRoot)
                {
                    this.ThrowIfDisposed();
                    // True if any inventory holds at least one project reference.
                    return this.inventories.SelectMany(i => i.QueryCache.ProjectReferences).Any();
                }
            }
        }

        /// <summary>
        /// Gets the inventories.
        /// </summary>
        /// <value>The inventories.</value>
        public IList<Inventory> Inventories
        {
            get
            {
                this.ThrowIfDisposed();
                return this.inventories;
            }
        }

        /// <summary>
        /// Gets the inventory definitions.
        /// </summary>
        /// <value>The inventory definitions.</value>
        public IEnumerable<InventoryDefinition> InventoryDefinitions
        {
            get
            {
                this.ThrowIfDisposed();
                // Definitions come only from the session's local inventories: the user one, plus
                // the shared one when it exists and user mode is not forced. Inventories created
                // from definitions add none of their own. A definition listed by both is returned
                // once.
                return this.inventories.Take(this.LocalSharedInventory != null && !WorkspaceConfiguration.IsUserModeForced ? 2 : 1).SelectMany(i => i.GetInventoryDefinitions()).Distinct();
            }
        }

        /// <summary>
        /// Gets the default site inventory.
        /// </summary>
        /// <value>The local inventory.</value>
        public Inventory LocalSharedInventory
        {
            get
            {
                this.ThrowIfDisposed();
                return this.session.LocalSharedInventory;
            }
        }

        /// <summary>
        /// Gets the default user inventory.
        /// </summary>
        /// <value>The local inventory.</value>
        public Inventory LocalUserInventory
        {
            get
            {
                this.ThrowIfDisposed();
                return this.session.LocalUserInventory;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Creates on the specified metadata.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <param name="storage">The storage.</param>
        /// <returns>ProjectReference.</returns>
        /// <exception cref="System.ArgumentNullException">metadata - StorageReference</exception>
        /// <exception cref="ArgumentNullException">metadata - StorageReference</exception>
        public IProjectReference Create(IProjectMetadata metadata, IStorageReference storage)
        {
            // A new GUID string serves as the location, so each call yields a distinct location.
            return this.Create(metadata, storage, Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Creates the specified metadata.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <param name="storage">The storage.</param>
        /// <param name="location">The location.</param>
        /// <returns>IProjectReference.</returns>
        /// <exception cref="System.ArgumentNullException">metadata - StorageReferenc
        /// or
        /// StorageReference - StorageReference
        /// or
        /// location - StorageReference</exception>
        public IProjectReference Create(IProjectMetadata metadata, IStorageReference storage, string location)
        {
            if (metadata == null)
            {
                throw new ArgumentNullException(nameof(metadata));
            }

            if (storage == null)
            {
                throw new ArgumentNullException(nameof(storage));
            }

            // An empty location is rejected as well as a null one, both with
            // ArgumentNullException.
            if (string.IsNullOrEmpty(location))
            {
                throw new ArgumentNullException(nameof(location));
            }

            this.ThrowIfDisposed();

            var projectReference = new ProjectReference { ProjectMetadata = metadata, Location = location, Storage = storage };

            // Only local storage gets the reference written to its inventory. The catalog below is
            // created for any storage.
            if (storage.IsLocal())
            {
                using (var inventory = Inventory.Create(storage))
                {
                    inventory.PutOrUpdateProjectReference(projectReference);
                }
            }

            using (var targetCatalog = ProjectCatalog.Create(projectReference))
            {
                this.CopyPredefinedEntities(targetCatalog);
            }

            return projectReference;
        }

        /// <summary>
        /// Deletes the specified project.
        /// </summary>
        /// <param name="projectReference">The project reference.</param>
        /// <param name="moveToRecycleBin">If set to <c>true</c> [move to recycle bin].</param>
        /// <exception cref="ArgumentNullException">projectReference</exception>
        public void Delete(IProjectReference projectReference, bool moveToRecycleBin)
        {
            if (projectReference == null)
            {
                throw new ArgumentNullException(nameof(projectReference));
            }

            this.ThrowIfDisposed();

            // Listeners are told before and after every inventory is asked to delete the project.
            // An exception in one inventory stops the remaining ones and the deleted event.
            this.projectDeleting.Publish(this, new ProjectDeletingEventArgs(projectReference));
            this.inventories.ForEach(i => i.DeleteProject(projectReference, moveToRecycleBin));
            this.projectDeleted.Publish(this, new ProjectDeletedEventArgs(projectReference));
        }

        /// <summary>
        /// Deletes the specified project (without moving it to the recycle bin).
        /// </summary>
        /// <param name="projectReference">The project reference.</param>
        public void Delete(IProjectReference projectReference)
        {
            this.Delete(projectReference, false);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            // The active project is closed before the disposed flag is set, because closing raises
            // the closing and closed events that this class listens to. Those handlers call
            // ThrowIfDisposed, so they would throw if the flag were already true.
            var activeProject = this.activeProject;
            if (activeProject != null)
            {
                // always close currently activated project.
                activeProject.Close();
            }

            this.inventories.ForEach(i => i.Dispose());
            // The flag is set last, after the project is closed and the inventories are disposed.
            // Any later call to a member that checks it throws ObjectDisposedException. A second
            // Dispose returns early instead.
            this.disposed = true;
        }

        /// <summary>
        /// Gets the projects.
        /// </summary>
        /// <returns>IEnumerable&lt;ProjectInventoryReference&gt;.</returns>
        public IEnumerable<ProjectInventoryReference> GetProjects()
        {
            this.ThrowIfDisposed();

            // ToArray forces each inventory's query inside the try. A failure in one inventory is
            // then logged with its name and that inventory adds nothing, while the others still
            // contribute. Without it, the lazy Select would throw later, outside the catch. The
            // outer SelectMany is still lazy and runs each time the result is enumerated.
            return this.inventories.SelectMany(i =>
                {
                    try
                    {
                        return i.QueryCache.ProjectReferences.Select(p => new ProjectInventoryReference(p, i)).ToArray();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, i.Definition.Name);
                    }

                    return Enumerable.Empty<ProjectInventoryReference>();
                });
        }

        /// <summary>
        /// Opens the specified project catalog.
        /// </summary>
        /// <param name="projectCatalog">The project catalog.</param>
        /// <returns>ProjectPerspective.</returns>
        /// <exception cref="System.ArgumentNullException">projectCatalog</exception>
        public ProjectPerspective Open(IProjectCatalog projectCatalog)
        {
            if (projectCatalog == null)
            {
                throw new ArgumentNullException(nameof(projectCatalog));
            }

            this.ThrowIfDisposed();

            return this.CreateProject(projectCatalog);
        }

        /// <summary>
        /// Opens and activate projectcatalog.
        /// </summary>
        /// <param name="projectCatalog">The project catalog.</param>
        /// <returns>ProjectPerspective.</returns>
        /// <exception cref="System.ArgumentNullException">projectCatalog</exception>
        public ProjectPerspective OpenAndActivate(IProjectCatalog projectCatalog)
        {
            this.ThrowIfDisposed();

            if (projectCatalog == null)
            {
                throw new ArgumentNullException(nameof(projectCatalog));
            }

            ProjectPerspective oldProject;
            lock (this.synchRoot)
            {
                oldProject = this.activeProject;
            }

            // The current project is read under the lock but closed outside it. Close raises the
            // closing and closed events handled in this class, and the closed handler clears
            // activeProject.
            if (oldProject != null)
            {
                // close current activated project.
                oldProject.Close();
            }

            // Field activeProject should be already set to null in Listen<ProjectClosedEventArgs>, but 
            // the purpose of this is to ensure no application events are thrown if project manager
            // gets active project but project is already (about to be) closed.
            lock (this.synchRoot)
            {
                this.activeProject = null;
            }

            var newProject = this.CreateProject(projectCatalog);
            // The activating event is published while activeProject is still null. Handlers
            // therefore see no active project until the field is set just after.
            this.projectActivating.Publish(this, new ProjectActivatingEventArgs(newProject));

            lock (this.synchRoot)
            {
                this.activeProject = newProject;
            }

            this.projectActivated.Publish(this, new ProjectActivatedEventArgs(this.activeProject));
            // Post-activation is published on a thread-pool task and not awaited, so its handlers
            // run off the calling thread. The task reads activeProject when it runs, not when it
            // is queued.
            Task.Factory.StartNew(() => this.projectPostActivated.Publish(this, new ProjectPostActivatedEventArgs(this.activeProject)));
            return this.activeProject;
        }

        /// <summary>
        /// Registers the specified inventory definition.
        /// </summary>
        /// <param name="inventoryDefinition">The inventory definition.</param>
        /// <exception cref="System.ArgumentNullException">inventoryDefinition</exception>
        public void RegisterInventory(IInventoryDefinition inventoryDefinition)
        {
            if (inventoryDefinition == null)
            {
                throw new ArgumentNullException(nameof(inventoryDefinition));
            }

            this.ThrowIfDisposed();
        }

        /// <summary>
        /// Registers the project.
        /// </summary>
        /// <param name="projectReference">The project reference.</param>
        /// <param name="inventory">The inventory.</param>
        /// <exception cref="System.ArgumentNullException">
        /// projectReference
        /// or
        /// inventory
        /// </exception>
        public void RegisterProject(IProjectReference projectReference, Inventory inventory)
        {
            if (projectReference == null)
            {
                throw new ArgumentNullException(nameof(projectReference));
            }

            if (inventory == null)
            {
                throw new ArgumentNullException(nameof(inventory));
            }

            this.ThrowIfDisposed();

            // Timestamps are refreshed before any event is published, so registering listeners see
            // the updated reference.
            projectReference.UpdateEphemeralLeapSeconds();

            this.projectRegistering.Publish(this, new ProjectRegisteringEventArgs(inventory, projectReference));

            using (var operationUnit = (ICatalogOperationUnit)inventory.Catalog.BeginReadWrite())
            {
                // The cast requires the concrete ProjectReference type; any other implementation
                // throws InvalidCastException.
                operationUnit.Put((ProjectReference)projectReference, false);
            }

            // The cached project references are cleared so the next query reads the newly stored
            // one.
            inventory.QueryCache.Clear(typeof(ProjectReference));
            RegisterLocalProject(projectReference);

            this.projectRegistered.Publish(this, new ProjectRegisteredEventArgs(inventory, projectReference));
        }

        /// <summary>
        /// Saves the project as.
        /// </summary>
        /// <param name="projectCatalog">The project catalog.</param>
        /// <param name="projectFullPath">The project full path.</param>
        /// <param name="compact">if set to <c>true</c> [compact].</param>
        /// <returns>IProjectReference.</returns>
        public IProjectReference SaveAsProject(IProjectCatalog projectCatalog, string projectFullPath, bool compact)
        {
            if (projectCatalog == null)
            {
                throw new ArgumentNullException(nameof(projectCatalog));
            }

            if (projectCatalog.ProjectReference == null)
            {
                throw new NotSupportedException();
            }

            if (string.IsNullOrEmpty(projectFullPath))
            {
                throw new ArgumentNullException(nameof(projectFullPath));
            }

            var projectReference = projectCatalog.ProjectReference;
            var newProjectReference = projectReference.Clone();
            newProjectReference.ProjectMetadata.Name = Path.GetFileNameWithoutExtension(projectFullPath);
            newProjectReference.Storage = StorageReference.CreateFromFilename(projectFullPath);

            if (File.Exists(projectFullPath))
            {
                // An existing target with the same project name ends the save with null, and
                // nothing is copied or deleted. Callers must handle a null result. For example,
                // saving "Plant" over an existing "Plant" file returns null.
                if (string.Equals(projectReference.ProjectMetadata.Name, newProjectReference.ProjectMetadata.Name))
                {
                    return null;
                }

                // A registered project with the same name and connection string as the target is
                // deleted before its file is overwritten. This keeps the registry from pointing at
                // the replaced project.
                var project = this.GetProjects().FirstOrDefault(p => string.Equals(p.Project.ProjectMetadata.Name, newProjectReference.ProjectMetadata.Name) && string.Equals(p.Project.Storage.ConnectionString, newProjectReference.Storage.ConnectionString));

                if (project != null)
                {
                    this.Delete(project.Project);
                }
            }

            // A local project saved without compaction is copied as a raw database file,
            // overwriting any target. The new reference is returned without being opened.
            if (((IPersistenceCatalog)projectCatalog).Storage.IsLocal() && !compact)
            {
                FileUtils.EnsureDirectoryExists(Path.GetDirectoryName(projectFullPath));

                Diagnostics.ExecuteAndLogTime(() => File.Copy(projectCatalog.ProjectReference.LocalDatabasePath(), projectFullPath, true), "Copying Project Database", Logger, LogLevel.Info);

                return newProjectReference;
            }

            // All other cases copy entity by entity through the persistence provider's storage
            // services. With no services available, the error is logged and null is returned.
            var provider = ServiceProvider.Current.GetExport<IPersistenceProvider>().Value;
            var storageServices = provider?.GetStorageServices();

            if (storageServices == null)
            {
                Logger.Error("No storage services available");
                return null;
            }

            using (ProjectPerspective newProject = newProjectReference.Open())
            {
                // Compaction selects CopyMode.Compact; otherwise
                // CopyMode.AttributeExpansionModified is used.
                var entitiesCopied = Diagnostics.ExecuteAndLogTime<long>(() => storageServices.Copy(projectCatalog, newProject.Catalog, compact ? CopyMode.Compact : CopyMode.AttributeExpansionModified), "Copying Project Entities", Logger, LogLevel.Info);
                Logger.Info(() => string.Format(CultureInfo.InvariantCulture, "{0} ProjectEntities copied", entitiesCopied));
            }

            return newProjectReference;
        }

        /// <summary>
        /// Saves as project template.
        /// </summary>
        /// <param name="projectCatalog">The project catalog.</param>
        /// <param name="projectTemplateFullPath">The project template full path.</param>
        /// <returns>IProjectReference.</returns>
        public IProjectReference SaveAsProjectTemplate(IProjectCatalog projectCatalog, string projectTemplateFullPath)
        {
            if (projectCatalog == null)
            {
                throw new ArgumentNullException(nameof(projectCatalog));
            }

            if (projectCatalog.ProjectReference == null)
            {
                throw new NotSupportedException();
            }

            if (string.IsNullOrEmpty(projectTemplateFullPath))
            {
                throw new ArgumentNullException(nameof(projectTemplateFullPath));
            }

            // Create assigns a new GUID location, records the reference in the target's local
            // inventory and seeds predefined entities. The name is taken from the template file
            // name after creation.
            var templateReference = this.Create(projectCatalog.ProjectReference.ProjectMetadata.Clone(), StorageReference.CreateFromFilename(projectTemplateFullPath));
            templateReference.ProjectMetadata.Name = Path.GetFileNameWithoutExtension(projectTemplateFullPath);

            var provider = ServiceProvider.Current.GetExport<IPersistenceProvider>().Value;
            var storageServices = provider?.GetStorageServices();

            if (storageServices == null)
            {
                Logger.Error("No storage services available");
                return null;
            }

            if (File.Exists(projectTemplateFullPath))
            {
                File.Delete(projectTemplateFullPath);
            }

            using (ProjectPerspective newProject = templateReference.Open())
            {
                var entitiesCopied = Diagnostics.ExecuteAndLogTime<long>(() => storageServices.Copy(projectCatalog, newProject.Catalog, CopyMode.SaveSame), "Copying Project Entities", Logger, LogLevel.Info);
                Logger.Info(() => string.Format(CultureInfo.InvariantCulture, "{0} ProjectEntities copied", entitiesCopied));
            }

            // The template is recorded in its local inventory again after copying, so the stored
            // reference carries the name set above.
            RegisterLocalProject(templateReference);
            return templateReference;
        }

        /// <summary>
        /// Unregisters the specified project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public void Unregister(IProjectReference project)
        {
            this.ThrowIfDisposed();

            if (project == null)
            {
                throw new ArgumentNullException(nameof(project));
            }

            this.projectUnregistering.Publish(this, new ProjectUnregisteringEventArgs(project));
            // Every inventory is asked to drop the reference between the unregistering and
            // unregistered events.
            this.inventories.ForEach(i => i.UnregisterProject(project));
            this.projectUnregistered.Publish(this, new ProjectUnregisteredEventArgs(project));
        }

        /// <summary>
        /// Updates the specified project reference.
        /// </summary>
        /// <param name="projectReference">The project reference.</param>
        /// <exception cref="System.ArgumentNullException">projectReference</exception>
        public void Update(IProjectReference projectReference)
        {
            if (projectReference == null)
            {
                throw new ArgumentNullException(nameof(projectReference));
            }

            this.ThrowIfDisposed();

            // Timestamps are refreshed before the updating event, so listeners see the current
            // values.
            projectReference.UpdateEphemeralLeapSeconds();

            this.projectUpdating.Publish(this, new ProjectUpdatingEventArgs(projectReference));

            if (projectReference.IsLocal())
            {
                using (var inventory = Inventory.Create(projectReference.Storage))
                {
                    inventory.PutOrUpdateProjectReference(projectReference);
                }
            }

            this.UpdateMetadata(projectReference);

            this.projectUpdated.Publish(this, new ProjectUpdatedEventArgs(projectReference));
        }

        #endregion

        #region Explicit Interface Methods

        /// <summary>
        /// Handles an event after the event source has received the event.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="message">The event data.</param>
        void IWeakEventListener<ProjectClosedEventArgs>.Listen(object sender, ProjectClosedEventArgs message)
        {
            this.ThrowIfDisposed();

            // Only the active project raises the deactivated event and clears the field. The
            // unsubscription below applies to every closed project and undoes the subscription
            // made in CreateProject.
            if (message.Project == this.activeProject)
            {
                // deactivate project.
                var project = this.activeProject;
                this.activeProject = null;

                this.projectDeactivated.Publish(this, new ProjectDeactivatedEventArgs(project));
            }

            ((WeakEventAggregator)message.Project.EventAggregator).Unsubscribe(this);
        }

        /// <summary>
        /// Handles an event after the event source has received the event.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="message">The event data.</param>
        void IWeakEventListener<ProjectClosingEventArgs>.Listen(object sender, ProjectClosingEventArgs message)
        {
            this.ThrowIfDisposed();

            // Deactivating is announced only for the active project. Metadata is refreshed for
            // every closing project.
            if (message.Project == this.activeProject)
            {
                this.projectDeactivating.Publish(this, new ProjectDeactivatingEventArgs(this.activeProject));
            }

            this.UpdateMetadata(message.Project.Catalog.ProjectReference);
        }

        /// <summary>
        /// Handles an event after the event source has received the event.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="message">The event data.</param>
        void IWeakEventListener<ProjectPreClosingEventArgs>.Listen(object sender, ProjectPreClosingEventArgs message)
        {
            this.ThrowIfDisposed();

            // Pre-closing of a project that is not active is ignored.
            if (message.Project != this.activeProject)
            {
                return;
            }

            this.projectPreDeactivating.Publish(this, new ProjectPreDeactivatingEventArgs(this.activeProject));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        internal void Refresh()
        {
            this.ThrowIfDisposed();

            // The first one or two entries are the session's own inventories (user, then shared
            // when present and user mode is not forced). The session provides them, so only the
            // entries created from definitions after them are disposed here. For example, with a
            // shared inventory and three definition inventories the index is 2 and three are
            // disposed.
            var index = this.LocalSharedInventory != null && !WorkspaceConfiguration.IsUserModeForced ? 2 : 1;
            this.inventories.Skip(index).ForEach(i => i.Dispose());

            this.inventories.Clear();
            // The user inventory is always at index 0 and the shared one, if added, at index 1.
            // InventoryDefinitions, Refresh and UnregisterInventory all rely on this order when
            // they skip or take the first one or two entries.
            this.inventories.Add(this.LocalUserInventory);

            var localSharedInventory = this.LocalSharedInventory;
            if (localSharedInventory != null && !WorkspaceConfiguration.IsUserModeForced)
            {
                this.inventories.Add(localSharedInventory);
            }

            // ToList takes a snapshot of the user and shared inventories. The query below is lazy,
            // and AddRange then adds to the same list, so enumerating the live list while it grows
            // would throw InvalidOperationException. Definitions named by both inventories are
            // created once because of Distinct, and WhereNotNull drops any definition for which
            // Inventory.Create returns null.
            var definitions = this.inventories.ToList().SelectMany(i => i.GetInventoryDefinitions()).Distinct().Select(Inventory.Create);
            this.inventories.AddRange(definitions.WhereNotNull());
        }

        /// <summary>
        /// Unregisteres the inventory.
        /// </summary>
        /// <param name="inventoryDefinition">The inventory definition.</param>
        /// <exception cref="System.ArgumentNullException">inventoryDefinition</exception>
        internal void UnregisterInventory(IInventoryDefinition inventoryDefinition)
        {
            if (inventoryDefinition == null)
            {
                throw new ArgumentNullException(nameof(inventoryDefinition));
            }

            this.ThrowIfDisposed();

            // The session's local inventories are skipped, so they are never removed here. Names
            // are compared ignoring case, so "Site" and "SITE" match. The hash set fixes the
            // matches once, so disposal and RemoveAll act on exactly the same instances.
            var inventoriesToBeRemoved = this.inventories.Skip(this.LocalSharedInventory != null && !WorkspaceConfiguration.IsUserModeForced ? 2 : 1).Where(i => string.Equals(i.Definition.Name, inventoryDefinition.Name, StringComparison.InvariantCultureIgnoreCase)).ToHashSet();
            inventoriesToBeRemoved.ForEach(i => i.Dispose());
            this.inventories.RemoveAll(inventoriesToBeRemoved.Contains);
        }

        /// <summary>
        /// Registers the local project.
        /// </summary>
        /// <param name="projectReference">The project reference.</param>
        private static void RegisterLocalProject(IProjectReference projectReference)
        {
            if (projectReference.IsLocal())
            {
                using (var inventory = Inventory.Create(projectReference.Storage))
                {
                    inventory.PutOrUpdateProjectReference(projectReference);
                }
            }
        }

        /// <summary>
        /// Copies the predefined entities.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        private void CopyPredefinedEntities(IPersistenceCatalog catalog)
        {
            // Without the global catalog, no predefined entities are copied and the new catalog
            // keeps only what ProjectCatalog.Create gave it.
            if (!this.session.TryGetGlobalCatalog(GlobalCatalogId.Predefined, out GlobalPerspective globalCatalog))
            {
                return;
            }

            // The global catalog is only read; all writes go to the target catalog's read-write
            // unit.
            using (var globalOperationUnit = (ICatalogOperationUnit)globalCatalog.Catalog.BeginRead())
            using (var operationUnit = catalog.BeginReadWrite())
            {
                var predefinedTpsReflectors = globalOperationUnit.Get<TPSReflector>(typeof(PredefinedDataSource), typeof(TPSReflector));
                var createdUpdated = false;

                foreach (var predefinedTpsReflector in predefinedTpsReflectors)
                {
                    // Only the first user-entered data source gets a new Created time, set in
                    // local time; later ones keep their values.
                    if (!createdUpdated && ((Groupable)predefinedTpsReflector).DataSource.IsUserEntered())
                    {
                        ((Groupable)predefinedTpsReflector).DataSource.Created = DateTime.Now;
                        createdUpdated = true;
                    }

                    operationUnit.Put(predefinedTpsReflector, true);
                }
            }
        }

        /// <summary>
        /// Creates the project.
        /// </summary>
        /// <param name="projectCatalog">The project catalog.</param>
        /// <returns>ProjectPerspective.</returns>
        private ProjectPerspective CreateProject(IProjectCatalog projectCatalog)
        {
            // init new project.
            var projectPerspective = ProjectPerspective.Create(projectCatalog);
            ((WeakEventAggregator)projectPerspective.EventAggregator).Subscribe(this);
            // Metadata is refreshed before the instantiated event, so listeners see the updated
            // reference.
            this.UpdateMetadata(projectCatalog.ProjectReference);

            this.projectInstantiated.Publish(this, new ProjectInstantiatedEventArgs(projectPerspective));
            return projectPerspective;
        }

        /// <summary>
        /// Throws if disposed.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException"></exception>
        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        /// <summary>
        /// Updates the metadata.
        /// </summary>
        /// <param name="projectReference">The project reference.</param>
        private void UpdateMetadata(IProjectReference projectReference)
        {
            // The local inventory file is rewritten only when the timestamp update reports a
            // change and the storage is local. Otherwise only the registered inventories below are
            // touched.
            if (projectReference.UpdateEphemeralLeapSeconds() && projectReference.IsLocal())
            {
                using (var inventory = Inventory.Create(projectReference.Storage))
                {
                    inventory.PutOrUpdateProjectReference(projectReference);
                }
            }

            // Each inventory is updated on its own. An exception is logged with the inventory's
            // name and not rethrown, so one failing inventory never stops the others or the
            // caller.
            this.inventories.ForEach(i =>
                {
                    try
                    {
                        i.UpdateMetadata(projectReference);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, i.Definition.Name);
                    }
                });
        }

        #endregion
    }
}
