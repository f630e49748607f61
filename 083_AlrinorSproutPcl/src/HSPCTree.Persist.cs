using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Pcl
{
    public sealed partial class HSPCTree
    {
        /// <summary>
        /// How <see cref="Persist(ICatalogOperationUnit, PersistMode, string, byte[])"/> stores a node.
        /// </summary>
        [Flags]
        private enum PersistMode
        {
            /// <summary>Replaces a stored node of the same key.</summary>
            Update = 0x1,

            /// <summary>Stores a node that is not there yet.</summary>
            Add = 0x2,

            /// <summary>The caller (the codec's update path) has already dropped the node from the cache.</summary>
            Internal = 0x4
        }

        /// <summary>
        /// Stores the data under the key. The tree, query tree and info keys are kept in the tree
        /// itself (the same fields Load reads them from), so no blob is stored for them and null is
        /// returned; every other key becomes a blob named by the blob key prefix and the lower-case key.
        /// </summary>
        private Blob Persist(ICatalogOperationUnit workUnit, PersistMode mode, string key, byte[] data)
        {
            if (null == workUnit) throw new ArgumentNullException("workUnit");
            if (null == key) throw new ArgumentNullException("key");
            if (null == data) throw new ArgumentNullException("data");

            key = key.ToLowerInvariant();

            if (string.Equals(key, HSPCTreeKey, StringComparison.OrdinalIgnoreCase))
            {
                hspcTree = data;
                return null;
            }

            if (string.Equals(key, HSPCQueryTreeKey, StringComparison.OrdinalIgnoreCase))
            {
                hspcQueryTree = data;
                return null;
            }

            if (string.Equals(key, HSPCInfoKey, StringComparison.OrdinalIgnoreCase))
            {
                hspcInfo = data;
                return null;
            }

            var blob = new Blob(data) { Id = string.Concat(blobKeyPrefix, key) };
            if ((mode & PersistMode.Internal) == 0)
                Cache.Remove(blob.Id);

            workUnit.Put(blob, (mode & PersistMode.Update) != 0);
            return blob;
        }
    }
}
