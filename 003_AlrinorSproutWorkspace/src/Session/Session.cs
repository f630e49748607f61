/*
 * Session holds the per-profile workspace state. That state is a local user inventory, an optional
 * local shared inventory, global settings catalogs kept as database files under profile
 * directories, and a ProjectManager. Lifecycle and registration changes are announced through weak
 * event publishers that all share the aggregator taken from SessionManager.Instance. Create runs
 * the constructor, which builds the publishers and the project manager, then the inventories, then
 * the settings catalogs, and finally calls Refresh. Registering a server location adds a public
 * and, when a user name is set, a per-user inventory definition to the default local inventory,
 * and refreshes only if one of them changed. Dispose publishes closing, disposes the projects,
 * publishes closed and disposes the perspectives; afterwards most state getters throw
 * InvalidOperationException, while the event getters and IsDisposed keep working.
 */
namespace Alrinor.Sprout.Workspace.Session
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Project;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Utility.Events;
	using Alrinor.Sprout.Workspace.Project;

	public sealed class Session : IDisposable
	{
		/// <summary>
		/// Comes from SessionManager.Instance, and every publisher below is bound to it, so
		/// subscribers listen on the same aggregator across sessions.
		/// </summary>
		private readonly WeakEventAggregator eventAggregator;

		/// <summary>
		/// Keyed by catalog id with the default case-sensitive comparer; adding an id that already
		/// exists makes Dictionary.Add throw.
		/// </summary>
		private readonly Dictionary<string, GlobalPerspective> globalPerspectives;

		private readonly WeakEventPublisher<InventoryRegisteredEventArgs> inventoryRegistered;

		private readonly WeakEventPublisher<InventoryRegisteringEventArgs> inventoryRegistering;

		private readonly WeakEventPublisher<InventoryUnregisteredEventArgs> inventoryUnregistered;

		private readonly WeakEventPublisher<InventoryUnregisteringEventArgs> inventoryUnregistering;

		/// <summary>
		/// Null when WorkspaceConfiguration.IsUserModeForced was true at construction.
		/// </summary>
		private readonly Inventory localSharedInventory;

		private readonly Inventory localUserInventory;

		private readonly ProjectManager projectManager;

		private readonly WeakEventPublisher<ServerDefinitionRegisteredEventArgs> serverDefinitionRegistered;

		private readonly WeakEventPublisher<ServerDefinitionRegisteringEventArgs> serverDefinitionRegistering;

		private readonly WeakEventPublisher<SessionClosedEventArgs> sessionClosed;

		private readonly WeakEventPublisher<SessionClosingEventArgs> sessionClosing;

		private readonly SessionDefinition sessionDefinition;

		/// <summary>
		/// Refers to the shared perspective when one was created, otherwise to the user
		/// perspective; set only by RegisterGlobalSettingCatalogs.
		/// </summary>
		private GlobalPerspective defaultSettingsPerspective;

		private bool disposed;

		/// <summary>
		/// Stays null unless the shared data path was writable and user mode was not forced at
		/// construction.
		/// </summary>
		private GlobalPerspective sharedSettingsPerspective;

		private GlobalPerspective userSettingsPerspective;

		private Session(SessionDefinition sessionDefinition)
		{
			this.globalPerspectives = new Dictionary<string, GlobalPerspective>();

			this.sessionDefinition = sessionDefinition;
			// SessionManager.Instance must already exist, because the aggregator is read here
			// before any publisher is built.
			this.eventAggregator = SessionManager.Instance.EventAggregator;

			this.sessionClosing = new WeakEventPublisher<SessionClosingEventArgs>(this.eventAggregator);
			this.sessionClosed = new WeakEventPublisher<SessionClosedEventArgs>(this.eventAggregator);
			this.inventoryRegistering = new WeakEventPublisher<InventoryRegisteringEventArgs>(this.eventAggregator);
			this.inventoryRegistered = new WeakEventPublisher<InventoryRegisteredEventArgs>(this.eventAggregator);
			this.inventoryUnregistering = new WeakEventPublisher<InventoryUnregisteringEventArgs>(this.eventAggregator);
			this.inventoryUnregistered = new WeakEventPublisher<InventoryUnregisteredEventArgs>(this.eventAggregator);
			this.serverDefinitionRegistering =
				new WeakEventPublisher<ServerDefinitionRegisteringEventArgs>(this.eventAggregator);
			this.serverDefinitionRegistered =
				new WeakEventPublisher<ServerDefinitionRegisteredEventArgs>(this.eventAggregator);
			this.projectManager = new ProjectManager(this);

			this.localUserInventory = Inventory.CreateLocalUser(sessionDefinition);
			this.localSharedInventory = WorkspaceConfiguration.IsUserModeForced
				? null
				: Inventory.CreateLocalShared(sessionDefinition);

			// Must follow the sessionDefinition assignment, because the catalog paths read
			// this.Definition.Profile.Name; disposed is still false, so that getter does not
			// throw.
			this.RegisterGlobalSettingCatalogs();

			// Runs last, after projectManager and the inventories are set, since Refresh delegates
			// straight to the project manager.
			this.Refresh();
		}

		public Inventory DefaultLocalInventory
		{
			get
			{
				this.ThrowIfDisposed();
				// The forced flag is checked again on every read, so if it becomes true later the
				// user inventory is returned even though a shared one exists.
				return this.localSharedInventory == null || WorkspaceConfiguration.IsUserModeForced
					? this.localUserInventory
					: this.localSharedInventory;
			}
		}

		public GlobalPerspective DefaultSettingsPerspective
		{
			get
			{
				this.ThrowIfDisposed();
				return this.defaultSettingsPerspective;
			}
		}

		public SessionDefinition Definition
		{
			get
			{
				this.ThrowIfDisposed();
				return this.sessionDefinition;
			}
		}

		public WeakEventAggregator EventAggregator
		{
			get
			{
				return this.eventAggregator;
			}
		}

		public WeakEvent<InventoryRegisteredEventArgs> InventoryRegistered
		{
			get
			{
				return this.inventoryRegistered;
			}
		}

		public WeakEvent<InventoryRegisteringEventArgs> InventoryRegistering
		{
			get
			{
				return this.inventoryRegistering;
			}
		}

		public WeakEvent<InventoryUnregisteredEventArgs> InventoryUnregistered
		{
			get
			{
				return this.inventoryUnregistered;
			}
		}

		public WeakEvent<InventoryUnregisteringEventArgs> InventoryUnregistering
		{
			get
			{
				return this.inventoryUnregistering;
			}
		}

		public bool IsDisposed
		{
			get
			{
				return this.disposed;
			}
		}

		public Inventory LocalSharedInventory
		{
			get
			{
				this.ThrowIfDisposed();
				return this.localSharedInventory;
			}
		}

		public Inventory LocalUserInventory
		{
			get
			{
				this.ThrowIfDisposed();
				return this.localUserInventory;
			}
		}

		public ProjectManager ProjectManager
		{
			get
			{
				this.ThrowIfDisposed();
				return this.projectManager;
			}
		}

		public WeakEvent<ServerDefinitionRegisteredEventArgs> ServerDefinitionRegistered
		{
			get
			{
				return this.serverDefinitionRegistered;
			}
		}

		public WeakEvent<ServerDefinitionRegisteringEventArgs> ServerDefinitionRegistering
		{
			get
			{
				return this.serverDefinitionRegistering;
			}
		}

		public WeakEvent<SessionClosedEventArgs> SessionClosed
		{
			get
			{
				return this.sessionClosed;
			}
		}

		public WeakEvent<SessionClosingEventArgs> SessionClosing
		{
			get
			{
				return this.sessionClosing;
			}
		}

		public GlobalPerspective SharedSettingsPerspective
		{
			get
			{
				this.ThrowIfDisposed();
				return this.sharedSettingsPerspective;
			}
		}

		public GlobalPerspective UserSettingsPerspective
		{
			get
			{
				this.ThrowIfDisposed();
				return this.userSettingsPerspective;
			}
		}

		/// <summary>
		/// An empty id is rejected with ArgumentNullException, an unknown id surfaces as the
		/// dictionary's KeyNotFoundException, and the disposed state is not checked.
		/// </summary>
		public GlobalPerspective this[string globalCatalogId]
		{
			get
			{
				if (string.IsNullOrEmpty(globalCatalogId))
				{
					throw new ArgumentNullException("globalCatalogId");
				}

				return this.globalPerspectives[globalCatalogId];
			}
		}

		public static Session Create(SessionDefinition sessionDefinition)
		{
			if (sessionDefinition == null)
			{
				throw new ArgumentNullException("sessionDefinition");
			}

			return new Session(sessionDefinition);
		}

		/// <summary>
		/// Builds DefaultDataPath/ProfilesDirectory/&lt;profile name&gt; and creates it if absent;
		/// a duplicate id throws from the private overload's Dictionary.Add, and that perspective
		/// is not returned here.
		/// </summary>
		public void AddGlobalCatalog(string id, string nameSpace)
		{
			var databaseDirectory = Path.Combine(
				WorkspaceConfiguration.DefaultDataPath,
				WorkspaceConfiguration.ProfilesDirectory,
				this.Definition.Profile.Name);
			if (!Directory.Exists(databaseDirectory))
			{
				Directory.CreateDirectory(databaseDirectory);
			}

			this.AddGlobalCatalog(id, nameSpace, databaseDirectory);
		}

		public void Close()
		{
			this.Dispose();
		}

		public void Dispose()
		{
			if (this.disposed)
			{
				return;
			}

			// Closing is published before the project manager is disposed, so its handlers run
			// while projects are still open; closed follows the disposal.
			this.sessionClosing.Publish(this, new SessionClosingEventArgs(this));
			this.projectManager.Dispose();
			this.sessionClosed.Publish(this, new SessionClosedEventArgs(this));

			using (var enumerator = this.globalPerspectives.Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					enumerator.Current.Dispose();
				}
			}

			// Set only after every step, so if a step throws, a later Dispose call starts again
			// from the closing event.
			this.disposed = true;
		}

		public ProjectPerspective OpenAndActivate(IProjectReference reference)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}

			this.ThrowIfDisposed();
			// The null check comes before the disposed check, so a null reference reports
			// ArgumentNullException even on a disposed session.
			return this.projectManager.OpenAndActivate(ProjectCatalog.Create(reference));
		}

		public ProjectPerspective OpenProject(IProjectReference reference)
		{
			if (reference == null)
			{
				throw new ArgumentNullException("reference");
			}

			this.ThrowIfDisposed();
			return this.projectManager.Open(ProjectCatalog.Create(reference));
		}

		public void Refresh()
		{
			this.ThrowIfDisposed();
			this.projectManager.Refresh();
		}

		public bool RegisterInventory(Inventory inventory, InventoryDefinition inventoryDefinition)
		{
			if (inventory == null)
			{
				throw new ArgumentNullException("inventory");
			}

			if (inventoryDefinition == null)
			{
				throw new ArgumentNullException("inventoryDefinition");
			}

			this.ThrowIfDisposed();
			// Tracks whether a definition was actually added; only then are the registered event
			// published and true returned.
			bool flag = false;
			// Published before the existing definitions are checked, so it fires even when the
			// call ends up changing nothing.
			this.inventoryRegistering.Publish(this, new InventoryRegisteringEventArgs(inventoryDefinition, this));

			InventoryDefinition existingDefinition;
			// Names are compared ignoring case; two registered inventories whose names differ only
			// in case make ToDictionary throw ArgumentException.
			var registeredDefinitions = this.projectManager.Inventories
				.Select(i => i.Definition)
				.ToDictionary(d => d.Name, StringComparer.InvariantCultureIgnoreCase);
			// Example: if "Main" is already registered with the same Storage, nothing happens and
			// false is returned; if its Storage differs, the old definition is unregistered
			// everywhere and the new one is registered, returning true.
			if (registeredDefinitions.TryGetValue(inventoryDefinition.Name, out existingDefinition))
			{
				if (!existingDefinition.Storage.Equals(inventoryDefinition.Storage))
				{
					this.UnregisterInventory(existingDefinition);
					inventory.RegisterInventory(inventoryDefinition);
					flag = true;
				}
			}
			else
			{
				inventory.RegisterInventory(inventoryDefinition);
				flag = true;
			}

			if (flag)
			{
				this.inventoryRegistered.Publish(this, new InventoryRegisteredEventArgs(inventoryDefinition, this));
			}

			return flag;
		}

		public void RegisterServerLocation(ServerDefinition serverDefinition)
		{
			if (serverDefinition == null)
			{
				throw new ArgumentNullException("serverDefinition");
			}

			// A hostname that Uri.CheckHostName classifies as Unknown, such as an empty or null
			// one, is rejected before any event is published.
			if (Uri.CheckHostName(serverDefinition.Hostname) == UriHostNameType.Unknown)
			{
				throw new ArgumentException("Cannot register remote server locations in user mode.", "serverDefinition");
			}

			this.serverDefinitionRegistering.Publish(this, new ServerDefinitionRegisteringEventArgs(serverDefinition, this));
			var storageReference = StorageReference.CreateFromServerDefinition(serverDefinition);

			// The public inventory is registered first, with a name formed from a null user, the
			// host of the storage reference and the profile name.
			bool flag = this.RegisterInventory(
				this.DefaultLocalInventory,
				new InventoryDefinition
				{
					Name = InventoryDefinition.FormatInventoryName(
						null,
						storageReference.Hostname(),
						this.Definition.Profile.Name),
					IsPublic = true,
					Namespace = InventoryDefinition.NamespaceUserPublic,
					Storage = storageReference
				});

			// A per-user inventory is added only when the session has a user name, with its
			// namespace derived from that name.
			if (!string.IsNullOrEmpty(this.sessionDefinition.UserName))
			{
				if (this.RegisterInventory(
						this.DefaultLocalInventory,
						new InventoryDefinition
						{
							Name = InventoryDefinition.FormatInventoryName(
								this.Definition.UserName,
								storageReference.Hostname(),
								this.Definition.Profile.Name),
							Namespace = InventoryDefinition.GetNamespace(this.Definition.UserName),
							Storage = storageReference
						}))
				{
					flag = true;
				}
			}

			// When neither registration changed anything, Refresh is skipped and no registered
			// event follows, although the registering event was already published.
			if (!flag)
			{
				return;
			}

			this.Refresh();
			this.serverDefinitionRegistered.Publish(this, new ServerDefinitionRegisteredEventArgs(serverDefinition, this));
		}

		public bool TryGetGlobalCatalog(string globalCatalogId, out GlobalPerspective perspective)
		{
			if (string.IsNullOrEmpty(globalCatalogId))
			{
				throw new ArgumentNullException("globalCatalogId");
			}

			// Unlike the indexer, a missing id returns false instead of throwing; an empty id
			// still throws, and the disposed state is not checked.
			return this.globalPerspectives.TryGetValue(globalCatalogId, out perspective);
		}

		public void UnregisterInventory(IInventoryDefinition inventoryDefinition)
		{
			if (inventoryDefinition == null)
			{
				throw new ArgumentNullException("inventoryDefinition");
			}

			this.ThrowIfDisposed();

			this.inventoryUnregistering.Publish(this, new InventoryUnregisteringEventArgs(inventoryDefinition, this));

			bool removedDefinition = false;
			// Every inventory known to the project manager is scanned, and each definition whose
			// name matches ignoring case is unregistered, so one call can remove several
			// definitions.
			using (var enumerator = this.projectManager.Inventories.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					var inventory = enumerator.Current;
					var allInventoryDefinitions = inventory.GetInventoryDefinitions();
					var inventoryDefinitonsToRemove = allInventoryDefinitions.Where(
						i => string.Equals(
							i.Name,
							inventoryDefinition.Name,
							StringComparison.InvariantCultureIgnoreCase));
					using (var enumerator2 = inventoryDefinitonsToRemove.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							var definitionToRemove = enumerator2.Current;
							inventory.UnregisterInventory(definitionToRemove);
							removedDefinition = true;
						}
					}
				}
			}

			// The project manager is told to unregister even when no inventory held a matching
			// definition.
			this.projectManager.UnregisterInventory(inventoryDefinition);

			if (!removedDefinition)
			{
				return;
			}

			// The unregistered event is published only when at least one definition was actually
			// removed.
			this.inventoryUnregistered.Publish(this, new InventoryUnregisteredEventArgs(inventoryDefinition, this));
		}

		private GlobalPerspective AddGlobalCatalog(string id, string nameSpace, string databaseDirectory)
		{
			if (!Directory.Exists(databaseDirectory))
			{
				Directory.CreateDirectory(databaseDirectory);
			}

			// The database file is the id with its extension replaced by DatabaseFileExtension,
			// placed in databaseDirectory; for example, the id "user" gives that name with the
			// configured extension.
			var referenceForGlobalCatalog =
				StorageReference.CreateFromFilename(
					Path.Combine(
						databaseDirectory,
						Path.ChangeExtension(id, WorkspaceConfiguration.DatabaseFileExtension)));
			var globalPerspective = GlobalPerspective.Create(
				new GlobalCatalog(id, referenceForGlobalCatalog, nameSpace));
			this.globalPerspectives.Add(id, globalPerspective);
			return globalPerspective;
		}

		private void RegisterGlobalSettingCatalogs()
		{
			var databaseDirectory = Path.Combine(
				WorkspaceConfiguration.DefaultDataPath,
				WorkspaceConfiguration.ProfilesDirectory,
				this.Definition.Profile.Name);
			// The user catalog is always created, so userSettingsPerspective is never null after
			// construction.
			this.userSettingsPerspective = this.AddGlobalCatalog("user", "userSettings", databaseDirectory);

			// A shared catalog is created only when user mode is not forced and the shared data
			// path is writable; it then becomes the default.
			if (!WorkspaceConfiguration.IsUserModeForced
				&& FileUtils.IsDirectoryWritable(WorkspaceConfiguration.SharedDataPath))
			{
				databaseDirectory = Path.Combine(
					WorkspaceConfiguration.SharedDataPath,
					WorkspaceConfiguration.ProfilesDirectory,
					this.Definition.Profile.Name);
				this.sharedSettingsPerspective = this.AddGlobalCatalog("shared", "userSettings", databaseDirectory);
				this.defaultSettingsPerspective = this.sharedSettingsPerspective;
				return;
			}

			// Fallback when no shared catalog exists: user settings act as the default.
			this.defaultSettingsPerspective = this.userSettingsPerspective;
		}

		private void ThrowIfDisposed()
		{
			if (this.disposed)
			{
				// Raised without a message; all guarded getters and methods report disposal this
				// way.
				throw new InvalidOperationException();
			}
		}
	}
}
