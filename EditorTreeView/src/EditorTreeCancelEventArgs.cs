/*
 * Carries the affected node and the TreeViewAction to Before-events, plus a Cancel flag that
 * handlers set to veto the step. Both constructors start Cancel at false, and the one-argument
 * form records the action as TreeViewAction.Unknown.
 */
namespace EditorTreeView
{
    using System;
    using System.Windows.Forms;

    public class EditorTreeCancelEventArgs
    {
        private TreeViewAction action;
        private bool cancel;
        private EditorNode node;

        public EditorTreeCancelEventArgs(EditorNode myNode)
        {
            this.node = myNode;
            this.action = TreeViewAction.Unknown;
            this.cancel = false;
        }

        public EditorTreeCancelEventArgs(EditorNode myNode, TreeViewAction myAction)
        {
            this.node = myNode;
            this.action = myAction;
            this.cancel = false;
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

        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
            }
        }

        /// <summary>
        /// Read-only, so the node named in the event cannot be swapped by a handler.
        /// </summary>
        public EditorNode Node
        {
            get
            {
                return this.node;
            }
        }
    }
}
