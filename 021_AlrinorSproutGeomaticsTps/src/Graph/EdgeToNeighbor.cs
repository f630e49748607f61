/*
 * Holds one outgoing edge as the neighbor node it points to, fixed when the edge is created.
 */
namespace Alrinor.Sprout.Geomatics.Tps.Graph
{
    public class EdgeToNeighbor
    {
        public EdgeToNeighbor(Node neighbor)
        {
            this.neighbor = neighbor;
        }

        private readonly Node neighbor;

        public Node Neighbor
        {
            get { return neighbor; }
        }
    }
}
