/*
 * A process-wide registry that maps keys to delegates building special directory-tree nodes from a
 * context object. Register stores or replaces the delegate for a key, and CreateNode looks the key
 * up and invokes it, returning null for unknown keys.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The factory is responsible of creating special nodes for the Directory Tree, such as e.g. nodes representing a portable device
    /// </summary>
    public sealed class DirectoryTreeSpecialNodeFactory
    {
        public const string PortableDeviceNode = "PortableDeviceNode";

        /// <summary>
        /// Lazy creates the single instance on first use of Instance, with thread-safe
        /// initialization by default.
        /// </summary>
        private static readonly Lazy<DirectoryTreeSpecialNodeFactory> InstanceField = new Lazy<DirectoryTreeSpecialNodeFactory>(() => new DirectoryTreeSpecialNodeFactory());

        /// <summary>
        /// Keys use their own Equals, so string keys such as PortableDeviceNode match by value.
        /// </summary>
        private readonly Dictionary<object, Func<object, IDirectoryTreeSpecialNode>> registeredFactories = new Dictionary<object, Func<object, IDirectoryTreeSpecialNode>>();

        public static DirectoryTreeSpecialNodeFactory Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Returns null for an unregistered key; a null key throws from the dictionary lookup.
        /// </summary>
        public IDirectoryTreeSpecialNode CreateNode(object nodeKey, object context)
        {
            Func<object, IDirectoryTreeSpecialNode> directoryTreeSpecialNodeFactory;
            if (this.registeredFactories.TryGetValue(nodeKey, out directoryTreeSpecialNodeFactory))
            {
                return directoryTreeSpecialNodeFactory(context);
            }
            return null;
        }

        /// <summary>
        /// Registering an existing key replaces its delegate, so the last registration wins.
        /// </summary>
        public void Register(object nodeKey, Func<object, IDirectoryTreeSpecialNode> factoryFunc)
        {
            this.registeredFactories[nodeKey] = factoryFunc;
        }
    }
}
