using System;
using System.Collections.Generic;
using EditorTreeView;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree;
using Session.AppData;

namespace Generation.H2ModelTreeNodeGeneration
{
    /// <summary>
    /// Builds the node for one object occurrence, with its edge icon, and optionally its child
    /// occurrences below it.
    /// </summary>
    public class ObjectOccurrenceTreeNodeGenerator : H2ModelTreeNodeGenerator
    {
        private IObjectOccurrence _objectOccurrence;
        private EditorTree _h2EditorTree;
        private EditorNode _node;
        /// <summary>
        /// root occurrence, wich is defining for all ancestors
        /// </summary>
        private EditorNode _real;

        public ObjectOccurrenceTreeNodeGenerator(Workspace workspace,
            IObjectOccurrence objectOccurrence, EditorTree h2EditorTree,
            EditorNode node, EditorNode real)
            : base(workspace)
        {
            if (objectOccurrence == null)
                throw new ArgumentNullException();
            _objectOccurrence = objectOccurrence;
            _h2EditorTree = h2EditorTree;
            _node = node;
            _real = real;
        }

        public override EditorNode Generate(bool recursive)
        {
            return Generate(recursive, true, true);
        }

        public EditorNode Generate(bool recursive, bool editable)
        {
            return Generate(recursive, editable, true);
        }

        /// <summary>
        /// generates an EditorNode for the objectOccurrence.
        /// If the given occurrence has subnodes, the method generates every
        /// subnode too.
        /// </summary>
        /// <param name="recursive">
        /// is true, when the method generates its childs
        /// </param>
        /// <param name="editable">
        /// is true, when the Node is editable.
        /// </param>
        /// <returns>Node which the method generated</returns>
        public EditorNode Generate(bool recursive, bool editable,
            bool force_generate_all)
        {
            // The text is the name of the occurrence's object definition, not of the occurrence
            // itself.
            EditorNode newNode = new EditorNode(((INameable)
                ((IObjectOccurrence_Data) _objectOccurrence).ObjectDefinition).
                Name);

            //ImageKey-Section
            newNode.Tag = _objectOccurrence;
            newNode.ImageIndex = H2Dyn.GetImageIndex(_objectOccurrence);
            newNode.SelectedImageIndex = newNode.ImageIndex;
            //edgetype-relationship
            IEnumerator<IEdge> en = ((IObjectOccurrence_Data)
                _objectOccurrence).Edges.GetEnumerator();
            // Only the first edge decides the edge icon; further edges are ignored.
            IEdge edge = en.MoveNext() ? en.Current : null;
            // A context object may have no edges of its own, so the first edge of its defining
            // occurrence is used instead.
            if (edge == null &&
                ((IObjectOccurrence_Data) _objectOccurrence).ContextRule != null &&
                ((IContextRule_Data)
                ((IObjectOccurrence_Data) _objectOccurrence).ContextRule).
                DefiningContext != null)
            {
                en = ((IObjectOccurrence_Data)((IObjectOccurrence_Data)
                    _objectOccurrence).DefiningOccurrence).Edges.GetEnumerator();
                edge = en.MoveNext() ? en.Current : null;
            }
            // With no edge at all, EdgeImageIndex stays at its default.
            if (edge != null)
            {
                newNode.EdgeImageIndex = H2Dyn.GetImageIndex(((IEdge_Data)
                    edge).EdgeType);
            }

            //add object to the EditorTree or the parentnode
            if (_node == null)
                _h2EditorTree.Nodes.Add(newNode);
            else
                _node.Nodes.Add(newNode);

            //set fore_color to gray, when editable equals false
            if (!editable)
            {
                newNode.Italic = true;
                newNode.ForeColor = System.Drawing.Color.Gray;
            }

            //Checks if the node is a node where the recursion should break
            for (EditorNode node = newNode.Parent; node != null; node = node.Parent)
            {
                // Tags are compared by reference: the same occurrence already above this node
                // means a cycle, so recursion stops here.
                if (node.Tag == newNode.Tag)
                {
                    recursive = false;
                    force_generate_all = false;
                    break;
                }
            }

            //check if recursion have to break
            if (_real != null)
            {
                // The ancestors of the root occurrence node count too, so a cycle through nodes
                // above the generation root also stops recursion.
                for (EditorNode node = _real.Parent; node != null; node = node.Parent)
                {
                    if (node.Tag == newNode.Tag)
                    {
                        recursive = false;
                        force_generate_all = false;
                        break;
                    }
                }
            }

            //end here, if neither recursion nor generating all is requested
            if (!recursive && !force_generate_all)
            {
                // With both flags false only this node is built and no children are added.
                return newNode;
            }

            // Remember: An occurrence is not occurred in each case (context object)!
            // In such a case we need the occurrence of the context rule's defining occurrence.
            IEnumerator<IObjectOccurrence> e;

            // Is the occurrence a context object?
            if (((IObjectOccurrence_Data) _objectOccurrence).DefiningOccurrence != null &&
                ((IObjectOccurrence_Data)_objectOccurrence).ContextRule != null &&
                ((IContextRule_Data)((IObjectOccurrence_Data)_objectOccurrence).ContextRule).
                DefiningContext != null &&
                ((IContextRule_Data)((IObjectOccurrence_Data) _objectOccurrence).ContextRule).
                Instantiation == InstantiationType.CONTEXT)
            {
                // Children of a context object are borrowed from the defining occurrence, so they
                // are always shown as read-only.
                editable &= (false);
                e = ((IObjectOccurrence_Data)((IObjectOccurrence_Data)_objectOccurrence).DefiningOccurrence).ChildOccurrences.
                    GetEnumerator();
            }
            else
            {
                e = ((IObjectOccurrence_Data) _objectOccurrence).ChildOccurrences.
                    GetEnumerator();
            }

            while (e.MoveNext())
            {
                ObjectOccurrenceTreeNodeGenerator childGenerator;
                childGenerator = new ObjectOccurrenceTreeNodeGenerator(
                    Workspace, e.Current, _h2EditorTree, newNode, _real);
                // Children get recursive false, but with force_generate_all true the whole subtree
                // is still built; the ancestor checks above then stop cycles.
                childGenerator.Generate(false, editable, force_generate_all);
            }
            return newNode;
        }

    }
}
