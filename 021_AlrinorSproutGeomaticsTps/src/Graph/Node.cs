namespace Alrinor.Sprout.Geomatics.Tps.Graph
{
    /// <summary>
    /// A point of the measurement graph: its key (the point id), the object it stands for, its
    /// edges and the marks that the route searches leave on it.
    /// </summary>
    public class Node
    {
        public Node(string key) : this(key, null)
        {
        }

        public Node(string key, object data)
        {
            Key = key;
            Data = data;
            Neighbors = new AdjacencyCollection();
        }

        public string Key { get; }

        public object Data { get; }

        public AdjacencyCollection Neighbors { get; }

        public bool IsVisited { get; set; }

        public Node PathParent { get; set; }
    }
}
