using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Alrinor.Sprout.Geomatics.Tps.Graph
{
    /// <summary>
    /// Collection of edges leading from a node to its neighbors.
    /// </summary>
    public class AdjacencyCollection: CollectionBase
    {
        public EdgeToNeighbor this[int index]  
        {
            get { return ((EdgeToNeighbor) List[index]); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Add an Edge to a Node in our list
        /// </summary>
        public void Add(Node e)
        {
            Add(new EdgeToNeighbor(e));
        }

        /// <summary>
        /// Duplicates are found through List.Contains, and EdgeToNeighbor keeps reference equality,
        /// so only the same edge instance is skipped; each Add(Node) call appends a new edge.
        /// </summary>
        protected internal void Add(EdgeToNeighbor e)
        {
            if (!Contains(e))
            List.Add(e);
        }

        /// <summary>
        /// True if the collection contains this edge
        /// </summary>
        private bool Contains(EdgeToNeighbor e)
        {
            return List.Contains(e);
        }
    }
}
