/*
 * Specializes the base node type for graphs; the Neighbors getter stores a new empty NodeList in
 * the base property when it is null and returns it.
 */
namespace Modelanalysis.Clusteranalysis.DataStructures
{
    public class GraphNode<T> : Node<T>
    {        
        public GraphNode() { }
        public GraphNode(T value) : base(value) { }
        public GraphNode(T value, NodeList<T> neighbors) : base(value, neighbors) { }

        public NodeList<T> Neighbors
        {
            get
            {
                if (base.Neighbors == null)
                    base.Neighbors = new NodeList<T>();

                return base.Neighbors;
            }
        }
    }
}
