using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using NLog;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Workspace
{
	/// <summary>
	/// Represents the persisted registration of available 3D models (see <see cref="IProjectReference"/>) and their storage locations.
	/// </summary>
	/// <remarks>
	///   <para>There are two types of inventory:</para>
	///   <list type="bullet">
	///     <item>The inventory that is contained in the persistency document for a project.</item>
	///     <item>The inventory that is contained in the local user document.</item>
	///   </list>
	/// </remarks>
	/// <example>
	///   <para><strong>Accessing an inventory associated with an open project document</strong></para>
    ///   <code region="Inventory" title="Accessing an inventory associated with an open project document" lang="CS" source="..\..\Tools\Alrinor.Tools.Console\Samples\InventorySamples.cs" />
	///   <para><strong>Accessing the local user document using a simple profile</strong></para>
    ///   <code region="Inventory" title="Accessing the local user document using a simple profile" lang="CS" source="..\..\Tools\Alrinor.Tools.Console\Samples\InventorySamples.cs" />
	///   <para><strong>Accessing the local user document using an extended profile</strong></para>
    ///   <code region="Inventory" title="Accessing the local user document using an extended profile" lang="CS" source="..\..\Tools\Alrinor.Tools.Console\Samples\InventorySamples.cs" />
	/// </example>
	public sealed partial class Inventory : Perspective<IInventoryCatalog>
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Gets the inventory source definition.
		/// </summary>
		public InventoryDefinition Definition { get; }

		/// <summary>
		/// Gets whether or not the inventory points to a local storage device.
		/// </summary>
		public Boolean IsLocal => Definition.IsLocal();

		/// <summary>
		/// Gets or creates a <see cref="ProjectReference"/> instance for an existing project specified by its file name.
		/// </summary>
		/// <param name="projectPath">The relative file path to the project file.</param>
		/// <returns>The corresponding <see cref="IProjectReference"/> instance.</returns>
		public static ProjectReference GetProjectReferenceFromLocalFile(String projectPath)
		{
			// An empty path is also rejected, although the exception type names only null.
			if (String.IsNullOrEmpty(projectPath))
				throw new ArgumentNullException(nameof(projectPath));

			var storageReference = StorageReference.CreateFromFilename(projectPath);

			using (var catalog = InventoryCatalog.Create(storageReference))
			using (var operationUnit = catalog.BeginRead())
			{
				var projectReferences = operationUnit.Get<ProjectReference>().ToList();

				if (projectReferences.Count == 0)
				{
					// Returns null instead of throwing, so callers must check the result.
					Logger.Error("Cannot find project reference in inventory for project '{0}'.", projectPath);
					return null;
				}

				if (projectReferences.Count > 1)
					Logger.Warn("Found more than one project reference entry in inventory for project '{0}', ignoring any remaining entries.", projectPath);

				// With several entries only the first is used; the storage is overwritten with the
				// file it was read from, so the reference points at this file whatever location it
				// had recorded.
				var projectReference = projectReferences.First();
				projectReference.Storage = storageReference;

				return projectReference;
			}
		}

		///<summary>
		/// Deletes a project from a local hard disk.
		///</summary>
		///<param name="projectReference"><see cref="ProjectReference"/> to project to delete.</param>
		///<param name="moveToRecycleBin">If set to <see langword="true"/>, the physical project files will be moved to the Windows recycling bin instead of being deleted.</param>
		public void DeleteProject(IProjectReference projectReference, Boolean moveToRecycleBin)
		{
			if (projectReference == null)
				throw new ArgumentNullException(nameof(projectReference));

			ThrowIfDisposed();

			// The registration is removed before any file or content is touched, so a failure
			// while deleting still leaves the project out of the inventory.
			UnregisterProject(projectReference);

			// A project that is not local has no files to delete here; it is opened and its
			// content is cleared through its own catalog instead.
			if (!projectReference.IsLocal())
			{
				using (var project = projectReference.Open())
				{
					project.Catalog.DeleteContent();
				}

				return;
			}

			var databasePath = projectReference.LocalDatabasePath();
			var hasProjectFolderStructure = projectReference.HasProjectFolderStructure();

			if (File.Exists(databasePath))
			{
				FileUtils.Delete(databasePath, moveToRecycleBin);

				// The journal file sits beside the database and is only looked for when the
				// database file itself existed.
				var journalFileName = databasePath + ProjectCatalogConnection.JournalFileExtension;
				if (File.Exists(journalFileName))
					FileUtils.Delete(journalFileName, moveToRecycleBin);
			}

			// Delete the whole directory tree if the associated project resides in the structured project folder
			if (!hasProjectFolderStructure)
				return;

			// The folder holding the database is taken as the project folder; an empty result, as
			// for a path with no directory part, or a missing folder ends the deletion quietly.
			var projectFolderPath = Path.GetDirectoryName(databasePath);

			if (String.IsNullOrEmpty(projectFolderPath))
				return;

			if (!Directory.Exists(projectFolderPath))
				return;

			// By this point the registration and database are already gone, so a failure on the
			// folder is only logged and not raised.
			try
			{
				FileUtils.Delete(projectFolderPath, moveToRecycleBin);
			}
			catch (Exception ex)
			{
				Logger.Error($"IO error while attempting to delete project folder: {ex.Message}. Stack Trace: {ex.StackTrace}");
			}
		}

		///<summary>
		/// Deletes a project from a local hard disk.
		///</summary>
		///<param name="projectReference"><see cref="ProjectReference"/> to project to delete.</param>
		public void DeleteProject(IProjectReference projectReference)
		{
			// Deletes the files outright and does not use the recycle bin.
			DeleteProject(projectReference, false);
		}

		/// <summary>
		/// Registers an external inventory within the local user document.
		/// </summary>
		/// <param name="externalInventory">The inventory definition to register.</param>
		public void RegisterInventory(InventoryDefinition externalInventory)
		{
			if (externalInventory == null)
				throw new ArgumentNullException(nameof(externalInventory));

			ThrowIfDisposed();

			using (var operationUnit = (ICatalogOperationUnit)Catalog.BeginReadWrite())
			{
				operationUnit.Put(externalInventory, false);
			}

			// Purge query cache; otherwise it wouldn't reveal the new project!
			QueryCache.Clear(typeof(InventoryDefinition), typeof(ProjectReference));
		}

		/// <summary>
		/// Unregisters an external inventory within the local user document.
		/// </summary>
		/// <param name="externalInventory">The inventory definition to unregister.</param>
		public void UnregisterInventory(InventoryDefinition externalInventory)
		{
			if (externalInventory == null)
				throw new ArgumentNullException(nameof(externalInventory));

			ThrowIfDisposed();

			using (var operationUnit = (ICatalogOperationUnit)Catalog.BeginReadWrite())
			{
				operationUnit.Remove(externalInventory);
			}

			QueryCache.Clear(typeof(InventoryDefinition), typeof(ProjectReference));
		}

		/// <summary>
		/// Unregisters a project within the inventory.
		/// </summary>
		/// <param name="project">The project to unregister.</param>
		public void UnregisterProject(IProjectReference project)
		{
			if (project == null)
				throw new ArgumentNullException(nameof(project));

			ThrowIfDisposed();

			using (var operationUnit = (ICatalogOperationUnit)Catalog.BeginReadWrite())
			{
				operationUnit.Remove((ProjectReference)project);
			}

			// Cleared after the operation unit is disposed, so a later query reads the catalog's
			// state after this write.
			QueryCache.Clear(typeof(ProjectReference));
		}

		/// <summary>
		/// Updates a registration within the inventory.
		/// </summary>
		/// <param name="project">The project registration to update.</param>
		public void UpdateMetadata(IProjectReference project)
		{
			if (project == null)
				throw new ArgumentNullException(nameof(project));

			ThrowIfDisposed();

			// Transient projects are never written to the inventory.
			if (project.IsTransient())
				return;

			using (var operationUnit = (ICatalogOperationUnit)Catalog.BeginReadWrite())
			{
				// Only a project already registered under this id is updated; an unknown id is
				// ignored and the cache is left as it was.
				var projectReference = operationUnit.Get<ProjectReference, String>(project.Id());

				if (projectReference != null)
				{
					projectReference.ProjectMetadata = project.ProjectMetadata;
					// The incoming metadata object is assigned and then stamped with the local
					// time, so the caller's object sees the new LastModified as well.
					projectReference.ProjectMetadata.LastModified = DateTime.Now;
					operationUnit.Put(projectReference, true);

					QueryCache.Clear(typeof(ProjectReference));
				}
			}
		}

		internal static Inventory Create(InventoryDefinition inventoryDefinition)
		{
			try
			{
				return new Inventory(inventoryDefinition);
			}
			catch (Exception ex)
			{
				// The definition is dereferenced here, so a null definition raises a second
				// exception from within this handler instead of returning null.
				Logger.Error(ex, "Failed to create inventory instance for storage '{0}'.", inventoryDefinition.Storage.ConnectionString);
				return null;
			}
		}

		internal static Inventory Create(IStorageReference storage)
		{
			if (storage == null)
				throw new ArgumentNullException(nameof(storage));

			return new Inventory(CreateProjectInventoryDefinition(storage));
		}

		internal static Inventory CreateLocalShared(SessionDefinition sessionDefinition)
		{
			Inventory inventory = null;

			try
			{
				// Any failure, including a missing session or profile, yields null and is not
				// logged.
				inventory = new Inventory(CreateLocalSharedInventoryDefinition(sessionDefinition));
			}
			catch (Exception)
			{
				inventory = null;
			}

			return inventory;
		}

		internal static InventoryDefinition CreateLocalSharedInventoryDefinition(SessionDefinition sessionDefinition)
		{
			if (sessionDefinition == null)
				throw new ArgumentNullException(nameof(sessionDefinition));

			if (sessionDefinition.Profile == null)
				throw new ArgumentException("The session profile is not defined.", nameof(sessionDefinition));

			// The shared inventory passes no user name and is marked public; the user inventory
			// passes the session's user name.
			var instance = new InventoryDefinition
			{
				Name = InventoryDefinition.FormatInventoryName(null, null, sessionDefinition.Profile.Name),
				IsPublic = true,
				Storage = StorageReference.CreateFromFilename(sessionDefinition.Profile.GetSharedProfileDatabasePath())
			};

			return instance;
		}

		internal static Inventory CreateLocalUser(SessionDefinition sessionDefinition)
		{
			// Unlike CreateLocalShared, failures here reach the caller.
			return new Inventory(CreateLocalUserInventoryDefinition(sessionDefinition));
		}

		internal static InventoryDefinition CreateLocalUserInventoryDefinition(SessionDefinition sessionDefinition)
		{
			if (sessionDefinition == null)
				throw new ArgumentNullException(nameof(sessionDefinition));

			if (sessionDefinition.Profile == null)
				throw new ArgumentException("The session profile is not defined.", nameof(sessionDefinition));

			var instance = new InventoryDefinition
			{
				Name = InventoryDefinition.FormatInventoryName(sessionDefinition.UserName, null, sessionDefinition.Profile.Name),
				Storage = StorageReference.CreateFromFilename(sessionDefinition.Profile.GetUserProfileDatabasePath()),
			};

			return instance;
		}

		internal static InventoryDefinition CreateProjectInventoryDefinition(IStorageReference storage)
		{
			var instance = new InventoryDefinition
			{
				Storage = storage.Clone(),
			};

			return instance;
		}

		/// <summary>
		/// Gets all inventory definitions.
		/// </summary>
		internal IEnumerable<InventoryDefinition> GetInventoryDefinitions()
		{
			return QueryCache.InventoryDefinitions;
		}

		internal void PutOrUpdateProjectReference(IProjectReference projectReference)
		{
			if (projectReference == null)
				throw new ArgumentNullException(nameof(projectReference));

			ThrowIfDisposed();

			using (var operationUnit = (ICatalogOperationUnit)Catalog.BeginReadWrite())
			{
				// True is passed here and in UpdateMetadata to replace an existing entry;
				// RegisterInventory passes false.
				operationUnit.Put((ProjectReference)projectReference, true);
			}

			QueryCache.Clear(typeof(ProjectReference));
		}

		/// <see cref="Perspective{T}.CreateQueryCache"/>
		protected override QueryCache CreateQueryCache(IInventoryCatalog catalog)
		{
			var queryCache = new QueryCache(catalog);

			// Both types are queried together in one batch, matching the pairs that are cleared
			// together.
			queryCache.AppendBatchQueryTypes(typeof(ProjectReference), typeof(InventoryDefinition));

			return queryCache;
		}
	}
}
