using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Application;
using Alrinor.Sprout.Utility.Events;
using System;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Represents a user's session, and defines the inventory shared by all projects opened by this session.
    /// </summary>
    public sealed class Session : IDisposable
    {
        /// <summary>
        /// Catalogs are keyed by id and filled by AddGlobalCatalog or RegisterGlobalCatalog. Close
        /// disposes every entry and then empties the dictionary.
        /// </summary>
        private readonly Dictionary<string, IGlobalCatalog> _globalCatalogs;
        private readonly Inventory _inventory;
        private readonly Inventory _sharedInventory;
        private readonly WeakEventPublisher<SessionClosedEventArgs> _sessionClosedEventPublisher = new WeakEventPublisher<SessionClosedEventArgs>();
        private readonly WeakEventPublisher<SessionClosingEventArgs> _sessionClosingEventPublisher = new WeakEventPublisher<SessionClosingEventArgs>();
        private readonly SessionDefinition _definition;
        private bool _isDisposed;

        /// <summary>
        /// Creates a new session object for the given session definition.
        /// </summary>
        /// <param name="sessionDefinition">Session definition</param>
        /// <returns>Newly created session object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Session Create(SessionDefinition sessionDefinition)
        {
            var session = new Session(sessionDefinition);

            return session;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Session"/> class.
        /// </summary>
        /// <param name="sessionDefinition">Session definition</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Session(SessionDefinition sessionDefinition)
        {
            _definition = sessionDefinition;

            Debug.Assert((sessionDefinition.GlobalCatalogs != null), "Session storage reference layer must not be null!");
            Debug.Assert((sessionDefinition.GlobalCatalogsStorageReference != null), "Session storage reference location must not be null!");
            // Each storage directory is created if it is absent, so the inventories and catalogs
            // below always open on an existing folder.
            if (Directory.Exists(sessionDefinition.GlobalCatalogsStorageReference.Location) == false)
            {
                Directory.CreateDirectory(sessionDefinition.GlobalCatalogsStorageReference.Location);
            }
            // This starts empty. Catalogs are added later, on demand.
            _globalCatalogs = new Dictionary<string, IGlobalCatalog>();

            Debug.Assert((sessionDefinition.InventoryStorageReference != null), "Session inventory storage reference location must not be null!");
            if (Directory.Exists(sessionDefinition.InventoryStorageReference.Location) == false)
            {
                Directory.CreateDirectory(sessionDefinition.InventoryStorageReference.Location);
            }
            _inventory = new Inventory(sessionDefinition.InventoryStorageReference);

            // A null or empty shared location means there is no shared inventory.
            // LocalSharedInventory then returns null and Close skips it. The reference itself is
            // dereferenced here, so it must not be null.
            if (String.IsNullOrEmpty(sessionDefinition.SharedInventoryStorageReference.Location))
            {
                _sharedInventory = null;
            }
            else
            {
                if (Directory.Exists(sessionDefinition.SharedInventoryStorageReference.Location) == false)
                {
                    Directory.CreateDirectory(sessionDefinition.SharedInventoryStorageReference.Location);
                }
                _sharedInventory = new Inventory(sessionDefinition.SharedInventoryStorageReference);
            }

            // The project manager is created last because it receives this session after the
            // inventories are already set.
            ProjectManager = new ProjectManager(this);
        }

        /// <summary>
        /// Gets the definition of this session.
        /// </summary>
        public SessionDefinition Definition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _definition; }
        }

        /// <summary>
        /// Gets the global catalogs in this session.
        /// </summary>
        public IDictionary<string, IGlobalCatalog> GlobalCatalogs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _globalCatalogs; }
        }

        /// <summary>
        /// Gets the inventory of this session.
        /// </summary>
        public Inventory DefaultLocalInventory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _inventory; }
        }

        /// <summary>
        /// Gets the Shared inventory of this session.
        /// </summary>
        public Inventory LocalSharedInventory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sharedInventory; }
        }
        /// <summary>
        /// Gets the User inventory of this session.
        /// </summary>
        public Inventory LocalUserInventory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Gets the project manager of this session.
        /// </summary>
        public ProjectManager ProjectManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets the session closed event.
        /// </summary>
        public WeakEvent<SessionClosedEventArgs> SessionClosed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sessionClosedEventPublisher; }
        }

        /// <summary>
        /// Gets the session closing  event.
        /// </summary>
        public WeakEvent<SessionClosingEventArgs> SessionClosing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sessionClosingEventPublisher; }
        }

        /// <summary>
        /// Closes this session instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close()
        {
            // The order matters. Closing is published first, while the inventories and catalogs
            // are still usable by handlers. Then the definition is saved, the inventories are
            // closed and the catalogs are disposed. Closed is published last.
            using (this.AcquireSynchronizationLock())
            {
                var sessionClosingEventArgs = new SessionClosingEventArgs(this);
                _sessionClosingEventPublisher.Publish(this, sessionClosingEventArgs);
                Definition.Save();

                _inventory.Close();
                if (_sharedInventory != null)
                {
                    _sharedInventory.Close();
                }

                foreach (KeyValuePair<string, IGlobalCatalog> keyValuePair in _globalCatalogs)
                {
                    keyValuePair.Value.Dispose();
                }

                // The catalogs are cleared after the loop, because a dictionary cannot be changed
                // while it is being enumerated.
                _globalCatalogs.Clear();

                var sessionClosedEventArgs = new SessionClosedEventArgs(this);
                _sessionClosedEventPublisher.Publish(this, sessionClosedEventArgs);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this session is disposed or not.
        /// </summary>
        public bool IsDisposed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isDisposed; }
        }

        /// <summary>
        /// Dispose this session.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Close runs on every call to Dispose, and the disposed flag is set only after Close
            // returns.
            using (this.AcquireSynchronizationLock())
            {
                Close();
                _isDisposed = true;
            }
        }

        /// <summary>
        /// Activates a project perspective by its within a session by its project reference.
        /// At this level no changes are detected.
        /// </summary>
        /// <param name="reference">Project reference</param>
        /// <returns>Project perspective activated</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectPerspective OpenAndActivate(IProjectReference reference)
        {
            // Only the open step takes the session lock. Activate runs outside it.
            ProjectPerspective perspective = OpenProject(reference);
            perspective.Activate();
            return perspective;
        }

        /// <summary>
        /// Opens a project perspective within a session by its project reference.
        /// At this level no changes are detected.
        /// </summary>
        /// <param name="reference">Project reference</param>
        /// <returns>Project perspective opened</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectPerspective OpenProject(IProjectReference reference)
        {
            using (this.AcquireSynchronizationLock())
            {
                return ProjectManager.OpenProject(reference);
            }
        }

        /// <summary>
        /// Adds a global catalog.
        /// </summary>
        /// <param name="id">Global catalog identifier</param>
        /// <param name="nameSpace">Data partitioning hierarchical namespace (optional)</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddGlobalCatalog(string id, string nameSpace)
        {
            Debug.Assert((id != null), "Id must not be null!");
            Debug.Assert((nameSpace != null), "Namespace must not be null!");
            bool createNew = false;
            IGlobalCatalog globalCatalog;
            // A duplicate id does nothing: the existing catalog is kept and the given nameSpace is
            // ignored.
            bool exists = _globalCatalogs.TryGetValue(id, out globalCatalog);
            if (exists == false) // when Catalog is not already exist
            {
                string location = _definition.GlobalCatalogsStorageReference.Location;
                if (String.IsNullOrEmpty(location) == false)
                {
                    Debug.Assert((_definition.InventoryStorageReference != null), "Session inventory storage location must not be null!");

                    // For example, id "roads" gives the folder "global_roads" under the global
                    // catalogs location.
                    string globalCatalogPath = "global_" + id;
                    string globalCatalogFolder = Path.Combine(location, globalCatalogPath);
                    if (Directory.Exists(globalCatalogFolder) == false)
                    {
                        Directory.CreateDirectory(globalCatalogFolder);
                    }
                    else
                    {
                        createNew = true;
                    }
                    globalCatalog = new GlobalCatalog(nameSpace, globalCatalogFolder, createNew);
                    _globalCatalogs.Add(id, globalCatalog);
                }
                else
                {
                    // This is reached only when the global catalogs location is null or empty.
                    throw new Exception("Can't create Global Catalog '" + id + "'. Session inventory storage location is null or empty!");
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh()
        {
            ProjectManager.Refresh();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterGlobalCatalog(string name, IGlobalCatalog globalCatalog)
        {
            // The first registration of a name wins. A later catalog with the same name is not
            // stored, so the session never disposes it.
            if (!_globalCatalogs.ContainsKey(name))
            {
                _globalCatalogs.Add(name, globalCatalog);
            }
        }
    }
}
