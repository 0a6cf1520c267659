/*
 * Carries the node and TreeViewAction to After-events such as AfterSelect and AfterExpand. It has
 * no veto flag, and the one-argument constructor records TreeViewAction.Unknown.
 */
namespace EditorTreeView
{
    using System;
    using System.Windows.Forms;

    public class EditorTreeEventArgs
    {
        private TreeViewAction action;
        private EditorNode node;

        public EditorTreeEventArgs(EditorNode myNode)
        {
            this.node = myNode;
            this.action = TreeViewAction.Unknown;
        }

        public EditorTreeEventArgs(EditorNode myNode, TreeViewAction myAction)
        {
            this.node = myNode;
            this.action = myAction;
        }

        public TreeViewAction Action
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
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
