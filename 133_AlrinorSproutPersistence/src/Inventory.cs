using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Extensions;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Provides all functionality needed to work with a project inventory.
    /// </summary>
    public sealed class Inventory : IDisposable
    {
        #region Constants


        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string",
            Justification = "'string' is the conform form language independent name see framework namings guideline.")]
        internal const string InventoryNamespace = "Inventory";

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string",
            Justification = "'string' is the conform form language independent name see framework namings guideline.")]
        internal const string LocalStorageProvider = "SQLite";
        internal const string LocalStorageProviderOptions = "";


        #endregion Constants


        #region Fields

        private static readonly NLog.Logger logger = ApplicationLog.Persistence;

        private readonly WeakEventPublisher<EventArgs> disposingPublisher;
        private readonly IInventoryCatalog catalog;
        private readonly InventoryDefinition inventoryDefinition;


        /// <summary>
        /// True if this instance has been disposed, otherwise false.
        /// </summary>
        private bool isDisposed;


        #endregion Fields


        #region Construction

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "We think that it is ok to call this overidable method."), SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This type should not be refectured.")]
        private Inventory(InventoryDefinition inventoryDefinition)
        {
            this.inventoryDefinition = inventoryDefinition;
            this.disposingPublisher = new WeakEventPublisher<EventArgs>(this);
            this.catalog = this.inventoryDefinition.CreateCatalogInstance();
            logger.Info("Persistence Inventory Before Catalog.Lock: {0}", DateTime.Now.ToString(Constants.DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture));
            // The constructor blocks for at most Constants.TimeOutSeconds while taking the catalog
            // lock, so a second instance on the same storage waits or fails here rather than
            // sharing the catalog.
            this.Catalog.Lock(new TimeSpan(0, 0, Constants.TimeOutSeconds));
            logger.Info("Persistence Inventory After Catalog.Lock: {0}", DateTime.Now.ToString(Constants.DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture));

            this.LogCatalogLocked();
        }


        #endregion Construction


        #region Properties


        /// <summary>
        /// Gets the catalog persistence instance.
        /// </summary>
        public IPersistenceCatalog Catalog
        {
            get
            {
                // Every read of Catalog writes an info log entry with the storage and hash code.
                string storageDetails = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Catalog: {0}, Hashcode: {1}", this.catalog.Storage, this.catalog.GetHashCode());
                logger.Info("Inventory.Catalog: {0}", storageDetails);
                return this.catalog;
            }
        }

        /// <summary>
        /// Gets the inventory definition information.
        /// </summary>
        public InventoryDefinition Definition
        {
            get
            {
                return this.inventoryDefinition;
            }
        }

        /// <summary>
        /// Gets the event raised when this instance is disposed.
        /// </summary>
        public WeakEvent<EventArgs> Disposing
        {
            get
            {
                if (null == this.disposingPublisher)
                {
                    logger.Warn("Inventory.Disposing.disposingPublisher is null");
                }

                // Returns null instead of throwing when no publisher exists, so subscribers must
                // check for null.
                return null != this.disposingPublisher ? this.disposingPublisher.WeakEvent : null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this inventory uses a local storage.
        /// </summary>
        public bool IsLocal
        {
            get
            {
                return Inventory.IsLocalStorage(this.inventoryDefinition.Storage.Reference);
            }
        }


        #endregion Properties


        #region Methods

        /// <summary>
        /// Extracts the local database path from a storage reference.
        /// </summary>
        /// <param name="storageReference">The storage reference containing the connection string.</param>
        /// <returns>The local database path</returns>
        public static string ExtractLocalDatabasePath(IStorageReference storageReference)
        {
            if (null == storageReference)
            {
                return null;
            }

            return Inventory.ExtractLocalDatabasePath(storageReference.Reference);
        }

        /// <summary>
        /// Extract the local database path from a connection string.
        /// </summary>
        /// <param name="connectionString">The connection string containing the local database path.</param>
        /// <returns>The local database path</returns>
        public static string ExtractLocalDatabasePath(string connectionString)
        {
            if (null == connectionString)
            {
                return null;
            }

            // Strips the prefix and suffix written by GetLocalConnectionString, e.g. "Data
            // Source=C:\p.db;Version=3" gives "C:\p.db"; any other text stays in place.
            string databasePath = connectionString.Replace(";Version=3", string.Empty)
                                                  .Replace("Data Source=", string.Empty);
            return databasePath;
        }

        /// <summary>
        /// Gets the local storage connection string using the specified database path.
        /// </summary>
        /// <param name="databasePath">The database path.</param>
        /// <returns>The local storage connection string.</returns>
        public static string GetLocalConnectionString(string databasePath)
        {
            // Produces the form that ExtractLocalDatabasePath undoes and IsLocalStorage
            // recognises.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Data Source={0};Version=3", databasePath);
        }

        /// <summary>
        /// Gets the local storage reference for the specified database file.
        /// </summary>
        /// <param name="filename">The database file.</param>
        /// <returns>The local storage reference.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string",
            Justification = "'string' is the conform form language independent name see framework namings guideline.")]
        public static IStorageReference GetLocalStorage(string filename)
        {
            return Storage.Create(Inventory.LocalStorageProvider, Inventory.GetLocalConnectionString(filename), Inventory.LocalStorageProviderOptions);
        }

        /// <summary>
        /// Determines whether the connection string identifies a local storage inventory.
        /// </summary>
        /// <param name="connectionString">The connection string identifying the storage.</param>
        /// <returns>True if the connection string identifies a local storage inventory; otherwise, false.</returns>
        /// <exception cref="System.ArgumentNullException">Raised when the connectionString is null.</exception>
        public static bool IsLocalStorage(string connectionString)
        {
            // A connection string counts as local when it begins with "Data Source=", the prefix
            // written by GetLocalConnectionString.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Data Source=").HasPrefix(connectionString);
        }

        /// <summary>
        /// Returns the project reference in the specified project.
        /// </summary>
        /// <param name="projectPath">The local project path of the file.</param>
        /// <returns>The project reference</returns>
        /// <exception cref="System.ArgumentNullException">Raised when the projectPath is null.</exception>
        public static IProjectReference GetProjectReferenceFromLocalFile(string projectPath)
        {
            // The path is made absolute first, so the stored reference and later path comparisons
            // do not depend on the working directory.
            projectPath = Path.GetFullPath(projectPath);

            var formatter = new ProjectPackageFormatter();
            var package = new Alrinor.Sprout.Persistence.Package(projectPath, formatter);
            using (PackagePart packagePart = package.GetPart(new PackagePartIdentifier(formatter.ProjectPartName, PackageRelationshipType.Unknown, PackageRelationshipType.Unknown, PackageRelationshipType.Unknown, PackageRelationshipType.Unknown, PackageRelationshipType.Unknown, PackageRelationshipType.Unknown)))
            {
                using (var stream = packagePart.GetStream())
                {
                    IEnumerable<string> metadata = formatter.LoadMetadataOnly(stream);
                    // Metadata that is empty or all whitespace is only logged; the reference is
                    // still created from it.
                    if (!metadata.Any(data => !string.IsNullOrWhiteSpace(data)))
                    {
                        logger.Warn("GetProjectReferenceFromLocalFile with an empty metadata");
                    }

                    ProjectReference result = ProjectReference.Create(projectPath, metadata.ToArray());
                    // ProjectReference.Create may return null, and that null is returned to the
                    // caller as is.
                    if (result == null)
                    {
                        logger.Warn("GetProjectReferenceFromLocalFile: the projectPath does not identify project");
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Deletes the specified project reference from the inventory.
        /// </summary>
        /// <param name="projectReference">The project reference to be deleted from the inventory.</param>
        /// <exception cref="System.ArgumentNullException">Raised when the projectReference is null.</exception>
        public void DeleteProject(IProjectReference projectReference)
        {
            using (var operationUnit = this.Catalog.BeginOperation())
            {
                // Local references match by normalized path through ArePathEqual; shared
                // references match by a case-insensitive ordinal comparison of the raw path, so a
                // local and a shared entry with the same path never delete each other.
                var projects = operationUnit.ProjectReferences.Where(entity => projectReference.IsLocal ? entity.IsLocal && ProjectReference.ArePathEqual(entity.ProjectPath, projectReference.ProjectPath) : !entity.IsLocal && string.Compare(entity.ProjectPath, projectReference.ProjectPath, StringComparison.OrdinalIgnoreCase) == 0);
                // Every matching entry is removed, not just the first, so duplicates left by
                // earlier registrations are cleared in one call.
                foreach (ProjectReference project in projects)
                {
                    operationUnit.ProjectReferences.Remove(project);
                }
            }

            logger.Info("The project '{0}' successfully deleted from the project inventory.", projectReference.ProjectPath);
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "'Dispose' is implemented but there is no dependant finalizable object left to dispose")]
        public void Dispose()
        {
            if (this.isDisposed)
            {
                return;
            }

            // Reading Catalog logs on every access; the catalog is released before the disposing
            // event fires, so handlers see an already closed catalog.
            if (this.Catalog != null)
            {
                this.Catalog.Dispose();
            }

            // Handlers returned by FireEvent are invoked here a second time with the same empty
            // arguments.
            EventHandler disposeHandler = this.disposingPublisher.FireEvent(this, EventArgs.Empty);
            if (null != disposeHandler)
            {
                disposeHandler(this, EventArgs.Empty);
            }

            GC.SuppressFinalize(this);
            // The flag is set last, so if disposing the catalog or a handler throws, a later
            // Dispose runs the whole sequence again.
            this.isDisposed = true;
        }

        /// <summary>
        /// Gets all projects from this inventory.
        /// </summary>
        /// <returns>An enumeration of all projects.</returns>
        public IEnumerable<IProjectReference> GetProjects()
        {
            // The operation unit stays open until the caller finishes or disposes the enumeration,
            // because the yield defers its end.
            using (ICatalogOperationUnit operationUnit = this.Catalog.BeginOperation())
            {
                // Only shared projects are listed; local ones are skipped.
                var projects = operationUnit.ProjectReferences.Where(project => !project.IsLocal);

                foreach (ProjectReference reference in projects)
                {
                    yield return reference;
                }
            }
        }

        /// <summary>
        /// Registers an external inventory.
        /// </summary>
        /// <param name="externalInventory">The inventory definition holding the engine and it's connection details.</param>
        public void RegisterInventory(InventoryDefinition externalInventory)
        {
            using (ICatalogOperationUnit operationUnit = this.Catalog.BeginOperation())
            {
                // An external inventory already stored with equal storage is left as is, so
                // registering twice adds no duplicate.
                InventoryDefinition inventory = operationUnit.Inventories.FirstOrDefault(reference => reference.Source == InventorySource.External && reference.Storage.IsEqual(externalInventory.Storage));
                if (null == inventory)
                {
                    // The engine bytes are set empty before the definition is stored, so a stored
                    // external inventory carries no engine payload.
                    operationUnit.Inventories.Add(externalInventory.SetEngine(new byte[0]));
                }
            }

            logger.Info("The inventory '{0}' successfully registered.", externalInventory.Storage.Reference);
        }

        /// <summary>
        /// Registers the local project identified by the specified path.
        /// </summary>
        /// <param name="projectPath">The local path to the project .</param>
        /// <returns>The <see cref="IProjectReference"/> that holds the registered project.</returns>
        /// <exception cref="System.ArgumentNullException">Raised when the projectPath is null.</exception>
        public IProjectReference RegisterLocalProject(string projectPath)
        {
            IProjectReference result = null;
            using (ICatalogOperationUnit operationUnit = this.Catalog.BeginOperation())
            {
                var projectReferences = operationUnit.ProjectReferences.Where(reference => reference.IsLocal && ProjectReference.ArePathEqual(reference.ProjectPath, projectPath));
                var projectReference = projectReferences.FirstNoThrow();

                // An already registered path returns the existing reference and leaves the catalog
                // untouched, so calling twice is harmless.
                if (null != projectReference)
                {
                    result = projectReference;

                    logger.Warn("The project '{0}' has already registered", projectPath);
                }
                else
                {
                    // query for explicit inventory instead of this.inventory
                    var localInventoryDefinition = operationUnit.Inventories.FirstOrDefault(reference => reference.Source == InventorySource.Local && reference.Storage.IsEqual(this.inventoryDefinition.Storage));
                    if (null == localInventoryDefinition)
                    {
                        // fallback for local inventory
                        operationUnit.Inventories.Add(this.inventoryDefinition.SetEngine(new byte[0]));
                    }

                    // The reference is built from the package on disk; if the path holds no
                    // readable project package this throws and nothing is added.
                    IProjectReference projectReferenceResult = Inventory.GetProjectReferenceFromLocalFile(projectPath);

                    logger.Info("Local project reference: {0}", projectReferenceResult);
                    if (null != projectReferenceResult)
                    {
                        operationUnit.ProjectReferences.Add(projectReferenceResult);
                    }

                    result = projectReferenceResult;

                    logger.Info("The project '{0}' successfully registered as local project.", projectPath);
                }
            }

            return result;
        }

        /// <summary>
        /// Registers the specified project.
        /// </summary>
        /// <param name="projectReference">The projectReference to be registered.</param>
        /// <exception cref="System.ArgumentNullException">Raised when the projectReference is null.</exception>
        public void RegisterProject(IProjectReference projectReference)
        {
            using (ICatalogOperationUnit operationUnit = this.Catalog.BeginOperation())
            {
                // The && binds tighter than ||, so for a shared reference any entity whose path
                // equals the reference's Id, or that Equals the reference, also counts as already
                // registered, whether local or not.
                var matchingProjects = operationUnit.ProjectReferences.Where(entity => projectReference.IsLocal ? entity.IsLocal && ProjectReference.ArePathEqual(entity.ProjectPath, projectReference.ProjectPath) : !entity.IsLocal && entity.Id == projectReference.Id || ProjectReference.ArePathEqual(entity.ProjectPath, projectReference.Id) || entity.Equals(projectReference));
                var projects = matchingProjects.FirstNoThrow();

                if (null != projects)
                {
                    logger.Warn("The project '{0}' has already registered", projectReference.ProjectPath);
                }
                else
                {
                    operationUnit.ProjectReferences.Add(projectReference);
                    logger.Info("The project '{0}' successfully imported from '{1}'.", projectReference.ProjectPath, this.Definition.Reference);
                }
            }
        }

        /// <summary>
        /// Removes the specified external project.
        /// </summary>
        /// <param name="externalInventory">The external inventory.</param>
        public void UnregisterInventory(InventoryDefinition externalInventory)
        {
            using (ICatalogOperationUnit operationUnit = this.Catalog.BeginOperation())
            {
                InventoryDefinition inventory = operationUnit.Inventories.FirstOrDefault(reference => reference.Source == InventorySource.External && reference.Storage.IsEqual(externalInventory.Storage));
                if (null != inventory)
                {
                    operationUnit.Inventories.Remove(inventory);
                }
            }

            logger.Info("The inventory '{0}' successfully unregistered.", externalInventory.Storage.Reference);
        }

        /// <summary>
        /// Removes the specified project.
        /// </summary>
        /// <param name="project">The project to be removed.</param>
        /// <exception cref="System.ArgumentNullException">Raised when the projectReference is null.</exception>
        public void UnregisterProject(IProjectReference project)
        {
            using (ICatalogOperationUnit operationUnit = this.Catalog.BeginOperation())
            {
                // For a shared project the parentheses group the Id match and the path-against-Id
                // match; unlike DeleteProject, only the first match is removed.
                var matchingProjects = operationUnit.ProjectReferences.Where(entity => project.IsLocal ? entity.IsLocal && ProjectReference.ArePathEqual(entity.ProjectPath, project.ProjectPath) : (!entity.IsLocal && entity.Id == project.Id || ProjectReference.ArePathEqual(entity.ProjectPath, project.Id)));
                var projectFromInventory = matchingProjects.FirstNoThrow();

                if (null != projectFromInventory)
                {
                    operationUnit.ProjectReferences.Remove(projectFromInventory);
                }
                else
                {
                    logger.Warn("Project from projectReference could not be found in the inventory.");
                }
            }

            logger.Info("The project '{0}' successfully deleted from the project inventory.", project.ProjectPath);
        }

        /// <summary>
        /// This method local modifies the metadata in preview file of the specified project.
        /// </summary>
        /// <param name="project">The projectReference contains the metadata.</param>
        public void UpdateMetadata(IProjectReference project)
        {
            try
            {
                FileSystemEx.OrThrowExceptionIfFileNotExists(project.ProjectPath);
                using (ICatalogOperationUnit operationUnit = this.Catalog.BeginOperation())
                {
                    // query for explicit inventory instead of this.inventory
                    var localInventoryDefinition = operationUnit.Inventories.FirstOrDefault(reference => reference.Source == InventorySource.Local && reference.Storage.IsEqual(this.inventoryDefinition.Storage));
                    if (null == localInventoryDefinition)
                    {
                        // fallback for local inventory
                        operationUnit.Inventories.Add(this.inventoryDefinition.SetEngine(new byte[0]));
                    }

                    // A candidate must have at least one directory above its last path part and
                    // must end with a separator plus the last path part of the given project, so
                    // "D:\a\site.prj" matches a stored "E:\b\site.prj" with the same name and
                    // locality; a bare file name with no directory never matches.
                    var matchingProjects = operationUnit.ProjectReferences.Where(pj => pj.IsLocal == project.IsLocal && !pj.ProjectPathPart.Split(Path.DirectorySeparatorChar).SkipLast().IsEmpty() && pj.ProjectPathPart.EndsWith(Path.DirectorySeparatorChar + project.ProjectPathPart.Split(Path.DirectorySeparatorChar).Last()) && pj.ProjectName == project.ProjectName);
                    var projectReferenceFromInventory = matchingProjects.FirstNoThrow();

                    if (projectReferenceFromInventory == null)
                    {
                        // Throwing inside the operation unit ends it without adding the update;
                        // the catch below logs and rethrows the same exception.
                        throw new InvalidOperationException("The project could not be found in the inventory.");
                    }

                    // The stored entry keeps its own identity and takes metadata read from the
                    // given project's path and metadata.
                    projectReferenceFromInventory.Update(ProjectReference.Create(project.ProjectPath, project.MetadataToArray()));
                }
            }
            catch (Exception exception)
            {
                logger.ErrorException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Updating the metadata of the project '{0}' failed.", project.ProjectPath), exception);
                throw;
            }
        }


        #endregion Methods


        #region Static Factory

        /// <summary>
        /// Creates an inventory using the specified inventory definition.
        /// </summary>
        /// <param name="inventoryDefinition">The inventory definition holding the engine and it's connection string.</param>
        /// <returns>An inventory instance.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Alrinor.Sprout.Utility.Extensions.Application`1<Alrinor.Sprout.Persistence.Inventory>.SelectIf<System.Object>(System.Object,System.Func`2<System.Object,System.Boolean>,System.Func`2<Alrinor.Sprout.Persistence.Inventory,System.Object>)", Justification = "The SelectIf method is a nice helper method but dt.")]
        internal static Inventory Create(InventoryDefinition inventoryDefinition)
        {
            // Local definitions are rebuilt from their storage alone, so only the storage of a
            // local definition passes into the new instance.
            var definition = inventoryDefinition.SelectIf(Inventory.IsLocalStorage, value => new InventoryDefinition(inventoryDefinition.Storage));

            logger.Info("Inventory.Create: {0}", definition.Storage.Type);

            return new Inventory(definition);
        }

        /// <summary>
        /// Creates inventory singleton using the specified connection string.
        /// </summary>
        /// <param name="storage">The storage details.</param>
        /// <returns>An inventory instance.</returns>
        internal static Inventory Create(IStorageReference storage)
        {
            var inventoryDefinition = new InventoryDefinition(storage);

            return Inventory.Create(inventoryDefinition);
        }

        /// <summary>
        /// Creates a profile specific local inventory providing access to the shared project inventory.
        /// </summary>
        /// <returns>The inventory instance.</returns>
        internal static Inventory CreateLocalShared(ProfileDefinition profile)
        {
            InventoryDefinition inventoryDefinition = Inventory.GetLocalSharedInventoryDefinition(profile);

            return Inventory.Create(inventoryDefinition);
        }

        /// <summary>
        /// Creates a profile specific local inventory providing access to the user owned project inventory.
        /// </summary>
        /// <returns>The inventory instance.</returns>
        internal static Inventory CreateLocalUser(ProfileDefinition profile)
        {
            InventoryDefinition inventoryDefinition = Inventory.GetLocalUserInventoryDefinition(profile);

            return Inventory.Create(inventoryDefinition);
        }

        /// <summary>
        /// Gets the local shared inventory definition from the specified profile definition.
        /// </summary>
        /// <param name="profileDefinition">The profile definition holding the definition.</param>
        /// <returns>The shared inventory definition.</returns>
        /// <exception cref="System.ArgumentNullException">Raised when the profileDefinition is null.</exception>.
        internal static InventoryDefinition GetLocalSharedInventoryDefinition(ProfileDefinition profileDefinition)
        {
            ProfileRole profileRole = profileDefinition.GetRole(ProfileDefinition.SharedProfileRole);
            InventoryDefinition inventoryDefinition = profileRole.FindInventory(Inventory.LocalStorageProvider);

            return inventoryDefinition;
        }

        /// <summary>
        /// Gets the local user inventory definition from the specified profile definition.
        /// </summary>
        /// <param name="profileDefinition">The profile definition holding the definition.</param>
        /// <returns>The user inventory definition.</returns>
        /// <exception cref="System.ArgumentNullException">Raised when the profileDefinition is null.</exception>.
        internal static InventoryDefinition GetLocalUserInventoryDefinition(ProfileDefinition profileDefinition)
        {
            ProfileRole profileRole = profileDefinition.GetRole(ProfileDefinition.UserProfileRole);
            InventoryDefinition inventoryDefinition = profileRole.FindInventory(Inventory.LocalStorageProvider);

            return inventoryDefinition;
        }

        /// <summary>
        /// Gets the project inventory definition from the specified project path.
        /// </summary>
        /// <param name="projectPath">The project path holding the definition.</param>
        /// <returns>The user inventory definition.</returns>
        /// <exception cref="System.ArgumentNullException">Raised when the projectPath is null.</exception>.
        internal static InventoryDefinition GetProjectInventoryDefinition(string projectPath)
        {
            // Treats the project path as a local database file, so the project itself is addressed
            // as an external inventory with the local engine.
            IStorageReference storageReference = Inventory.GetLocalStorage(projectPath);
            InventoryDefinition inventoryDefinition = InventoryDefinition.Create(InventorySource.External, storageReference)
                                                                         .SetEngine(Inventory.LocalStorageProvider);

            return inventoryDefinition;
        }

        #endregion

        /// <summary>
        /// Gets all inventories.
        /// </summary>
        /// <returns>An enumeration of inventories</returns>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Alrinor.Sprout.Utility.Extensions.Application`1<Alrinor.Sprout.Dom.Project.InventoryDefinition>.SelectIf<System.Boolean>(System.Boolean,System.Func`2<System.Boolean,System.Boolean>,System.Func`2<System.Boolean,Alrinor.Sprout.Dom.Project.InventoryDefinition>)", Justification = "It is ok, do this.")]
        internal IEnumerable<InventoryDefinition> GetInventories()
        {
            // The operation unit stays open while the caller enumerates, so a partial enumeration
            // must be disposed to end it.
            using (ICatalogOperationUnit operationUnit = this.Catalog.BeginOperation())
            {
                foreach (InventoryDefinition inventory in operationUnit.Inventories)
                {
                    yield return inventory;
                }
            }
        }


        #region Helper

        private void LogCatalogLocked()
        {
            string storageDetails = string.Format(System.Globalization.CultureInfo.InvariantCulture, "ICatalog (until locked): {0}", this.catalog.Storage);
            logger.Info("Persistence Inventory Locked: {0}", storageDetails);
        }


        #endregion Helper
    }
}
