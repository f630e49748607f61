/*
 * Keeps a set of graph nodes and links them by edges stored on each node's neighbor list. The
 * graph is directed, so an undirected link is two directed edges. Nodes can be added by reference
 * or by key, and key-based members look nodes up through NodeCollection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Alrinor.Sprout.Geomatics.Tps.Graph
{
    public class GraphData
    {

        private readonly IList<Node> nodeSet;

        public GraphData() : this(null)
        {
        }

        /// <summary>
        /// A null list falls back to a new, empty NodeCollection; a list of another type is kept
        /// but leaves Nodes null.
        /// </summary>
        public GraphData(IList<Node> nodeSet)
        {
            this.nodeSet = new NodeCollection();
            this.nodeSet = nodeSet ?? new NodeCollection();
        }

        public int Count
        {
            get { return nodeSet.Count; }
        }

        public NodeCollection Nodes
        {
            // The as cast yields null when the stored list is not a NodeCollection, so the
            // key-based members below then throw.
            get { return nodeSet as NodeCollection; }
        }

        /// <summary>
        /// Directed edge, from--->to
        /// </summary>
        public static void AddDirectedEdge(Node from, Node to)
        {
            if (from == null)
            {
                throw new ArgumentNullException("from");
            }
            if (to == null)
            {
                throw new ArgumentNullException("to");
            }

            from.Neighbors.Add(to);

        }

        /// <summary>
        /// Since this is just a directed graph, we have to create edges both ways if we want to be undirected
        /// </summary>
        public static void AddUndirectedEdge(Node from, Node to)
        {
            if (from == null)
            {
                throw new ArgumentNullException("from");
            }
            if (to == null)
            {
                throw new ArgumentNullException("to");
            }

            from.Neighbors.Add(to);
            to.Neighbors.Add(from);
        }

        public void AddNode(Node node)
        {
            if (!Contains(node))
            {
                nodeSet.Add(node);
            }
        }

        public void AddNode(string key)
        {
            AddNode(new Node(key));
        }

        public void AddNode(string key, object data)
        {
            AddNode(new Node(key, data));
        }

        public void AddDirectedEdge(string fromKey, string toKey)
        {
            // Both keys must already name nodes: a missing from key throws, since the indexer
            // returns null.
            Nodes[fromKey].Neighbors.Add(Nodes[toKey]);

        }

        public void AddUndirectedEdge(string fromKey, string toKey)
        {
            // Adds one edge each way, so for keys a and b, a lists b and b lists a.
            Nodes.FindByKey(fromKey).Neighbors.Add(Nodes[toKey]);
            Nodes.FindByKey(toKey).Neighbors.Add(Nodes[fromKey]);
        }

        public void Clear()
        {
            nodeSet.Clear();
        }

        /// <summary>
        /// True if the node is in our set
        /// </summary>
        public bool Contains(Node n)
        {
            // Called through IList<Node>, this runs List<Node>'s own equality check, not the key
            // match in NodeCollection.Contains.
            return nodeSet.Contains(n);
        }

        /// <summary>
        /// True if a node with this key is in our set
        /// </summary>
        public virtual bool Contains(string key)
        {
            return Nodes.ContainsKey(key);
        }

    }
}
