/*
 * Carries a node and its proposed label to label-edit handlers, which can set CancelEdit to reject
 * the edit. Testform's AfterLabelEdit does this for a null or empty label.
 */
namespace EditorTreeView
{
    using System.Windows.Forms;

    public class EditorNodeLabelEditEventArgs
    {
        private bool cancelEdit;
        private string label;
        private EditorNode node;

        /// <summary>
        /// Leaves Label null and CancelEdit false until a handler or caller sets them.
        /// </summary>
        public EditorNodeLabelEditEventArgs(EditorNode myNode)
        {
            this.node = myNode;
        }

        public EditorNodeLabelEditEventArgs(EditorNode myNode, string myLabel)
        {
            this.node = myNode;
            this.label = myLabel;
        }

        public bool CancelEdit
        {
            get
            {
                return this.cancelEdit;
            }
            set
            {
                this.cancelEdit = value;
            }
        }

        public string Label
        {
            get
            {
                return this.label;
            }
            set
            {
                this.label = value;
            }
        }

        public EditorNode Node
        {
            get
            {
                return this.node;
            }
        }
    }
}
