/*
 * A view model for one project location, which takes one of three forms depending on the
 * constructor. It can be a local folder named by a path, a server with the non-local inventories
 * already loaded from it, or a server with a single inventory definition. Which of the
 * inventories, inventoryDefinition and serverDefinition fields are null decides what
 * IsServerLocation, LocationExists, HasPublicServerLocation and the inventory accessors return.
 * Only local locations can be renamed. Unregister removes the server inventories from the active
 * session.
 */
namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    using System;
    using Alrinor.Sprout.Windows.Components.Backstage.Properties;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Session;

    /// <summary>
    /// A view model which describes a location of project data.
    /// </summary>
    /// <remarks>Provides unified access to project files which are hosted locally on a disk, on a remote server
    /// as well as on a remote public server.</remarks>
    public sealed class ProjectLocationViewModel : PropertyChangedBase
    {
        // Fields
        private readonly List<Inventory> inventories;
        /// <summary>
        /// Set only by the single-definition constructor; it stays null for the other two forms.
        /// </summary>
        private readonly IInventoryDefinition inventoryDefinition;
        /// <summary>
        /// Null only for the local, name-only form.
        /// </summary>
        private readonly ServerDefinition serverDefinition;
        private string locationName;

        // Constructors
        internal ProjectLocationViewModel(string locationName)
        {
            // The name is not validated, and a null name reads back as an empty string through
            // LocationName.
            this.locationName = locationName;
        }

        internal ProjectLocationViewModel(ServerDefinition serverDefinition, IEnumerable<Inventory> inventories)
        {
            if (serverDefinition == null)
            {
                throw new ArgumentNullException(nameof(serverDefinition));
            }

            if (string.IsNullOrEmpty(serverDefinition.Hostname))
            {
                throw new ArgumentException(Resources.ErrorInvalidHostname, nameof(serverDefinition));
            }

            if (inventories == null)
            {
                throw new ArgumentNullException(nameof(inventories));
            }

            this.serverDefinition = serverDefinition;

            this.locationName = serverDefinition.Hostname;
            // Local inventories are dropped. For example, two local inventories and one remote
            // leave a list of one, and a list of only local ones leaves zero, which throws below.
            this.inventories = inventories.Where(i => !i.IsLocal).ToList();

            if (this.inventories.Count == 0)
            {
                throw new ArgumentException(Resources.ErrorInvalidServerDefinition, nameof(inventories));
            }
        }

        internal ProjectLocationViewModel(
            ServerDefinition serverDefinition,
            IInventoryDefinition inventoryDefinition)
        {
            if (serverDefinition == null)
            {
                throw new ArgumentNullException(nameof(serverDefinition));
            }

            if (string.IsNullOrEmpty(serverDefinition.Hostname))
            {
                throw new ArgumentException(Resources.ErrorInvalidHostname, nameof(serverDefinition));
            }

            if (inventoryDefinition == null)
            {
                throw new ArgumentNullException(nameof(inventoryDefinition));
            }

            this.serverDefinition = serverDefinition;
            this.inventoryDefinition = inventoryDefinition;

            this.locationName = serverDefinition.Hostname;
        }

        // Properties
        public string FileSystemLocation => this.IsServerLocation ? string.Empty : this.locationName;

        public bool HasPublicServerLocation
        {
            get
            {
                if (this.inventories != null)
                {
                    // True if any loaded inventory is public; otherwise the flag of the single
                    // definition decides.
                    if (this.inventories.Any(i => i.Definition.IsPublic))
                    {
                        return true;
                    }
                }

                if (this.inventoryDefinition != null)
                {
                    return inventoryDefinition.IsPublic;
                }

                return false;
            }
        }

        public bool IsNewServerLocationPlaceholder { get; private set; }

        public bool IsServerLocation
        {
            get
            {
                if (this.serverDefinition == null)
                {
                    return false;
                }

                // The inventories list is only set alongside serverDefinition, so a name-only
                // instance always reaches the first return and gives false.
                if (this.inventories != null)
                {
                    return true;
                }

                return (this.inventoryDefinition != null);
            }
        }

        public bool LocationExists
        {
            get
            {
                // A location with loaded inventories counts as existing without any check. A
                // single-definition server location reports false, and a local one is checked on
                // disk.
                if (this.inventories != null)
                {
                    return true;
                }

                if (this.IsServerLocation)
                {
                    return false;
                }

                return Directory.Exists(this.FileSystemLocation);
            }
        }

        public string LocationName
        {
            get => this.locationName ?? string.Empty;
            set
            {
                // This is an ordinal comparison, so a change of case alone counts as a rename.
                // FileSystemLocation is raised as well because it mirrors the name for local
                // locations.
                if (!string.Equals(this.locationName, value))
                {
                    if (this.IsServerLocation)
                    {
                        throw new NotSupportedException(Resources.ErrorRenamingNotSupported);
                    }

                    this.locationName = value;

                    NotifyOfPropertyChange("LocationName");
                    NotifyOfPropertyChange("FileSystemLocation");
                }
            }
        }

        public Inventory PublicInventory
        {
            get
            {
                if (this.inventories != null)
                {
                    // Returns the first public inventory. It is null when none is public or when
                    // no inventory list was given.
                    return this.inventories.FirstOrDefault(i => i.Definition.IsPublic);
                }
                return null;
            }
        }

        public ServerDefinition ServerDefinition => serverDefinition;

        public Inventory UserInventory
        {
            get
            {
                if (this.inventories != null)
                {
                    // Returns the first non-public inventory, with the same null cases as
                    // PublicInventory.
                    return this.inventories.FirstOrDefault(i => !i.Definition.IsPublic);
                }
                return null;
            }
        }

        // Methods
        internal void Unregister()
        {
            // The single definition takes precedence. A name-only location has neither field set,
            // so it unregisters nothing.
            if (this.inventoryDefinition != null)
            {
                SessionManager.Instance.ActiveSession.UnregisterInventory(this.inventoryDefinition);
            }
            else if (this.inventories != null)
            {
                var session = SessionManager.Instance.ActiveSession;

                // Each loaded inventory's definition is unregistered from the same session
                // instance, in list order.
                foreach (var definition in this.inventories.Select(i => i.Definition).ToList())
                {
                    session.UnregisterInventory(definition);
                }
            }
        }
    }
}
