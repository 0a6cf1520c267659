using System;
using System.Collections.ObjectModel;

namespace Modelanalysis.Clusteranalysis.DataStructures
{
    /// <summary>
    /// Collection of graph or tree nodes; entries may be null placeholders, so callers filling by
    /// index must replace them before lookups.
    /// </summary>
    public class NodeList<T> : Collection<Node<T>>
    {
        // Konstruktoren
        public NodeList() : base() { }
        public NodeList(int initialSize)
        {
            //Eine NodeList wird um die in initialSize angegebene Anzahl von Placeholdern (null) initialisiert
            for (int i = 0; i < initialSize; i++)
            {
                // Placeholders go straight into Items, so the list reports Count equal to
                // initialSize with every slot null.
                Items.Add(null);
            }
        }
        //findet den Knoten mit dem übergebenen Wert
        public Node<T> FindByValue(T value)
        {
            foreach (Node<T> node in Items)
            {
                // Throws if any slot is still a null placeholder; first match wins when values
                // repeat.
                if(node.Value.Equals(value))
                    return node;
            }
            return null;
        }
    }
}
