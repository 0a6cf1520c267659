namespace Modelanalysis.Clusteranalysis.DataStructures
{
    /// <summary>
    /// Base node of the structure graphs and XRep trees: a value and an optional neighbour list.
    /// </summary>
    public class Node<T>
    {
        private T data;
        private NodeList<T> neighbors = null;

        // Konstruktoren
        public Node() { }
        public Node(T data) : this(data, null) { }
        public Node(T data, NodeList<T> neighbors)
        {
            this.data = data;
            this.neighbors = neighbors;
        }

        // Properties
        public T Value
        {
            get { return data; }
            set { data = value; }
        }

        protected NodeList<T> Neighbors
        {
            get { return neighbors; }
            set { neighbors = value; }
        }
    }
}
