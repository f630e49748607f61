using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.EnvironmentInfo;
using System.IO;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Branding;
using SystemDiagnostics = System.Diagnostics;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model.Import;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Manages projects and project persistence of a session
    /// </summary>
    /// <remarks>All Methods & Properties are Session sensitive!</remarks>
    public sealed class ProjectManager : IWeakEventListener<ProjectClosedEventArgs>, IWeakEventListener<ProjectClosingEventArgs>, IDisposable
    {
        #region Fields

        private readonly Session session;
        private readonly WeakEventAggregator eventAggregator;
        private readonly IProjectCatalog projectsCatalog;
        private readonly WeakEventListener<ProjectClosedEventArgs> projectClosedWeakEventListener;
        private readonly WeakEventListener<ProjectClosingEventArgs> projectClosingWeakEventListener;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="session">Session this ProjectCatalog is running in</param>
        internal ProjectManager(Session session)
        {
            this.session = session;
            this.eventAggregator = new WeakEventAggregator();

            // The session catalog must expose IProjectCatalog. Without it no member of this class
            // could work, so construction fails immediately.
            this.projectsCatalog = session.Catalog.As<IProjectCatalog>();
            if (projectsCatalog == null)
            {
                throw new ArgumentException("The passed session could not be registered since it does not expose a ProjectCatalog");
            }
            // Both listeners subscribe to the catalog's aggregator, not to this manager's own
            // EventAggregator. Lifecycle messages must therefore be published on the catalog's
            // aggregator to reach this class.
            this.projectClosedWeakEventListener = new WeakEventListener<ProjectClosedEventArgs>(this.projectsCatalog.EventAggregator, this);
            this.projectClosingWeakEventListener = new WeakEventListener<ProjectClosingEventArgs>(this.projectsCatalog.EventAggregator, this);
            // Import jobs may still be running when the session starts. The catalog is marked
            // removable only when none is running. Dispose later sets it to true unconditionally.
            this.projectsCatalog.IsRemovable = !this.session.ModelCatalog.ActiveImportJobs.Any(ij => ij.IsRunning);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the active Project in a session or null if there is no active project
        /// </summary>
        public ProjectPerspective ActiveProject
        {
            get
            {
                // Returns null when the catalog has no active project, without building a
                // perspective.
                return this.projectsCatalog.ActiveProject.IfNotNull(this.GetProjectPerspective);
            }
        }

        /// <summary>
        /// Gets the instance of weak event aggregator used by the ProjectCatalog 
        /// </summary>
        public WeakEventAggregator EventAggregator
        {
            get 
            {
                return this.eventAggregator;
            }
        }

        /// <summary>
        /// Gets true, if there is an active project in the ProjectCatalog
        /// </summary>
        public bool HasActiveProject
        {
            get 
            {
                return this.projectsCatalog.HasActiveProject;
            }
        }

        /// <summary>
        /// Gets true, if there are any projects in the ProjectCatalog
        /// </summary>
        public bool HasProjects
        {
            get
            {
                // This enumerates the catalog's project list on every call.
                return this.projectsCatalog.Projects.Any();    
            }
        }

        /// <summary>
        /// Gets the available inventories
        /// </summary>
        public IList<Inventory> Inventories
        {
            get
            {
                return this.projectsCatalog.Inventories;
            }
        }

        /// <summary>
        /// Gets the session-wide shared inventory.
        /// </summary>
        public Inventory LocalSharedInventory
        {
            get
            {
                return this.projectsCatalog.GetLocalSharedInventory();
            }
        }

        /// <summary>
        /// Gets the default local inventory.
        /// </summary>
        public Inventory DefaultLocalInventory
        {
            get
            {
                // A new Inventory instance is built on every get, under the local data directory.
                // Comparisons by reference between two reads do not match.
                return new Inventory(this.session.Container.Resolve<WellKnownDirectories>().LocalDataDirectoryBuilder().Join(GeoCalcConfig.InventoryLocalDefaultName).ToString(), true);
            }
        }

        /// <summary>
        /// Gets the local user inventory which is unique to the currently logged in user.
        /// </summary>
        public Inventory LocalUserInventory
        {
            get
            {
                return this.projectsCatalog.GetLocalUserInventory();
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Create a project. The project instance is not automatically opened since the inventory containing the project is not known.
        /// </summary>
        /// <param name="metadata">Metadata of the project</param>
        /// <param name="storage">Storage where the project is to be stored in</param>
        /// <returns>Reference ot the newly created project</returns>
        public IProjectReference Create(IProjectMetadata metadata, IStorageReference storage)
        {
            // New projects made without an explicit location go to the local shared inventory's
            // location. They are not registered there.
            return this.Create(metadata, storage, this.projectsCatalog.GetLocalSharedInventory().Location);
        }

        /// <summary>
        /// The storage and location are passed unchanged to the catalog; no inventory registration
        /// happens.
        /// </summary>
        public IProjectReference Create(IProjectMetadata metadata, IStorageReference storage, string location)
        {
            return this.projectsCatalog.Create(metadata, storage, location);
        }

        /// <summary>
        /// Create a project and automatically registers the newly created project in the specified inventory.
        /// The project will be opened if it's inventory is open.
        /// </summary>
        /// <param name="metadata">Metadata of the project</param>
        /// <param name="inventory">Existing inventory the project will be registered in</param>
        /// <returns>Reference ot the newly created project</returns>
        public IProjectReference CreateAndRegister(IProjectMetadata metadata, Inventory inventory)
        {
            // The project is placed in the inventory's default storage and location before being
            // registered in that same inventory.
            IProjectReference projectReference = this.projectsCatalog.Create(metadata, inventory.GetDefaultStorage(), inventory.Location);
            // A null reference from Create is returned as is and nothing is registered. Callers
            // must check for null.
            if (projectReference != null)
            {
                this.projectsCatalog.RegisterProject(projectReference, inventory);
            }
            return projectReference;
        }

        /// <summary>
        /// Deletes the project files of the provided project
        /// </summary>
        /// <param name="projectReference">Reference to project to be deleted</param>
        public void Delete(IProjectReference projectReference)
        {
            // This does the same as Unregister but skips the active-project check. It only
            // unregisters through the catalog and contains no file deletion of its own.
            this.projectsCatalog.Unregister(projectReference);
        }

        /// <summary>
        /// Disposes the ProjectManager
        /// </summary>
        public void Dispose()
        {
            // The listeners are detached after removability is restored. From then on this manager
            // no longer reacts to closing or closed messages.
            this.projectsCatalog.IsRemovable = true;
            this.projectClosedWeakEventListener.Dispose();
            this.projectClosingWeakEventListener.Dispose();
        }

        /// <summary>
        /// Gets an enumeration of IProjectRefernces in the Session
        /// </summary>
        /// <returns>An enumeration of IProjectReferenvce objects</returns>
        public IEnumerable<ProjectInventoryReference> GetProjects()
        {
            // Each project is paired with the inventory the catalog reports for it. This is
            // evaluated lazily, on every enumeration.
            return this.projectsCatalog.Projects.Select(p => new ProjectInventoryReference(this.projectsCatalog.GetInventoryFor(p), p));
        }

        /// <summary>
        /// Opens a project refernce, hydrates the project service in the project container and stores the data in the perspective
        /// </summary>
        /// <param name="projectCatalog">A reference to a project</param>
        /// <returns>ProjectPerspective</returns>
        /// <remarks>This method opens the project</remarks>
        public ProjectPerspective Open(IProjectCatalog projectCatalog)
        {
            // Saving is frozen while the perspective is built. It is released when
            // GetProjectPerspective returns or throws.
            this.session.SaveFrozen = true;
            try
            {
                ProjectPerspective perspective = GetProjectPerspective(projectCatalog);
                return perspective;
            }
            finally
            {
                this.session.SaveFrozen = false;
            }
        }

        /// <summary>
        /// Activates a project with the given reference
        /// </summary>
        /// <param name="projectCatalog">A reference to a project</param>
        public ProjectPerspective OpenAndActivate(IProjectCatalog projectCatalog)
        {
            ProjectPerspective projectPerspective = this.Open(projectCatalog);
            if (projectPerspective != null)
            {
                projectPerspective.Activate();
            }
            return projectPerspective;
        }

        /// <summary>
        /// Register an project in an inventory.
        /// </summary>
        public void RegisterProject(IProjectReference project, Inventory inventory)
        {
            this.projectsCatalog.RegisterProject(project, inventory);
        }

        /// <summary>
        /// Unregisters a project and removes it from the inventory
        /// </summary>
        public void Unregister(IProjectReference project)
        {
            // A reference with no perspective counts as not active, so it can be unregistered.
            // Only a perspective that the catalog reports as active blocks removal.
            if (this.projectsCatalog.GetProjectPerspective(project).IfNotNull(pp => this.projectsCatalog.IsActiveProject(pp), () => false))
            {
                // The message reads project.Metadata, so a null project or null Metadata fails
                // here before the catalog is touched.
                throw new InvalidOperationException("The \"" + project.Metadata.Name + "\" project cannot be removed since it's active!");
            }
            this.projectsCatalog.Unregister(project);
        }

        /// <summary>
        /// Updates the ProjectCatalog with the referenced project
        /// </summary>
        /// <param name="projectReference">The project that is to be updataed</param>
        public void Update(IProjectReference projectReference)
        {
            this.projectsCatalog.UpdateProject(projectReference);
        }

        void IWeakEventListener<ProjectClosedEventArgs>.Listen(object sender, ProjectClosedEventArgs message)
        {
            if (message.ProjectPerspective != null)
            {
                // Messages without a perspective are ignored, so a closed event with no
                // perspective changes no state.
                message.ProjectPerspective.SetIsOpen(false);
            }
        }

        void IWeakEventListener<ProjectClosingEventArgs>.Listen(object sender, ProjectClosingEventArgs message)
        {
            if (message.ProjectPerspective != null)
            {
                // The metadata is persisted on the closing message, while the perspective is still
                // open. The matching closed message then only clears the open flag.
                message.ProjectPerspective.PersistProjectMetaData();
            }
        }

        internal void Refresh()
        {
            // Re-registers every configured inventory path with the catalog. Whether repeated
            // registration is tolerated is up to RegisterInventory.
            this.LoadInventories(this.session.Catalog);
        }
        #region private methods

        /// <summary>
        /// Looks in the configured inventory paths for project inventories and registers them in the ProjectCatalog
        /// </summary>
        /// <param name="session">Current session</param>
        private void LoadInventories(IPersistenceCatalog session)
        {
            WellKnownDirectories well = this.session.Container.Resolve<WellKnownDirectories>();
            IList<string> inventoryPaths = new List<string>();

            // Each network directory is optional; a null directory contributes no path. The caddy
            // directory adds two inventories: the normal network one and the exchange directory
            // below it.
            if (well.NetworkCaddyDirectory != null)
            {
                inventoryPaths.Add(Path.Combine(well.NetworkCaddyDirectory, GeoCalcConfig.InventoryNetworkDirectoryName));
                
                // add GS400 inclined and offset data directory also to the inventoryPaths
                inventoryPaths.Add(Path.Combine(Path.Combine(well.NetworkCaddyDirectory, BuildSettings.GS400NetworkBaseDirectoryName.ToLowerInvariant()), BuildSettings.GS400NetworkSubDirectoryNameToExchangeInclinedAndOffsetData));
            }
            
            if (well.NetworkPublicDirectory != null)
            {
                inventoryPaths.Add(Path.Combine(well.NetworkPublicDirectory, GeoCalcConfig.InventoryNetworkDirectoryName));
            }
            if (well.NetworkUserDirectory != null)
            {
                inventoryPaths.Add(Path.Combine(well.NetworkUserDirectory, GeoCalcConfig.InventoryNetworkDirectoryName));
            }
            // The local default, local shared and local user inventories are always added, after
            // the network ones, so they are registered last.
            inventoryPaths.Add(well.LocalDataDirectoryBuilder().Join(GeoCalcConfig.InventoryLocalDefaultName).ToString());
            inventoryPaths.Add(Path.Combine(session.GetApplicationProfile().GetApplicationDataRoot(), GeoCalcConfig.InventoryLocalSharedName));
            inventoryPaths.Add(Path.Combine(session.GetApplicationProfile().GetUserApplicationDataRoot(), GeoCalcConfig.InventoryLocalUserName));

            foreach (string path in inventoryPaths)
            {
                // Empty or null combined paths are skipped instead of being passed to
                // RegisterInventory.
                if (string.IsNullOrEmpty(path))
                {
                    continue;
                }

                this.projectsCatalog.RegisterInventory(path);
            }
        }

        private ProjectPerspective GetProjectPerspective(IProjectCatalog reference)
        {
            using (SystemDiagnostics.StopwatchDebugTracer st = new SystemDiagnostics.StopwatchDebugTracer("PERF::ProjectCatalog::GetProjectPerspective", false, null, traceWithoutIndent: true))
            {
                // A catalog with no projects yields null instead of a perspective. Callers such as
                // OpenAndActivate then skip activation.
                if (!reference.Projects.Any())
                {
                    return null;
                }

                return this.projectsCatalog.GetProjectPerspective(reference);
            }
        }

        /// <summary>
        /// Adds a file system monitor for the network dirs
        /// </summary>
        private void AddNetwork()
        {
            // Starts file-system monitoring of the network inventories through the catalog.
            this.projectsCatalog.AddNetworkInventoriesToMonitor();
        }
        #endregion
        #endregion
    }
}
