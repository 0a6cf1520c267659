/*
 * Holds one cluster as a list of object indices plus a heterogeneity value, starting at 0.0 with
 * either no members or a single index. Members hands out the live list, so changes made through it
 * change the cluster.
 */
using System.Collections.Generic;

namespace Modelanalysis.Clusteranalysis.DataStructures
{
    public class Cluster
    {
        private double _heterogenity;
        private List<int> _members;   //Cluster wird durch die Indices der einzelnen Objekte der Objektmenge beschrieben
        
        //Konstruktoren
        public Cluster(int i)
        {
            _members = new List<int>();
            _members.Add(i);
            _heterogenity = 0.0;
        }
        public Cluster()
        {
            _members = new List<int>();
            _heterogenity = 0.0;
        }

        //Properties
        public double Heterogenity
        {
            get { return _heterogenity; }
            // The setter stores any value as given; nothing here recomputes heterogeneity from
            // Members.
            set { _heterogenity = value; }
        }
        public List<int> Members
        {
            get { return _members; }
            set { _members = value; }
        }
    }
}
