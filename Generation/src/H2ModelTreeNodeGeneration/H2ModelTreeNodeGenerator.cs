using System;
using EditorTreeView;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree;
using Session.AppData;

namespace Generation.H2ModelTreeNodeGeneration
{
    /// <summary>
    /// Base for generators that build EditorNode trees for the model view; a workspace is always
    /// required and subclasses override Generate(bool).
    /// </summary>
    public abstract class H2ModelTreeNodeGenerator
    {
        private Workspace _workspace;

        protected H2ModelTreeNodeGenerator(Workspace workspace)
        {
            if (workspace == null)
                throw new ArgumentNullException();
            _workspace = workspace;
        }

        protected Workspace Workspace
        {
            get { return _workspace; }
        }

        public virtual EditorNode Generate()
        {
            return Generate(true);
        }

        /// <summary>
        /// Must be overridden; the base throws for any generator that does not supply its own tree
        /// building.
        /// </summary>
        public virtual EditorNode Generate(bool recursive)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Builds a node with a standard image; the same index is used when selected so the icon
        /// does not change on selection.
        /// </summary>
        public static EditorNode GetFrom(string text, string image_key)
        {
            EditorNode node = new EditorNode(text);
            node.ImageIndex = H2Std.GetImageIndex(image_key);
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }

        /// <summary>
        /// Same as above, but the icon is resolved per language, so one key can map to different
        /// images for different languages.
        /// </summary>
        public static EditorNode GetFrom(string text, string image_key, ILanguage language)
        {
            EditorNode node = new EditorNode(text);
            node.ImageIndex = H2Dyn.GetImageIndex(language, image_key);
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }

        /// <summary>
        /// Markiert einen Knoten als gesperrt. Achte dabei auf die 
        /// korrekte Kombination der Parameter.
        /// </summary>
        /// <param name="node">
        /// Der zu markierende Knoten.
        /// </param>
        public static void MarkLocked(EditorNode node)
        {
            // No lock flags are passed, so only the occurrence in Tag decides whether the node
            // counts as locked; the node counts as editable.
            MarkLocked(node, false, false, true);
        }

        /// <summary>
        /// Markiert einen Knoten als gesperrt. Achte dabei auf die 
        /// korrekte Kombination der Parameter.
        /// </summary>
        /// <param name="node">
        /// Der zu markierende Knoten.
        /// </param>
        /// <param name="has_editor_lock">
        /// Wahr, falls der Knoten aktuell oder in dieser Sitzung gesperrt ist
        /// / war.
        /// </param>
        /// <param name="is_editor_lock_held">
        /// Wahr, falls der aktuelle Benutzer die aktuelle Sperre eines Knotens
        /// hat.
        /// </param>
        /// <param name="node_is_editable">
        /// Wahr, falls der Knoten von der Anwendung
        /// bearbeitet werden kann.
        /// </param>
        public static void MarkLocked(EditorNode node, bool has_editor_lock,
            bool is_editor_lock_held, bool node_is_editable)
        {
            // Tag may hold something other than an occurrence; the null checks below keep the lock
            // test to submodel occurrences only.
            IObjectOccurrence realocc = node.Tag as IObjectOccurrence;
            // An explicit flag wins; otherwise only a submodel occurrence that carries an editor
            // lock is marked.
            if (has_editor_lock || (realocc != null &&
                ((IObjectOccurrence_Data) realocc).IsSubmodel &&
                ((IEditorLockable) realocc).HasEditorLock))
            {
                // Markierung des Namens des gesperrten Knotens
                if (node_is_editable)
                    node.Bold = true;
                else
                    node.Italic = true;

                // Markierung der Farbe des Knotens
                if (is_editor_lock_held || (realocc != null &&
                    ((IEditorLockable) realocc).IsEditorLockHeld))
                {
                    // Knoten vom aktuellen Benutzer gesperrt.
                    node.ForeColor = System.Drawing.Color.LimeGreen;
                }
                else
                {
                    // Knoten ist von jemand anderem gesperrt.
                    node.ForeColor = System.Drawing.Color.OrangeRed;
                }
            }
            else
            {
                // An unlocked but read-only node still gets italic grey, so the user can tell it
                // cannot be edited.
                if (!node_is_editable)
                {
                    node.Italic = true;
                    node.ForeColor = System.Drawing.Color.Gray;
                }
            }
        }
    }
}
