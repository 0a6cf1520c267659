/*
 * Demo window for the EditorTree control. On load it fills two trees. The user can add, rename,
 * insert and delete nodes in the first tree by button, keyboard and context menu, while labels and
 * a property grid show the current selection. The second tree starts a drag of its selected nodes
 * once the pointer moves more than two pixels with the button held, and its DragOver allows a move
 * only over a node that has a parent. editNode, set in AfterSelect, is the target of both
 * context-menu actions.
 */
namespace EditorTreeView
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class Testform : Form
    {
        /// <summary>
        /// Last node reported by AfterSelect. menuItem1 and menuItem2 act on it, and while it is
        /// null the Add item works at the top level.
        /// </summary>
        private EditorNode editNode;
        private Panel panel1;
        private Button btnAddNode;
        private Label label1;
        private TextBox txtNode;
        private Label lblSelectedNodes;
        private ImageList imageList1;
        private CheckBox chkMultiselect;
        private CheckBox chkLevels;
        private Label lblDepth;
        private PropertyGrid propertyGrid1;
        private IContainer components;
        /// <summary>
        /// Press position in editorTree2, compared in MouseMove against the two-pixel drag
        /// threshold.
        /// </summary>
        private int startX;
        private int startY;
        private Label lblFirst;
        private Label lblLast;
        private Button btnClear;
        private ContextMenu contextMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private EditorTree editorTree1;
        private EditorTree editorTree2;
        /// <summary>
        /// Set on press and cleared on release or when a drag starts, so one press starts at most
        /// one drag.
        /// </summary>
        private bool mouseDown;

        public Testform()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Does nothing for empty text. With exactly one node selected, the new node is inserted at
        /// that node's position in its own collection, pushing the selected node down one place.
        /// Otherwise it is appended at the top level.
        /// </summary>
        private void btnAddNode_Click(object sender, EventArgs e)
        {
            if (this.txtNode.Text != "")
            {
                EditorNode myNode = new EditorNode(this.txtNode.Text);
                myNode.ImageIndex = 0;
                if (this.editorTree1.SelectedNodes.Count == 1)
                {
                    this.editorTree1.SelectedNodes[0].ParentCollection.Insert(this.editorTree1.SelectedNodes[0].Index, myNode);
                    this.editorTree1.SelectedNodes[0].Expand();
                }
                else
                {
                    this.editorTree1.Nodes.Add(myNode);
                }
                // Selecting the text lets the next name typed replace it.
                this.txtNode.SelectAll();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.editorTree1.Nodes.Clear();
        }

        private void chkLevels_CheckedChanged(object sender, EventArgs e)
        {
            this.editorTree1.SelectDifferentLevels = this.chkLevels.Checked;
        }

        private void chkMultiselect_CheckedChanged(object sender, EventArgs e)
        {
            this.editorTree1.Multiselect = this.chkMultiselect.Checked;
        }

        private void editorTree1_AfterCollapse(object sender, EditorTreeEventArgs e)
        {
        }

        private void editorTree1_AfterExpand(object sender, EditorTreeEventArgs e)
        {
        }

        /// <summary>
        /// A non-empty label is accepted and its node selected; a null or empty label sets
        /// CancelEdit.
        /// </summary>
        private void editorTree1_AfterLabelEdit(object sender, EditorNodeLabelEditEventArgs e)
        {
            if ((e.Label != null) && (e.Label != ""))
            {
                e.Node.IsSelected = true;
            }
            else
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Refreshes the status labels: the first and last visible node's text, or "null" when
        /// there is none, and the selection count. The depth label and property grid update only
        /// when exactly one node is selected, so with several selected they keep their previous
        /// values.
        /// </summary>
        private void editorTree1_AfterSelect(object sender, EditorTreeEventArgs e)
        {
            this.editNode = e.Node;
            EditorNode node = e.Node;
            if (this.editorTree1.FirstVisibleNode != null)
            {
                this.lblFirst.Text = this.editorTree1.FirstVisibleNode.Text;
            }
            else
            {
                this.lblFirst.Text = "null";
            }
            if (this.editorTree1.LastVisibleNode != null)
            {
                this.lblLast.Text = this.editorTree1.LastVisibleNode.Text;
            }
            else
            {
                this.lblLast.Text = "null";
            }
            if (this.editorTree1.SelectedNodes.Count == 1)
            {
                this.lblDepth.Text = "Tiefe: " + this.editorTree1.SelectedNodes[0].Depth.ToString();
                this.propertyGrid1.SelectedObject = this.editorTree1.SelectedNodes[0];
            }
            this.lblSelectedNodes.Text = "SelectedNodes: " + this.editorTree1.SelectedNodes.Count.ToString();
        }

        private void editorTree1_BeforeCollapse(object sender, EditorTreeCancelEventArgs e)
        {
        }

        private void editorTree1_BeforeExpand(object sender, EditorTreeCancelEventArgs e)
        {
        }

        private void editorTree1_BeforeSelect(object sender, EditorTreeCancelEventArgs e)
        {
        }

        /// <summary>
        /// Delete keeps removing SelectedNodes[0] until the list is empty, which relies on Remove
        /// dropping the node from SelectedNodes. F2 renames a single selection. Insert adds an
        /// "unbenannt" child under a single selection, expands it and starts editing; with any
        /// other selection count it adds a top-level node instead.
        /// </summary>
        private void editorTree1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                while (this.editorTree1.SelectedNodes.Count > 0)
                {
                    this.editorTree1.SelectedNodes[0].Remove();
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                if (this.editorTree1.SelectedNodes.Count == 1)
                {
                    EditorNode node = this.editorTree1.SelectedNodes[0];
                    node.BeginEdit();
                }
            }
            else if (e.KeyCode == Keys.Insert)
            {
                if (this.editorTree1.SelectedNodes.Count == 1)
                {
                    EditorNode node2 = this.editorTree1.SelectedNodes[0];
                    EditorNode node3 = node2.Nodes.Add("unbenannt");
                    node2.IsExpanded = true;
                    node3.BeginEdit();
                }
                else
                {
                    EditorNode node4 = this.editorTree1.Nodes.Add("unbenannt");
                    node4.BeginEdit();
                }
            }
        }

        private void editorTree1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void editorTree1_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void editorTree1_Load(object sender, EventArgs e)
        {
        }

        private void editorTree1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void editorTree1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void editorTree2_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void editorTree2_DragItem(object sender)
        {
            this.editorTree2.DoDragDrop(this.editorTree2.SelectedNodes, DragDropEffects.All);
        }

        private void editorTree2_DragLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Looks up the node under the cursor in client coordinates. A move is allowed only over a
        /// node that has a parent; a parentless node or empty space gives None.
        /// </summary>
        private void editorTree2_DragOver(object sender, DragEventArgs e)
        {
            EditorNode node = this.editorTree2.GetNodeAt(this.editorTree2.PointToClient(MousePosition).X, this.editorTree2.PointToClient(MousePosition).Y);
            if (node != null)
            {
                if (node.Parent == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                e.Effect = DragDropEffects.Move;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        private void editorTree2_Load(object sender, EventArgs e)
        {
        }

        private void editorTree2_MouseDown(object sender, MouseEventArgs e)
        {
            this.startX = e.X;
            this.startY = e.Y;
            this.mouseDown = true;
        }

        private void editorTree2_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only after the pointer moves more than 2 pixels on either axis. For
            // example, a press at (10,10) and a move to (12,13) give dy = 3 > 2, which starts the
            // drag. mouseDown is cleared first so later moves do not start a second drag.
            if (this.mouseDown && ((Math.Abs((int)(e.X - this.startX)) > 2) || (Math.Abs((int)(e.Y - this.startY)) > 2)))
            {
                this.mouseDown = false;
                this.DoDragDrop(this.editorTree2.SelectedNodes, DragDropEffects.All);
            }
        }

        private void editorTree2_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDown = false;
        }

        /// <summary>
        /// Builds every control, sets its properties and wires the event handlers, then adds the
        /// controls to the form between SuspendLayout and ResumeLayout so layout runs once at the
        /// end. imageList1's images come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ResourceManager manager = new ResourceManager(typeof(Testform));
            this.imageList1 = new ImageList(this.components);
            this.panel1 = new Panel();
            this.btnClear = new Button();
            this.lblLast = new Label();
            this.lblFirst = new Label();
            this.lblDepth = new Label();
            this.chkLevels = new CheckBox();
            this.chkMultiselect = new CheckBox();
            this.lblSelectedNodes = new Label();
            this.btnAddNode = new Button();
            this.label1 = new Label();
            this.txtNode = new TextBox();
            this.propertyGrid1 = new PropertyGrid();
            this.contextMenu1 = new ContextMenu();
            this.menuItem1 = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.editorTree1 = new EditorTree();
            this.editorTree2 = new EditorTree();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.imageList1.ImageSize = new Size(0x10, 0x10);
            this.imageList1.ImageStream = (ImageListStreamer) manager.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Magenta;
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.lblLast);
            this.panel1.Controls.Add(this.lblFirst);
            this.panel1.Controls.Add(this.lblDepth);
            this.panel1.Controls.Add(this.chkLevels);
            this.panel1.Controls.Add(this.chkMultiselect);
            this.panel1.Controls.Add(this.lblSelectedNodes);
            this.panel1.Controls.Add(this.btnAddNode);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtNode);
            this.panel1.Location = new Point(0x1a8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x108, 0xa8);
            this.panel1.TabIndex = 1;
            this.btnClear.Location = new Point(0xb8, 0x88);
            this.btnClear.Name = "btnClear";
            this.btnClear.TabIndex = 13;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.lblLast.Location = new Point(0x88, 80);
            this.lblLast.Name = "lblLast";
            this.lblLast.Size = new Size(100, 0x10);
            this.lblLast.TabIndex = 12;
            this.lblLast.Text = "LastVisibleNode";
            this.lblFirst.Location = new Point(0x88, 0x38);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.Size = new Size(100, 0x10);
            this.lblFirst.TabIndex = 11;
            this.lblFirst.Text = "FirstVisibleNode";
            this.lblDepth.Location = new Point(8, 0x68);
            this.lblDepth.Name = "lblDepth";
            this.lblDepth.Size = new Size(100, 0x10);
            this.lblDepth.TabIndex = 10;
            this.lblDepth.Text = "Tiefe:";
            this.chkLevels.Location = new Point(8, 0x90);
            this.chkLevels.Name = "chkLevels";
            this.chkLevels.Size = new Size(0x88, 0x10);
            this.chkLevels.TabIndex = 9;
            this.chkLevels.Text = "SelectDifferentLevels";
            this.chkLevels.CheckedChanged += new EventHandler(this.chkLevels_CheckedChanged);
            this.chkMultiselect.Location = new Point(8, 0x80);
            this.chkMultiselect.Name = "chkMultiselect";
            this.chkMultiselect.Size = new Size(0x80, 0x10);
            this.chkMultiselect.TabIndex = 8;
            this.chkMultiselect.Text = "Multiselect";
            this.chkMultiselect.CheckedChanged += new EventHandler(this.chkMultiselect_CheckedChanged);
            this.lblSelectedNodes.Location = new Point(8, 80);
            this.lblSelectedNodes.Name = "lblSelectedNodes";
            this.lblSelectedNodes.Size = new Size(100, 0x10);
            this.lblSelectedNodes.TabIndex = 7;
            this.lblSelectedNodes.Text = "SelectedNodes: ";
            this.btnAddNode.Location = new Point(8, 0x30);
            this.btnAddNode.Name = "btnAddNode";
            this.btnAddNode.TabIndex = 6;
            this.btnAddNode.Text = "Hinzufügen";
            this.btnAddNode.Click += new EventHandler(this.btnAddNode_Click);
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x68, 0x10);
            this.label1.TabIndex = 5;
            this.label1.Text = "Knoten hinzufügen:";
            this.txtNode.Location = new Point(8, 0x18);
            this.txtNode.Name = "txtNode";
            this.txtNode.Size = new Size(0x98, 20);
            this.txtNode.TabIndex = 4;
            this.txtNode.Text = "";
            this.propertyGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.propertyGrid1.CommandsVisibleIfAvailable = true;
            this.propertyGrid1.LargeButtons = false;
            this.propertyGrid1.LineColor = SystemColors.ScrollBar;
            this.propertyGrid1.Location = new Point(0x1a8, 0xb8);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new Size(0x108, 0x100);
            this.propertyGrid1.TabIndex = 2;
            this.propertyGrid1.Text = "propertyGrid1";
            this.propertyGrid1.ViewBackColor = SystemColors.Window;
            this.propertyGrid1.ViewForeColor = SystemColors.WindowText;
            MenuItem[] items = new MenuItem[] { this.menuItem1, this.menuItem2 };
            this.contextMenu1.MenuItems.AddRange(items);
            this.menuItem1.Index = 0;
            this.menuItem1.Text = "Add";
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "Clear";
            this.menuItem2.Click += new EventHandler(this.menuItem2_Click);
            this.editorTree1.AllowDrop = true;
            this.editorTree1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.editorTree1.BackColor = SystemColors.Window;
            this.editorTree1.FocusedNode = null;
            this.editorTree1.ForeColor = SystemColors.ControlText;
            this.editorTree1.ImageList = this.imageList1;
            this.editorTree1.Location = new Point(8, 8);
            this.editorTree1.MaxNodeWidth = 0;
            this.editorTree1.Multiselect = true;
            this.editorTree1.Name = "editorTree1";
            this.editorTree1.ShowHorizontalLines = true;
            this.editorTree1.Size = new Size(0xd0, 0x1b0);
            this.editorTree1.TabIndex = 3;
            this.editorTree1.KeyDown += new KeyEventHandler(this.editorTree1_KeyDown);
            this.editorTree1.MouseDown += new MouseEventHandler(this.editorTree1_MouseDown);
            this.editorTree1.AfterExpand += new EditorTreeEventHandler(this.editorTree1_AfterExpand);
            this.editorTree1.AfterCollapse += new EditorTreeEventHandler(this.editorTree1_AfterCollapse);
            this.editorTree1.KeyPress += new KeyPressEventHandler(this.editorTree1_KeyPress);
            this.editorTree1.AfterSelect += new EditorTreeEventHandler(this.editorTree1_AfterSelect);
            this.editorTree1.BeforeSelect += new EditorTreeCancelEventHandler(this.editorTree1_BeforeSelect);
            this.editorTree1.AfterLabelEdit += new EditorNodeLabelEditEventHandler(this.editorTree1_AfterLabelEdit);
            this.editorTree1.BeforeCollapse += new EditorTreeCancelEventHandler(this.editorTree1_BeforeCollapse);
            this.editorTree1.BeforeExpand += new EditorTreeCancelEventHandler(this.editorTree1_BeforeExpand);
            this.editorTree1.MouseUp += new MouseEventHandler(this.editorTree1_MouseUp);
            this.editorTree1.KeyUp += new KeyEventHandler(this.editorTree1_KeyUp);
            this.editorTree1.EdgeImageList = this.imageList1;
            this.editorTree1.ShowEdgeImages = true;
            this.editorTree2.AllowDrop = true;
            this.editorTree2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.editorTree2.BackColor = SystemColors.Window;
            this.editorTree2.FocusedNode = null;
            this.editorTree2.ForeColor = SystemColors.ControlText;
            this.editorTree2.ImageList = this.imageList1;
            this.editorTree2.Location = new Point(0xe0, 8);
            this.editorTree2.MaxNodeWidth = 0;
            this.editorTree2.Multiselect = true;
            this.editorTree2.Name = "editorTree2";
            this.editorTree2.ShowHorizontalLines = true;
            this.editorTree2.Size = new Size(0xc0, 0x1b0);
            this.editorTree2.TabIndex = 4;
            this.editorTree2.MouseDown += new MouseEventHandler(this.editorTree2_MouseDown);
            this.editorTree2.DragOver += new DragEventHandler(this.editorTree2_DragOver);
            this.editorTree2.MouseUp += new MouseEventHandler(this.editorTree2_MouseUp);
            this.editorTree2.MouseMove += new MouseEventHandler(this.editorTree2_MouseMove);
            this.editorTree2.DragLeave += new EventHandler(this.editorTree2_DragLeave);
            this.editorTree2.DragEnter += new DragEventHandler(this.editorTree2_DragEnter);
            base.AcceptButton = this.btnAddNode;
            base.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(0x2b8, 0x1cd);
            base.Controls.Add(this.editorTree2);
            base.Controls.Add(this.editorTree1);
            base.Controls.Add(this.propertyGrid1);
            base.Controls.Add(this.panel1);
            base.Name = "Testform";
            this.Text = "Testform";
            base.Load += new EventHandler(this.Testform_Load);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Windows Forms drag and drop needs a single-threaded apartment, which STAThread provides.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new Testform());
        }

        /// <summary>
        /// Before any selection, adds an "unbenannt" node at the top level and starts editing it.
        /// Otherwise it appends the node under editNode and expands that node, without starting an
        /// edit.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            EditorNode node = new EditorNode();
            node.Text = "unbenannt";
            if (this.editNode == null)
            {
                this.editorTree1.Nodes.Add(node);
                node.BeginEdit();
            }
            else
            {
                this.editNode.Nodes.Add(node);
                this.editNode.Expand();
            }
        }

        /// <summary>
        /// Clears only editNode's children; editNode itself stays in the tree.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            if (this.editNode != null)
            {
                this.editNode.Nodes.Clear();
            }
        }

        /// <summary>
        /// The container owns imageList1, so disposing it releases the images before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginPaint and EndPaint bracket the bulk fill of editorTree1: 5 top nodes, each with 5
        /// children holding 10 grandchildren, giving 5 + 25 + 250 = 280 nodes.
        /// </summary>
        private void Testform_Load(object sender, EventArgs e)
        {
            this.editorTree1.BeginPaint();
            for (int i = 1; i <= 5; i++)
            {
                EditorNode node = new EditorNode(i.ToString());
                node.ImageIndex = 1;
                node.Underline = true;
                node.ForeColor = Color.Blue;
                this.editorTree1.Nodes.Add(node);
                for (int j = 1; j <= 5; j++)
                {
                    EditorNode node2 = new EditorNode(i.ToString() + "-" + j.ToString());
                    node2.ImageIndex = 2;
                    node2.ForeColor = Color.Red;
                    node2.Bold = true;
                    node2.Italic = true;
                    node.EdgeImageIndex = 2;
                    node2.EdgeImageIndex = 1;
                    node.Nodes.Add(node2);
                    for (int k = 1; k <= 10; k++)
                    {
                        node2.Nodes.Add(new EditorNode(string.Concat(new object[] { i.ToString(), "-", j.ToString(), "-", k.ToString() })));
                        node2.IsExpanded = true;
                    }
                }
                node.IsExpanded = true;
            }
            this.editorTree1.EndPaint();
            // editorTree2 gets 5 top nodes. Each has one child with two grandchildren, plus a
            // trailing "Test" child, so 5 × (1 + 1 + 2 + 1) = 25 nodes, built without BeginPaint.
            for (int l = 1; l <= 5; l++)
            {
                EditorNode node3 = new EditorNode(l.ToString());
                node3.ImageIndex = 1;
                this.editorTree2.Nodes.Add(node3);
                for (int m = 1; m <= 1; m++)
                {
                    EditorNode node4 = new EditorNode(l.ToString() + "-" + m.ToString());
                    node4.ImageIndex = 2;
                    node3.Nodes.Add(node4);
                    for (int n = 1; n <= 2; n++)
                    {
                        node4.Nodes.Add(new EditorNode(string.Concat(new object[] { l.ToString(), "-", m.ToString(), "-", n.ToString() })));
                        node4.IsExpanded = true;
                    }
                }
                node3.Nodes.Add(new EditorNode("Test"));
                node3.IsExpanded = true;
            }
            // Registers four hierarchy level names on editorTree1 after its nodes exist.
            this.editorTree1.HierarchyLevels.Add("Jahr");
            this.editorTree1.HierarchyLevels.Add("Monat");
            this.editorTree1.HierarchyLevels.Add("Woche");
            this.editorTree1.HierarchyLevels.Add("Tag");
        }
    }
}
