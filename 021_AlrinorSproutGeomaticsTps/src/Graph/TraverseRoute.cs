using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;

namespace Alrinor.Sprout.Geomatics.Tps.Graph
{
    /// <summary>
    /// Class for traversal through given tps measurements
    /// </summary>
    public class TraverseRoute
    {
        /// <summary>
        /// Static, so every TraverseRoute instance shares one graph; CreateGraph on any instance
        /// adds to the same nodes and edges.
        /// </summary>
        private static readonly GraphData Graph;

        static TraverseRoute()
        {
            Graph = new GraphData();
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public TraverseRoute()
        {
        }

        /// <summary>
        /// overloading constructor
        /// </summary>
        /// <param name="measurements"></param>
        public TraverseRoute(IList<TPSInstrumentMeasurement> measurements)
        {
            CreateGraph(measurements);
        }

        /// <summary>
        /// gets graph data
        /// </summary>
        public GraphData GraphData
        {
            get { return Graph; }
        }

        /// <summary>
        /// Static Path, to create a list of node traversal path from start to end node
        /// </summary>
        /// <param name="node"></param>
        /// <param name="route"></param>
        public static void Path(Node node, ref List<string> route)
        {
            if (node == null)
            {
                return;
            }
            if (node.PathParent == null)
            {
                return;
            }

            // Recurses to the root first so keys are appended start-to-end. The root itself, whose
            // PathParent is null, is never added here, which is why callers seed the route with
            // start.Key.
            Path(node.PathParent, ref route);

            if (route != null)
            {
                route.Add(node.Key);
            }
        }

        /// <summary>
        /// CreateGraph method
        /// </summary>
        /// <param name="measurements"></param>
        public void CreateGraph(IList<TPSInstrumentMeasurement> measurements)
        {
            if (measurements == null)
            {
                throw new ArgumentNullException("measurements");
            }

            foreach (TPSInstrumentMeasurement measurement in measurements)
            {
                string sourcePointId = measurement.SourcePointId();
                string targetPointId = measurement.TargetPointId();
                // Measurements with a null or empty source or target id are skipped, so they add
                // neither node nor edge.
                if (!string.IsNullOrEmpty(sourcePointId) && !string.IsNullOrEmpty(targetPointId))
                {
                    this.GraphData.AddNode(sourcePointId, measurement.SourceAbstractPoint());
                    this.GraphData.AddNode(targetPointId, measurement.TargetAbstractPoint());
                    // Edges run from source to target only, so a search follows the direction of
                    // measurement.
                    this.GraphData.AddDirectedEdge(sourcePointId, targetPointId);
                }
            }
        }

        /// <summary>
        /// clear data from graph
        /// </summary>
        internal void ClearGraphData()
        {
            foreach (Node node in this.GraphData.Nodes)
            {
                node.IsVisited = false;
                node.PathParent = null;
            }
        }

        /// <summary>
        /// SearchTheShortestPath method
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        internal IList<string> BreadthFirstSearch(Node start, Node end)
        {
            // validate passing parms are not null
            if (start == null)
            {
                throw new ArgumentNullException("start");
            }

            if (end == null)
            {
                throw new ArgumentNullException("end");
            }

            // IsVisited and PathParent values from an earlier search are reset on all nodes.
            ClearGraphData();
            List<string> route = new List<string> {start.Key};

            // BFS uses Queue data structure
            Queue<Node> nodesQueue = new Queue<Node>();
            nodesQueue.Enqueue(start);
            while (nodesQueue.Count != 0)
            {
                Node actualNode = nodesQueue.Dequeue();
                // Reached only when start equals end, because a neighbour equal to end returns
                // early. In that case the loop breaks and the method returns null, not a route.
                if (actualNode == end)
                {
                    break;
                }

                actualNode.IsVisited = true;

                // iterate all child nodes
                foreach (EdgeToNeighbor edge in actualNode.Neighbors)
                {
                    if (!edge.Neighbor.IsVisited)
                    {
                        edge.Neighbor.IsVisited = true;
                        if (edge.Neighbor != end)
                        {
                            edge.Neighbor.PathParent = actualNode;
                        }
                        else
                        {
                            edge.Neighbor.PathParent = actualNode;
                            // With A->B->C, C's parent is B and B's parent is A, so the route
                            // becomes [A, B, C].
                            Path(edge.Neighbor, ref route);
                            return route;
                        }

                        // This enqueue sits inside the IsVisited check, so each neighbour is
                        // queued at most once.
                        nodesQueue.Enqueue(edge.Neighbor);
                    }
                }
            }

            // Null means end could not be reached from start along directed edges, or start was
            // end.
            return null;
        }

        /// <summary>
        /// SearchTheShortestPath method
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        internal IList<string> DepthFirstSearch(Node start, Node end)
        {
            // validate passing parms are not null
            if (start == null)
            {
                throw new ArgumentNullException("start");
            }

            if (end == null)
            {
                throw new ArgumentNullException("end");
            }

            ClearGraphData();
            List<string> route = new List<string> {start.Key };

            // DFS uses Stack data structure
            Stack<Node> nodesstack = new Stack<Node>();
            nodesstack.Push(start);
            while (nodesstack.Count != 0)
            {
                Node node = nodesstack.Pop();
                // As in the breadth-first search, this only matches when start equals end, which
                // gives null.
                if (node == end)
                {
                    break;
                }

                node.IsVisited = true;

                // iterate all child nodes
                foreach (EdgeToNeighbor edge in node.Neighbors.Cast<EdgeToNeighbor>().Where(edge => !edge.Neighbor.IsVisited))
                {
                    edge.Neighbor.IsVisited = true;
                    if (edge.Neighbor != end)
                    {
                        edge.Neighbor.PathParent = node;
                    }
                    else
                    {
                        edge.Neighbor.PathParent = node;
                        Path(edge.Neighbor, ref route);
                        return route;
                    }

                    nodesstack.Push(edge.Neighbor);
                }
            }

            return null;
        }
    }
}
