/*
 * Walks an EditorNodeCollection in list order, finding the current node's position with IndexOf on
 * every step and moving to the next entry.
 */
namespace EditorTreeView
{
    using System;
    using System.Collections;

    public class EditorNodeEnumerator : IEnumerator
    {
        private EditorNode current;
        private EditorNodeCollection myCollection;

        public EditorNodeEnumerator(EditorNodeCollection c)
        {
            this.myCollection = c;
            this.current = null;
        }

        public bool MoveNext()
        {
            // With no current node, IndexOf returns -1, so an empty collection (Count - 1 == -1)
            // ends at once. Otherwise the walk stops after the last index.
            if (this.myCollection.IndexOf(this.current) == (this.myCollection.Count - 1))
            {
                return false;
            }
            if ((this.current == null) && (this.myCollection.Count > 0))
            {
                this.current = this.myCollection[0];
                return true;
            }
            this.current = this.myCollection[this.myCollection.IndexOf(this.current) + 1];
            return true;
        }

        public void Reset()
        {
            // Reset lands before the first node, so the next MoveNext returns that node.
            this.current = null;
        }

        public object Current
        {
            get
            {
                return this.current;
            }
        }
    }
}
