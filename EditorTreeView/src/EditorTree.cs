/*
 * Implements a self-drawn tree control with multi-selection, in-place label editing, drag-over
 * highlighting and printing. Each WM_PAINT, unless suspended with BeginPaint, renders the rows
 * from firstVisibleNode downward into an off-screen bitmap and blits it to the window. While
 * drawing it records each node's text and expand-icon rectangles in nodePositions, which all mouse
 * hit testing then reads. Scroll bars, keys and mouse handlers only move firstVisibleNode, change
 * selection or expansion and invalidate; the next paint recomputes lastVisibleNode and the scroll
 * bar ranges. The public NodeAdded, NodeRemoved and NodeRenamed notifications keep widths and the
 * visible window current, and the Before* events let a host veto selection, expansion and label
 * changes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using System.Data;

namespace EditorTreeView
{
	public delegate void EditorNodeContextMenuEventHandler(object sender, EditorNodeContextMenuEventArgs e);

	/// <summary>
	/// A UserControl hosting two scroll bars and a hidden TextBox for label editing; all tree
	/// drawing is its own. rootNode is an invisible sentinel whose Nodes collection is the public
	/// Nodes list, so top-level nodes have rootNode as Parent and the code tests Parent == rootNode
	/// to recognise them.
	/// </summary>
	public class EditorTree : System.Windows.Forms.UserControl
	{
		#region Initialization and Declarations
		/// <summary>
		/// Off-screen bitmap that buildTree draws into through memDC; it is sized once to the
		/// primary screen's working area, so drawing beyond that size is clipped.
		/// </summary>
		private Bitmap memBmp;

		private Bitmap imageBmp;

		/// <summary>
		/// GDI+ surface on memBmp, also used for text measurement by the editing and width code; it
		/// is created in the constructor, which NodeAdded relies on through GetNodeWidth.
		/// </summary>
		private Graphics memDC;
		private Graphics clientDC;
		private Graphics imageDC;

		/// <summary>
		/// Window device context taken with the Win32 BeginPaint in WndProc; buildTree blits onto
		/// it, so it only has meaning during a WM_PAINT.
		/// </summary>
		private IntPtr hdc;
		private IntPtr hMemdc;
		
		// display
		private bool multiselect = true;
		private bool selectDifferentLevels = false;
		private bool fullRowSelect = false;
		private bool showDepthLines = false;
		private bool showHorizontalLines = false;
		private bool showSidelines = false;
		private bool showTreeLines = true;
		
		// stuff
		private EditorNode rootNode;
		/// <summary>
		/// Alias of rootNode.Nodes, the top-level nodes.
		/// </summary>
		private EditorNodeCollection nodes;
		/// <summary>
		/// Several loops below empty this collection by setting IsSelected = false on its first
		/// element until Count is 0, so clearing IsSelected removes a node from it.
		/// </summary>
		private EditorNodeCollection selectedNodes;

		/// <summary>
		/// Device-context handles, one per ImageList image in the same order, filled by
		/// CaptureImageDCs; drawNode blits icons from the entry at ImageIndex. ImageDCs2 holds the
		/// matching Graphics objects so their handles stay taken.
		/// </summary>
		private ArrayList ImageDCs;
		private ArrayList ImageDCs2;
		private IntPtr memdc;

		private ImageList images;

		/// <summary>
		/// Hit-test table rebuilt on every paint: each entry is an object[] of {text Rectangle,
		/// EditorNode, expand-icon Rectangle}, with an empty rectangle for leaves. GetNodeAt,
		/// GetNodeByExpandIcon and GetNodePosition search it, so they reflect the last drawn state.
		/// </summary>
		private ArrayList nodePositions;

		/// <summary>
		/// Rows the whole expanded tree would take, versus visibleLines, the whole rows that fit in
		/// the client area; together they size the vertical scroll bar.
		/// </summary>
		private int viewableLines = 0;
		private int visibleLines = 0;

		/// <summary>
		/// Node drawn on the top row, which is the scroll position; lastVisibleNode is recomputed
		/// from it on each paint as the node visibleLines-1 rows further down.
		/// </summary>
		private EditorNode firstVisibleNode = null;
		private EditorNode lastVisibleNode = null;

		/// <summary>
		/// First top-level node, set on each paint.
		/// </summary>
		private EditorNode firstViewableNode = null;

		/// <summary>
		/// Anchor for Shift range selection: SelectNodesFromTo spans from it to the newly focused
		/// node, and plain clicks and plain arrow moves reset it.
		/// </summary>
		private EditorNode firstSelectedNode = null;

		// mouse
		private EditorNode focusedNode;

		//drag-n-drop
		private EditorNode dragOverNode;

		//edit
		private EditorNode editingNode;

		// scrolling
		private int lastScrollValue = 1;

		/// <summary>
		/// Names per depth, index 0 for top-level nodes; an empty string suppresses the depth line
		/// and the header label for that depth.
		/// </summary>
		private ArrayList hierarchyLevels = null;
		
		private DisplayHierarchyLevels displayHL = DisplayHierarchyLevels.hlNone;
		
		/// <summary>
		/// Widest indented row in pixels, kept by NodeAdded, NodeRemoved and NodeRenamed; OnResize
		/// compares it with the client width.
		/// </summary>
		private int maxNodeWidth = 0;

		/// <summary>
		/// Set between BeginPaint and EndPaint; WndProc then skips buildTree, leaving the window
		/// unchanged during bulk updates.
		/// </summary>
		private bool noPaint = false;

		// properties
		private int lineHeight = 18;
		/// <summary>
		/// The left margin holds the selection dots and the top band the hierarchy-level header;
		/// rows start at borderTop and indentation at borderLeft.
		/// </summary>
		private int borderLeft = 16;
		private int borderTop = 20;

		/// <summary>
		/// Indent per depth level without edge images; nodeOffset2 is used when ShowEdgeImages is
		/// on, leaving room for the edge image in front of each icon.
		/// </summary>
		private int nodeOffset1 = 20;
		private int imageWidth = 16;

		private int nodeOffset2 = 40;
		private int edgeImageHSize = 16;
		private int edgeImageVSize = 16;
		private int edgeHOffset = 16;

		/// <summary>
		/// Current indent per level. A node's icon sits at borderLeft + (Depth+1)*nodeOffset and
		/// its text imageWidth+5 further right; with the defaults a top-level node (Depth 0) has
		/// its icon at x 36 and its text at x 57 before horizontal scrolling.
		/// </summary>
		private int nodeOffset;

		private ImageList edgeImages;

		private ArrayList edgeImageDCs;
		private ArrayList edgeImageDCs2;
		/// <summary>
		/// Vertical offset of edge images inside a row; it defaults to 0.
		/// </summary>
		private int edgeVOffset;

		private bool showEdgeImages;

		/// <summary>
		/// Height in pixels of the two bands, just below the header and at the bottom edge, in
		/// which a drag starts auto-scrolling.
		/// </summary>
		private int dragOverScroll = 30;
		private bool autoScroll = false;
		/// <summary>
		/// Background thread running autoScrollThreadProc; currentAutoScrollDirection (-1 up, 1
		/// down) gives its direction and autoScrollSpeed its pause in milliseconds between steps.
		/// </summary>
		private Thread autoScrollThread = null;

		private int autoScrollSpeed = 100;
		private int currentAutoScrollDirection = 0;

		/// <summary>
		/// Pointer position at the last MouseDown; MouseUp only toggles or narrows the selection
		/// when the button is released at exactly this point.
		/// </summary>
		private System.Drawing.Point mouseDownPos;

		private Color dragOverNodeBGColor = Color.Beige;

		private Brush dragOverNodeBrush = Brushes.Black;
		private Brush nodeBrush = Brushes.Black;
		private Brush nodeNoFocusBrush = Brushes.Black;

		private Color nodeSelectedBGColor = Color.DarkSlateBlue;
		private Brush nodeSelectedBrush = Brushes.White;

		private Color nodeSelectedNoFocusBGColor = Color.LightGray;
		private Brush nodeSelectedNoFocusBrush = Brushes.White;

		private Pen linePen;
		private Pen focusPen;
		private Pen horizontalPen;
		private Pen verticalPen;
		private Pen hierarchyPen;
		private Pen borderPen;

		private Color hlLevelBGColor = Color.Beige;
		private Brush hlLevelColor = Brushes.Black;

		private System.Windows.Forms.VScrollBar vScrollBar;

		/// <summary>
		/// Hidden TextBox moved over a node's label while it is edited.
		/// </summary>
		private System.Windows.Forms.TextBox txtNode;
		private System.Windows.Forms.HScrollBar hScrollBar;
		/// <summary>
		/// Next node to print; it persists between PrintPage calls so each page continues where the
		/// last one stopped, and null means a job starts with the first node and the title.
		/// </summary>
		private EditorNode currentPrintNode;
		private EditorNode lastPrintNode;
		/// <summary>
		/// Printing uses this fixed font and brush for every node rather than the nodes' own fonts
		/// and colours.
		/// </summary>
		private Font printFont = new Font("Arial", 10);
		private Brush printBrush = new SolidBrush(Color.Black);
		private string printText;
		private PrintDocument pd;

		/// <summary>
		/// Builds the sentinel root, the empty lists, the off-screen bitmap and the pens, and wires
		/// the print document before InitializeComponent creates the child controls.
		/// </summary>
		public EditorTree()
		{
			SetStyle(ControlStyles.Selectable,true);
		
			// create root node
			rootNode = new EditorNode("root");
			// Depth -1 makes top-level nodes Depth 0, so (Depth+1)*nodeOffset gives them one
			// indent step and Parent.Depth+1 is 0 for them in the tree-line math.
			rootNode.Depth = -1;
			rootNode.TreeView = this;
			nodes = rootNode.Nodes;

			// init arraylists
			selectedNodes = new EditorNodeCollection(null, true);
			nodePositions = new ArrayList();
			hierarchyLevels = new ArrayList();
			ImageDCs	  = new ArrayList();
			ImageDCs2	  = new ArrayList();
			edgeImageDCs  = new ArrayList();
			edgeImageDCs2 = new ArrayList();
		
			// Because the buffer is sized to the screen working area and not to the control, it is
			// never reallocated on resize.
			System.Drawing.Rectangle visibleRect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
			memBmp = new Bitmap(visibleRect.Width,visibleRect.Height);
			
			clientDC = CreateGraphics();
			// hdc is still zero here, and CreateCompatibleDC with a zero handle yields a memory DC
			// compatible with the screen; buildTree later blits from this memdc to the window.
			memdc    = Win32Support.CreateCompatibleDC (hdc);
			Win32Support.SelectObject(memdc, memBmp);
			memDC = Graphics.FromImage(memBmp);
			memDC.SmoothingMode = SmoothingMode.HighSpeed;
		
			// pens
			horizontalPen = new Pen(Brushes.LightGray, 1);
			horizontalPen.DashStyle = DashStyle.Dot;

			verticalPen = new Pen(Brushes.LightGray, 1);
			verticalPen.DashStyle = DashStyle.Dot;

			hierarchyPen = new Pen(Brushes.LightPink, 3);
			hierarchyPen.DashStyle = DashStyle.Dot;

			borderPen = new Pen(Brushes.Red, 1);
			borderPen.DashStyle = DashStyle.Dot;

			linePen = new Pen(Brushes.Gray, 1);
			focusPen = new Pen(Brushes.Black, 1);
			focusPen.DashStyle = DashStyle.Dot;

			mouseDownPos = new System.Drawing.Point(0, 0);

			this.pd = new PrintDocument();
			this.pd.PrintPage  += new PrintPageEventHandler(this.pd_PrintPage);
			this.pd.BeginPrint += new PrintEventHandler(this.pd_BeginPrint);

			showEdgeImages = false;

			// Edge images start off, so the indent starts at nodeOffset1, 20 pixels.
			nodeOffset = nodeOffset1;

			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer layout: the vertical bar docks right and the horizontal bar bottom, both
		/// starting at value 1, and the edit box starts hidden; the control's keyboard, mouse,
		/// focus and drag events are routed to the handlers below.
		/// </summary>
		private void InitializeComponent()
{
this.vScrollBar = new System.Windows.Forms.VScrollBar();
this.hScrollBar = new System.Windows.Forms.HScrollBar();
this.txtNode = new System.Windows.Forms.TextBox();
this.SuspendLayout();
// 
// vScrollBar
// 
this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
this.vScrollBar.LargeChange = 1;
this.vScrollBar.Location = new System.Drawing.Point(160, 0);
this.vScrollBar.Maximum = 10;
this.vScrollBar.Minimum = 1;
this.vScrollBar.Name = "vScrollBar";
this.vScrollBar.Size = new System.Drawing.Size(16, 200);
this.vScrollBar.TabIndex = 0;
this.vScrollBar.Value = 1;
this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
// 
// hScrollBar
// 
this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
this.hScrollBar.LargeChange = 1;
this.hScrollBar.Location = new System.Drawing.Point(0, 200);
this.hScrollBar.Maximum = 1;
this.hScrollBar.Minimum = 1;
this.hScrollBar.Name = "hScrollBar";
this.hScrollBar.Size = new System.Drawing.Size(176, 16);
this.hScrollBar.TabIndex = 0;
this.hScrollBar.Value = 1;
this.hScrollBar.ValueChanged += new System.EventHandler(this.hScrollBar_ValueChanged);
// 
// txtNode
// 
this.txtNode.AcceptsReturn = true;
this.txtNode.AutoSize = false;
this.txtNode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.txtNode.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
this.txtNode.Location = new System.Drawing.Point(32, 80);
this.txtNode.MaxLength = 256;
this.txtNode.Name = "txtNode";
this.txtNode.Size = new System.Drawing.Size(100, 20);
this.txtNode.TabIndex = 1;
this.txtNode.Text = "test";
this.txtNode.Visible = false;
this.txtNode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNode_KeyDown);
this.txtNode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNode_KeyPress);
this.txtNode.TextChanged += new System.EventHandler(this.txtNode_TextChanged);
this.txtNode.Leave += new System.EventHandler(this.txtNode_Leave);
// 
// EditorTree
// 
this.AllowDrop = true;
this.BackColor = System.Drawing.SystemColors.Window;
this.Controls.Add(this.txtNode);
this.Controls.Add(this.vScrollBar);
this.Controls.Add(this.hScrollBar);
this.ForeColor = System.Drawing.SystemColors.ControlText;
this.Name = "EditorTree";
this.Size = new System.Drawing.Size(176, 216);
this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EditorTree_KeyPressed);
this.Enter += new System.EventHandler(this.EditorTree_Enter);
this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EditorTree_MouseUp);
this.DragLeave += new System.EventHandler(this.EditorTree_DragLeave);
this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditorTree_KeyUp);
this.DragDrop += new System.Windows.Forms.DragEventHandler(this.EditorTree_DragDrop);
this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditorTree_KeyDown);
this.Leave += new System.EventHandler(this.EditorTree_Leave);
this.DoubleClick += new System.EventHandler(this.EditorTree_DoubleClick);
this.DragOver += new System.Windows.Forms.DragEventHandler(this.EditorTree_DragOver);
this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EditorTree_MouseMove);
this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EditorTree_MouseDown);
this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.EditorTree_MouseWheel);
this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Interfaces
		#region Properties
		#region Browsable false
		/// <summary>
		/// Node with the dotted focus rectangle; arrow moves and Space act on it and it need not be
		/// selected. Setting it does not repaint.
		/// </summary>
		[Browsable(false)]
		public EditorNode FocusedNode
		{
			get {return this.focusedNode;}
			set {this.focusedNode = value;}
		}

		/// <summary>
		/// Assignments here are overwritten by the next NodeAdded, NodeRemoved or NodeRenamed.
		/// </summary>
		[Browsable(false)]
		public int MaxNodeWidth
		{
			get {return this.maxNodeWidth;}
			set {this.maxNodeWidth = value;}
		}

		/// <summary>
		/// Computed by getAbsNodeCount from the last node in tree order, so collapsed branches are
		/// counted too.
		/// </summary>
		[Browsable(false)]
		public int GetNodeCount
		{
			get {return this.getAbsNodeCount();}
		}

		[Browsable(false)]
		public EditorNode RootNode
		{
			get {return this.rootNode;}
		}

		[Browsable(false)]
		public EditorNodeCollection Nodes
		{
			get {return this.nodes;}
		}

		[Browsable(false)]
		public EditorNodeCollection SelectedNodes
		{
			get {return this.selectedNodes;}
		}
		#endregion

		#region Appearance

		[DefaultValue(true),
		Category("Appearance"),
		Browsable(true),
		Description("Zeigt die Hierarchie-Linien der Knoten an oder nicht")]
		public bool ShowTreeLines
		{
			get {return this.showTreeLines;}
			set {this.showTreeLines = value;}
		}

		/// <summary>
		/// Read in buildTree: under hlNone the header band shows the level name of the drag-over or
		/// focused node.
		/// </summary>
		[DefaultValue(DisplayHierarchyLevels.hlNone),
		Category("Appearance"),
		Browsable(true),
		Description("Zeigt die Bezeichnung der Hierarchieebene des ausgewählten Knotens in der Kopfzeile an")]
		public DisplayHierarchyLevels DisplayHierarchyLevels
		{
			get {return this.displayHL;}
			set {this.displayHL = value;}
		}

		/// <summary>
		/// Returned by reference, so callers fill the per-depth names by adding to this list.
		/// </summary>
		[Category("Appearance"),
		Browsable(true),
		Description("Liste mit den Bezeichnungen der Hierarchie-Ebenen")]
		public ArrayList HierarchyLevels
		{
			get {return this.hierarchyLevels;}
		}

		/// <summary>
		/// Read by CaptureImageDCs on the next paint; images are captured once per index, so a list
		/// with no more images than already captured adds nothing until CaptureImageDCs(true) is
		/// called.
		/// </summary>
		[DefaultValue(null),
		Category("Behavior"),
		Browsable(true),
		Description("ImageList, die Images für die Knoten des Baumes bereitstellt")]
		public ImageList ImageList
		{
			get {return this.images;}
			set {this.images = value;}
		}

		[DefaultValue(null),
		Category("Behavior"),
		Browsable(true),
		Description("ImageList, die Images für die Kanten des Baumes bereitstellt")]
		public ImageList EdgeImageList
		{
			get {return this.edgeImages;}
			set {this.edgeImages = value;}
		}
		#endregion

		#region Behavior

		/// <summary>
		/// When false, Shift and Ctrl clicks fall through to single selection in the mouse
		/// handlers, and Shift arrows act as plain arrows.
		/// </summary>
		[DefaultValue(true),
		Category("Behavior"),
		Browsable(true),
		Description("Mehrfachauswahl erlauben oder nicht")]
		public bool Multiselect
		{
			get {return this.multiselect;}
			set {this.multiselect = value;}
		}

		/// <summary>
		/// When false, range selection stays among siblings and Ctrl additions must share the
		/// parent of the first selected node.
		/// </summary>
		[DefaultValue(false),
		Category("Behavior"),
		Browsable(true),
		Description("Mehrfachauswahl von Knoten auf unterschiedlichen Ebenen erlauben oder nicht")]
		public bool SelectDifferentLevels
		{
			get {return this.selectDifferentLevels;}
			set {this.selectDifferentLevels = value;}
		}

		/// <summary>
		/// When true, GetNodeAt accepts any x right of borderLeft on a node's row except the node's
		/// own expand square.
		/// </summary>
		[DefaultValue(false),
		Category("Behavior"),
		Browsable(true),
		Description("Knotenauswahl durch Klicken auf Zeile ermöglichen")]
		public bool FullRowSelect
		{
			get {return this.fullRowSelect;}
			set {this.fullRowSelect = value;}
		}

		[DefaultValue(false),
		Category("Appearance"),
		Browsable(true),
		Description("Vertikale Linien anzeigen, um Einrückungstiefe der Knoten zu visualisieren")]
		public bool ShowDepthLines
		{
			get {return this.showDepthLines;}
			set {this.showDepthLines = value;}
		}

		[DefaultValue(false),
		Category("Appearance"),
		Browsable(true),
		Description("Horizontale Trennlinien zwischen den Zeilen anzeigen")]
		public bool ShowHorizontalLines
		{
			get {return this.showHorizontalLines;}
			set {this.showHorizontalLines = value;}
		}

		[DefaultValue(false),
		Category("Appearance"),
		Browsable(true),
		Description("Begrenzungslinien am oberen und linken Rand anzeigen")]
		public bool ShowSidelines
		{
			get {return this.showSidelines;}
			set {this.showSidelines = value;}
		}

		#endregion

		#region Not browsable / internal

		[Browsable(false)]
		public EditorNode FirstVisibleNode
		{
			get {return firstVisibleNode;}
		}

		[Browsable(false)]
		public EditorNode LastVisibleNode
		{
			get {return lastVisibleNode;}
		}
		#endregion

		[Browsable(true)]
		public bool ShowEdgeImages
		{
			get {return this.showEdgeImages;}
			set 
			{
				this.showEdgeImages = value;
				// The indent per level switches between 20 and 40 pixels, so every row moves on
				// the next paint; a Depth 1 icon goes from 16+2*20 = 56 to 16+2*40 = 96.
				this.nodeOffset = (value ? this.nodeOffset2 : this.nodeOffset1);
			}
		}

		[Browsable(false)]
		public int BorderLeft
		{
			get {return this.borderLeft;}
		}

		[Browsable(false)]
		public int BorderTop
		{
			get {return this.borderTop;}
		}

		#endregion
		#region Methods

		/// <summary>
		/// Starts in-place editing: the selection is cleared first, BeforeLabelEdit may cancel, and
		/// only then is editingNode set and the TextBox shown. Passing null only clears
		/// editingNode.
		/// </summary>
		public void BeginNodeEdit(EditorNode myNode)
		{
			this.editingNode = null;
			if (myNode == null)
				return;
			foreach (EditorNode n in selectedNodes)
			{
				n.IsSelected = false;
			}
			this.selectedNodes.Clear();
			EditorNodeLabelEditEventArgs nlee = new EditorNodeLabelEditEventArgs(myNode);
			if (BeforeLabelEdit != null)
				BeforeLabelEdit(this, nlee);
			if (nlee.CancelEdit == false)
			{
				this.editingNode = myNode;
				showLabelEditBox(myNode);
			}
		}

		/// <summary>
		/// Places txtNode over the node's text. The row is found by counting visible nodes from
		/// firstVisibleNode, x uses the same formula as drawNode, and the horizontal scroll bar is
		/// moved when the label would start left of the margin or past the usable width.
		/// </summary>
		private void showLabelEditBox(EditorNode myNode)
		{
			int maxWidth = this.ClientRectangle.Width;
			if(this.vScrollBar.Visible)
				maxWidth -= this.vScrollBar.Width;

			this.lastVisibleNode = this.getLastVisibleNode();
			if(!this.IsVisible(myNode))
			{
				this.ScrollTo(myNode);
				this.editingNode = myNode;
			}
			int lineNr = 0;
			
			// If myNode is not reached from firstVisibleNode the walk ends on null and lineNr is
			// the number of rows walked.
			EditorNode n = firstVisibleNode;
			while(n != myNode && n != null)
			{
				n = getNextVisibleNode(n,0);
				lineNr++;
			}

			// Example with defaults at Depth 1: 16 + 2*20 + 16 + 5 = 77.
			int posX = this.borderLeft + (myNode.Depth+1)*this.nodeOffset + this.imageWidth+5;
			int posY = this.borderTop + (lineNr * lineHeight);

			int width;
			int height;
			SizeF nodeSize = memDC.MeasureString(myNode.Text,Session.DefaultNodeFormat.Font);
			width = (int)nodeSize.Width;
			height = (int)memDC.MeasureString(myNode.Text,Session.DefaultNodeFormat.Font).Height;

			// Scroll value 1 means no offset, so value v shifts the box v-1 pixels left, as
			// drawNode does.
			if (hScrollBar.Visible)
				posX -= hScrollBar.Value-1;

			// Label scrolled off to the left: the scroll value is set to the node's indent and the
			// box placed just right of the margin and icon column.
			if(posX < this.borderLeft)
			{
				this.hScrollBar.Value = (myNode.Depth+1)*this.nodeOffset;
				posX = this.borderLeft + this.imageWidth + 5;
				this.editingNode = myNode;
			}
			// Past the right edge: scroll so the text ends at the usable width; if that would push
			// the start left of the margin, fall back to the left-aligned placement.
			if(posX > maxWidth)
			{
				this.hScrollBar.Value = (myNode.Depth+1)*this.nodeOffset -(maxWidth - width - borderLeft - imageWidth-5) + 1;
				posX = maxWidth - width ;
				this.editingNode = myNode;
				
				if(posX < this.borderLeft)
				{
					this.hScrollBar.Value = (myNode.Depth+1)*this.nodeOffset;
					posX = this.borderLeft + this.imageWidth + 5;
					this.editingNode = myNode;
				}

			}
			// The box is narrowed so it stays inside the usable width less the left margin.
			if(posX+width > maxWidth - borderLeft)
			{
				width = maxWidth - posX - borderLeft + 1;
			}

			txtNode.Left = posX;
			txtNode.Top = posY-2;
			// 15 pixels of slack after the measured text, the same slack txtNode_TextChanged adds.
			txtNode.Width = width + 15;
			txtNode.Height = 20;
			txtNode.Visible = true;
			txtNode.Text = myNode.Text;
			txtNode.SelectAll();
			txtNode.Select();
		}

		/// <summary>
		/// Finishes editing myNode. With cancel the proposed label is the node's current text,
		/// otherwise the TextBox text; AfterLabelEdit may veto, and only an unvetoed label is
		/// written to Text. In every case the box is hidden, the node becomes focusedNode and the
		/// tree takes keyboard focus back.
		/// </summary>
		public void EndNodeEdit(EditorNode myNode, bool cancel)
		{
			if(myNode == null)
				return;
			EditorNodeLabelEditEventArgs nlee;
			if(cancel)
			{
				// editingNode must still be set here, since its Text supplies the unchanged label.
				nlee = new EditorNodeLabelEditEventArgs(myNode, this.editingNode.Text);
			}
			else
			{
				nlee = new EditorNodeLabelEditEventArgs(myNode, this.txtNode.Text);
			}
			if(AfterLabelEdit != null)
				AfterLabelEdit(this, nlee);
			if(nlee.CancelEdit == false)
			{
				myNode.Text = nlee.Label;
			}
			this.focusedNode = myNode;
			// editingNode is cleared before Select moves focus, because the TextBox's Leave
			// handler then calls EndNodeEdit(editingNode) and must find null and return at once.
			this.editingNode = null;
            
			txtNode.Visible = false;
			Select();
		}

		/// <summary>
		/// Suspends drawing: WndProc still completes paint messages but skips buildTree until
		/// EndPaint, which repaints once.
		/// </summary>
		public void BeginPaint()
		{
			this.noPaint = true;
		}

		public void EndPaint()
		{
			this.noPaint = false;
			this.Invalidate();
		}

		/// <summary>
		/// Finds the node with the given AbsoluteIndex anywhere in the tree, collapsed branches
		/// included. An index past the last node in tree order gives null; otherwise the top-level
		/// range goes to the binary-search helper.
		/// </summary>
		public EditorNode GetNodeByAbsoluteIndex(int index)
		{
			EditorNode returnNode = null;

			if (nodes.Count == 0)
				return null;

			if (index > this.getAbsLastNode().AbsoluteIndex)
				return null;

			if(nodes.Count == 1)
			{
				if(nodes[0].AbsoluteIndex == index)
					return nodes[0];
				else
					return null;
			}
			else if (nodes.Count > 1)
			{
				returnNode = GetNodeByAbsoluteIndexHelper(index, nodes[0], nodes[nodes.Count - 1]);
			}

			return returnNode;

		}

		/// <summary>
		/// Binary search over the siblings n1..n2 of one collection by AbsoluteIndex. When the
		/// midpoint has shrunk to n1 itself, the target lies in n1's subtree, or in n2's if it is
		/// beyond n2, and the search descends into that node's children. Example: siblings at 0, 4
		/// and 9, looking for 6: midpoint 4, range narrows to 4..9, the midpoint is 4 again, so it
		/// descends into the children of the node at 4.
		/// </summary>
		private EditorNode GetNodeByAbsoluteIndexHelper(int index, EditorNode n1, EditorNode n2)
		{			
			EditorNode returnNode = null;

			EditorNodeCollection col = n1.ParentCollection;
			int startIndex = n1.Index;
			int endIndex = n2.Index;
			// Integer halving, so for two adjacent siblings the midpoint is n1.
			int searchIndex = startIndex + ((endIndex - startIndex) / 2);
			
			EditorNode testNode = (EditorNode)col[searchIndex];
			
			if (testNode.AbsoluteIndex == index)
			{
				returnNode = testNode;
			}
			else if (n1.AbsoluteIndex == index)
			{
				returnNode = n1;
			}
			else if (n2.AbsoluteIndex == index)
			{
				returnNode = n2;
			}
			else
			{
				if (n1 == testNode)
				{
					if (n1 != n2 && index > n2.AbsoluteIndex)
						testNode = n2;
					if (testNode.Nodes.Count == 0)
					{
						returnNode = null;
					}
					else if (testNode.Nodes.Count == 1)
					{
						if (testNode.Nodes[0].AbsoluteIndex == index)
						{
							returnNode = testNode.Nodes[0];
						}
						else
						{
							returnNode = null;
						}
					}
					else if (testNode.Nodes.Count > 1)
					{
						returnNode = GetNodeByAbsoluteIndexHelper(index, testNode.Nodes[0], testNode.Nodes[testNode.Nodes.Count -1]);
					}
				}
				else
				{
					if (index < testNode.AbsoluteIndex)
					{
						returnNode = GetNodeByAbsoluteIndexHelper(index, n1, testNode);
					}
					else if (index > testNode.AbsoluteIndex)
					{
						if (index <= n2.AbsoluteIndex)
						{
							returnNode = GetNodeByAbsoluteIndexHelper(index, testNode, n2);
						}
						// Beyond n2 the answer is in n2's subtree; the call with n2 as both ends
						// hits the n1 == testNode case and descends.
						if (index > n2.AbsoluteIndex)
						{
							returnNode = GetNodeByAbsoluteIndexHelper(index, n2, n2);
						}
					}
				}
			}
			
			return returnNode;
		}

		/// <summary>
		/// Top-left of the node's text as last drawn, from nodePositions; (0,0) when the node was
		/// not on screen at the last paint.
		/// </summary>
		public Point GetNodePosition(EditorNode myNode)
		{
			foreach (Object[] posInfo in nodePositions)
			{
				Rectangle nodeRect = (Rectangle)posInfo[0];
				EditorNode node = (EditorNode)posInfo[1];
				if (node == myNode)
				{
					return new Point(nodeRect.X, nodeRect.Y);
				}
			}

			return new System.Drawing.Point(0,0);
		}

		/// <summary>
		/// Hit test against the rectangles of the last paint; the first matching entry wins.
		/// </summary>
		public EditorNode GetNodeAt(int x, int y)
		{
			foreach (Object[] posInfo in nodePositions)
			{
				Rectangle nodeRect = (Rectangle)posInfo[0];
				if (this.FullRowSelect == true)
				{
					if ((x > borderLeft) && (y >= nodeRect.Top) && y < nodeRect.Bottom)
					{
						Rectangle expandRect = (Rectangle)posInfo[2];
						if (x < expandRect.Left || x > expandRect.Right || y < expandRect.Top || y > expandRect.Bottom)
						{
							return (EditorNode)posInfo[1];
						}
					}
				}
				else
				{
					// The hit area is the text plus the icon and gap to its left (imageWidth+5
					// pixels), which ends before the expand square one indent further left, so the
					// two never overlap.
					if ((x >= nodeRect.Left - imageWidth - 5) && (x <= nodeRect.Right) && (y >= nodeRect.Top) && y < nodeRect.Bottom)
					{
						return (EditorNode)posInfo[1];
					}				
				}
			}
			
			return null;
		}


		/// <summary>
		/// The bottom edge test is exclusive, so the empty rectangles stored for leaves never
		/// match.
		/// </summary>
		public EditorNode GetNodeByExpandIcon(int x, int y)
		{
			foreach (Object[] posInfo in nodePositions)
			{
				Rectangle expandRect = (Rectangle)posInfo[2];
				if ((x >= expandRect.Left) && (x <= expandRect.Right) && (y >= expandRect.Top) && y < expandRect.Bottom)
				{
					return (EditorNode)posInfo[1];
				}				
			}
			return null;
		}
		
		/// <summary>
		/// Indent, icon and gap plus measured text width, without borderLeft; at Depth 0 with
		/// 60-pixel text: 20+16+5+60 = 101.
		/// </summary>
		public int GetNodeWidth(EditorNode myNode)
		{
			int leftPos = (myNode.Depth+1)*nodeOffset + imageWidth + 5;
			return  leftPos + (int)memDC.MeasureString(myNode.Text, myNode.Font).Width;
		}

		/// <summary>
		/// Moves the vertical scroll bar by distance rows, clamped to 1..Maximum-LargeChange+1, the
		/// largest value that keeps a full page on screen; the bar's ValueChanged handler then
		/// moves firstVisibleNode. Example: Maximum 50, LargeChange 10, value 38, distance 5 gives
		/// 41. Does nothing while the bar is hidden or nothing is shown.
		/// </summary>
		public void ScrollBy(int distance)
		{
			if(firstVisibleNode == null)
				return;
			if(vScrollBar.Visible == false)
				return;
			if (vScrollBar.Value + distance > 0
				&& vScrollBar.Value + distance <= vScrollBar.Maximum - vScrollBar.LargeChange + 1)
			{
				vScrollBar.Value += distance;
			}
			else
			{
				if (vScrollBar.Value + distance < 1)
				{
					vScrollBar.Value = 1;
				}
				else if (vScrollBar.Value + distance > vScrollBar.Maximum - vScrollBar.LargeChange + 1)
				{
					vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange + 1;
				}
			}
		}

		public void ScrollTo(EditorNode myNode)
		{ 
		}
		#endregion
		#endregion
		
		#region private functions
		/// <summary>
		/// Runs until the drag handlers abort the thread, scrolling one row in
		/// currentAutoScrollDirection and sleeping autoScrollSpeed milliseconds between steps.
		/// </summary>
		private void autoScrollThreadProc()
		{
			while(true)
			{
				this.ScrollBy(this.currentAutoScrollDirection);
				Thread.Sleep(this.autoScrollSpeed);
			}
		}

		/// <summary>
		/// Walks visibleLines-1 steps down from firstVisibleNode, stopping early at the end of the
		/// tree, and both stores and returns the result; with visibleLines 10 it is the node on the
		/// tenth row.
		/// </summary>
		private EditorNode getLastVisibleNode()
		{
			if (firstVisibleNode == null)
				return null;

			EditorNode n = this.firstVisibleNode;
			lastVisibleNode = firstVisibleNode;
			for (int i=1 ; i<this.visibleLines+1 ; i++)
			{
				if(n != null)
				{
					lastVisibleNode = n;
					n = getNextVisibleNode(n, 0);
				}
			}

			return this.lastVisibleNode;
		}

		/// <summary>
		/// Counts myNode's descendants currently on screen, treating myNode as expanded even if it
		/// is not; deeper levels count only under expanded nodes and only nodes IsVisible accepts.
		/// Collapse handlers call it before clearing IsExpanded to learn how many rows disappear.
		/// </summary>
		private int getViewableChildrenCount(EditorNode myNode)
		{
			int count = 0;

			if(myNode.Nodes.Count > 0)
			{
				for(int i=0 ; i<myNode.Nodes.Count; i++)
				{
					if(this.IsVisible(myNode.Nodes[i]))
						count = count + 1 + this.getViewableChildrenCountHelper(myNode.Nodes[i]);
				}
			}
			else
			{
				count = 0;
			}
			return count;
		}

		private int getViewableChildrenCountHelper(EditorNode myNode)
		{
			int count = 0;

			if(myNode.Nodes.Count > 0)
			{
				if(myNode.IsExpanded == true)
				{
					for(int i=0 ; i<myNode.Nodes.Count; i++)
					{
						if(this.IsVisible(myNode.Nodes[i]))
							count = count + 1 + this.getViewableChildrenCountHelper(myNode.Nodes[i]);
					}
				}
			}
			else
			{
				count = 0;
			}
			return count;
		}

		/// <summary>
		/// Chooses the top node after collapsing collapsedNode, clearing IsExpanded itself after
		/// counting. When the page was showing the tree's last row and is not at the top,
		/// firstVisibleNode steps back by the rows that vanished so the page stays full: 4 vanished
		/// rows pass skip 3, which getPreviousVisibleNode turns into 4 rows up.
		/// </summary>
		private EditorNode getFirstVisibleNodeAfterCollapse(EditorNode collapsedNode)
		{
			int vChildrenCount = this.getViewableChildrenCount(collapsedNode);

			if(firstVisibleNode != null && lastVisibleNode != null)
			{
				collapsedNode.IsExpanded = false;
				// lastVisibleNode may have been inside the collapsed branch; it is then recomputed
				// from firstVisibleNode.
				if(this.IsVisible(lastVisibleNode) == false)
					lastVisibleNode = this.getLastVisibleNode();
				if(firstVisibleNode.AbsoluteIndex > 0 && lastVisibleNode == this.getLastViewableNode())
					return this.getPreviousVisibleNode(firstVisibleNode, vChildrenCount-1);
				else
					return this.firstVisibleNode;
			}
			return null;
		}

		/// <summary>
		/// Number of visible nodes strictly between the two, in either order; neighbours give 0. If
		/// the later one is not reachable through visible rows, the count runs to the end of the
		/// tree.
		/// </summary>
		private int getVisibleNodesBetween(EditorNode firstNode, EditorNode lastNode)
		{
			int count = 0;
			EditorNode smaller;
			EditorNode larger;

			if(firstNode == null || lastNode == null)
				return 0;

			// find smaller of that two nodes
			if(firstNode.AbsoluteIndex <= lastNode.AbsoluteIndex)
			{
				smaller = firstNode;
				larger = lastNode;
			}
			else
			{
				smaller = lastNode;
				larger = firstNode;
			}

			EditorNode n = getNextVisibleNode(smaller, 0);
            
			while(n != null && n != larger)
			{
				n = getNextVisibleNode(n, 0);
				count++;
			}
			
			return count;
		}
		
		/// <summary>
		/// True only for a node still attached (each ancestor contained in its parent's Nodes),
		/// whose ancestors are all expanded, and whose AbsoluteIndex lies between those of
		/// firstVisibleNode and lastVisibleNode, i.e. one on the current page. Null gives false.
		/// </summary>
		public bool IsVisible(EditorNode myNode)
		{
			bool returnBool = true;

			if (myNode != null)
			{
				EditorNode n = myNode.Parent;
				while (n.Parent != null)
				{
					if (n.Parent.Nodes.Contains(n) == false)
					{
						returnBool = false;
						break;
					}
					else
					{
						n = n.Parent;
					}
				}
				
				if (returnBool == true)
				{
					returnBool = IsVisibleHelper(myNode);
				}
				if (returnBool == true)
				{
					if ((firstVisibleNode != null) && (lastVisibleNode !=null) && (myNode.AbsoluteIndex >= firstVisibleNode.AbsoluteIndex) && (myNode.AbsoluteIndex <= lastVisibleNode.AbsoluteIndex))
					{
						returnBool = true;
					}
					else
					{
						returnBool = false;
					}
				}
			}
			else
			{
				returnBool = false;
			}

			return returnBool;
		}

		/// <summary>
		/// Recursive expansion check up to the top level; rootNode's own IsExpanded is never read.
		/// </summary>
		private bool IsVisibleHelper(EditorNode myNode)
		{
			return myNode.Parent == rootNode || myNode.Parent == null || (myNode.Parent.IsExpanded && IsVisibleHelper(myNode.Parent));	
		}

		/// <summary>
		/// Right-arrow behaviour for a single selected node with children: a collapsed node is
		/// expanded, vetoable by BeforeExpand, and an expanded one passes selection and focus to
		/// its first child, vetoable by BeforeSelect. Nothing happens with zero or several selected
		/// nodes.
		/// </summary>
		private void ExpandNode()
		{
			if(selectedNodes.Count==1)
			{
				EditorNode n=(EditorNode)selectedNodes[0];
				if(n.Nodes.Count>0)
				{
					if(!n.IsExpanded)
					{
						EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
						if(BeforeExpand != null)
							BeforeExpand(this, tce);
						if(!tce.Cancel)
						{
							n.IsExpanded=true;
							this.Invalidate();
							EditorTreeEventArgs te = new EditorTreeEventArgs(n);
							if(AfterExpand != null)
								AfterExpand(this, te);
						}
					}
					else
					{
						EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n.Nodes[0]);
						if(BeforeSelect != null)
							BeforeSelect(this, tce);
						if(!tce.Cancel)
						{
							// This loop ends because clearing IsSelected removes the node from
							// selectedNodes.
							while(this.selectedNodes.Count > 0)
							{
								EditorNode selNode = (EditorNode) this.selectedNodes[0];
								selNode.IsSelected = false;
							}
							this.selectedNodes.Clear();
							n.Nodes[0].IsSelected=true;
							this.focusedNode=n.Nodes[0];

							if(!IsVisible(focusedNode))
								ScrollTo(focusedNode);
							else
								this.Invalidate();

							EditorTreeEventArgs te = new EditorTreeEventArgs(focusedNode);
							if(AfterSelect != null)
								AfterSelect(this, te);
						}
					}
				}
			}
		}

		/// <summary>
		/// Left-arrow behaviour: collapses an expanded selected node, adjusting firstVisibleNode
		/// first, or else moves the selection to its parent unless the node is top-level.
		/// </summary>
		private void CollapseNode()
		{
			if(selectedNodes.Count==1)
			{
				EditorNode n =(EditorNode)selectedNodes[0];
				if(n.IsExpanded)
				{
					EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
					if(BeforeCollapse != null)
						BeforeCollapse(this, tce);
					if(!tce.Cancel)
					{
						// The new top row is computed while the node still counts as expanded;
						// getFirstVisibleNodeAfterCollapse clears IsExpanded itself.
						firstVisibleNode = this.getFirstVisibleNodeAfterCollapse(n);
						n.IsExpanded=false;
						this.Invalidate();
						EditorTreeEventArgs te = new EditorTreeEventArgs(n);
						if(AfterCollapse != null)
							AfterCollapse(this, te);
					}
				}
				else if(n.Parent != this.rootNode)
				{
					EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n.Parent);
					if(BeforeSelect != null)
						BeforeSelect(this, tce);
					if(!tce.Cancel)
					{
						while(this.selectedNodes.Count > 0)
						{
							EditorNode selNode = (EditorNode) this.selectedNodes[0];
							selNode.IsSelected = false;
						}
						this.selectedNodes.Clear();
						n.Parent.IsSelected=true;
						this.focusedNode=n.Parent;
						if(!IsVisible(focusedNode))
							ScrollTo(focusedNode);
						else
							this.Invalidate();

						EditorTreeEventArgs te = new EditorTreeEventArgs(focusedNode);
						if(AfterSelect != null)
							AfterSelect(this, te);
					}
				}
			}
		}

		/// <summary>
		/// Up-arrow handling with modifier keys read at call time. Shift with Multiselect extends a
		/// range from the anchor firstSelectedNode; Ctrl moves only the focus rectangle, so Space
		/// can toggle later; no modifier selects the previous visible node alone. With nothing
		/// selected the first top-level node is selected.
		/// </summary>
		private void SelectPreviousNode()
		{
			bool shiftDown = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
			bool ctrlDown = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
			if(nodes.Count>0)
			{
				if(selectedNodes.Count > 0)
				{
					if(shiftDown && this.multiselect)
					{
						EditorNode n;
						if(focusedNode != null)
							n = focusedNode;
						else
							n = (EditorNode) selectedNodes[selectedNodes.Count-1];
						// Under the sibling rule the step stays within the parent's Nodes; at the
						// first sibling n is unchanged, so the range is rebuilt as it was.
						if(selectDifferentLevels)
							n = this.getPreviousVisibleNode(n,0); 
						else
						{
							if(n.Parent != this.rootNode)
							{
								if(n.Index > 0)
								{
									n = n.Parent.Nodes[n.Index -1];
								}
							}
							else if(n.Index > 0)
							{
								n=nodes[n.Index-1];
							}
						}
						if(n!=null)
						{
							// The anchor is set here only if none exists yet; otherwise the
							// existing one is kept.
							if(this.firstSelectedNode == null)
								this.firstSelectedNode = (focusedNode != null) ? focusedNode : (EditorNode) selectedNodes[selectedNodes.Count-1];
							foreach(EditorNode node in this.selectedNodes)
							{
								node.IsSelected=false;
							}
							this.selectedNodes.Clear();
							this.focusedNode = n;
							// The range is rebuilt from scratch each step, so moving back toward
							// the anchor shrinks it.
							this.SelectNodesFromTo(firstSelectedNode, n);

							EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
							tce.Action = TreeViewAction.ByKeyboard;
							if(BeforeSelect != null)
								BeforeSelect(this, tce);
							if(!tce.Cancel)
							{
								n.IsSelected=true;
								EditorTreeEventArgs te = new EditorTreeEventArgs(n);
								te.Action = TreeViewAction.ByKeyboard;
								if(AfterSelect != null)
									AfterSelect(this, te);
							}

							if(!IsVisible(n))
								ScrollTo(n);
							else
								this.Invalidate();
						}
					}
					else // ordinary selection
					{
						EditorNode n;
						if(focusedNode != null)
							n = focusedNode;
						else
							n = (EditorNode) selectedNodes[selectedNodes.Count-1];

						// getPreviousVisibleNode returns the node itself for the first top-level
						// node, so at the top the same node is reselected.
						n = this.getPreviousVisibleNode(n,0);
						if(n != null)
						{
							if(ctrlDown == true)
							{
								this.focusedNode = n;
								this.firstSelectedNode = n;
					
								if(!IsVisible(n))
									ScrollTo(n);
								else
									this.Invalidate();
							}
							else
							{
								foreach(EditorNode node in this.selectedNodes)
								{
									node.IsSelected=false;
								}
								this.selectedNodes.Clear();
								this.focusedNode = n;
								this.firstSelectedNode = n;
							
								EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(firstSelectedNode);
								tce.Action = TreeViewAction.ByKeyboard;
								if(this.BeforeSelect != null)
									BeforeSelect(this, tce);
								if(!tce.Cancel)
								{
									n.IsSelected=true;
									EditorTreeEventArgs te = new EditorTreeEventArgs(firstSelectedNode);
									te.Action = TreeViewAction.ByKeyboard;
									if(AfterSelect != null)
										AfterSelect(this, te);
								}
					
								if(!IsVisible(n))
									ScrollTo(n);
								else
									this.Invalidate();
							}
						}
					}
				}
				else
				{
					EditorNode n = nodes[0];
					n.IsSelected = true;
					this.focusedNode = n;
					this.firstSelectedNode = n;
					
					if(!IsVisible(n))
						ScrollTo(n);
					else
						this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Down-arrow counterpart of SelectPreviousNode with the same three modifier cases; on the
		/// last row getNextVisibleNode returns null and the move does nothing.
		/// </summary>
		private void SelectNextNode()
		{
			bool shiftDown = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
			bool ctrlDown = ((Control.ModifierKeys & Keys.Control) == Keys.Control);

			if(nodes.Count>0)
			{
				if(selectedNodes.Count > 0)
				{
					if(shiftDown && this.multiselect)
					{
						EditorNode n;
						if(focusedNode != null)
							n = focusedNode;
						else
							n = (EditorNode) selectedNodes[selectedNodes.Count-1];
						if(selectDifferentLevels)
							n= this.getNextVisibleNode(n,0);
						else
						{
							// Sibling rule: step to the next sibling, or stay put on the last one.
							if(n.Parent != this.rootNode)
							{
								if(n.Index < n.Parent.Nodes.Count - 1)
								{
									n = n.Parent.Nodes[n.Index + 1];
								}
							}
							else if(n.Index < nodes.Count - 1)
							{
								n=nodes[n.Index + 1];
							}
						}
						if(n!=null)
						{
							if(this.firstSelectedNode == null)
								this.firstSelectedNode = (focusedNode != null) ? focusedNode : (EditorNode) selectedNodes[selectedNodes.Count-1];
							foreach(EditorNode node in this.selectedNodes)
							{
								node.IsSelected=false;
							}
							this.selectedNodes.Clear();
							this.focusedNode = n;
							this.SelectNodesFromTo(firstSelectedNode, n);
							
							EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(firstSelectedNode);
							tce.Action = TreeViewAction.ByKeyboard;
							if(this.BeforeSelect != null)
								BeforeSelect(this, tce);
							if(!tce.Cancel)
							{
								n.IsSelected=true;
								EditorTreeEventArgs te = new EditorTreeEventArgs(firstSelectedNode);
								te.Action = TreeViewAction.ByKeyboard;
								if(AfterSelect != null)
									AfterSelect(this, te);
							}

							if(!IsVisible(n))
								ScrollTo(n);
							else
								this.Invalidate();
						}
					}
					else // ordinary selection
					{
						EditorNode n;
						if(focusedNode != null)
							n = focusedNode;
						else
							n = (EditorNode) selectedNodes[selectedNodes.Count-1];

						n = this.getNextVisibleNode(n,0);
						if(n != null)
						{
							if(ctrlDown == true)
							{
								this.firstSelectedNode = n;
								this.focusedNode = n;
					
								if(!IsVisible(n))
									ScrollTo(n);
								else
									this.Invalidate();
							}
							else
							{
								foreach(EditorNode node in this.selectedNodes)
								{
									node.IsSelected=false;
								}
								this.selectedNodes.Clear();
								this.focusedNode = n;
								this.firstSelectedNode = n;
							
								EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
								tce.Action = TreeViewAction.ByKeyboard;
								if(this.BeforeSelect != null)
									BeforeSelect(this, tce);
								if(!tce.Cancel)
								{
									n.IsSelected=true;
									EditorTreeEventArgs te = new EditorTreeEventArgs(n);
									te.Action = TreeViewAction.ByKeyboard;
									if(AfterSelect != null)
										AfterSelect(this, te);
								}
					
								if(!IsVisible(n))
									ScrollTo(n);
								else
									this.Invalidate();
							}
						}
					}
				}
				else
				{
					EditorNode n = nodes[0];
					n.IsSelected=true;
					focusedNode=n;
					firstSelectedNode=n;
					if(!IsVisible(n))
						ScrollTo(n);
					else
						this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Space-bar handling. Without Ctrl the focused node becomes the only selection; with Ctrl
		/// it is toggled, allowed when nothing is selected or Multiselect is on, and, unless
		/// SelectDifferentLevels, only when it shares the first selected node's parent.
		/// </summary>
		private void SelectFocusedNode()
		{
			bool shiftDown = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
			bool ctrlDown = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
			
			if(focusedNode != null)
			{
				if(ctrlDown == false)
				{
					foreach(EditorNode n in this.selectedNodes)
					{
						n.IsSelected=false;
					}
					selectedNodes.Clear();
					if(focusedNode.IsSelected == false)
					{
						EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(focusedNode);
						if(BeforeSelect != null)
							BeforeSelect(this, tce);
						if(!tce.Cancel)
						{
							focusedNode.IsSelected = true;
							EditorTreeEventArgs te = new EditorTreeEventArgs(focusedNode);
							if(AfterSelect != null)
								AfterSelect(this, te);
						}
					}
				}
				else
				{
					if(selectedNodes.Count == 0 || this.multiselect)
					{
						if((selectedNodes.Count > 0 
							&& (selectDifferentLevels 
							|| (!selectDifferentLevels 
							&& selectedNodes[0].Parent == focusedNode.Parent))) 
							|| selectedNodes.Count == 0)
						{
							if(focusedNode.IsSelected == true)
							{
								focusedNode.IsSelected=false;
								selectedNodes.Remove(focusedNode);
							}
							else
							{
								EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(focusedNode);
								if(BeforeSelect != null)
									BeforeSelect(this, tce);
								if(!tce.Cancel)
								{
									focusedNode.IsSelected=true;
									EditorTreeEventArgs te = new EditorTreeEventArgs(focusedNode);
									if(AfterSelect != null)
										AfterSelect(this, te);
								}
							}
						}
					}
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Sizes the bar so Maximum is the row count of the expanded tree and LargeChange the page
		/// in rows. Example: 50 rows, 10 fit: Maximum 50, LargeChange 50*0.2 = 10, largest value
		/// 41. When everything fits the bar hides and resets to 1.
		/// </summary>
		private void UpdateVerticalScrollbar()
		{
			viewableLines = getViewableLines();
			visibleLines = getVisibleLines();

			if(visibleLines < viewableLines && visibleLines >= 0)
			{
				vScrollBar.Minimum = 1;
				vScrollBar.Maximum = viewableLines;
				double proportion = (double)visibleLines/(double) viewableLines;
				vScrollBar.LargeChange = (int) (vScrollBar.Maximum * proportion);
				vScrollBar.SmallChange = 1;
				
				if(vScrollBar.Value > vScrollBar.Maximum - vScrollBar.LargeChange + 1)
				{
					// The handler is detached while the value is clamped so the adjustment does
					// not move firstVisibleNode, and lastScrollValue is kept in step.
					vScrollBar.ValueChanged -= new  System.EventHandler(this.vScrollBar_ValueChanged);
					vScrollBar.Value = vScrollBar.Maximum - vScrollBar.LargeChange+1;
					vScrollBar.ValueChanged += new  System.EventHandler(this.vScrollBar_ValueChanged);
					lastScrollValue = vScrollBar.Value;
				}

				vScrollBar.Visible=true;
			}
			else
			{
				vScrollBar.Visible=false;

				vScrollBar.ValueChanged -= new  System.EventHandler(this.vScrollBar_ValueChanged);
				vScrollBar.Value = 1;
				vScrollBar.ValueChanged += new  System.EventHandler(this.vScrollBar_ValueChanged);
				lastScrollValue = vScrollBar.Value;
			}
		}

		/// <summary>
		/// Shows the bar only when the widest row exceeds the client width less the left margin and
		/// the vertical bar, with Maximum in pixels and LargeChange proportional to the visible
		/// part. Example: 176-pixel control with vertical bar leaves 176-16-16 = 144; a widest row
		/// of 288 gives LargeChange 144.
		/// </summary>
		private void UpdateHorizontalScrollbar()
		{
			int prefWidthClient = this.ClientRectangle.Width;
			int clientWidth = prefWidthClient - borderLeft;

			if (vScrollBar.Visible)
				clientWidth-=vScrollBar.Width;

			// Computed fresh from the expanded rows here; the maxNodeWidth field is not consulted.
			int maxNodeWidth = this.getMaxNodeWidth();

			if(maxNodeWidth > clientWidth && clientWidth > 0)
			{
				hScrollBar.Minimum = 1;
				hScrollBar.Maximum = maxNodeWidth;
				double proportion = (double)clientWidth/(double) maxNodeWidth;
				hScrollBar.LargeChange = (int) (hScrollBar.Maximum * proportion);
				vScrollBar.SmallChange = 1;

				hScrollBar.Visible=true;
			}
			else
			{
				hScrollBar.Visible=false;

				hScrollBar.ValueChanged -= new  System.EventHandler(this.hScrollBar_ValueChanged);
				hScrollBar.Value = 1;
				hScrollBar.ValueChanged += new  System.EventHandler(this.hScrollBar_ValueChanged);
			}
		}


		/// <summary>
		/// Vertical first, because the horizontal width calculation subtracts the vertical bar only
		/// when it is visible.
		/// </summary>
		private void UpdateScrollbars()
		{
			UpdateVerticalScrollbar();
			UpdateHorizontalScrollbar();
		}

		private EditorNode getFirstViewableNode()
		{
			if(nodes.Count>0)
			{
				return nodes[0];
			}
			return null;
		}

		/// <summary>
		/// Keeps the current scroll position; only an unset top falls back to the first top-level
		/// node.
		/// </summary>
		private EditorNode getFirstVisibleNode()
		{
			if(nodes.Count==0)
				return null;
			if(firstVisibleNode != null)
				return firstVisibleNode;
			else
				return nodes[0];
		}

		/// <summary>
		/// Last row of the fully scrolled tree: the deepest last child reached through expanded
		/// nodes only.
		/// </summary>
		private EditorNode getLastViewableNode()
		{
			if(nodes.Count>0)
			{
				EditorNode n =nodes[nodes.Count-1];
				if(n.IsExpanded)
				{
					return getLastViewableNode(nodes[nodes.Count-1]);
				}
				else
				{
					return n;
				}
			}
			return null;
		}

		private EditorNode getLastViewableNode(EditorNode myNode)
		{
			if(myNode.Nodes.Count>0 && myNode.IsExpanded)
			{
				return getLastViewableNode(myNode.Nodes[myNode.Nodes.Count-1]);
			}
			else
			{
				return myNode;
			}
		}

		// as if all nodes were visible
		private EditorNode getAbsLastNode()
		{
			if(nodes.Count > 0)
			{
				return this.getAbsLastNode(nodes[nodes.Count-1]);
			}
			return null;
		}

		/// <summary>
		/// Descends through last children whatever IsExpanded says, giving the final node in tree
		/// order.
		/// </summary>
		private EditorNode getAbsLastNode(EditorNode myNode)
		{
			if(myNode.Nodes.Count>0)
			{
				return this.getAbsLastNode(myNode.Nodes[myNode.Nodes.Count - 1]);
			}
			else
			{
				return myNode;
			}
		}


		// as if all nodes were visible
		private int getAbsNodeCount()
		{
			if(nodes.Count>0)
			{
				return 1 + getAbsNodeCount(nodes[nodes.Count-1]);
			}
			return 0;
		}

		/// <summary>
		/// Returns the AbsoluteIndex of the final node in tree order; the caller adds 1 to turn it
		/// into a count.
		/// </summary>
		private int getAbsNodeCount(EditorNode myNode)
		{
			if(myNode.Nodes.Count>0)
			{
				return getAbsNodeCount(myNode.Nodes[myNode.Nodes.Count-1]);
			}
			return myNode.AbsoluteIndex;
		}

		/// <summary>
		/// Detaches each selected node from its parent's collection, or from the top-level list,
		/// then empties the selection.
		/// </summary>
		private void removeSelectedNodes()
		{
			foreach(EditorNode n in this.selectedNodes)
			{
				if(n.Parent != this.rootNode)
				{
					EditorNode p = n.Parent;
					p.Nodes.Remove(n);
				}
				else
				{
					EditorTree tv = n.TreeView;
					tv.nodes.Remove(n);
				}
			}
			selectedNodes.Clear();
		}

		/// <summary>
		/// Returns the node on row index of the fully scrolled-up tree, using the
		/// VisibleChildrenCount stored on each node to skip whole subtrees instead of walking every
		/// row.
		/// </summary>
		private EditorNode getVisibleNodeByIndex(int index)
		{
			EditorNode returnNode = null;

			if(nodes.Count > 0)
				returnNode = getVisibleNodeByIndexHelper(index+1, 0, rootNode);
			return returnNode;
		}

		/// <summary>
		/// visitedNodes counts rows up to and including the current node. Each child adds a row; if
		/// its VisibleChildrenCount would reach the target the search enters it, else its rows are
		/// skipped at once. Example for index 2 (target 3): the first top-level child makes 1 and
		/// reports 5, 1+5 &gt;= 3, so the search enters it; its first child (count 0) makes 2 and
		/// is skipped, its second makes 3 and is returned.
		/// </summary>
		private EditorNode getVisibleNodeByIndexHelper(int index, int visitedNodes, EditorNode startNode)
		{

			EditorNode returnNode = null;

			if(visitedNodes == index && startNode != rootNode)
				returnNode = startNode;
			else
			{
				for(int i = 0; i < startNode.Nodes.Count; i++)
				{
					visitedNodes++;
					if(startNode.Nodes[i].VisibleChildrenCount + visitedNodes >= index)
					{
						returnNode = getVisibleNodeByIndexHelper(index, visitedNodes, startNode.Nodes[i]);
						break;
					}
					else
					{
						visitedNodes += startNode.Nodes[i].VisibleChildrenCount;
					}
				}
				return returnNode;
			}

			return returnNode;
		}

		/// <summary>
		/// Finds the child after position index in node, climbing to ancestors when node has no
		/// further child; after the last top-level node it returns null. Used to leave a finished
		/// subtree.
		/// </summary>
		private EditorNode getNextParentChild(EditorNode node, int index)
		{
			if(node.Nodes.Count > index + 1)
			{
				return node.Nodes[index+1];
			}
			else if(node.Parent == rootNode)
			{
				if(node.TreeView.nodes.Count > node.Index + 1)
				{
					return node.TreeView.nodes[node.Index + 1];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return getNextParentChild(node.Parent, node.Index);
			}
		}

		/// <summary>
		/// Tree-order successor through expanded nodes only: the first child of an expanded node,
		/// else the next sibling, else the next sibling of the nearest ancestor that has one. Every
		/// call in this file passes skipNodes 0.
		/// </summary>
		private EditorNode getNextVisibleNode(EditorNode node, int skipNodes)
		{
			
			EditorNode returnNode = null;

			if(skipNodes > 0)
			{
				for(int i=0 ; i<skipNodes ; i++)
				{
					if(node != null)
					{
						returnNode = node;
						node = getNextVisibleNode(node,0);
					}
				}
			}
			if(node == null)
			{
				return returnNode;
			}
			if(node.Nodes.Count > 0  && node.IsExpanded)
			{
				return node.Nodes[0];
			}
			else if(node.Parent != rootNode)
			{
				if(getNextParentChild(node.Parent, node.Index) != null)
				{
					return getNextParentChild(node.Parent, node.Index);
				}
				else
				{
					return null;
				}
			}
			else if(node.TreeView.nodes.Count > node.Index + 1)
			{
				return node.TreeView.nodes[node.Index + 1];
			}
			else
				return null;
		}
		
		/// <summary>
		/// The last row inside node's displayed subtree, following last children while they are
		/// expanded.
		/// </summary>
		private EditorNode getLastLeaf(EditorNode node)
		{
			if(node.Nodes.Count == 0 || node.IsExpanded == false)
			{
				return node;
			}
			else
			{
				return getLastLeaf(node.Nodes[node.Nodes.Count-1]);
			}
		}

		/// <summary>
		/// Tree-order predecessor through expanded nodes: the last displayed row of the previous
		/// sibling, or the parent for a first child. The first top-level node returns itself, never
		/// null. A skipNodes of k first steps back k rows, so the result is k+1 rows up.
		/// </summary>
		private EditorNode getPreviousVisibleNode(EditorNode node, int skipNodes)
		{
			if(skipNodes > 0)
			{
				for(int i=0 ; i<skipNodes ; i++)
				{
					if(node != null)
						node = getPreviousVisibleNode(node,0);
				}
			}
			if(node.Parent != rootNode)
			{
				if(node.Index > 0)
				{
					return getLastLeaf(node.Parent.Nodes[node.Index-1]);
				}
				else
				{
					return node.Parent;
				}
			}
			else if(node.Index > 0)
			{
				return getLastLeaf(node.TreeView.nodes[node.Index-1]);
			}
			else
				return node;
		
		}

		/// <summary>
		/// Widest CurrentWidth among all rows of the expanded tree, scanning from the first
		/// top-level node; 0 for an empty tree.
		/// </summary>
		private int getMaxNodeWidth()
		{
			int width = 0;

			EditorNode n=this.getFirstViewableNode();
			while(n != null)
			{
				if(n.CurrentWidth > width)
					width = n.CurrentWidth;
				n = this.getNextVisibleNode(n,0);
			}

			return width;
		}

		/// <summary>
		/// Whole rows that fit below the header, excluding the horizontal bar when shown. Example
		/// for a height of 216: (216-20-16)/18 = 10 with the bar, (216-20)/18 = 10 without.
		/// </summary>
		private int getVisibleLines()
		{
			int client = 0;
			client = this.ClientRectangle.Height - borderTop;

			if (this.hScrollBar.Visible)
				client -= this.hScrollBar.Height;

			return  (client / lineHeight);
		}

		/// <summary>
		/// Rows of the expanded tree; the recursion counts rootNode as a row too, so 1 is
		/// subtracted.
		/// </summary>
		private int getViewableLines()
		{
			if(nodes.Count>0)
			{
				return getViewableLines(rootNode) - 1;
			}
			return 0;
		}
		
		private int getViewableLines(EditorNode node)
		{
			int lines = 0;
            
			lines++;
			// rootNode has no Parent, so its children are counted whatever its IsExpanded says.
			if(node.IsExpanded || node.Parent == null)
			{
				for(int i = 0; i< node.Nodes.Count; i++)
				{
					lines = lines + getViewableLines(node.Nodes[i]);
				}
			}
			return lines;
		}

		/// <summary>
		/// Draws the 10x10 dot in the left margin for selected or drag-over nodes. buildTree calls
		/// it after whitening the margin, which erased the dots drawNode had drawn there. Any
		/// exception is swallowed.
		/// </summary>
		private void drawSymbols(EditorNode myNode, Graphics g, int count)
		{
			try 
			{
				int leftPos = borderLeft - (this.hScrollBar.Value - 1);

				int depth = myNode.Depth;
				int topPos = borderTop + count * lineHeight;

				if(myNode.IsSelected == true)
				{
					if(this.Focused)
					{
						if(myNode != this.dragOverNode)
							memDC.FillEllipse(new SolidBrush(this.nodeSelectedBGColor), 3, topPos + 2, 10, 10);
						else
							memDC.FillEllipse(new SolidBrush(this.dragOverNodeBGColor), 3, topPos + 2, 10, 10);
					}
					else
					{
						if(myNode != this.dragOverNode)
							memDC.FillEllipse(new SolidBrush(this.nodeSelectedNoFocusBGColor), 3, topPos + 2, 10, 10);
						else
							memDC.FillEllipse(new SolidBrush(this.dragOverNodeBGColor), 3, topPos + 2, 10, 10);
					}
				}
				else
				{
					if(this.Focused)
					{
						if(myNode == this.dragOverNode)
							memDC.FillEllipse(new SolidBrush(this.dragOverNodeBGColor), 3, topPos + 2, 10, 10);
					}
					else
					{
						if(myNode == this.dragOverNode)
							memDC.FillEllipse(new SolidBrush(this.dragOverNodeBGColor), 3, topPos + 2, 10, 10);
					}
				}

			}
			catch (Exception) {}
		}

		/// <summary>
		/// Renders one row at row count (0 = top row below the header) into memDC and appends its
		/// rectangles to nodePositions. Per row: tree lines, the [+]/[-] square one indent left of
		/// the icon, the 16x16 icon, an optional edge image, then the text, highlighted by
		/// selection, control focus, focusedNode and dragOverNode. An exception skips the rest of
		/// the row, its nodePositions entry included.
		/// </summary>
		private void drawNode(EditorNode myNode, Graphics g, int count)
		{
			try 
			{
				Rectangle expandSquare;

				int parentDepth = 0;

				// Scroll value 1 is the unscrolled position, so the offset is Value-1.
				int leftPos = borderLeft - (this.hScrollBar.Value - 1);

				int depth = myNode.Depth;
				int topPos = borderTop + count * lineHeight;

		
				// lines

				if(this.showTreeLines)
				{
					// Connectors run at y = row top + 7 and x = leftPos +
					// (Parent.Depth+1)*nodeOffset + 8, the centre of the node's own expand square;
					// for a top-level node (Parent Depth -1) with defaults that is 16+8 = 24.
					if(myNode.Nodes.Count > 0)
					{
						memDC.DrawLine(linePen, leftPos + ((myNode.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7, leftPos + ((myNode.Depth+1) * nodeOffset) + imageWidth/2, borderTop + count * lineHeight + 7);
						if(myNode.IsExpanded)
						{
							// An expanded node starts a vertical line at its children's column
							// that runs into the next row.
							memDC.DrawLine(linePen, leftPos + ((myNode.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7, leftPos + ((myNode.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + (count+1) * lineHeight + 7);
						}
					}
					else
					{
						memDC.DrawLine(linePen, leftPos + ((myNode.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7, leftPos + ((myNode.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7);
					}

					// More siblings follow, so the vertical line continues down to the next row.
					if(myNode.Parent.Nodes.Count> myNode.Index + 1)
					{
						memDC.DrawLine(linePen, leftPos + ((myNode.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7, leftPos + ((myNode.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + (count+1) * lineHeight + 7);
					}

					// Each ancestor that has later siblings passes a vertical line through this
					// row at its parent's column, so long branches stay connected across rows.
					if(myNode.Parent != this.rootNode)
					{
						EditorNode n = myNode.Parent;
						while(n != this.rootNode)
						{
							if(n.Parent != rootNode)
							{
								if(n.Parent.Nodes.Count>n.Index + 1)
								{
									memDC.DrawLine(linePen, leftPos + ((n.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight, leftPos + ((n.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + (count+1) * lineHeight + 7);
								}
							}
							else
							{
								if(n.Index+1 < rootNode.Nodes.Count)
								{
									memDC.DrawLine(linePen, leftPos + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7, leftPos + (imageWidth - 8) / 2 +4, borderTop + (count+1) * lineHeight + 7);
								}
							}

							n = n.Parent;
						}
					}
				}




				// draw [+] / [-]
				if(myNode.Nodes.Count > 0)
				{
					// parentDepth is 0 for top-level nodes and the parent's Depth plus one
					// otherwise.
					if(myNode.Parent == this.rootNode)
					{
						parentDepth = 0;
					}
					else
					{
						parentDepth = myNode.Parent.Depth + 1;
					}

					if(myNode.IsExpanded)
					{
						// Example with defaults at parentDepth 2, no scrolling: the 8x8 square at
						// x 16+40+4 = 60, y top+3, with the minus bar from x 62 to 66 at y top+7.
						memDC.DrawRectangle(linePen, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2, borderTop + count * lineHeight + 3, 8, 8);
						memDC.FillRectangle(Brushes.White, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 1, borderTop + count * lineHeight + 3 + 1, 7, 7);
						memDC.DrawLine(linePen, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 2, borderTop + count * lineHeight + 7, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 6, borderTop + count * lineHeight + 7);
					}
					else
					{
						memDC.DrawRectangle(linePen, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2, borderTop + count * lineHeight + 3, 8, 8);
						memDC.FillRectangle(Brushes.White, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 1, borderTop + count * lineHeight + 3 + 1, 7, 7);
						memDC.DrawLine(linePen, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 2, borderTop + count * lineHeight + 7, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 6, borderTop + count * lineHeight + 7);
						// The plus adds a vertical bar at x+4 from top+5 to top+9.
						memDC.DrawLine(linePen, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 4, borderTop + count * lineHeight + 5, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 4, borderTop + count * lineHeight + 9);
					}

					// The hit rectangle is a 15x15 square from the indent start, larger than the
					// 8x8 drawing; leaves get an empty rectangle.
					expandSquare = new Rectangle(leftPos + (parentDepth * nodeOffset), borderTop + count * lineHeight, 15, 15);
				}
				else
					expandSquare = new Rectangle(0, 0, 0, 0);

				// draw icon


				hMemdc = memDC.GetHdc();

				// While memDC's HDC is held, GDI+ calls on memDC are not allowed, hence the
				// GetHdc/ReleaseHdc bracket. The icon is skipped when ImageIndex is negative or
				// not yet captured.
				if(myNode.ImageIndex >= 0 && this.ImageDCs.Count > myNode.ImageIndex)
				{
					Win32Support.BitBlt(
						hMemdc, 
						leftPos + (myNode.Depth+1) * nodeOffset, 
						borderTop + (count * lineHeight),
						16,
						16,
						(IntPtr)this.ImageDCs[myNode.ImageIndex],
						0, 
						0, 
						Win32Support.TernaryRasterOperations.SRCCOPY);
				}

				memDC.ReleaseHdc(hMemdc);

				//draw edge images
				if(this.showEdgeImages)
				{
					hMemdc = memDC.GetHdc();

					// The edge image sits at Depth*nodeOffset + edgeHOffset, one indent left of
					// the icon; with the 40-pixel indent of ShowEdgeImages a Depth 1 edge image
					// spans x 72 to 88, before the icon at 96.
					if(myNode.EdgeImageIndex >= 0 && this.edgeImageDCs.Count > myNode.EdgeImageIndex)
					{
						Win32Support.BitBlt(
							hMemdc, 
							leftPos + (myNode.Depth * nodeOffset) + edgeHOffset,
							borderTop + (count * lineHeight) + edgeVOffset,
							edgeImageHSize,
							edgeImageVSize,
							(IntPtr)this.edgeImageDCs[myNode.EdgeImageIndex],
							0, 
							0, 
							Win32Support.TernaryRasterOperations.SRCCOPY);
					}
					
					memDC.ReleaseHdc(hMemdc);

				}

				// draw node
				string sTmp = myNode.Text;

				int left = leftPos + (myNode.Depth+1) * nodeOffset + imageWidth + 5;
				int top = borderTop + count * lineHeight;
				Rectangle background;
				
				int width;
				int height;
				// Width from MeasureString and height from the font's line height size both the
				// highlight and the hit rectangle.
				SizeF nodeSize = memDC.MeasureString(myNode.Text,myNode.Font);
				width = (int)nodeSize.Width;
				height = myNode.Font.Height;

				if(myNode.IsSelected == true)
				{
					if(this.Focused)
					{
						if(myNode != this.dragOverNode)
						{
							// The focused node's fill is inset by one pixel so the dotted focus
							// rectangle around it stays visible.
							if (myNode == focusedNode)
							{
								memDC.FillRectangle(new SolidBrush(this.nodeSelectedBGColor), left+1, top+1, width-2, height-2);
								memDC.DrawString(sTmp, myNode.Font, this.nodeSelectedBrush, left, top);
								memDC.DrawRectangle(focusPen, left, top, width-1, height-1);
							}
							else
							{
								memDC.FillRectangle(new SolidBrush(this.nodeSelectedBGColor), left, top, width, height);
								memDC.DrawString(sTmp, myNode.Font, this.nodeSelectedBrush, left, top);
							}
							memDC.FillEllipse(new SolidBrush(this.nodeSelectedBGColor), 3, top + 2, 10, 10);
						}
						else
						{
							memDC.FillRectangle(new SolidBrush(this.dragOverNodeBGColor), left, top, width, height);
							memDC.DrawString(sTmp, myNode.Font, this.dragOverNodeBrush, left, top);
							memDC.FillEllipse(new SolidBrush(this.dragOverNodeBGColor), 3, top + 2, 10, 10);
						}
					}
					else
					{
						// Without control focus, selected rows use nodeSelectedNoFocusBGColor.
						if(myNode != this.dragOverNode)
						{
							memDC.FillRectangle(new SolidBrush(this.nodeSelectedNoFocusBGColor), left, top, width, height);
							memDC.DrawString(sTmp, myNode.Font, this.nodeSelectedNoFocusBrush, left, top);
							memDC.FillEllipse(new SolidBrush(this.nodeSelectedNoFocusBGColor), 3, top + 2, 10, 10);
						}
						else
						{
							memDC.FillRectangle(new SolidBrush(this.dragOverNodeBGColor), left, top, width, height);
							memDC.DrawString(sTmp, myNode.Font, this.dragOverNodeBrush, left, top);
							memDC.FillEllipse(new SolidBrush(this.dragOverNodeBGColor), 3, top + 2, 10, 10);
						}
					}
				}
				else
				{
					if(this.Focused)
					{
						if(myNode != this.dragOverNode)
						{
							memDC.DrawString(sTmp, myNode.Font, new SolidBrush(myNode.ForeColor), left, top);
							if (myNode == focusedNode)
							{
								memDC.DrawRectangle(focusPen, left, top, width-1, height-1);
							}
						}
						else
						{
							memDC.FillRectangle(new SolidBrush(this.dragOverNodeBGColor), left, top, width, height);
							memDC.DrawString(sTmp, myNode.Font, this.dragOverNodeBrush, left, top);
							memDC.FillEllipse(new SolidBrush(this.dragOverNodeBGColor), 3, top + 2, 10, 10);
						}
					}
					else
					{
						if(myNode != this.dragOverNode)
						{
							memDC.DrawString(sTmp, myNode.Font, this.nodeNoFocusBrush, left, top);
						}
						else
						{
							memDC.FillRectangle(new SolidBrush(this.dragOverNodeBGColor), left, top, width, height);
							memDC.DrawString(sTmp, myNode.Font, this.nodeBrush, left, top);
							memDC.FillEllipse(new SolidBrush(this.dragOverNodeBGColor), 3, top + 2, 10, 10);
						}
					}
				}

				// The recorded rectangle is the text area only; GetNodeAt widens it leftward to
				// include the icon.
				background = new Rectangle(left, top, width, height);
				object[] posInfo = { background, myNode, expandSquare};
				nodePositions.Add(posInfo);
			} 
			catch (Exception) {}
		}

		/// <summary>
		/// Full repaint into memBmp: background, optional depth, row and margin lines, rows from
		/// firstVisibleNode, the header band, margin dots, then one blit of the buffer to the
		/// window and a scroll bar update. nodePositions is rebuilt from scratch, and an empty tree
		/// resets view, selection and focus. Any exception ends the rest silently.
		/// </summary>
		private void buildTree()
		{
			try
			{
				this.nodePositions.Clear();

				Rectangle visibleRect = new Rectangle(0,0,this.Width,this.Height);
				// Alpha forced to 255 so the fill is opaque in the buffer.
				Color colorFromColorRef =  Color.FromArgb(255, (int) this.BackColor.R, (int) this.BackColor.G,(int) this.BackColor.B);

				memDC.FillRectangle(new SolidBrush(colorFromColorRef), visibleRect);

				// Draw vertical lines for depth visualization
				int left;
				if(showDepthLines)
				{
					for(int i=0 ; i<this.hierarchyLevels.Count; i++)
					{	
						if(hierarchyLevels[i].ToString() != "")
						{
							// Example with defaults and no scrolling, level 0: 16 + 20 + 16 + 5 -
							// 1 - 2 = 54, three pixels left of top-level text at 57.
							left = this.borderLeft + ((i+1) * nodeOffset) + imageWidth + 5 - this.hScrollBar.Value - 2;
							memDC.DrawLine(verticalPen, left, 0, left, this.ClientRectangle.Height);
						}
					}
				}

				// Draw horizontal lines between rows
				
				if(showHorizontalLines)
				{
					for(int i=1 ; i<this.visibleLines+1;i++)
					{
						// One line per fitted row, one pixel above each row boundary.
						memDC.DrawLine(horizontalPen,  this.borderLeft, this.borderTop + i * lineHeight - 1, this.ClientRectangle.Width, this.borderTop + i * lineHeight - 1);
					}
				}

				// Draw sidelines
				if(showSidelines)
				{
					memDC.DrawLine(borderPen, borderLeft, 0, borderLeft, this.ClientRectangle.Height);
					memDC.DrawLine(borderPen, 0, borderTop, this.ClientRectangle.Width, borderTop);

				}


				if (nodes.Count > 0)
				{
					firstViewableNode = this.getFirstViewableNode();
					firstVisibleNode = this.getFirstVisibleNode();
					lastVisibleNode = this.getLastVisibleNode();
					// The node above the top row is drawn at row -1 so its connector lines reach
					// into the top row; its own text lands in the header band, painted over below.
					// For the first top-level node getPreviousVisibleNode returns the node itself,
					// hence the comparison.
					EditorNode fd = this.getPreviousVisibleNode(firstVisibleNode, 0);
					if(fd != firstVisibleNode && fd != null)
						this.drawNode(fd, memDC, -1);
					EditorNode n = firstVisibleNode;
					int j = 0;

					// draw nodes and expand icons
					EditorNode next = this.getNextVisibleNode(lastVisibleNode,0);
					while(n != null)
					{
						drawNode(n, memDC, j);
						j++;
						if (n != next)
						{
							n = this.getNextVisibleNode(n,0);
						}
						else
						{
							n = null;
						}
					}

					
					// draw hierarchy level label - MUST be done BEFORE bmps are copied onto client (otherwise
					// the background will NOT be white!)
					memDC.FillRectangle(Brushes.White, 0, 0, this.ClientRectangle.Width, borderTop);
					memDC.FillRectangle(Brushes.White, 0, 0, borderLeft, this.ClientRectangle.Height);

					if(displayHL == DisplayHierarchyLevels.hlNone)
					{
						// The label follows the drag-over node during a drag, otherwise the
						// focused node, and shows only when that depth has a non-empty name.
						if(this.focusedNode != null || this.dragOverNode != null)
						{
							EditorNode n2;
							if(dragOverNode != null)
								n2 = dragOverNode;
							else
								n2 = this.focusedNode;
						
							if(hierarchyLevels.Count >= n2.Depth + 1)
							{
								if(hierarchyLevels[n2.Depth].ToString() != "")
								{
									left = this.borderLeft + (n2.Depth + 1)  * nodeOffset + imageWidth + 5 - this.hScrollBar.Value;
									memDC.FillRectangle(new SolidBrush(hlLevelBGColor), left-1, 0, this.ClientRectangle.Width - left - 2, borderTop);
									memDC.DrawString(hierarchyLevels[n2.Depth].ToString(), new Font("Tahoma", 10), this.hlLevelColor, left, 2);
									memDC.DrawLine(borderPen, left-2, 0, left-2, borderTop-1);
									memDC.FillRectangle(Brushes.White, 0, 0, borderLeft, borderTop);
								}
							}
						}
					}

					// Dots are redrawn only for rows up to lastVisibleNode.
					n = firstVisibleNode;
					j = 0;
					
					while(n != null)
					{
						drawSymbols(n, memDC, j);
						j++;
						if (n != this.lastVisibleNode)
						{
							n = this.getNextVisibleNode(n,0);
						}
						else
						{
							n = null;
						}
					}

				}
				else
				{
					firstVisibleNode = null;
					firstViewableNode = null;
					lastVisibleNode = null;
					this.selectedNodes.Clear();
					this.focusedNode = null;
				}

				// show stuff
				hMemdc = memDC.GetHdc();

				// The whole buffer goes from the memory DC to the window DC taken in WndProc in a
				// single copy.
				Win32Support.BitBlt(hdc, 0, 0, this.Width, this.Height, memdc, 0, 0, Win32Support.TernaryRasterOperations.SRCCOPY);
				memDC.ReleaseHdc (hMemdc);

				// Scroll bars are recalculated after drawing, so changes in row count or width
				// show in the bars at the end of this paint.
				this.UpdateScrollbars();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Print version of drawNode: the same line, square and layout math on the printer
		/// Graphics, but icons come straight from the ImageLists, text uses printFont and
		/// printBrush, and selection colours are not drawn; the drag-over highlight still is. It
		/// also appends to nodePositions.
		/// </summary>
		private void printNode(EditorNode myNode, System.Drawing.Graphics g,System.Drawing.Printing.PrintPageEventArgs ev ,int count)
		{
			try 
			{
				Rectangle expandSquare;

				int parentDepth = 0;

				int leftPos = borderLeft - (this.hScrollBar.Value - 1);

				int depth = myNode.Depth;
				int topPos = borderTop + count * lineHeight;

		
				// lines

				
				if(this.showTreeLines)
				{
					if(myNode.Nodes.Count > 0)
					{
						g.DrawLine(linePen, leftPos + ((myNode.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7, leftPos + ((myNode.Depth+1) * nodeOffset) + imageWidth/2, borderTop + count * lineHeight + 7);
						if(myNode.IsExpanded)
						{
							g.DrawLine(linePen, leftPos + ((myNode.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7, leftPos + ((myNode.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + (count+1) * lineHeight + 7);
						}
					}
					else
					{
						g.DrawLine(linePen, leftPos + ((myNode.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7, leftPos + ((myNode.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7);
					}

					if(myNode.Parent.Nodes.Count> myNode.Index + 1)
					{
						g.DrawLine(linePen, leftPos + ((myNode.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7, leftPos + ((myNode.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + (count+1) * lineHeight + 7);
					}

					if(myNode.Parent != this.rootNode)
					{
						EditorNode n = myNode.Parent;
						while(n != this.rootNode)
						{
							if(n.Parent != rootNode)
							{
								if(n.Parent.Nodes.Count>n.Index + 1)
								{
									g.DrawLine(linePen, leftPos + ((n.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight, leftPos + ((n.Parent.Depth+1) * nodeOffset) + (imageWidth - 8) / 2 +4, borderTop + (count+1) * lineHeight + 7);
								}
							}
							else
							{
								if(n.Index+1 < rootNode.Nodes.Count)
								{
									g.DrawLine(linePen, leftPos + (imageWidth - 8) / 2 +4, borderTop + count * lineHeight + 7, leftPos + (imageWidth - 8) / 2 +4, borderTop + (count+1) * lineHeight + 7);
								}
							}

							n = n.Parent;
						}
					}
				}


				

				// draw [+] / [-]
				if(myNode.Nodes.Count > 0)
				{
					if(myNode.Parent == this.rootNode)
					{
						parentDepth = 0;
					}
					else
					{
						parentDepth = myNode.Parent.Depth + 1;
					}


					if(myNode.IsExpanded)
					{
						g.DrawRectangle(linePen, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2, borderTop + count * lineHeight + 3, 8, 8);
						g.FillRectangle(Brushes.White, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 1, borderTop + count * lineHeight + 3 + 1, 7, 7);
						g.DrawLine(linePen, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 2, borderTop + count * lineHeight + 7, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 6, borderTop + count * lineHeight + 7);
					}
					else
					{
						g.DrawRectangle(linePen, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2, borderTop + count * lineHeight + 3, 8, 8);
						g.FillRectangle(Brushes.White, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 1, borderTop + count * lineHeight + 3 + 1, 7, 7);
						g.DrawLine(linePen, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 2, borderTop + count * lineHeight + 7, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 6, borderTop + count * lineHeight + 7);
						g.DrawLine(linePen, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 4, borderTop + count * lineHeight + 5, leftPos + (parentDepth * nodeOffset) + (imageWidth - 8) / 2 + 4, borderTop + count * lineHeight + 9);
					}

					expandSquare = new Rectangle(leftPos + (parentDepth * nodeOffset), borderTop + count * lineHeight, 15, 15);
				}
				else
					expandSquare = new Rectangle(0, 0, 0, 0);

				// draw icon
				if(this.ImageList != null && myNode.ImageIndex >= 0 && myNode.ImageIndex < this.ImageList.Images.Count)
				{
					g.DrawImage(this.ImageList.Images[myNode.ImageIndex],
						leftPos + (myNode.Depth+1) * nodeOffset, 
						borderTop + (count * lineHeight),
						16,
						15);
				}

				//draw edge images
				if(this.EdgeImageList != null && myNode.EdgeImageIndex >= 0 && myNode.EdgeImageIndex < this.EdgeImageList.Images.Count )
				{
					g.DrawImage(this.EdgeImageList.Images[myNode.EdgeImageIndex],
						leftPos + (myNode.Depth * nodeOffset) + edgeHOffset,
						borderTop + (count * lineHeight) + edgeVOffset,
						edgeImageHSize,
						edgeImageVSize);
				}

				// draw node
				string sTmp = myNode.Text;

				int left = leftPos + (myNode.Depth+1) * nodeOffset + imageWidth + 5;
				int top = borderTop + count * lineHeight;
				Rectangle background;
				
				int width;
				SizeF nodeSize = g.MeasureString(myNode.Text,this.printFont);
				width = (int)nodeSize.Width;
				SizeF printNodeSize = g.MeasureString(myNode.Text,this.printFont);
				int height = (int) printNodeSize.Height;

				if(this.Focused)
				{
					if(myNode != this.dragOverNode)
					{
						g.DrawString(sTmp, this.printFont, this.printBrush, left, top);
						if (myNode == focusedNode)
						{
							g.DrawRectangle(focusPen, left, top, width-1, height-1);
						}
					}
					else
					{
						g.FillRectangle(new SolidBrush(this.dragOverNodeBGColor), left, top, width, height);
						g.DrawString(sTmp, this.printFont, this.printBrush, left, top);
						g.FillEllipse(new SolidBrush(this.dragOverNodeBGColor), 3, top + 2, 10, 10);
					}
				}
				else
				{
					if(myNode != this.dragOverNode)
					{
						g.DrawString(sTmp, this.printFont, this.printBrush, left, top);
					}
					else
					{
						g.FillRectangle(new SolidBrush(this.dragOverNodeBGColor), left, top, width, height);
						g.DrawString(sTmp, this.printFont, this.printBrush, left, top);
						g.FillEllipse(new SolidBrush(this.dragOverNodeBGColor), 3, top + 2, 10, 10);
					}
				}

				background = new Rectangle(left, top, width, height);
				object[] posInfo = { background, myNode, expandSquare};
				nodePositions.Add(posInfo);
			} 
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Resets the print position, stores the title text for the first page and prints only if
		/// the user confirms the dialog.
		/// </summary>
		public void PrintTree(string text)
		{
			this.currentPrintNode = null;
			PrintDialog printDialog = new PrintDialog();
			printDialog.Document = pd;
		
			this.printText = text;
			if(printDialog.ShowDialog() == DialogResult.OK)
			{
				pd.Print();
			}
		}

		private void pd_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs ev)
		{
		}

		/// <summary>
		/// Prints as many rows as fit and sets HasMorePages while nodes remain. Rows per page are
		/// MarginBounds.Height/20 in integer division; 900 gives 45. The first page draws the title
		/// at (10,10) and starts rows at row 5. Only expanded branches print, since the walk uses
		/// getNextVisibleNode.
		/// </summary>
		private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			try
			{
				this.nodePositions.Clear();

				if (nodes.Count > 0)
				{
					int i = 0;
					float linesPerPage = ev.MarginBounds.Height / 20;
					int j = 0;
            
					if(this.currentPrintNode==null)
					{
						this.currentPrintNode = nodes[0];
						j = 5;	
						ev.Graphics.DrawString(this.printText, this.printFont, this.printBrush, 10, 10);
					}

					

					// draw nodes and expand icons
					while ((this.currentPrintNode != null) && (i < linesPerPage ))
					{
						printNode(this.currentPrintNode, ev.Graphics, ev, j);
						j++;
						i++;

						this.currentPrintNode = this.getNextVisibleNode(this.currentPrintNode,0);

					}
					
					if(this.currentPrintNode != null)
					{
						ev.HasMorePages = true;
					}
					else
					{
						ev.HasMorePages = false;
					}

				}
				else
				{
					// With an empty tree the view state is reset as in buildTree and nothing is
					// drawn on the page.
					firstVisibleNode = null;
					firstViewableNode = null;
					lastVisibleNode = null;
					this.selectedNodes.Clear();
					this.focusedNode = null;
				}				
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Shows the print dialog bound to pd so the chosen settings stay on pd; it does not print.
		/// </summary>
		public void PrinterSettings(string text)
		{
			this.printText = text;
			PrintDialog printDialog = new PrintDialog();
			printDialog.Document = pd;
			printDialog.ShowDialog();
		}

		public void PageSettings(string text)
		{
			this.printText = text;
			PageSetupDialog pageSetupDialog = new PageSetupDialog();
			pageSetupDialog.Document = pd;
			pageSetupDialog.ShowDialog();
		}

		/// <summary>
		/// The preview renders through the same pd_PrintPage handler as printing.
		/// </summary>
		public void Preview(string text)
		{
			this.printText = text;
			PrintPreviewDialog preview = new PrintPreviewDialog();
			preview.Document = pd;
			preview.ShowDialog();
		}

		/// <summary>
		/// Selects the range between two nodes, ordered by AbsoluteIndex, without clearing the
		/// existing selection. Under the sibling rule it selects the siblings between them when
		/// they share a parent and otherwise only the earlier node; with SelectDifferentLevels it
		/// selects every visible row from the earlier node to the later one inclusive.
		/// </summary>
		private void SelectNodesFromTo(EditorNode node1, EditorNode node2)
		{
			EditorNode n1;
			EditorNode n2;

			if(node1.AbsoluteIndex < node2.AbsoluteIndex)
			{
				n1 = node1;
				n2 = node2;
			}
			else
			{
				n1 = node2;
				n2 = node1;
			}
			EditorNode n = n1;

			if(!this.selectDifferentLevels)
			{
				if(n1.Parent == n2.Parent)
				{
					for(int i=n1.Index ; i<=n2.Index ; i++)
					{
						n = n1.ParentCollection[i];
						n.IsSelected = true;
					}
				}
				else
				{
					n1.IsSelected = true;
				}
			}
			else
			{
				n = n1;
				while( n != n2)
				{
					n.IsSelected = true;
					n = this.getNextVisibleNode(n,0);
				}
				n2.IsSelected = true;
			}

		}

		/// <summary>
		/// Deselects through a snapshot queue, since clearing IsSelected removes nodes from
		/// selectedNodes while the loop runs.
		/// </summary>
		public void ClearSelection()
		{		
			Queue q = new Queue(this.selectedNodes);
			while(q.Count>0)
			{
				EditorNode n = (EditorNode)q.Dequeue();
				n.IsSelected = false;
			}

			this.selectedNodes.Clear();
		}
		#endregion

		#region Overwrite Event Handler
		#region Mouse, Keyboard events

		/// <summary>
		/// One wheel notch (Delta 120) with three configured lines scrolls 3 rows; a positive Delta
		/// scrolls up, hence the sign flip. Any running edit is committed first.
		/// </summary>
		private void EditorTree_MouseWheel(object sender, 
			System.Windows.Forms.MouseEventArgs e)
		{
			if(this.editingNode != null)
				this.EndNodeEdit(this.editingNode ,false);

			int lines = e.Delta * SystemInformation.MouseWheelScrollLines/120;
			if(lines != 0)
			{
				this.ScrollBy(lines * -1);
			}
		}

		/// <summary>
		/// Grows the edit box to fit the typed text plus 15 pixels, never narrower than the
		/// original label, and clipped at the client edge less the vertical bar.
		/// </summary>
		private void txtNode_TextChanged(object sender, System.EventArgs e)
		{
			if(this.editingNode != null)
			{
				int origWidth;
				int width;
				int maxWidth;
				SizeF nodeSize = memDC.MeasureString(this.editingNode.Text,Session.DefaultNodeFormat.Font);
				origWidth = (int)nodeSize.Width + 15;
				width  = (int) memDC.MeasureString(this.txtNode.Text, Session.DefaultNodeFormat.Font).Width + 15;
				if(width < origWidth)
					width = origWidth;
				maxWidth = this.ClientRectangle.Width;
				if(vScrollBar.Visible)
					maxWidth -= this.vScrollBar.Width;
				if(txtNode.Left + width > maxWidth)
					width = maxWidth - txtNode.Left;
				this.txtNode.Width = width;
			}
		}

		/// <summary>
		/// Losing focus commits the edit; when EndNodeEdit itself moved the focus, editingNode is
		/// already null and the call returns at once.
		/// </summary>
		private void txtNode_Leave(object sender, System.EventArgs e)
		{
			this.EndNodeEdit(editingNode,false);
		}

		/// <summary>
		/// After the page grows or the tree shrinks, pulls the top up so the end of the tree still
		/// fills the page. Rows shown are the nodes between first and last plus 2; if fewer than
		/// visibleLines and the bottom row is the tree's last row, the skip is visibleLines - shown
		/// - 1. Example: 10 fit, 6 shown, skip 3, so 4 rows up.
		/// </summary>
		private EditorNode getFirstVisibleNodeAfterResize()
		{
			if(lastVisibleNode != null && firstVisibleNode != null)
			{
				int vChildrenCount =  getVisibleNodesBetween(firstVisibleNode,lastVisibleNode) + 2;
				if(vChildrenCount < visibleLines && firstVisibleNode.AbsoluteIndex > 0 && lastVisibleNode == this.getLastViewableNode())
				{
					firstVisibleNode = this.getPreviousVisibleNode(firstVisibleNode, this.visibleLines - vChildrenCount-1);
				}
			}
			return firstVisibleNode;
		}
        
		/// <summary>
		/// Takes over painting: WM_PAINT lets the base handler run, takes the window DC with the
		/// Win32 BeginPaint, captures newly added images and redraws unless suspended.
		/// WM_ERASEBKGND is swallowed, since buildTree fills the whole area itself.
		/// </summary>
		protected override void WndProc(ref Message message)
		{
		
			switch (message.Msg)
			{
					
				case 0x000F : // WM_PAINT				
					
					base.WndProc (ref message);
					Win32Support.PAINTSTRUCT lpPaint = new Win32Support.PAINTSTRUCT();

					hdc = Win32Support.BeginPaint(message.HWnd, ref lpPaint);

					this.CaptureImageDCs(false);
					if(!this.noPaint)
						this.buildTree();
		
					Win32Support.EndPaint(message.HWnd, ref lpPaint);

					break;
			
				case 0x0014 :  // WM_ERASEBKGND
            
					break;
			
				default :  // let windows do default-handling
            
					base.WndProc (ref message);
					break;
			}
		}
        
		/// <summary>
		/// Commits any edit, recomputes how many rows fit and the top node, and pulls horizontal
		/// scrolling back when the widest row would end inside the client area. When the scroll
		/// value is set, the repaint is left to the bar's ValueChanged handler, so the direct
		/// Invalidate is skipped.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			bool repaint = false;

			base.OnResize (e);
			if (editingNode != null)
				this.EndNodeEdit(this.editingNode, false);

				visibleLines = this.getVisibleLines();
				firstVisibleNode = this.getFirstVisibleNodeAfterResize();

			int clientWidth = this.ClientRectangle.Width - borderLeft;

			if(vScrollBar.Visible)
				clientWidth-=this.vScrollBar.Width;

			if(maxNodeWidth > clientWidth)
			{

				// Example: widest row 300, scroll value 200, usable width 144: 100 < 144, so the
				// bar jumps to Maximum-LargeChange.
				int trueMaxWidthToScroll = maxNodeWidth - this.hScrollBar.Value;

				if(trueMaxWidthToScroll < clientWidth)
				{
					repaint = true;
					this.hScrollBar.Value = this.hScrollBar.Maximum-this.hScrollBar.LargeChange;
				}
			}

			if(!repaint)
				this.Invalidate();
		}

		/// <summary>
		/// Left and right clicks. A click on an expand square toggles expansion through the
		/// vetoable events. A click on a node focuses it: Ctrl+Shift adds the range from the
		/// anchor, Shift replaces the selection with that range, and a plain click on an unselected
		/// node makes it the only selection. A plain click on an already selected node keeps the
		/// others; MouseUp narrows to it if the pointer has not moved. Ctrl alone changes nothing
		/// here; MouseUp toggles.
		/// </summary>
		private void EditorTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool shiftDown = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
			bool ctrlDown = ((Control.ModifierKeys & Keys.Control) == Keys.Control);

			mouseDownPos.X = e.X;
			mouseDownPos.Y = e.Y;

			if(this.editingNode != null)
				this.EndNodeEdit(this.editingNode, false);

			// a click gives the tree the keyboard focus (under Mono a click alone leaves it where it was)
			if(!this.Focused)
				this.Focus();

			// Stays true only when neither an expand square nor a node was hit; a click without
			// modifiers then clears the selection, announced with a null node.
			bool doncare = true;


			EditorNode n = null;
			if(e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				n = this.GetNodeByExpandIcon(e.X, e.Y);
				if(n != null)
				{
					doncare = false;
					if(n.IsExpanded)
					{
						EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
						if(BeforeCollapse != null)
							BeforeCollapse(this, tce);
						if(!tce.Cancel)
						{
							// The top row is computed before the collapse, as in CollapseNode.
							firstVisibleNode = this.getFirstVisibleNodeAfterCollapse(n);
							n.IsExpanded=false;
							EditorTreeEventArgs te = new EditorTreeEventArgs(n);
							if(AfterCollapse != null)
								AfterCollapse(this, te);
						}
					}
					else
					{
						EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
						if(BeforeExpand != null)
							BeforeExpand(this, tce);
						if(!tce.Cancel)
						{
							n.IsExpanded=true;
							EditorTreeEventArgs te = new EditorTreeEventArgs(n);
							if(AfterExpand != null)
								AfterExpand(this, te);
						}
					}
					this.Invalidate();
				}

				// Expand squares and node hit areas don't overlap, so a click on a square does not
				// also select.
				n = this.GetNodeAt(e.X,e.Y);
				if(n != null)
				{
					this.focusedNode = n;
					doncare = false;
					if(ctrlDown && this.multiselect)
					{
						if(shiftDown && this.firstSelectedNode!=null)
						{
							SelectNodesFromTo(firstSelectedNode,n);
							this.Invalidate();
						}
						
					}
					else if(shiftDown && this.multiselect)
					{
						while(selectedNodes.Count>0)
						{
							selectedNodes[0].IsSelected = false;
						}
						selectedNodes.Clear();
						if(firstSelectedNode!=null)
						{
							SelectNodesFromTo(firstSelectedNode,n);
							this.Invalidate();
						}
					}
					else
					{
						if(!this.selectedNodes.Contains(n))
						{
							while(selectedNodes.Count>0)
							{
								selectedNodes[0].IsSelected = false;
							}
							selectedNodes.Clear();
						}
						// The anchor is set even when BeforeSelect cancels.
						firstSelectedNode = n;
						EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
						tce.Action = TreeViewAction.ByMouse;
						if(BeforeSelect != null)
							BeforeSelect(this, tce);
						if(!tce.Cancel)
						{
							firstSelectedNode = n;
							n.IsSelected = true;
							EditorTreeEventArgs te = new EditorTreeEventArgs(n);
							te.Action = TreeViewAction.ByMouse;
							if(AfterSelect != null)
								AfterSelect(this, te);
						}
						this.Invalidate();
					}
				}

				if(doncare && !ctrlDown && !shiftDown)
				{
					EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(null);
					tce.Action = TreeViewAction.ByMouse;
					if(BeforeSelect != null)
						BeforeSelect(this, tce);
					if(!tce.Cancel)
					{
						while(this.selectedNodes.Count > 0)
						{
							EditorNode selNode = (EditorNode) this.selectedNodes[0];
							selNode.IsSelected = false;
						}
						this.selectedNodes.Clear();
						this.Invalidate();
						EditorTreeEventArgs te = new EditorTreeEventArgs(null);
						te.Action = TreeViewAction.ByMouse;
						if(AfterSelect != null)
							AfterSelect(this, te);
					}
				}
			}
		}

		/// <summary>
		/// Toggles expansion of the node under the pointer, read from the current pointer position
		/// because the event carries none.
		/// </summary>
		private void EditorTree_DoubleClick(object sender, System.EventArgs e)
		{
			EditorNode n = this.GetNodeAt(this.PointToClient(Control.MousePosition).X, this.PointToClient(Control.MousePosition).Y);
			if(n != null)
			{
				if(n.IsExpanded)
				{
					EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
					if(BeforeCollapse != null)
						BeforeCollapse(this, tce);
					if(!tce.Cancel)
					{
						firstVisibleNode = this.getFirstVisibleNodeAfterCollapse(n);
						n.IsExpanded=false;
						EditorTreeEventArgs te = new EditorTreeEventArgs(n);
						if(AfterCollapse != null)
							AfterCollapse(this, te);
						this.Invalidate();
					}
				}
				else
				{
					EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
					if(BeforeExpand != null)
						BeforeExpand(this, tce);
					if(!tce.Cancel)
					{
						n.IsExpanded=true;
						EditorTreeEventArgs te = new EditorTreeEventArgs(n);
						if(AfterExpand != null)
							AfterExpand(this, te);
						this.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Arrow keys and Space map to the navigation helpers; ProcessDialogKey lets the arrows
		/// through rather than moving focus between controls.
		/// </summary>
		private void EditorTree_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Down)
			{
				this.SelectNextNode();
			}
			if(e.KeyCode == Keys.Up)
			{
				this.SelectPreviousNode();
			}
			if(e.KeyCode == Keys.Right)
			{
				this.ExpandNode();
			}
			if(e.KeyCode == Keys.Left)
			{
				this.CollapseNode();
			}
			if(e.KeyCode == Keys.Space)
			{
				this.SelectFocusedNode();
			}
		}

		private void EditorTree_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{}

		private void EditorTree_KeyPressed(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{}

		/// <summary>
		/// Returning false for the arrows, Return and the listed Space-with-Shift combinations
		/// keeps them from being handled as dialog navigation, so they arrive as KeyDown on the
		/// focused control.
		/// </summary>
		protected override bool ProcessDialogKey(Keys  keyData)
		{
			switch(keyData)
			{
			case Keys.Down:
			case Keys.Up:
			case Keys.Left:
			case Keys.Right:
				{
					return false;
				}
			
			case Keys.Space | Keys.Back | Keys.Shift:
				{
					return false;
				}
			
			case Keys.Space | Keys.LButton | Keys.MButton | Keys.Shift:
			case Keys.Space | Keys.RButton | Keys.MButton | Keys.Shift:
			case Keys.Space | Keys.LButton | Keys.RButton | Keys.MButton | Keys.Shift:
				{
					return false;
				}
			
			case Keys.Return:
				{
					return false;
				}
			}
			return base.ProcessDialogKey (keyData);
		}

		#endregion
		#region Scroll events

		/// <summary>
		/// Scroll value v puts row v-1 of the expanded tree on top, found by getVisibleNodeByIndex;
		/// both directions use the same lookup and lastScrollValue records the value.
		/// </summary>
		private void vScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.editingNode != null)
				this.EndNodeEdit(editingNode, false);
			// differentiate between scroll up and down

			int val = vScrollBar.Value;

			if(val >= lastScrollValue)
			{ 
				// scrolling down
				// first visible node is first node to be visible at top client line
				firstVisibleNode = this.getVisibleNodeByIndex(val-1);
			}
			else
			{ 
				// scrolling up
				firstVisibleNode = this.getVisibleNodeByIndex(val-1);
			}
			lastScrollValue = val;

			this.Invalidate();
		}

		/// <summary>
		/// Horizontal scrolling only shifts drawing offsets, so after committing any edit a repaint
		/// is enough.
		/// </summary>
		private void hScrollBar_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.editingNode != null)
				this.EndNodeEdit(editingNode, false);
			this.Invalidate();
		}
		#endregion

		#region Focus events

		/// <summary>
		/// Focus changes switch selected rows between the focused and unfocused colours, so the
		/// tree repaints.
		/// </summary>
		private void EditorTree_Enter(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}

		private void EditorTree_Leave(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}

		#endregion

		#region Drag Drop events


		/// <summary>
		/// During a drag, starts or stops the auto-scroll thread by pointer height and outlines the
		/// node under the pointer. The top band lies just below the header and the bottom band just
		/// above the client bottom, each dragOverScroll pixels high; a new thread starts only when
		/// there is none or the last one has stopped or been aborted. The highlight repaints only
		/// when the hovered node changes.
		/// </summary>
		private void EditorTree_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			System.Drawing.Point p = this.PointToClient(Control.MousePosition);
			int x = p.X;
			int y = this.PointToClient(System.Windows.Forms.Control.MousePosition).Y;

			// autoscrolling
			if(autoScroll)
			{
				if(y > borderTop && y < borderTop + dragOverScroll)
				{
					// scroll up
					this.currentAutoScrollDirection = -1;
					if(this.autoScrollThread == null
						|| autoScrollThread.ThreadState == ThreadState.Stopped
						|| autoScrollThread.ThreadState == ThreadState.Aborted)
					{												
						this.autoScrollThread = new Thread(new ThreadStart(autoScrollThreadProc));
						autoScrollThread.Name = "EditorTreeAutoScrollUp";
						this.autoScrollThread.Start();
					}
				}
				else if(y > this.ClientRectangle.Height - dragOverScroll && y < this.ClientRectangle.Height)
				{
					// scroll down
					this.currentAutoScrollDirection = 1;
					if(this.autoScrollThread == null
						|| autoScrollThread.ThreadState == ThreadState.Stopped
						|| autoScrollThread.ThreadState == ThreadState.Aborted)
					{
						this.autoScrollThread = new Thread(new ThreadStart(autoScrollThreadProc));
						autoScrollThread.Name = "EditorTreeAutoScrollDown";
						this.autoScrollThread.Start();
					}
				}
				else
				{
					// stop autoscroll

					if(this.autoScrollThread != null)
					{
						if(autoScrollThread.ThreadState == ThreadState.Running ||
							autoScrollThread.ThreadState == ThreadState.WaitSleepJoin)
						{
							this.autoScrollThread.Abort();
						}
					}
				}
			}
			

			// find node at mouse position and draw it outlined
			EditorNode dragOverNode = this.GetNodeAt(x,y);
			if(dragOverNode != null)
			{
				if(dragOverNode != this.dragOverNode)
				{
					this.dragOverNode = dragOverNode;
					this.Invalidate();
				}
			}
			else if(this.dragOverNode != null)
			{
				this.dragOverNode = null;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Completes click selection begun in MouseDown. A right click with a context menu ignores
		/// modifiers. Ctrl without Shift toggles the node when the pointer did not move, Shift does
		/// nothing further, and a plain release on an already selected node narrows the selection
		/// to it. The drag-over highlight is always cleared.
		/// </summary>
		private void EditorTree_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool shiftDown = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
			bool ctrlDown = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
			EditorNode n = null;
			if(e.Button == System.Windows.Forms.MouseButtons.Right && this.ContextMenu != null)
			{
				ctrlDown = false;
				shiftDown = false;
			}
			if(e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{

				n = this.GetNodeAt(e.X,e.Y);
				if(n != null)
				{
					this.focusedNode = n;
					bool doIt = false;
					if(ctrlDown && this.multiselect)
					{
						if(!shiftDown && e.X == mouseDownPos.X && e.Y == mouseDownPos.Y)
						{
							firstSelectedNode = n;
							if(n.IsSelected == true)
							{
								EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
								tce.Action = TreeViewAction.ByMouse;
								if(BeforeSelect != null)
									BeforeSelect(this, tce);
								if(!tce.Cancel)
								{
									selectedNodes.Remove(n);
									n.IsSelected=false;
									EditorTreeEventArgs te = new EditorTreeEventArgs(n);
									te.Action = TreeViewAction.ByMouse;
									if(AfterSelect != null)
										AfterSelect(this, te);
								}
							}
							else
							{
								// doIt ends true when the addition is refused, by the sibling rule
								// or by BeforeSelect cancelling.
								doIt = false;
								if(!selectDifferentLevels && this.selectedNodes.Count > 0 && selectedNodes[0].Parent != n.Parent)
								{
									doIt = true;
								}
								if (doIt == false)
								{
									EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(n);
									tce.Action = TreeViewAction.ByMouse;
									if(BeforeSelect != null)
										BeforeSelect(this, tce);
									doIt = tce.Cancel;
								}
								if(!doIt)
								{
									firstSelectedNode=n;
									n.IsSelected=true;
									EditorTreeEventArgs te = new EditorTreeEventArgs(n);
									te.Action = TreeViewAction.ByMouse;
									if(AfterSelect != null)
										AfterSelect(this, te);
								}
							}
							this.Invalidate();
						}
					}
					else if(shiftDown && this.multiselect)
					{
						// do nothing!!
						
					}
					else if(e.X == mouseDownPos.X && e.Y == mouseDownPos.Y)
					{
						if(n.IsSelected == true)
						{
							while(selectedNodes.Count>0)
							{
								selectedNodes[0].IsSelected = false;
							}
							selectedNodes.Clear();
							n.IsSelected = true;
							this.firstSelectedNode = n;

							this.Invalidate();
						}
					}
				}
			}
			dragOverNode = null;
			this.Invalidate();

		}

		private void EditorTree_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
		}

		/// <summary>
		/// A drop stops any running auto-scroll thread and removes the drag-over highlight.
		/// </summary>
		private void EditorTree_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// stop autoscroll
			if(this.autoScrollThread != null)
			{
				if(autoScrollThread.ThreadState == ThreadState.Running ||
					autoScrollThread.ThreadState == ThreadState.WaitSleepJoin)
				{
					this.autoScrollThread.Abort();
				}
			}
			
			// remove drag-'n-drop helpers
			if(this.dragOverNode != null)
			{
				this.dragOverNode = null;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Same cleanup as a drop when the drag leaves the control.
		/// </summary>
		private void EditorTree_DragLeave(object sender, System.EventArgs e)
		{
			// stop autoscroll
			if(this.autoScrollThread != null)
			{
				if(autoScrollThread.ThreadState == ThreadState.Running ||
					autoScrollThread.ThreadState == ThreadState.WaitSleepJoin)
				{
					this.autoScrollThread.Abort();
				}
			}
			
			// remove drag-'n-drop helpers
			if(this.dragOverNode != null)
			{
				this.dragOverNode = null;
				this.Invalidate();
			}
		}

		#endregion

		private void txtNode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Mono leaves the focus on the hidden edit box after an edit (the tree, a container,
			// passes its focus on to it): its keys are the tree's then
			if(this.editingNode == null)
			{
				this.OnKeyDown(e);
				e.SuppressKeyPress = true;
				return;
			}
			// Escape cancels, so EndNodeEdit writes back the node's own text.
			if(e.KeyCode == Keys.Escape)
			{
				this.EndNodeEdit(this.editingNode,true);
			}
		}

		/// <summary>
		/// Return commits; the box accepts Return, so it arrives here as character 13.
		/// </summary>
		private void txtNode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)13)
			{
				this.EndNodeEdit(this.editingNode,false);
			}
		}

		#endregion

		#region Notify
		#region Properties
		/// <summary>
		/// Keeps maxNodeWidth current: a wider row raises it at once, otherwise it is recomputed
		/// over all expanded rows, since the renamed node may have been the widest. Then the
		/// horizontal bar is resized and the tree repaints.
		/// </summary>
		public void NodeRenamed(EditorNode myNode)
		{
			if(myNode.CurrentWidth > maxNodeWidth)
			{
				maxNodeWidth = myNode.CurrentWidth;
			}
			else
			{
				maxNodeWidth = this.getMaxNodeWidth();
			}

			// force repaint
			foreach(Object[] posInfo in nodePositions)
			{
				EditorNode nodeToCheck = (EditorNode)posInfo[1];
				if(nodeToCheck == myNode)
				{
					Rectangle r = (Rectangle)posInfo[0];
					r.Width = (int)memDC.MeasureString(myNode.Text, myNode.Font).Width;
					break;
				}
			}
			UpdateHorizontalScrollbar();
			this.Invalidate();
		}

		/// <summary>
		/// Drops the node from selection and focus and repairs the visible window: when the removed
		/// node was on the bottom row or that row no longer shows, lastVisibleNode is recomputed
		/// and the top pulled up so the page stays filled.
		/// </summary>
		public void NodeRemoved(EditorNode myNode)
		{
			// update selection
			this.selectedNodes.Remove(myNode);
			
			// update focusedNode
			if(this.focusedNode == myNode)
				this.focusedNode = null;

			// update firstVisibleNode and lastVisibleNode
			if(myNode == this.firstVisibleNode)
			{
				if(myNode.Index < myNode.Parent.Nodes.Count - 1)
					this.firstVisibleNode = myNode.Parent.Nodes[myNode.Index];
				else
					this.firstVisibleNode = null;
			}
			if(this.IsVisible(lastVisibleNode) == false || myNode == lastVisibleNode)
			{
				lastVisibleNode = this.getLastVisibleNode();
				firstVisibleNode = this.getFirstVisibleNodeAfterResize();
			}

			// Recomputed because the removed row may have been the widest.
			maxNodeWidth = this.getMaxNodeWidth();
			this.Invalidate();
		}

		/// <summary>
		/// Raises maxNodeWidth if the new row is wider, refreshes VisibleChildrenCount on the chain
		/// of expanded ancestors, and makes the node the top row when it is first in the tree.
		/// </summary>
		public void NodeAdded(EditorNode myNode)
		{
			// check maximum node width
			int nw  = this.GetNodeWidth(myNode);
			if( nw > maxNodeWidth)
			{
				maxNodeWidth = GetNodeWidth(myNode);
			}

			// update parent nodes' visibl children count
			if(myNode.Parent != null)
			{
				if(myNode.Parent != rootNode)
				{
					EditorNode n = myNode.Parent;
					// Each ancestor's count is its direct children plus their own counts,
					// recomputed bottom-up; the walk stops at the first collapsed ancestor or the
					// root. Example: a parent with 3 children, one of them reporting 2, gets 5.
					while(n != null && n != rootNode && n.IsExpanded)
					{
						n.VisibleChildrenCount = n.Nodes.Count;
						for(int i=0 ; i<n.Nodes.Count ; i++)
						{
							n.VisibleChildrenCount += n.Nodes[i].VisibleChildrenCount;
						}
						n = n.Parent;
					}
				}
			}

			if(myNode.AbsoluteIndex == 0)
				this.firstVisibleNode = myNode;
			this.Invalidate();
		}

		/// <summary>
		/// NodeExpanded, BeforeNodeExpand and NodeCollapsed only relay the matching events for a
		/// node on a caller's behalf.
		/// </summary>
		public void NodeExpanded(EditorNode myNode)
		{
			if(AfterExpand != null)
			{
				EditorTreeEventArgs te = new EditorTreeEventArgs(myNode);
				AfterExpand(this, te);
			}			
		}
		public void BeforeNodeExpand(EditorNode myNode)
		{
			if(BeforeExpand != null)
			{
				EditorTreeCancelEventArgs tce = new EditorTreeCancelEventArgs(myNode);
				BeforeExpand(this, tce);
			}			
		}

		public void NodeCollapsed(EditorNode myNode)
		{
			if(AfterCollapse != null)
			{
				EditorTreeEventArgs te = new EditorTreeEventArgs(myNode);
				AfterCollapse(this, te);
			}			
		}
		#endregion
		#endregion

		#region Events
		/// <summary>
		/// Before* events carry a Cancel flag that the handlers above check before changing
		/// selection or expansion, with a null node when a click on empty space clears the
		/// selection; After* events report the completed change, with Action set to ByKeyboard or
		/// ByMouse where the code sets it.
		/// </summary>
		public event EditorTreeCancelEventHandler BeforeSelect;
		public event EditorTreeEventHandler AfterSelect;
		public event EditorNodeLabelEditEventHandler BeforeLabelEdit;
		public event EditorNodeLabelEditEventHandler AfterLabelEdit;
		public event EditorTreeCancelEventHandler BeforeExpand;
		public event EditorTreeEventHandler AfterExpand;
		public event EditorTreeCancelEventHandler BeforeCollapse;
		public event EditorTreeEventHandler AfterCollapse;
		#endregion

		/// <summary>
		/// Creates one device context per ImageList image not yet captured, starting at the current
		/// count so earlier entries are reused; passing true clears all four lists so every image
		/// is captured again. Each image is drawn onto a white-cleared copy, so transparent pixels
		/// show white in the blitted icons, and list positions match the image indexes drawNode
		/// uses.
		/// </summary>
		public void CaptureImageDCs( bool alles_wegwixen_und_von_grund_auf_neu_machen )
		{
			if( alles_wegwixen_und_von_grund_auf_neu_machen )
			{
				this.ImageDCs.Clear();
				this.ImageDCs2.Clear();
				this.edgeImageDCs.Clear();
				this.edgeImageDCs2.Clear();
			}

			int ic = this.ImageDCs.Count;
			int ec = this.edgeImageDCs.Count;

			if (this.images != null)
			{
				for(int i=ic ; i<this.images.Images.Count ; i++)
				{
					this.imageBmp = new Bitmap(this.images.Images[i]);
					Bitmap b = new Bitmap(images.Images[i]);

					this.imageDC = Graphics.FromImage(this.imageBmp);
					this.imageDC.Clear(Color.White);
					this.imageDC.DrawImage(b, 0,0);

					// The handle list and the Graphics list grow together, so index i in both
					// belongs to image i.
					this.ImageDCs.Add(this.imageDC.GetHdc());
					this.ImageDCs2.Add(this.imageDC);
					// the device context stays taken; Mono's finalizer would throw on it
					GC.SuppressFinalize(this.imageDC);
	
					// The bitmap's GDI handle is selected into the captured DC, which is what
					// BitBlt then reads.
					Win32Support.SelectObject( (IntPtr)ImageDCs[i], this.imageBmp.GetHbitmap() );
				}
			}

			if (this.edgeImages != null)
			{
				// Edge images get the same treatment, into edgeImageDCs and edgeImageDCs2.
				for(int i=ec ; i<this.edgeImages.Images.Count ; i++)
				{
					Bitmap bm = new Bitmap(this.edgeImages.Images[i]);
					Bitmap p = new Bitmap(this.edgeImages.Images[i]);

					Graphics g;
					g = Graphics.FromImage(bm);
					g.Clear(Color.White);
					g.DrawImage(p, 0, 0);

					this.edgeImageDCs.Add(g.GetHdc());
					this.edgeImageDCs2.Add(g);
					GC.SuppressFinalize(g);
	
					Win32Support.SelectObject( (IntPtr)edgeImageDCs[i], bm.GetHbitmap() );
				}
			}
		}

	}
}
