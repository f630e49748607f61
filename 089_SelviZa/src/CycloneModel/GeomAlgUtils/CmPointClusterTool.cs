/*
 * Splits the points into connected groups by flood fill: Cluster seeds a group at each point not
 * yet taken, asks a kd-tree for the points within DistanceThreshold of each member, adds any not
 * yet assigned, and wraps each finished group in a CmPointCluster.
 */
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// Groups points into clusters: two points within the distance threshold of each other fall in
    /// the same cluster. The density threshold is kept for the callers that set it.
    /// </summary>
    public class CmPointClusterTool
    {
        private readonly List<Point3D> _Points;
        private readonly List<CmPointCluster> _Clusters = new List<CmPointCluster>();

        public CmPointClusterTool(List<Point3D> points)
        {
            _Points = points;
        }

        public double DistanceThreshold { get; set; }

        public double DensityThreshold { get; set; }

        public List<CmPointCluster> Clusters { get { return _Clusters; } }

        public void Cluster()
        {
            // Each call rebuilds the same list that Clusters returns, so the results of an earlier
            // call are lost.
            _Clusters.Clear();
            if (_Points.Count == 0) return;
            var tree = new CmKdTreeDouble(_Points.ToArray());
            double radiusSq = DistanceThreshold * DistanceThreshold;
            var assigned = new bool[_Points.Count];
            var neighbours = new List<int>();
            for (int seed = 0; seed < _Points.Count; ++seed)
            {
                if (assigned[seed]) continue;
                var members = new List<Point3D>();
                var open = new Stack<int>();
                open.Push(seed);
                // Points are marked when pushed, not when popped, so each index enters the stack
                // only once. Example with threshold 1 on x = 0, 0.8, 1.6, 5: 0.8 links 0 and 1.6
                // into one cluster even though they are 1.6 apart, and 5 stands alone.
                assigned[seed] = true;
                while (open.Count > 0)
                {
                    int i = open.Pop();
                    Point3D p = _Points[i];
                    members.Add(p);
                    neighbours.Clear();
                    tree.FindPointsInSphere(ref p, radiusSq, neighbours);
                    foreach (int j in neighbours)
                    {
                        if (assigned[j]) continue;
                        assigned[j] = true;
                        open.Push(j);
                    }
                }
                _Clusters.Add(new CmPointCluster(members));
            }
        }
    }
}
