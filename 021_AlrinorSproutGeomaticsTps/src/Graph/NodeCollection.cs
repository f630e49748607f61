/*
 * Holds graph nodes in a list and finds them by key through a linear search that returns the first
 * node whose key matches exactly.
 */
using System.Collections.Generic;
using System.Linq;
using System;


namespace Alrinor.Sprout.Geomatics.Tps.Graph
{
    /// <summary>
    /// Collection of graph nodes, searchable by key.
    /// </summary>
    public class NodeCollection : List<Node>
    {
        public Node this[string key]
        {
            get { return FindByKey(key); }

        }


        public bool ContainsKey(string key)
        {
            return FindByKey(key) != null;
        }

        /// <summary>
        /// Do we have it in our collection
        /// </summary>
        public bool Contains(Node item)
        {

            // A null node counts as absent; otherwise membership is by key, so a different node
            // with the same key counts as contained.
            if (item == null)
            {
                return false;
            }
            else
            {
                return FindByKey(item.Key) != null;
    
            }

        }

        public Node FindByKey(string key)
        {
            if (this.Any())
            {
                return this.FirstOrDefault(node => string.Equals(node.Key, key));
            }
            return null;

        }

    }
}
