using System;
using System.Collections.Generic;

namespace Modelanalysis.Clusteranalysis.DataStructures
{
    /// <summary>
    /// Directed graph of named nodes; edges live only in each node's Neighbors list.
    /// </summary>
    public class StructureGraph<T>
    {
        NodeList<T> nodeSet;
        int edgeCount;
        string name;

        // erstellt leeren Graphen
        public StructureGraph(string name)
        {
            this.name = name;
            nodeSet = new NodeList<T>();
            edgeCount = 0;
        }

        //fügt übergebenen Knoten zum Graph hinzu
        public void AddNode(GraphNode<T> node)
        {
            nodeSet.Add(node);
        }
        //fügt einen neuen Knoten mit dem übergebenen Wert zum Graph hinzu
        public void AddNode(T value)
        {
            // Duplicates are not checked; FindByValue then returns the first added.
            nodeSet.Add(new GraphNode<T>(value));
        }
        //erstellt eine gerichtete Beziehung vom Startknoten zum Zielknoten
        public void AddEdge(GraphNode<T> from, GraphNode<T> to)
        {
            from.Neighbors.Add(to);
            // EdgeCount only grows; Remove drops edges pointing at a node without lowering it, and
            // edges added outside AddEdge are not counted.
            edgeCount++;
        }

        //gibt zurück ob im Graph ein Knoten mit dem übergebenen Wert schon vorhanden ist
        public bool Contains(T value)
        {
            return nodeSet.FindByValue(value) != null;
        }

        //sucht den Knoten mit dem übergebenenen Wert
        public Node<T> FindeNode(T value)
        {
            return nodeSet.FindByValue(value);
        }

        //entfernt den Knoten mit dem übergebenenen Wert aus der Node-List
        public bool Remove(T value)
        {
            //alle Nachbarschaftsbeziehungen auf den zu entfernenden Knoten durchsuchen und diese löschen
            GraphNode<T> nodeToRemove = (GraphNode<T>)nodeSet.FindByValue(value);

            if (nodeToRemove == null)
                return false;

            // The node is taken out before the scan, so its own outgoing edges go with it and only
            // incoming ones need removal.
            nodeSet.Remove(nodeToRemove);

            int index;
            foreach (GraphNode<T> gnode in nodeSet)
            {
                // Removes just the first reference per neighbour list; a repeated edge leaves a
                // second one behind.
                index = gnode.Neighbors.IndexOf(nodeToRemove);
                if (index != -1)
                    gnode.Neighbors.RemoveAt(index);
            }
            return true;
        }

        //Properties
        public NodeList<T> Nodes
        {
            get
            {
                return nodeSet;
            }
        }
        public int Count
        {
            get { return nodeSet.Count; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int EdgeCount
        {
            get { return edgeCount; }
        }
    }
}
